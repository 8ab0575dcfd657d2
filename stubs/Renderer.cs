// Stand-in for the game's renderer enumeration, which is not part of this repository.
// The display devices are the machine's screens; the modes of a device are the standard display
// modes that fit its bounds. Names are handed on as the native side does: device names as native
// byte strings, mode names as native wide strings.
namespace DaldaVan
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public static unsafe class Renderer
    {
        static readonly Size[] StandardModes = {
            new Size(640, 480), new Size(800, 600), new Size(1024, 768), new Size(1152, 864),
            new Size(1280, 720), new Size(1280, 768), new Size(1280, 800), new Size(1280, 960),
            new Size(1280, 1024), new Size(1360, 768), new Size(1366, 768), new Size(1440, 900),
            new Size(1600, 900), new Size(1600, 1200), new Size(1680, 1050), new Size(1920, 1080),
            new Size(1920, 1200), new Size(2560, 1440), new Size(2560, 1600), new Size(3840, 2160)
        };

        static readonly Screen[] s_Devices = Screen.AllScreens;
        static readonly sbyte** s_pDeviceNames = (sbyte**)NativeStrings(Array.ConvertAll(s_Devices, d => d.DeviceName), false);
        static readonly Dictionary<int, IntPtr> s_ModeNames = new Dictionary<int, IntPtr>();

        static void** NativeStrings(string[] names, bool wide)
        {
            void** array = (void**)Marshal.AllocHGlobal(names.Length * sizeof(void*));
            for (int i = 0; i < names.Length; i++)
                array[i] = (wide ? Marshal.StringToHGlobalUni(names[i]) : Marshal.StringToHGlobalAnsi(names[i])).ToPointer();
            return array;
        }

        static List<Size> Modes(int device)
        {
            Rectangle bounds = s_Devices[device].Bounds;
            return new List<Size>(Array.FindAll(StandardModes, m => m.Width <= bounds.Width && m.Height <= bounds.Height));
        }

        public static int GetDeviceCount()
        {
            return s_Devices.Length;
        }

        public static sbyte** GetDeviceNames()
        {
            return s_pDeviceNames;
        }

        /// <summary>
        /// The primary screen.
        /// </summary>
        public static int GetCurrentDevice()
        {
            return Array.FindIndex(s_Devices, d => d.Primary);
        }

        public static int GetModeCount(int device)
        {
            return Modes(device).Count;
        }

        public static char** GetModeNames(int device)
        {
            if (!s_ModeNames.ContainsKey(device))
                s_ModeNames[device] = (IntPtr)NativeStrings(Modes(device).ConvertAll(m => m.Width + " x " + m.Height).ToArray(), true);
            return (char**)s_ModeNames[device];
        }

        /// <summary>
        /// The mode the device runs in: the largest standard mode that fits its bounds.
        /// </summary>
        public static int GetCurrentMode(int device)
        {
            return Modes(device).Count - 1;
        }
    }
}
