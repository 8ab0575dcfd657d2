// Stand-in for the game's native launcher library, which is not part of this repository.
// It keeps the launcher's blocks in unmanaged memory with the layout the dialogs read and write,
// and saves the graphics settings block as the user's settings file.
namespace DaldaVan
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The graphics settings block. Offsets: 32 window mode, 36 quality, 40 texture, 44 water,
    /// 48 model, 52 shadow, 56 language (ints), then one byte each: 60 ambient, 61 aliasing,
    /// 62 blur, 63 splash, 64 vsync.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 68)]
    public struct GraphicsData
    {
        [FieldOffset(32)] public int m_WindowMode;
        [FieldOffset(36)] public int m_certificationLevel;
    }

    /// <summary>
    /// The first int is the current language index.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct LanguageHelper
    {
    }

    public static unsafe class LauncherLibrary
    {
        // The players block holds the controller of player slot n as the 4 bytes at 116 + 4n.
        const int PlayersSize = 116 + 4 * 4;

        static readonly GraphicsData* s_pGraphics = (GraphicsData*)Allocate(sizeof(GraphicsData));
        static readonly void* s_pPlayers = Allocate(PlayersSize);
        static readonly LanguageHelper* s_pLanguageHelper = NewLanguageHelper();

        static string SettingsPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                    "DaldaVan", "UserSettings.dat");
            }
        }

        static void* Allocate(int size)
        {
            byte* p = (byte*)Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i++)
                p[i] = 0;
            return p;
        }

        static LanguageHelper* NewLanguageHelper()
        {
            GraphicsData saved;
            LL_RestoreUserSettings(&saved);
            LanguageHelper* helper = (LanguageHelper*)Allocate(sizeof(LanguageHelper));
            *(int*)helper = *(int*)(((byte*)&saved) + 56);
            return helper;
        }

        public static GraphicsData* LL_GetGraphics()
        {
            return s_pGraphics;
        }

        public static void* LL_GetPlayers()
        {
            return s_pPlayers;
        }

        public static LanguageHelper* LL_GetLanguageHelper()
        {
            return s_pLanguageHelper;
        }

        /// <summary>
        /// Writes the settings block at p to the user's settings file.
        /// </summary>
        public static void LL_SaveUserSettings(void* p)
        {
            byte[] bytes = new byte[sizeof(GraphicsData)];
            Marshal.Copy((IntPtr)p, bytes, 0, bytes.Length);
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath));
            File.WriteAllBytes(SettingsPath, bytes);
        }

        /// <summary>
        /// Reads the user's settings file into the block at p, or zeroes it where there is no file
        /// yet.
        /// </summary>
        public static void LL_RestoreUserSettings(void* p)
        {
            byte[] bytes = File.Exists(SettingsPath) ? File.ReadAllBytes(SettingsPath) : new byte[sizeof(GraphicsData)];
            Marshal.Copy(bytes, 0, (IntPtr)p, sizeof(GraphicsData));
        }
    }
}
