using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The home page: the recent game and the first games of the list on top, the wheel base, wheel,
/// pedal and handbrake cards below. @base is static because the cards move their drop-down lists
/// onto it, so they open above the neighbouring cards.
/// </summary>
public class Chome_panel
{
    public static MyPanel @base = new MyPanel();
    public Control parent = new Control();
    public Point location = new Point(100, 32);

    public static Chome_motor home_motor = new Chome_motor();
    public Chome_wheel wheel = new Chome_wheel();
    public Chome_pedals pedals = new Chome_pedals();
    public Chome_handbrake handbrake = new Chome_handbrake();

    public void Set()
    {
        // The page must hold @base before any card is set.
        parent.Controls.Add(@base);
        @base.Location = location;
        @base.Size = new Size(1100, 668);
        @base.BackColor = Color.FromArgb(0, 255, 255, 255);

        Chome_game.parent = @base;
        Chome_game.game_1.parent = @base;
        Chome_game.game_1.location = new Point(20, 20);
        Chome_game.game_1.Set();

        home_motor.parent = @base;
        home_motor.location = new Point(20, 290);
        home_motor.Set();

        wheel.parent = @base;
        wheel.location = new Point(561, 290);
        wheel.Set();

        pedals.parent = @base;
        pedals.location = new Point(20, 483);
        pedals.Set();

        handbrake.parent = @base;
        handbrake.location = new Point(561, 483);
        handbrake.Set();

        Chome_game.Update();
    }
}
