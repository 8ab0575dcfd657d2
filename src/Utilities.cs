namespace DaldaVan
{
    using System;
    using System.Windows.Forms;
    using static DaldaVan.LauncherLibrary;

    /// <summary>
    /// What the launcher knows of the system it runs on.
    /// </summary>
    public unsafe class SystemInfo
    {
        /// <summary>
        /// The launcher library's graphics settings block itself, not a copy.
        /// </summary>
        public ref GraphicsData m_GraphicsData
        {
            get { return ref *LL_GetGraphics(); }
        }

        /// <summary>
        /// Whether the settings in force differ from those the launcher started with.
        /// </summary>
        public bool m_bConfigurationChanged;

        internal readonly GraphicsData m_StartGraphicsData = *LL_GetGraphics();
    }

    public static unsafe class Utilities
    {
        static SystemInfo s_SystemInfo;
        static string s_WindowText;

        /// <summary>
        /// The first call is the launcher's start: the settings then in the block are those it
        /// started with.
        /// </summary>
        public static SystemInfo OperatingSystemInfo()
        {
            return s_SystemInfo ?? (s_SystemInfo = new SystemInfo());
        }

        /// <summary>
        /// Saves data as the user's settings.
        /// </summary>
        public static bool SaveGraphicsOptions(GraphicsData data)
        {
            LL_SaveUserSettings(&data);
            return DiffersFromStart(data);
        }

        /// <summary>
        /// Puts the user's saved settings back into data.
        /// </summary>
        public static bool ResetGraphicsOptions(in GraphicsData data)
        {
            fixed (GraphicsData* p = &data)
            {
                LL_RestoreUserSettings(p);
            }
            return DiffersFromStart(data);
        }

        static bool DiffersFromStart(GraphicsData data)
        {
            GraphicsData start = OperatingSystemInfo().m_StartGraphicsData;
            for (int i = 0; i < sizeof(GraphicsData); i++)
            {
                if (((byte*)&data)[i] != ((byte*)&start)[i])
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Takes the launcher's title from the string table for the windows registered after.
        /// </summary>
        public static void SetWindowText()
        {
            s_WindowText = new String(Resources.GetString(LauncherStringID.SIDSTR_LAUNCHER_TITLE));
        }

        public static void RegisterWindow(void* hWnd)
        {
            Control.FromHandle(new IntPtr(hWnd)).Text = s_WindowText;
        }
    }
}
