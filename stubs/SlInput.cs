// Stand-in for the game's input devices, which are not part of this repository: the keyboard,
// which sees the keys pressed in the program's windows, and one game pad with analogue axes and
// buttons, whose state nothing but a test's own call sets.
namespace DaldaVan
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public unsafe struct SlInputDevice
    {
        public char* m_pName;
        /// <summary>
        /// Channels 0 to m_nAxes - 1 are analogue axes (-1 to 1); the others are keys or buttons
        /// (0 or 1).
        /// </summary>
        public int m_nAxes;
        public int m_nChannels;
        public float* m_pChannels;
    }

    public static unsafe class SlInput
    {
        /// <summary>
        /// The keyboard (a channel a virtual key code), then the game pad.
        /// </summary>
        public static readonly IntPtr[] Devices = { NewDevice("Keyboard", 0, 256), NewDevice("Game pad", 4, 16) };

        static SlInput()
        {
            Application.AddMessageFilter(new KeyboardFilter());
        }

        static IntPtr NewDevice(string name, int axes, int channels)
        {
            SlInputDevice* device = (SlInputDevice*)Marshal.AllocHGlobal(sizeof(SlInputDevice));
            device->m_pName = (char*)Marshal.StringToHGlobalUni(name);
            device->m_nAxes = axes;
            device->m_nChannels = channels;
            device->m_pChannels = (float*)Marshal.AllocHGlobal(channels * sizeof(float));
            for (int i = 0; i < channels; i++)
                device->m_pChannels[i] = 0;
            return (IntPtr)device;
        }

        class KeyboardFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                // WM_KEYDOWN and WM_KEYUP
                if (m.Msg == 0x100 || m.Msg == 0x101)
                    ((SlInputDevice*)Devices[0])->m_pChannels[(int)m.WParam & 0xFF] = (m.Msg == 0x100) ? 1 : 0;
                return false;
            }
        }
    }
}
