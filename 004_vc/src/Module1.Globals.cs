using System.Drawing;

internal static partial class Module1
{
    // Dock slot of the next device to light up (LightOn/LightOff) and the motor state code shown
    // by GetSystemState.
    internal static int device_connected = 0;
    internal static int tmp_heartbeat = 0;

    // The first Test press of a MotorCardView sends 1.
    internal static bool bin = true;

    // LightBar animation: rainbow column offset, breathing level and its step.
    internal static int bik = 0;
    internal static int bil = 0;
    internal static int bim = 5;

    // clock() stamps of the last press in Cwheels_data and Clight_confg_form_A.
    internal static int bhe;
    internal static int bhj;
    internal static int bhv;

    // Drag flags and grab points, one pair per dragging control.
    internal static bool bgz;
    internal static Point bgy;
    internal static bool bhc;
    internal static Point bhb;
    internal static bool bhh;
    internal static Point bhg;
    internal static bool bhr;
    internal static Point bhq;
    internal static bool bht;
    internal static Point bhs;
    internal static bool bhz;
    internal static Point bhy;
    internal static bool bip;
    internal static Point bio;
    internal static bool bir;
    internal static Point biq;
    internal static bool bit;
    internal static Point bis;
    internal static bool bix;
    internal static Point biw;
    internal static bool biz;
    internal static Point biy;
    internal static bool bjb;
    internal static Point bja;
    internal static bool bjf;
    internal static Point bje;
    internal static bool bjh;
    internal static Point bjg;
    internal static bool bny;
    internal static Point bnx;
    internal static bool mouse_click;
    internal static Point click_p;
    internal static bool press;
    internal static Point sliderpos;
    internal static bool isInsideDragAera;

    // Game centre: the game whose profile is shown, and page state.
    internal static int GAMEID;
    internal static int tmp_detail_GAMEID;
    internal static bool game_1_exist;
    internal static bool game_detail_exist;
    internal static bool need_update;
}
