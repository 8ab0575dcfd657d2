namespace DaldaVan.Tests
{
    using Xunit;
    using static DaldaVan.LauncherLibrary;

    public unsafe class GraphicsMenuTests : UiTest
    {
        [Fact]
        public void MenuShowsTheCurrentConfigurationAndShowsItAfreshWhenBack()
        {
            ((GraphicsData*)Block)->m_WindowMode = 2;
            ((GraphicsData*)Block)->m_certificationLevel = 1;
            // The settings are preset before opening, so the menu must read them: window mode 2
            // gives "Maximized window", quality 1 gives "Balanced".
            GraphicsOptions menu = OpenMenu();
            int device = Renderer.GetCurrentDevice();
            Assert.Equal(new string(Renderer.GetDeviceNames()[device]), Button(menu, "DeviceOpts").Text);
            Assert.Equal(new string(Renderer.GetModeNames(device)[Renderer.GetCurrentMode(device)]), Button(menu, "ScreenResOpts").Text);
            Assert.Equal("Balanced", Button(menu, "GFXQualityOPts").Text);
            Assert.Equal("Maximized window", Button(menu, "DisplayOpts").Text);

            // Any advanced change marks the quality Custom; after OK, the menu's quality button is
            // pumped until it reads "Custom".
            AdvancedGraphics advanced = OpenFromMenu<AdvancedGraphics>(menu, "CustomGraphics");
            Click(advanced, "Water2");
            Click(advanced, "OkButton");
            Assert.True(menu.Visible);
            Pump(() => Button(menu, "GFXQualityOPts").Text == "Custom");
        }

        [Fact]
        public void DeviceListHighlightsTheCurrentDeviceAndOkOrCancelBringsTheMenuBack()
        {
            GraphicsOptions menu = OpenMenu();
            foreach (string close in new[] { "OkButton", "CancelButton" })
            {
                DevicesForm devices = OpenFromMenu<DevicesForm>(menu, "DeviceOpts");
                // The first slot shows device 0 whichever device is current, while the highlight
                // follows the current device.
                Assert.Equal(new string(Renderer.GetDeviceNames()[0]), Button(devices, "Selection0").Text);
                Assert.True(Highlighted(devices, "Selection" + Renderer.GetCurrentDevice()));
                Click(devices, close);
                Assert.True(devices.IsDisposed);
                Assert.True(menu.Visible);
            }
        }

        [Fact]
        public void ResolutionListHighlightsTheCurrentModeAndAClickMovesIt()
        {
            GraphicsOptions menu = OpenMenu();
            int device = Renderer.GetCurrentDevice();
            int current = Renderer.GetCurrentMode(device);
            ResolutionForm modes = OpenFromMenu<ResolutionForm>(menu, "ScreenResOpts");
            // Lists hold nine choices per page, so mode index n is on page n / 9 in slot n % 9;
            // for example, n = 15 takes one NextPage click and lands on Selection6.
            for (int page = 0; page < current / 9; page++)
                Click(modes, "NextPage");
            string slot = "Selection" + current % 9;
            Assert.Equal(new string(Renderer.GetModeNames(device)[current]), Button(modes, slot).Text);
            Assert.True(Highlighted(modes, slot));

            // Clicking another slot moves the single highlight; Cancel then only has to bring the
            // menu back.
            Click(modes, "Selection0");
            Assert.True(Highlighted(modes, "Selection0"));
            Assert.False(Highlighted(modes, slot));
            Click(modes, "CancelButton");
            Assert.True(menu.Visible);
        }

        [Fact]
        public void DisplayModeChoiceIsWrittenToTheWindowMode()
        {
            GraphicsOptions menu = OpenMenu();
            DisplayOptionsForm modes = OpenFromMenu<DisplayOptionsForm>(menu, "DisplayOpts");
            // The highlight follows the window mode, which this test expects to be 0 at the start.
            Assert.True(Highlighted(modes, "Selection0"));
            // Each click writes its index to the window mode at once, before OK, and OK keeps the
            // value of the last click (1).
            Click(modes, "Selection2");
            Assert.Equal(2, ((GraphicsData*)Block)->m_WindowMode);
            Click(modes, "Selection1");
            Click(modes, "OkButton");
            Assert.Equal(1, *(int*)(Block + 32));
            Assert.True(menu.Visible);
        }

        [Fact]
        public void QualityBelowCustomIsCopiedToTheDetailLevelsAndPerformanceTurnsTheEffectsOff()
        {
            // vsync is set to 1 first, so the test can show that no quality choice touches offset
            // 64.
            Block[64] = 1;
            GraphicsOptions menu = OpenMenu();
            GraphicsQuailtyForm quality = OpenFromMenu<GraphicsQuailtyForm>(menu, "GFXQualityOPts");
            // A quality below Custom is copied into the quality int and the four detail ints
            // (offsets 36 to 52); Quality (2) turns the four effect bytes 60 to 63 on.
            Click(quality, "Selection2");
            for (int offset = 36; offset <= 52; offset += 4)
                Assert.Equal(2, *(int*)(Block + offset));
            for (int offset = 60; offset <= 63; offset++)
                Assert.Equal(1, Block[offset]);

            // Performance (0) writes 0 to the same ints and turns the four effects off.
            Click(quality, "Selection0");
            for (int offset = 36; offset <= 52; offset += 4)
                Assert.Equal(0, *(int*)(Block + offset));
            for (int offset = 60; offset <= 63; offset++)
                Assert.Equal(0, Block[offset]);

            *(int*)(Block + 44) = 2;
            // After water and aliasing are set by hand, Custom (3) writes only the quality: the
            // details and effects keep their last values and vsync stays 1.
            Block[61] = 1;
            Click(quality, "Selection3");
            Click(quality, "OkButton");
            Assert.Equal(3, ((GraphicsData*)Block)->m_certificationLevel);
            Assert.Equal(2, *(int*)(Block + 44));
            Assert.Equal(0, *(int*)(Block + 40));
            Assert.Equal(0, Block[60]);
            Assert.Equal(1, Block[61]);
            Assert.Equal(1, Block[64]);
        }

        [Fact]
        public void EachAdvancedButtonWritesItsSettingMarksTheQualityCustomAndMovesTheHighlight()
        {
            ((GraphicsData*)Block)->m_certificationLevel = 1;
            // Quality 1 and aliasing on are set before opening, so the advanced dialog's first
            // highlights can be checked and opening it must not change the quality.
            Block[61] = 1;
            GraphicsOptions menu = OpenMenu();
            AdvancedGraphics advanced = OpenFromMenu<AdvancedGraphics>(menu, "CustomGraphics");
            Assert.Equal(1, ((GraphicsData*)Block)->m_certificationLevel);
            Assert.True(Highlighted(advanced, "AliasingOn"));
            Assert.True(Highlighted(advanced, "AmbientOff"));

            // Each entry gives a button name, the block offset it writes and its value; offsets of
            // 60 and above are single bytes, lower ones are ints.
            var buttons = new[] {
                ("AmbientOn", 60, 1), ("AmbientOff", 60, 0), ("AliasingOff", 61, 0), ("AliasingOn", 61, 1),
                ("BlurOn", 62, 1), ("BlurOff", 62, 0), ("SplashOn", 63, 1), ("SplashOff", 63, 0),
                ("vsyncon", 64, 1), ("vsyncoff", 64, 0),
                ("Texture2", 40, 2), ("Texture1", 40, 1), ("Texture0", 40, 0), ("Water2", 44, 2), ("Water1", 44, 1), ("Water0", 44, 0),
                ("Model2", 48, 2), ("Model1", 48, 1), ("Model0", 48, 0), ("Shadow2", 52, 2), ("Shadow1", 52, 1), ("Shadow0", 52, 0)
            };
            foreach (var (name, offset, value) in buttons)
            {
                ((GraphicsData*)Block)->m_certificationLevel = 1;
                int* level = (int*)(Block + offset);
                // The target is filled with 7 and the quality reset to 1 before each click, so
                // each assert shows that this click wrote its own value and set the quality to
                // Custom (3).
                if (offset >= 60)
                    Block[offset] = 7;
                else
                    *level = 7;
                Click(advanced, name);
                Assert.Equal(value, offset >= 60 ? Block[offset] : *level);
                Assert.Equal(3, ((GraphicsData*)Block)->m_certificationLevel);
                Assert.True(Highlighted(advanced, name), name);
            }
            // Within each group the button clicked last keeps the highlight: Shadow0 and vsyncoff
            // were last, so Shadow1 and vsyncon must have lost it.
            Assert.False(Highlighted(advanced, "Shadow1"));
            Assert.False(Highlighted(advanced, "vsyncon"));

            Click(advanced, "CancelButton");
            Assert.True(advanced.IsDisposed);
            Assert.True(menu.Visible);
            Assert.Equal(1, Block[61]);
        }

        [Fact]
        public void MenuOkSavesTheSettingsForTheNextStart()
        {
            GraphicsOptions menu = OpenMenu();
            DisplayOptionsForm modes = OpenFromMenu<DisplayOptionsForm>(menu, "DisplayOpts");
            Click(modes, "Selection1");
            Click(modes, "OkButton");
            // The test expects the menu's OK to close it, show the launcher and leave the
            // configuration marked as changed.
            Click(menu, "OkButton");
            Assert.True(menu.IsDisposed);
            Assert.True(m_Launcher.Visible);
            Assert.True(Utilities.OperatingSystemInfo().m_bConfigurationChanged);

            ((GraphicsData*)Block)->m_WindowMode = 0;
            // The window mode is zeroed and then read back from the settings file, so a menu that
            // reads "Windowed" shows that OK saved mode 1 to the file.
            LL_RestoreUserSettings(Block);
            Assert.Equal("Windowed", Button(OpenMenu(), "DisplayOpts").Text);
        }

        [Fact]
        public void MenuCancelPutsTheSavedSettingsBack()
        {
            // The changed flag is preset to true, so the test can show that Cancel clears it.
            Utilities.OperatingSystemInfo().m_bConfigurationChanged = true;
            GraphicsOptions menu = OpenMenu();
            GraphicsQuailtyForm quality = OpenFromMenu<GraphicsQuailtyForm>(menu, "GFXQualityOPts");
            Click(quality, "Selection2");
            Click(quality, "OkButton");
            // The quality OK had written 2 and the effects on; the menu's Cancel is expected to
            // restore quality 0 and ambient 0 from the saved settings.
            Click(menu, "CancelButton");
            Assert.True(menu.IsDisposed);
            Assert.True(m_Launcher.Visible);
            Assert.Equal(0, ((GraphicsData*)Block)->m_certificationLevel);
            Assert.Equal(0, Block[60]);
            Assert.False(Utilities.OperatingSystemInfo().m_bConfigurationChanged);
        }
    }
}
