namespace DaldaVan
{
    using System;
    using System.Windows.Forms;
    using static DaldaVan.LauncherLibrary;

    /// <summary>
    /// The start: loads the user's saved settings and runs one of the launcher's settings dialogs,
    /// over a plain window that stands for the launcher's main window, until it closes.
    /// Arguments: none or "graphics", "language", "controller [slot]", "sensor", "assign".
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static unsafe void Main(string[] args)
        {
            LL_RestoreUserSettings(LL_GetGraphics());
            Form dialog = Open(args, new Form());
            Application.Run(dialog);
            AssignControl assign = dialog as AssignControl;
            if (assign == null)
                return;
            if (assign.m_pSelectedDevice != null)
                Console.WriteLine("captured: {0}, channel {1}, analogue {2}, inverted {3}", new String(assign.m_pSelectedDevice->m_pName),
                                  assign.m_nSelectedChannel, assign.m_bSelectedAnalogue, assign.m_bSelectedInverted);
            else
                Console.WriteLine(assign.m_bClearing ? "cleared" : "cancelled");
        }

        /// <summary>
        /// Creates the dialog that args ask for, as the launcher opens it.
        /// </summary>
        public static unsafe Form Open(string[] args, Form launcher)
        {
            string[] devices = Array.ConvertAll(SlInput.Devices, p => new String(((SlInputDevice*)p)->m_pName));
            switch (args.Length > 0 ? args[0] : "graphics")
            {
                case "language":
                    LanguageForm language = new LanguageForm(launcher);
                    string[] languages = new string[5];
                    for (int i = 0; i < languages.Length; i++)
                        languages[i] = new String(Resources.GetString(LauncherStringID.SIDSTR_ENGLISH + i));
                    language.SetUpForm(languages, languages.Length, *(int*)LL_GetLanguageHelper());
                    return language;
                case "controller":
                    SelectControllerForm controller = new SelectControllerForm(launcher);
                    controller.m_nSlot = args.Length > 1 ? int.Parse(args[1]) : 0;
                    controller.m_pExtraDataArray = SlInput.Devices;
                    int current = *(int*)((byte*)LL_GetPlayers() + controller.m_nSlot * 4 + 116);
                    // A slot that holds no device yet offers the first one, as OK writes the choice.
                    controller.SetUpForm(devices, devices.Length, Math.Max(0, Array.FindIndex(SlInput.Devices, p => (int)(SlInputDevice*)p == current)));
                    return controller;
                case "sensor":
                    SensorForm sensor = new SensorForm(launcher, 0);
                    sensor.SetUpForm(devices, devices.Length, 0);
                    return sensor;
                case "assign":
                    AssignControl assign = new AssignControl();
                    assign.m_StringID = (int)LauncherStringID.SIDSTR_ASSIGN_CONTROL_PROMPT;
                    return assign;
                default:
                    return new GraphicsOptions(launcher);
            }
        }
    }
}
