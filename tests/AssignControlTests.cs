namespace DaldaVan.Tests
{
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    public unsafe class AssignControlTests : UiTest
    {
        /// <summary>
        /// The order follows SlInput.Devices: index 0 is the keyboard, index 1 the game pad.
        /// </summary>
        static readonly SlInputDevice* Keyboard = (SlInputDevice*)SlInput.Devices[0];
        static readonly SlInputDevice* GamePad = (SlInputDevice*)SlInput.Devices[1];

        AssignControl Open()
        {
            // Show rather than ShowDialog keeps the test thread free to pump messages and set
            // channels while the dialog waits.
            AssignControl assign = (AssignControl)Program.Open(new[] { "assign" }, m_Launcher);
            assign.Show();
            return assign;
        }

        [Fact]
        public void ShowsItsPromptAndCapturesTheNextKey()
        {
            AssignControl assign = Open();
            Pump(() => Button(assign, "Label1").Text == "Press a key or move a control");
            // Setting the keyboard channel whose index is the virtual key code stands for holding
            // A down.
            Keyboard->m_pChannels[(int)Keys.A] = 1;
            try
            {
                Pump(() => assign.IsDisposed);
            }
            finally
            {
                Keyboard->m_pChannels[(int)Keys.A] = 0;
            }
            Assert.True(assign.m_pSelectedDevice == Keyboard);
            Assert.Equal((int)Keys.A, assign.m_nSelectedChannel);
            // The keyboard has no axes, so any of its channels is a key and is captured as digital
            // and not inverted.
            Assert.False(assign.m_bSelectedAnalogue);
            Assert.False(assign.m_bSelectedInverted);
        }

        [Fact]
        public void AnAxisIsCapturedOncePushedPastHalfWayAndTheNegativeWayIsInverted()
        {
            AssignControl assign = Open();
            try
            {
                // At -0.4 the axis is less than half way; about 200 ms of pumping (20 × 10 ms)
                // must leave the dialog open.
                GamePad->m_pChannels[1] = -0.4f;
                for (int i = 0; i < 20; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.False(assign.IsDisposed);
                // Past half way on the negative side, the axis is captured as analogue (channel 1
                // is below the pad's 4 axes) and inverted.
                GamePad->m_pChannels[1] = -0.8f;
                Pump(() => assign.IsDisposed);
            }
            finally
            {
                GamePad->m_pChannels[1] = 0;
            }
            Assert.True(assign.m_pSelectedDevice == GamePad);
            Assert.Equal(1, assign.m_nSelectedChannel);
            Assert.True(assign.m_bSelectedAnalogue);
            Assert.True(assign.m_bSelectedInverted);
        }

        [Fact]
        public void ClearClearsTheCaptureAndCancelOnlyCloses()
        {
            AssignControl assign = Open();
            // The capture fields are preloaded with non-default values, so the asserts after Clear
            // show that each one is reset.
            assign.m_pSelectedDevice = GamePad;
            assign.m_nSelectedChannel = 3;
            assign.m_bSelectedAnalogue = true;
            assign.m_bSelectedInverted = true;
            Click(assign, "ClearButton");
            Pump(() => assign.IsDisposed);
            Assert.True(assign.m_pSelectedDevice == null);
            Assert.Equal(0, assign.m_nSelectedChannel);
            Assert.False(assign.m_bSelectedAnalogue);
            Assert.False(assign.m_bSelectedInverted);

            AssignControl cancelled = Open();
            // Unlike Clear, Cancel is checked straight after the click, with no pumping, and must
            // leave both the clearing flag and the capture unset.
            Click(cancelled, "CancelButton");
            Assert.True(cancelled.IsDisposed);
            Assert.False(cancelled.m_bClearing);
            Assert.True(cancelled.m_pSelectedDevice == null);
        }
    }
}
