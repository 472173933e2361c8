namespace rendario
{
    partial class Ct
    {
        /// <summary>
        /// Right margin of the "Button Mode" captions on the home wheel card, as on the device pages.
        /// </summary>
        public static int label_bias = 75;

        /// <summary>
        /// Takes the language from the settings and selects its text table.
        /// </summary>
        public static void Set()
        {
            GetLanguage();
            if (language == "繁體中文") str = 繁體中文;
            else if (language == "English") str = English;
            else if (language == "Español") str = Español;
            else str = 简体中文;
        }
    }
}
