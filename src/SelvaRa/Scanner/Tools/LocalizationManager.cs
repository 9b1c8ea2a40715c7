namespace SelvaRa.Scanner.Tools
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Gives the texts of the user interface. No language file comes with the program,
    /// so every text is the default one written in the code (the Vietnamese interface).
    /// </summary>
    public class LocalizationManager
    {
        private static bool localizePropertyGrid = false;

        private LocalizationManager()
        {
        }

        /// <summary>
        /// Raised when the texts have been (re)loaded.
        /// </summary>
        public static event EventHandler Localize;

        public static bool RightToLeft
        {
            // Always false, so the interface is laid out left to right.
            get { return false; }
        }

        public static bool LocalizePropertyGrid
        {
            get { return localizePropertyGrid; }
            set { localizePropertyGrid = value; }
        }

        public static string GetString(string section, string id, string defaultValue)
        {
            return GetString(section, id, defaultValue, false);
        }

        /// <summary>
        /// section and id are not used. The result is always defaultValue, passed through
        /// Common.FormatText when fontSetting is true.
        /// </summary>
        public static string GetString(string section, string id, string defaultValue, bool fontSetting)
        {
            return fontSetting ? Common.FormatText(defaultValue) : defaultValue;
        }

        public static void LocalizeControl(Control control, string section)
        {
        }

        public static void LoadLastLocalization()
        {
            // Localize is null when nothing has subscribed. Handlers get a null sender.
            if (Localize != null)
            {
                Localize(null, EventArgs.Empty);
            }
        }
    }
}
