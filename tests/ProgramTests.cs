/*
 * Checks that Program.Open, given command-line style arguments and the launcher form, returns the
 * dialog named by the first argument, with no arguments opening the graphics options. Before some
 * opens it writes values into native launcher state through pointers, then checks that the dialog
 * reflects them.
 */
namespace DaldaVan.Tests
{
    using System.Linq;
    using Xunit;
    using static DaldaVan.LauncherLibrary;

    public unsafe class ProgramTests : UiTest
    {
        [Fact]
        public void StartOpensEachDialogAsTheLauncherDoes()
        {
            Assert.IsType<GraphicsOptions>(Program.Open(new string[0], m_Launcher));
            Assert.IsType<GraphicsOptions>(Program.Open(new[] { "graphics" }, m_Launcher));

            *(int*)LL_GetLanguageHelper() = 3;
            LanguageForm language = (LanguageForm)Program.Open(new[] { "language" }, m_Launcher);
            Assert.Equal(new[] { "English", "French", "German", "Italian", "Spanish" },
                         Enumerable.Range(0, 5).Select(i => Button(language, "Selection" + i).Text));
            // Index 3, written into the language helper above, highlights the fourth entry,
            // Italian.
            Assert.True(Highlighted(language, "Selection3"));

            // Slot 2 of an int array at byte offset 116 of the players block gets the second input
            // device, then is reset to zero once the dialog is open.
            int* slots = (int*)((byte*)LL_GetPlayers() + 116);
            slots[2] = (int)(SlInputDevice*)SlInput.Devices[1];
            SelectControllerForm controller = (SelectControllerForm)Program.Open(new[] { "controller", "2" }, m_Launcher);
            slots[2] = 0;
            Assert.Equal(2, controller.m_nSlot);
            Assert.Same(SlInput.Devices, controller.m_pExtraDataArray);
            Assert.Equal("Game pad", Button(controller, "Selection1").Text);
            Assert.True(Highlighted(controller, "Selection1"));
            // With no slot argument the dialog uses slot 0.
            Assert.Equal(0, ((SelectControllerForm)Program.Open(new[] { "controller" }, m_Launcher)).m_nSlot);

            SensorForm sensor = (SensorForm)Program.Open(new[] { "sensor" }, m_Launcher);
            Assert.Equal("Keyboard", Button(sensor, "Selection0").Text);

            AssignControl assign = (AssignControl)Program.Open(new[] { "assign" }, m_Launcher);
            Assert.Equal((int)LauncherStringID.SIDSTR_ASSIGN_CONTROL_PROMPT, assign.m_StringID);
        }
    }
}
