namespace DaldaVan
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Entries of the launcher's string table. Each group is in the order of the setting it names:
    /// window modes as m_WindowMode, qualities as m_certificationLevel, languages as the language
    /// index.
    /// </summary>
    public enum LauncherStringID
    {
        SIDSTR_LAUNCHER_TITLE,
        SIDSTR_FULLSCREEN,
        SIDSTR_WINDOWED,
        SIDSTR_MAXIMIZED_WINDOW,
        SIDSTR_PERFORMANCE,
        SIDSTR_BALANCED,
        SIDSTR_QUALITY,
        SIDSTR_CUSTOM,
        SIDSTR_ENGLISH,
        SIDSTR_FRENCH,
        SIDSTR_GERMAN,
        SIDSTR_ITALIAN,
        SIDSTR_SPANISH,
        SIDSTR_ASSIGN_CONTROL_PROMPT
    }

    /// <summary>
    /// The launcher's cursor, button images and string table.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// The English string table, indexed by LauncherStringID.
        /// </summary>
        static readonly string[] StringTable = {
            "Launcher",
            "Fullscreen",
            "Windowed",
            "Maximized window",
            "Performance",
            "Balanced",
            "Quality",
            "Custom",
            "English",
            "French",
            "German",
            "Italian",
            "Spanish",
            "Press a key or move a control"
        };
        static readonly IntPtr[] s_NativeStrings = Array.ConvertAll(StringTable, Marshal.StringToHGlobalUni);
        static readonly Cursor s_Cursor = new Cursor(typeof(Resources), "Launcher.cur");

        public static readonly Image NormalButton = new Bitmap(typeof(Resources), "NormalButton.png");
        public static readonly Image SelectedButton = new Bitmap(typeof(Resources), "SelectedButton.png");
        public static readonly Image GreyButton = new Bitmap(typeof(Resources), "GreyButton.png");

        public static Cursor GetCursor()
        {
            return s_Cursor;
        }

        /// <summary>
        /// A null-terminated wide string that lives as long as the program.
        /// </summary>
        public static unsafe char* GetString(LauncherStringID id)
        {
            return (char*)s_NativeStrings[(int)id];
        }
    }
}
