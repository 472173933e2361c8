using System.Drawing;

internal static partial class Module1
{
    // Dock slot of the next device to light up (LightOn/LightOff) and the motor state code shown
    // by GetSystemState.
    internal static int device_connected = 0;
    internal static int tmp_heartbeat = 0;

    // The first Test press of a MotorCardView sends 1.
    internal static bool motor_test_next_on = true;

    // LightBar animation: rainbow column offset, breathing level and its step.
    internal static int lightbar_offset = 0;
    internal static int lightbar_level = 0;
    internal static int lightbar_step = 5;

    // clock() stamps of the last press in Cwheels_data and Clight_confg_form_A.
    internal static int flashingA_pressed_at;
    internal static int flashingB_pressed_at;
    internal static int trackbar_light_pressed_at;

    // Drag flags and grab points, one pair per dragging control.
    internal static bool pedal_calibration_drag;
    internal static Point pedal_calibration_grab;
    internal static bool flashingA_drag;
    internal static Point flashingA_grab;
    internal static bool flashingB_drag;
    internal static Point flashingB_grab;
    internal static bool personalize_drag;
    internal static Point personalize_grab;
    internal static bool trackbar_light_drag;
    internal static Point trackbar_light_grab;
    internal static bool force_setting_drag;
    internal static Point force_setting_grab;
    internal static bool comboA_drag;
    internal static Point comboA_grab;
    internal static bool comboB_drag;
    internal static Point comboB_grab;
    internal static bool comboC_drag;
    internal static Point comboC_grab;
    internal static bool comboE_drag;
    internal static Point comboE_grab;
    internal static bool comboF_drag;
    internal static Point comboF_grab;
    internal static bool comboH_drag;
    internal static Point comboH_grab;
    internal static bool comboJ_drag;
    internal static Point comboJ_grab;
    internal static bool comboK_drag;
    internal static Point comboK_grab;
    internal static bool trackbarD_drag;
    internal static Point trackbarD_grab;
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
