/*
 * A borderless options form. Its buttons show the current renderer device, screen mode, quality
 * level and window mode. Each option button hides this form and opens a sub-form, passing this
 * form as its parent, a list of choices, the choice count and the current index. ShowConfiguration
 * runs on both Activated and Deactivate, so the button texts are rewritten from the current
 * renderer and graphics data whenever focus changes. OK saves the graphics data and Cancel resets
 * it. Both store the returned flag in m_bConfigurationChanged and show the parent form again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldaVan
{
    public partial class GraphicsOptions : Form
    {
        /// <summary>
        /// This constructor leaves m_pParent null and skips setting the cursor and registering the
        /// window.
        /// </summary>
        public unsafe GraphicsOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The parent is kept so that OK and Cancel can show it again and restore it to normal
        /// size.
        /// </summary>
        public unsafe GraphicsOptions(Form Parent)
        {
            m_pParent = Parent;
            InitializeComponent();
            Cursor = Resources.GetCursor();
            Utilities.SetWindowText();
            Utilities.RegisterWindow(Handle.ToPointer());
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GraphicsOptions));
            OkButton = new Button();
            CancelButton = new Button();
            label6 = new Label();
            DeviceOpts = new Button();
            label1 = new Label();
            ScreenResOpts = new Button();
            label2 = new Label();
            GFXQualityOPts = new Button();
            label3 = new Label();
            DisplayOpts = new Button();
            label4 = new Label();
            CustomGraphics = new Button();
            button10 = new Button();
            button1 = new Button();
            button2 = new Button();
            button3 = new Button();
            button4 = new Button();
            SuspendLayout();

            resources.ApplyResources(OkButton, "OkButton");
            OkButton.FlatAppearance.BorderSize = 0;
            OkButton.FlatAppearance.CheckedBackColor = Color.White;
            OkButton.FlatAppearance.MouseDownBackColor = Color.White;
            OkButton.FlatAppearance.MouseOverBackColor = Color.White;
            OkButton.ForeColor = Color.White;
            OkButton.Name = "OkButton";
            OkButton.UseVisualStyleBackColor = true;
            OkButton.Click += new EventHandler(OkButton_Click);

            resources.ApplyResources(CancelButton, "CancelButton");
            CancelButton.FlatAppearance.BorderSize = 0;
            CancelButton.FlatAppearance.CheckedBackColor = Color.White;
            CancelButton.FlatAppearance.MouseDownBackColor = Color.White;
            CancelButton.FlatAppearance.MouseOverBackColor = Color.White;
            CancelButton.ForeColor = Color.White;
            CancelButton.Name = "CancelButton";
            CancelButton.UseVisualStyleBackColor = true;
            CancelButton.Click += new EventHandler(CancelButton_Click);

            resources.ApplyResources(label6, "label6");
            label6.ForeColor = Color.FromArgb(70, 104, 164);
            label6.Name = "label6";
            resources.ApplyResources(DeviceOpts, "DeviceOpts");
            DeviceOpts.FlatAppearance.BorderSize = 0;
            DeviceOpts.FlatAppearance.CheckedBackColor = Color.White;
            DeviceOpts.FlatAppearance.MouseDownBackColor = Color.White;
            DeviceOpts.FlatAppearance.MouseOverBackColor = Color.White;
            DeviceOpts.ForeColor = Color.White;
            DeviceOpts.Name = "DeviceOpts";
            DeviceOpts.UseVisualStyleBackColor = true;
            DeviceOpts.Click += new EventHandler(DeviceButton_Click);

            resources.ApplyResources(label1, "label1");
            label1.ForeColor = Color.FromArgb(70, 104, 164);
            label1.Name = "label1";
            resources.ApplyResources(ScreenResOpts, "ScreenResOpts");
            ScreenResOpts.FlatAppearance.BorderSize = 0;
            ScreenResOpts.FlatAppearance.CheckedBackColor = Color.White;
            ScreenResOpts.FlatAppearance.MouseDownBackColor = Color.White;
            ScreenResOpts.FlatAppearance.MouseOverBackColor = Color.White;
            ScreenResOpts.ForeColor = Color.White;
            ScreenResOpts.Name = "ScreenResOpts";
            ScreenResOpts.UseVisualStyleBackColor = true;
            ScreenResOpts.Click += new EventHandler(ScreenResButton_Click);

            resources.ApplyResources(label2, "label2");
            label2.ForeColor = Color.FromArgb(70, 104, 164);
            label2.Name = "label2";
            resources.ApplyResources(GFXQualityOPts, "GFXQualityOPts");
            GFXQualityOPts.FlatAppearance.BorderSize = 0;
            GFXQualityOPts.FlatAppearance.CheckedBackColor = Color.White;
            GFXQualityOPts.FlatAppearance.MouseDownBackColor = Color.White;
            GFXQualityOPts.FlatAppearance.MouseOverBackColor = Color.White;
            GFXQualityOPts.ForeColor = Color.White;
            GFXQualityOPts.Name = "GFXQualityOPts";
            GFXQualityOPts.UseVisualStyleBackColor = true;
            GFXQualityOPts.Click += new EventHandler(GFXQualityOPts_Click);

            resources.ApplyResources(label3, "label3");
            label3.ForeColor = Color.FromArgb(70, 104, 164);
            label3.Name = "label3";
            resources.ApplyResources(DisplayOpts, "DisplayOpts");
            DisplayOpts.FlatAppearance.BorderSize = 0;
            DisplayOpts.FlatAppearance.CheckedBackColor = Color.White;
            DisplayOpts.FlatAppearance.MouseDownBackColor = Color.White;
            DisplayOpts.FlatAppearance.MouseOverBackColor = Color.White;
            DisplayOpts.ForeColor = Color.White;
            DisplayOpts.Name = "DisplayOpts";
            DisplayOpts.UseVisualStyleBackColor = true;
            DisplayOpts.Click += new EventHandler(DisplayOpts_Click);

            resources.ApplyResources(label4, "label4");
            label4.ForeColor = Color.FromArgb(70, 104, 164);
            label4.Name = "label4";
            resources.ApplyResources(CustomGraphics, "CustomGraphics");
            CustomGraphics.FlatAppearance.BorderSize = 0;
            CustomGraphics.FlatAppearance.CheckedBackColor = Color.White;
            CustomGraphics.FlatAppearance.MouseDownBackColor = Color.White;
            CustomGraphics.FlatAppearance.MouseOverBackColor = Color.White;
            CustomGraphics.ForeColor = Color.White;
            CustomGraphics.Name = "CustomGraphics";
            CustomGraphics.UseVisualStyleBackColor = true;
            CustomGraphics.Click += new EventHandler(AdvanceGFX_Click);

            resources.ApplyResources(button10, "button10");
            button10.FlatAppearance.BorderSize = 3;
            button10.ForeColor = Color.FromArgb(70, 104, 164);
            button10.Name = "button10";
            button10.UseVisualStyleBackColor = true;

            resources.ApplyResources(button1, "button1");
            button1.FlatAppearance.BorderSize = 3;
            button1.ForeColor = Color.FromArgb(70, 104, 164);
            button1.Name = "button1";
            button1.UseVisualStyleBackColor = true;

            resources.ApplyResources(button2, "button2");
            button2.FlatAppearance.BorderSize = 3;
            button2.ForeColor = Color.FromArgb(70, 104, 164);
            button2.Name = "button2";
            button2.UseVisualStyleBackColor = true;

            resources.ApplyResources(button3, "button3");
            button3.FlatAppearance.BorderSize = 3;
            button3.ForeColor = Color.FromArgb(70, 104, 164);
            button3.Name = "button3";
            button3.UseVisualStyleBackColor = true;

            resources.ApplyResources(button4, "button4");
            button4.FlatAppearance.BorderSize = 3;
            button4.ForeColor = Color.FromArgb(70, 104, 164);
            button4.Name = "button4";
            button4.UseVisualStyleBackColor = true;

            // GraphicsOptions
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ControlBox = false;
            Controls.Add(label4);
            Controls.Add(CustomGraphics);
            Controls.Add(label3);
            Controls.Add(DisplayOpts);
            Controls.Add(label2);
            Controls.Add(GFXQualityOPts);
            Controls.Add(label1);
            Controls.Add(ScreenResOpts);
            Controls.Add(label6);
            Controls.Add(DeviceOpts);
            Controls.Add(CancelButton);
            Controls.Add(OkButton);
            Controls.Add(button10);
            Controls.Add(button1);
            Controls.Add(button2);
            Controls.Add(button3);
            Controls.Add(button4);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GraphicsOptions";
            SizeGripStyle = SizeGripStyle.Hide;
            Activated += new EventHandler(GraphicsOptions_Activated);
            Deactivate += new EventHandler(GraphicsOptions_Deactivate);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Refreshing on deactivation as well as activation keeps the texts in step with changes
        /// made while a sub-form was open.
        /// </summary>
        void GraphicsOptions_Deactivate(object sender, EventArgs e)
        {
            ShowConfiguration();
        }

        void GraphicsOptions_Activated(object sender, EventArgs e)
        {
            ShowConfiguration();
        }

        /// <summary>
        /// The form is closed before saving. m_bConfigurationChanged becomes whatever
        /// SaveGraphicsOptions returns.
        /// </summary>
        unsafe void OkButton_Click(object sender, EventArgs e)
        {
            Close();
            GraphicsData data = Utilities.OperatingSystemInfo().m_GraphicsData;
            Utilities.OperatingSystemInfo().m_bConfigurationChanged =
                Utilities.SaveGraphicsOptions(data);
            m_pParent.Show();
            m_pParent.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Cancel hands the current graphics data to ResetGraphicsOptions and stores that call's
        /// return value as the changed flag.
        /// </summary>
        unsafe void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
            Utilities.OperatingSystemInfo().m_bConfigurationChanged =
                Utilities.ResetGraphicsOptions(Utilities.OperatingSystemInfo().m_GraphicsData);
            m_pParent.Show();
            m_pParent.WindowState = FormWindowState.Normal;
        }
        void AdvanceGFX_Click(object sender, EventArgs e)
        {
            // The advanced form is shown owned by this form, and only then is this form hidden.
            AdvancedGraphics Advgfx = new AdvancedGraphics(this);
            Advgfx.Show(this);
            Advgfx.WindowState = FormWindowState.Normal;
            Hide();
        }

        /// <summary>
        /// Writes the current value of each option onto its button.
        /// </summary>
        unsafe void ShowConfiguration()
        {
            // One device index is used for both the device name and the mode lookup, so the mode
            // shown belongs to the current device.
            int nDevice = Renderer.GetCurrentDevice();
            GraphicsData data = Utilities.OperatingSystemInfo().m_GraphicsData;
            DeviceOpts.Text = new String(Renderer.GetDeviceNames()[nDevice]);
            ScreenResOpts.Text = new String(Renderer.GetModeNames(nDevice)[Renderer.GetCurrentMode(nDevice)]);
            // The text is found by adding the level to SIDSTR_PERFORMANCE. Level 2 gives
            // SIDSTR_PERFORMANCE + 2, which matches the third entry in GFXQualityOPts_Click only
            // if the IDs there are consecutive and in the same order.
            GFXQualityOPts.Text = new String(Resources.GetString(LauncherStringID.SIDSTR_PERFORMANCE + data.m_certificationLevel));
            // This uses the same offset scheme as the quality text. Window mode 0 maps to
            // SIDSTR_FULLSCREEN, and modes 1 and 2 are expected to be the windowed and maximized
            // strings listed in DisplayOpts_Click.
            DisplayOpts.Text = new String(Resources.GetString(LauncherStringID.SIDSTR_FULLSCREEN + data.m_WindowMode));
        }

        unsafe void DeviceButton_Click(object sender, EventArgs e)
        {
            Hide();
            DevicesForm Devicesfrm = new DevicesForm(this);
            // Every sub-form is set up the same way, with a list of names, how many there are, and
            // which one is current.
            Devicesfrm.SetUpForm(Renderer.GetDeviceNames(), Renderer.GetDeviceCount(), Renderer.GetCurrentDevice());
            Devicesfrm.Show(this);
            Devicesfrm.WindowState = FormWindowState.Normal;
        }

        unsafe void ScreenResButton_Click(object sender, EventArgs e)
        {
            Hide();
            ResolutionForm Resolutionfrm = new ResolutionForm(this);
            // The device index is read once so that the mode names, mode count and current mode
            // all refer to the same device.
            int nDevice = Renderer.GetCurrentDevice();
            Resolutionfrm.SetUpForm(Renderer.GetModeNames(nDevice), Renderer.GetModeCount(nDevice), Renderer.GetCurrentMode(nDevice));
            Resolutionfrm.Show(this);
            Resolutionfrm.WindowState = FormWindowState.Normal;
        }

        unsafe void DisplayOpts_Click(object sender, EventArgs e)
        {
            Hide();
            DisplayOptionsForm Disoptfrm = new DisplayOptionsForm(this);
            // The array order sets the option indices: 0 fullscreen, 1 windowed, 2 maximized
            // window. m_WindowMode is used as an index into this list.
            String[] pUsageStringArray = {
                                             new String(Resources.GetString(LauncherStringID.SIDSTR_FULLSCREEN)),
                                             new String(Resources.GetString(LauncherStringID.SIDSTR_WINDOWED)),
                                             new String(Resources.GetString(LauncherStringID.SIDSTR_MAXIMIZED_WINDOW))
                                         };
            int nCurrentOption = Utilities.OperatingSystemInfo().m_GraphicsData.m_WindowMode;
            Disoptfrm.SetUpForm(pUsageStringArray, pUsageStringArray.Length, nCurrentOption);
            Disoptfrm.Show(this);
            Disoptfrm.WindowState = FormWindowState.Normal;
        }

        unsafe void GFXQualityOPts_Click(object sender, EventArgs e)
        {
            Hide();
            GraphicsQuailtyForm GFXQualityfrm = new GraphicsQuailtyForm(this);
            // Options 0 to 3 are performance, balanced, quality and custom. m_certificationLevel
            // selects among them.
            String[] pUsageStringArray = {
                                             new String(Resources.GetString(LauncherStringID.SIDSTR_PERFORMANCE)),
                                             new String(Resources.GetString(LauncherStringID.SIDSTR_BALANCED)),
                                             new String(Resources.GetString(LauncherStringID.SIDSTR_QUALITY)),
                                             new String(Resources.GetString(LauncherStringID.SIDSTR_CUSTOM)),
                                         };
            int nCurrentOption = Utilities.OperatingSystemInfo().m_GraphicsData.m_certificationLevel;
            GFXQualityfrm.SetUpForm(pUsageStringArray, pUsageStringArray.Length, nCurrentOption);
            GFXQualityfrm.Show(this);
            GFXQualityfrm.WindowState = FormWindowState.Normal;
        }
        #endregion

        #region Objects defined by Form Designer

        /// <summary>
        /// Set only by the constructor that takes a parent.
        /// </summary>
        protected Form m_pParent;
        private Button OkButton;
        private Button CancelButton;
        private Label label6;
        private Button DeviceOpts;
        private Label label1;
        private Button ScreenResOpts;
        private Label label2;
        private Button GFXQualityOPts;

        private Label label3;
        private Button DisplayOpts;
        private Label label4;
        private Button CustomGraphics;
        private Button button10;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion
    }
}
