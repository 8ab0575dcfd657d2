namespace DaldaVan.Tests
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;
    using static DaldaVan.LauncherLibrary;

    [CollectionDefinition("ui", DisableParallelization = true)]
    public class UiCollection
    {
    }

    /// <summary>
    /// Each test starts with zeroes in the settings block and in the saved settings, which are
    /// also the settings the launcher started with, and ends with the language it started with.
    /// </summary>
    [Collection("ui")]
    public abstract unsafe class UiTest : IDisposable
    {
        protected readonly Form m_Launcher = new Form();
        readonly CultureInfo m_Culture = Thread.CurrentThread.CurrentUICulture;

        static UiTest()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "DaldaVan.Tests." + Guid.NewGuid()));
            Utilities.OperatingSystemInfo();
        }

        protected UiTest()
        {
            for (int i = 0; i < sizeof(GraphicsData); i++)
                Block[i] = 0;
            LL_SaveUserSettings(Block);
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            m_Launcher.Dispose();
            Thread.CurrentThread.CurrentUICulture = m_Culture;
            *(int*)LL_GetLanguageHelper() = 0;
        }

        protected static byte* Block
        {
            get { return (byte*)LL_GetGraphics(); }
        }

        protected static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        protected static Button Button(Form form, string name)
        {
            return (Button)form.Controls[name];
        }

        protected static void Click(Form form, string name)
        {
            Button(form, name).PerformClick();
            Application.DoEvents();
        }

        protected static bool Highlighted(Form form, string name)
        {
            return Button(form, name).BackgroundImage == Resources.SelectedButton;
        }

        /// <summary>
        /// The graphics menu as the start opens it, once it shows the configuration.
        /// </summary>
        protected GraphicsOptions OpenMenu()
        {
            GraphicsOptions menu = (GraphicsOptions)Program.Open(new string[0], m_Launcher);
            menu.Show();
            Pump(() => Button(menu, "DisplayOpts").Text != "");
            return menu;
        }

        /// <summary>
        /// Clicks a menu button and returns the list it opens in place of the menu.
        /// </summary>
        protected static T OpenFromMenu<T>(GraphicsOptions menu, string button) where T : Form
        {
            Click(menu, button);
            T list = menu.OwnedForms.OfType<T>().Single();
            Assert.True(list.Visible);
            Assert.False(menu.Visible);
            return list;
        }
    }
}
