/*
 * Opens list dialogs through Program.Open as the launcher does (language, controller and sensor)
 * and builds a display-mode list by hand with 20 entries to exercise paging. Each test checks the
 * slot text and highlight, and what a click or OK writes into the graphics block, the language
 * helper, the players block or the settings file.
 */
namespace DaldaVan.Tests
{
    using System.Linq;
    using System.Threading;
    using Xunit;
    using static DaldaVan.LauncherLibrary;

    public unsafe class ListTests : UiTest
    {
        T Open<T>(params string[] args) where T : SelectionForm
        {
            // The form is shown modeless, so the test's clicks act on it directly.
            T form = (T)Program.Open(args, m_Launcher);
            form.Show();
            return form;
        }

        [Fact]
        public void LanguageChoiceSetsTheCultureAndTheSettingAndOkSavesIt()
        {
            LanguageForm language = Open<LanguageForm>("language");
            // The third language is German: the click sets the UI culture to de-DE and writes 2 to
            // both the helper's int and block offset 56.
            Click(language, "Selection2");
            Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal(2, *(int*)LL_GetLanguageHelper());
            Assert.Equal(2, *(int*)(Block + 56));
            Click(language, "OkButton");
            Assert.True(m_Launcher.Visible);

            *(int*)(Block + 56) = 0;
            // Zeroing offset 56 and then reading the settings file back gives 2 again, which shows
            // that OK saved the choice.
            LL_RestoreUserSettings(Block);
            Assert.Equal(2, *(int*)(Block + 56));
        }

        [Fact]
        public void LanguageIndexIsShiftedByOneAndCancelRestoresTheSavedSettings()
        {
            LanguageForm language = Open<LanguageForm>("language");
            Click(language, "Selection4");
            // The expected cultures by index are 0 en-US, 1 fr-FR, 2 de-DE and 4 es-ES.
            Assert.Equal("es-ES", Thread.CurrentThread.CurrentUICulture.Name);
            Click(language, "Selection0");
            Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);
            Click(language, "Selection1");
            Assert.Equal("fr-FR", Thread.CurrentThread.CurrentUICulture.Name);
            // Cancel is expected to put back the saved language 0 in the block, in the helper and
            // in the culture.
            Click(language, "CancelButton");
            Assert.Equal(0, *(int*)(Block + 56));
            Assert.Equal(0, *(int*)LL_GetLanguageHelper());
            Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.True(m_Launcher.Visible);
        }

        [Fact]
        public void ControllerChoiceIsWrittenToThePlayersSlot()
        {
            // A slot is the int at byte 116 + 4n of the players block, so slots[1] is the int at
            // byte 120.
            int* slots = (int*)((byte*)LL_GetPlayers() + 116);
            SelectControllerForm controller = Open<SelectControllerForm>("controller", "1");
            Click(controller, "Selection1");
            Click(controller, "OkButton");
            // The slot holds the device pointer cast to int, so the expected value uses the same
            // cast; slot 1 is then zeroed so later tests find it empty.
            Assert.Equal((int)(SlInputDevice*)SlInput.Devices[1], slots[1]);
            Assert.Equal(0, slots[0]);
            slots[1] = 0;

            // Without a slot argument the slot is 0, and since slot 0 is empty the first device is
            // highlighted, so OK alone writes the keyboard.
            Click(Open<SelectControllerForm>("controller"), "OkButton");
            Assert.Equal((int)(SlInputDevice*)SlInput.Devices[0], slots[0]);
            slots[0] = 0;
        }

        [Fact]
        public void SensorChoiceOnlyMovesTheHighlight()
        {
            SensorForm sensor = Open<SensorForm>("sensor");
            Assert.True(Highlighted(sensor, "Selection0"));
            Click(sensor, "Selection1");
            Assert.True(Highlighted(sensor, "Selection1"));
            Assert.False(Highlighted(sensor, "Selection0"));
            // A sensor choice writes nothing to the block, so the window mode stays 0.
            Assert.Equal(0, *(int*)(Block + 32));
            Click(sensor, "OkButton");
            Assert.True(sensor.IsDisposed);
            Assert.True(m_Launcher.Visible);
        }

        [Fact]
        public void MoreThanNineChoicesArePagedAndAClickWritesTheIndexAcrossPages()
        {
            DisplayOptionsForm form = new DisplayOptionsForm(m_Launcher);
            // The 20 choices fall on three pages (0 to 8, 9 to 17, 18 and 19); current choice 13
            // is on page 1 in slot 4, so nothing on page 0 is highlighted.
            form.SetUpForm(Enumerable.Range(0, 20).Select(i => "Choice " + i).ToArray(), 20, 13);
            form.Show();
            Assert.Equal("Choice 0", Button(form, "Selection0").Text);
            Assert.False(Button(form, "PrevPage").Visible);
            Assert.True(Button(form, "NextPage").Visible);
            Assert.DoesNotContain(Enumerable.Range(0, 9), i => Highlighted(form, "Selection" + i));

            Click(form, "NextPage");
            Assert.True(Button(form, "PrevPage").Visible);
            Assert.True(Button(form, "NextPage").Visible);
            Assert.True(Highlighted(form, "Selection4"));

            // The last page holds two choices: slot 1 is choice 19, and slots 2 to 8 are blank,
            // disabled and grey.
            Click(form, "NextPage");
            Assert.False(Button(form, "NextPage").Visible);
            Assert.Equal("Choice 19", Button(form, "Selection1").Text);
            Assert.Equal("", Button(form, "Selection2").Text);
            Assert.False(Button(form, "Selection2").Enabled);
            Assert.Equal(Resources.GreyButton, Button(form, "Selection8").BackgroundImage);

            Click(form, "Selection1");
            // A click on page 2, slot 1 writes 2 × 9 + 1 = 19 to the window mode.
            Assert.Equal(19, *(int*)(Block + 32));
            Assert.True(Highlighted(form, "Selection1"));
            Click(form, "PrevPage");
            // Back on page 1, slot 4 (choice 13) has lost the highlight, because the highlight
            // moved to choice 19.
            Assert.False(Highlighted(form, "Selection4"));
            Assert.Equal("Choice 9", Button(form, "Selection0").Text);
        }
    }
}
