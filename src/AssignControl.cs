/*
 * A borderless dialog that waits for the user to press a key or button, or to push an axis, and
 * records which input channel that was. Pressing Clear records no channel instead. A 16 ms timer
 * calls UpdateInput on every tick. The first channel found past its threshold, or the Clear flag,
 * fills the public selection fields, and then the dialog closes. The label text comes from
 * m_StringID, which is read each time the form is activated.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldaVan
{
    public partial class AssignControl : Form
    {
        public int m_StringID;
        /// <summary>
        /// Points at the device that was captured. Clearing sets it back to null.
        /// </summary>
        public unsafe SlInputDevice* m_pSelectedDevice;
        public int m_nSelectedChannel;
        /// <summary>
        /// True when the captured channel's index is below the device's axis count.
        /// </summary>
        public bool m_bSelectedAnalogue;
        /// <summary>
        /// True when the captured value was negative, as for an axis pushed the other way.
        /// </summary>
        public bool m_bSelectedInverted;
        /// <summary>
        /// Set by the Clear button and only acted on at the next timer tick, so clearing and
        /// closing take the same path as a capture.
        /// </summary>
        public bool m_bClearing;
        
        public unsafe AssignControl()
        {
            InitializeComponent();
            m_bClearing = false;
            m_pSelectedDevice = null;
            m_nSelectedChannel = 0;
            m_bSelectedAnalogue = false;
            m_bSelectedInverted = false;
            m_StringID = 0;
            Cursor = Resources.GetCursor();
            Utilities.SetWindowText();
            Utilities.RegisterWindow(Handle.ToPointer());
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AssignControl));
            CancelButton = new Button();
            ClearButton = new Button();
            AssignControlsTimer = new Timer(components);
            Label1 = new Button();
            button6 = new Button();
            SuspendLayout();
            // 
            // CancelButton
            // 
            resources.ApplyResources(CancelButton, "CancelButton");
            CancelButton.FlatAppearance.BorderSize = 0;
            CancelButton.FlatAppearance.CheckedBackColor = Color.White;
            CancelButton.FlatAppearance.MouseDownBackColor = Color.White;
            CancelButton.FlatAppearance.MouseOverBackColor = Color.White;
            CancelButton.ForeColor = Color.White;
            CancelButton.Name = "CancelButton";
            CancelButton.UseVisualStyleBackColor = true;
            CancelButton.Click += new EventHandler(CancelButton_Click);
            // 
            // ClearButton
            // 
            resources.ApplyResources(ClearButton, "ClearButton");
            ClearButton.FlatAppearance.BorderSize = 0;
            ClearButton.FlatAppearance.CheckedBackColor = Color.White;
            ClearButton.FlatAppearance.MouseDownBackColor = Color.White;
            ClearButton.FlatAppearance.MouseOverBackColor = Color.White;
            ClearButton.ForeColor = Color.White;
            ClearButton.Name = "ClearButton";
            ClearButton.UseVisualStyleBackColor = true;
            ClearButton.Click += new EventHandler(ClearButton_Click);
            // 
            // AssignControlsTimer
            // 
            AssignControlsTimer.Enabled = true;
            AssignControlsTimer.Interval = 16;
            AssignControlsTimer.Tick += new EventHandler(AssignControlsTimer_Tick);
            // 
            // Label1
            // 
            Label1.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(Label1, "Label1");
            Label1.ForeColor = Color.FromArgb(70, 104, 164);
            Label1.Name = "Label1";
            Label1.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            resources.ApplyResources(button6, "button6");
            button6.FlatAppearance.BorderSize = 3;
            button6.ForeColor = Color.FromArgb(70, 104, 164);
            button6.Name = "button6";
            button6.UseVisualStyleBackColor = true;
            // 
            // AssignControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ControlBox = false;
            Controls.Add(Label1);
            Controls.Add(ClearButton);
            Controls.Add(CancelButton);
            Controls.Add(button6);
            FormBorderStyle = FormBorderStyle.None;
            Name = "AssignControl";
            SizeGripStyle = SizeGripStyle.Hide;
            Activated += new EventHandler(AssignControl_Activated);
            ResumeLayout(false);
        }

        #endregion

        #region Objects defined by Form Designer

        private Button CancelButton;
        private Button ClearButton;
        private Timer AssignControlsTimer;
        private Button Label1;
        private Button button6;
        private System.ComponentModel.IContainer components = null;

        #endregion

        void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        void ClearButton_Click(object sender, EventArgs e)
        {
            m_bClearing = true;
        }

        void AssignControlsTimer_Tick(object sender, EventArgs e)
        {
            UpdateInput();
        }

        /// <summary>
        /// Handles Clear, or captures the first key or button pressed, or axis pushed past half
        /// way, and closes the dialog.
        /// </summary>
        unsafe void UpdateInput()
        {
            // The clear check comes first, so Clear wins over any input that is held on the same
            // tick.
            if (m_bClearing)
            {
                m_pSelectedDevice = null;
                m_nSelectedChannel = 0;
                m_bSelectedAnalogue = false;
                m_bSelectedInverted = false;
                Close();
                return;
            }
            // Devices are scanned in list order and channels from index 0. The first match wins
            // and ends the scan.
            foreach (IntPtr p in SlInput.Devices)
            {
                SlInputDevice* device = (SlInputDevice*)p.ToPointer();
                for (int i = 0; i < device->m_nChannels; i++)
                {
                    float value = device->m_pChannels[i];
                    // Channels 0 to m_nAxes-1 are axes and the rest are digital. With m_nAxes = 2,
                    // channel 3 counts as a button.
                    bool analogue = i < device->m_nAxes;
                    // An axis must pass 0.5 in either direction. A value of -0.7 is captured as
                    // inverted, while 0.3 is ignored. A digital channel counts at any nonzero
                    // value.
                    if (analogue ? Math.Abs(value) > 0.5f : value != 0)
                    {
                        m_pSelectedDevice = device;
                        m_nSelectedChannel = i;
                        m_bSelectedAnalogue = analogue;
                        m_bSelectedInverted = value < 0;
                        // If nothing matches, the method returns without closing and the timer
                        // polls again.
                        Close();
                        return;
                    }
                }
            }
        }

        unsafe void AssignControl_Activated(object sender, EventArgs e)
        {
            // m_StringID is cast to LauncherStringID, so it must be set before the form is
            // activated.
            Label1.Text = new String(Resources.GetString((LauncherStringID)m_StringID));
            Label1.ForeColor = Color.White;
        }
    }
}
