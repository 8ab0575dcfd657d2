/*
 * Shows a borderless dialog of graphics options as rows of image buttons, each row tied to one
 * field in a native settings block whose address comes from LL_GetGraphics. Each click handler
 * writes its value straight into that block and then calls SetUpForm(true). SetUpForm reads every
 * field back, paints the matching button with the selected image and the rest with the normal
 * image, and then writes 3 into the int at offset 0x24. At construction SetUpForm(false) only
 * paints. OK and Cancel run the same code: both close the form and bring the parent back, and
 * neither writes or restores any setting.
 */
namespace DaldaVan
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.ExceptionServices;
    using System.Windows.Forms;
    using static DaldaVan.LauncherLibrary;

    public partial class AdvancedGraphics : Form
    {
        /// <summary>
        /// On/Off pairs stand for one-byte flags, and the buttons numbered 0 to 2 stand for int
        /// levels. The handler wired to each button in InitializeComponent writes that button's
        /// value.
        /// </summary>
        private Button AliasingOn;
        private Button AliasingOff;
        private Button BlurOff;
        private Button BlurOn;
        private Button SplashOff;
        private Button SplashOn;
        private Button AmbientOff;
        private Button AmbientOn;
        private Button Water1;
        private Button Water0;
        private Button Water2;
        private Button Texture2;
        private Button Texture1;
        private Button Texture0;
        private Button Model2;
        private Button Model1;
        private Button Model0;
        private Button Shadow2;
        private Button Shadow1;
        private Button Shadow0;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Button CancelButton;
        private Button OkButton;
        private Label label9;
        protected Image GreyButton;
        private Button vsyncoff;
        private Button vsyncon;
        /// <summary>
        /// button1 to button9 get a thicker flat border and the label colour, but no Click handler,
        /// so pressing them changes no setting.
        /// </summary>
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
        private Button button6;
        private Button button7;
        private Button button8;
        private Button button9;
        /// <summary>
        /// InitializeComponent never assigns this, so DisposeComponents checks for null before
        /// disposing it.
        /// </summary>
        private IContainer components;
        protected Image NormalButton;
        /// <summary>
        /// Only the constructor that takes a parent sets this. OkButton_Click and
        /// CancelButton_Click both dereference it.
        /// </summary>
        protected Form m_pParent;
        protected Image SelectedButton;

        /// <summary>
        /// Builds the controls and paints the current settings, but leaves m_pParent unset and
        /// skips the cursor, window text and window registration that the other constructor
        /// performs.
        /// </summary>
        public AdvancedGraphics()
        {
            this.InitializeComponent();
            this.LoadForm();
        }

        /// <summary>
        /// Order matters here. The parent must be stored before any button can close this form, and
        /// the window handle passed to Utilities.RegisterWindow is only read after
        /// InitializeComponent and LoadForm have built the controls.
        /// </summary>
        public unsafe AdvancedGraphics(Form pParent)
        {
            this.m_pParent = pParent;
            this.InitializeComponent();
            this.LoadForm();
            this.Cursor = Resources.GetCursor();
            Utilities.SetWindowText();
            Utilities.RegisterWindow(base.Handle.ToPointer());
        }

        /// <summary>
        /// Loads the button images and draws the current values without marking the settings as
        /// changed.
        /// </summary>
        private void LoadForm()
        {
            this.GreyButton = Resources.GreyButton;
            this.SelectedButton = Resources.SelectedButton;
            this.NormalButton = Resources.NormalButton;
            this.SetUpForm(false);
        }

        private void DisposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// The attribute only matters for catch blocks. Here it covers a try/finally, whose finally
        /// makes base.Dispose(true) run even if disposing the component container throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, owned components are not touched and only the base class
            // cleanup runs.
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Positions, text and images for every control come from the form's resources through
        /// ApplyResources. The code here sets the flat-style colours and names and wires the Click
        /// handlers. Every option button gets white checked, pressed and hover colours, so its look
        /// comes from the background image that SetUpForm assigns.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(AdvancedGraphics));
            this.AliasingOn = new Button();
            this.AliasingOff = new Button();
            this.BlurOff = new Button();
            this.BlurOn = new Button();
            this.SplashOff = new Button();
            this.SplashOn = new Button();
            this.AmbientOff = new Button();
            this.AmbientOn = new Button();
            this.Water1 = new Button();
            this.Water0 = new Button();
            this.Water2 = new Button();
            this.Texture2 = new Button();
            this.Texture1 = new Button();
            this.Texture0 = new Button();
            this.Model2 = new Button();
            this.Model1 = new Button();
            this.Model0 = new Button();
            this.Shadow2 = new Button();
            this.Shadow1 = new Button();
            this.Shadow0 = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.CancelButton = new Button();
            this.OkButton = new Button();
            this.label9 = new Label();
            this.vsyncoff = new Button();
            this.vsyncon = new Button();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.button4 = new Button();
            this.button5 = new Button();
            this.button6 = new Button();
            this.button7 = new Button();
            this.button8 = new Button();
            this.button9 = new Button();
            base.SuspendLayout();
            manager.ApplyResources(this.AliasingOn, "AliasingOn");
            this.AliasingOn.FlatAppearance.BorderSize = 0;
            this.AliasingOn.FlatAppearance.CheckedBackColor = Color.White;
            this.AliasingOn.FlatAppearance.MouseDownBackColor = Color.White;
            this.AliasingOn.FlatAppearance.MouseOverBackColor = Color.White;
            this.AliasingOn.ForeColor = Color.White;
            this.AliasingOn.Name = "AliasingOn";
            this.AliasingOn.UseVisualStyleBackColor = true;
            this.AliasingOn.Click += new EventHandler(this.AliasingOn_Click);
            manager.ApplyResources(this.AliasingOff, "AliasingOff");
            this.AliasingOff.FlatAppearance.BorderSize = 0;
            this.AliasingOff.FlatAppearance.CheckedBackColor = Color.White;
            this.AliasingOff.FlatAppearance.MouseDownBackColor = Color.White;
            this.AliasingOff.FlatAppearance.MouseOverBackColor = Color.White;
            this.AliasingOff.ForeColor = Color.White;
            this.AliasingOff.Name = "AliasingOff";
            this.AliasingOff.UseVisualStyleBackColor = true;
            this.AliasingOff.Click += new EventHandler(this.AliasingOff_Click);
            manager.ApplyResources(this.BlurOff, "BlurOff");
            this.BlurOff.FlatAppearance.BorderSize = 0;
            this.BlurOff.FlatAppearance.CheckedBackColor = Color.White;
            this.BlurOff.FlatAppearance.MouseDownBackColor = Color.White;
            this.BlurOff.FlatAppearance.MouseOverBackColor = Color.White;
            this.BlurOff.ForeColor = Color.White;
            this.BlurOff.Name = "BlurOff";
            this.BlurOff.UseVisualStyleBackColor = true;
            this.BlurOff.Click += new EventHandler(this.BlurOff_Click);
            manager.ApplyResources(this.BlurOn, "BlurOn");
            this.BlurOn.FlatAppearance.BorderSize = 0;
            this.BlurOn.FlatAppearance.CheckedBackColor = Color.White;
            this.BlurOn.FlatAppearance.MouseDownBackColor = Color.White;
            this.BlurOn.FlatAppearance.MouseOverBackColor = Color.White;
            this.BlurOn.ForeColor = Color.White;
            this.BlurOn.Name = "BlurOn";
            this.BlurOn.UseVisualStyleBackColor = true;
            this.BlurOn.Click += new EventHandler(this.BlurOn_Click);
            manager.ApplyResources(this.SplashOff, "SplashOff");
            this.SplashOff.FlatAppearance.BorderSize = 0;
            this.SplashOff.FlatAppearance.CheckedBackColor = Color.White;
            this.SplashOff.FlatAppearance.MouseDownBackColor = Color.White;
            this.SplashOff.FlatAppearance.MouseOverBackColor = Color.White;
            this.SplashOff.ForeColor = Color.White;
            this.SplashOff.Name = "SplashOff";
            this.SplashOff.UseVisualStyleBackColor = true;
            this.SplashOff.Click += new EventHandler(this.SplashOff_Click);
            manager.ApplyResources(this.SplashOn, "SplashOn");
            this.SplashOn.FlatAppearance.BorderSize = 0;
            this.SplashOn.FlatAppearance.CheckedBackColor = Color.White;
            this.SplashOn.FlatAppearance.MouseDownBackColor = Color.White;
            this.SplashOn.FlatAppearance.MouseOverBackColor = Color.White;
            this.SplashOn.ForeColor = Color.White;
            this.SplashOn.Name = "SplashOn";
            this.SplashOn.UseVisualStyleBackColor = true;
            this.SplashOn.Click += new EventHandler(this.SplashOn_Click);
            manager.ApplyResources(this.AmbientOff, "AmbientOff");
            this.AmbientOff.FlatAppearance.BorderSize = 0;
            this.AmbientOff.FlatAppearance.CheckedBackColor = Color.White;
            this.AmbientOff.FlatAppearance.MouseDownBackColor = Color.White;
            this.AmbientOff.FlatAppearance.MouseOverBackColor = Color.White;
            this.AmbientOff.ForeColor = Color.White;
            this.AmbientOff.Name = "AmbientOff";
            this.AmbientOff.UseVisualStyleBackColor = true;
            this.AmbientOff.Click += new EventHandler(this.AmbientOff_Click);
            manager.ApplyResources(this.AmbientOn, "AmbientOn");
            this.AmbientOn.FlatAppearance.BorderSize = 0;
            this.AmbientOn.FlatAppearance.CheckedBackColor = Color.White;
            this.AmbientOn.FlatAppearance.MouseDownBackColor = Color.White;
            this.AmbientOn.FlatAppearance.MouseOverBackColor = Color.White;
            this.AmbientOn.ForeColor = Color.White;
            this.AmbientOn.Name = "AmbientOn";
            this.AmbientOn.UseVisualStyleBackColor = true;
            this.AmbientOn.Click += new EventHandler(this.AmbientOn_Click);
            manager.ApplyResources(this.Water1, "Water1");
            this.Water1.FlatAppearance.BorderSize = 0;
            this.Water1.FlatAppearance.CheckedBackColor = Color.White;
            this.Water1.FlatAppearance.MouseDownBackColor = Color.White;
            this.Water1.FlatAppearance.MouseOverBackColor = Color.White;
            this.Water1.ForeColor = Color.White;
            this.Water1.Name = "Water1";
            this.Water1.UseVisualStyleBackColor = true;
            this.Water1.Click += new EventHandler(this.Water1_Click);
            manager.ApplyResources(this.Water0, "Water0");
            this.Water0.FlatAppearance.BorderSize = 0;
            this.Water0.FlatAppearance.CheckedBackColor = Color.White;
            this.Water0.FlatAppearance.MouseDownBackColor = Color.White;
            this.Water0.FlatAppearance.MouseOverBackColor = Color.White;
            this.Water0.ForeColor = Color.White;
            this.Water0.Name = "Water0";
            this.Water0.UseVisualStyleBackColor = true;
            this.Water0.Click += new EventHandler(this.Water0_Click);
            manager.ApplyResources(this.Water2, "Water2");
            this.Water2.FlatAppearance.BorderSize = 0;
            this.Water2.FlatAppearance.CheckedBackColor = Color.White;
            this.Water2.FlatAppearance.MouseDownBackColor = Color.White;
            this.Water2.FlatAppearance.MouseOverBackColor = Color.White;
            this.Water2.ForeColor = Color.White;
            this.Water2.Name = "Water2";
            this.Water2.UseVisualStyleBackColor = true;
            this.Water2.Click += new EventHandler(this.Water2_Click);
            manager.ApplyResources(this.Texture2, "Texture2");
            this.Texture2.FlatAppearance.BorderSize = 0;
            this.Texture2.FlatAppearance.CheckedBackColor = Color.White;
            this.Texture2.FlatAppearance.MouseDownBackColor = Color.White;
            this.Texture2.FlatAppearance.MouseOverBackColor = Color.White;
            this.Texture2.ForeColor = Color.White;
            this.Texture2.Name = "Texture2";
            this.Texture2.UseVisualStyleBackColor = true;
            this.Texture2.Click += new EventHandler(this.Texture2_Click);
            manager.ApplyResources(this.Texture1, "Texture1");
            this.Texture1.FlatAppearance.BorderSize = 0;
            this.Texture1.FlatAppearance.CheckedBackColor = Color.White;
            this.Texture1.FlatAppearance.MouseDownBackColor = Color.White;
            this.Texture1.FlatAppearance.MouseOverBackColor = Color.White;
            this.Texture1.ForeColor = Color.White;
            this.Texture1.Name = "Texture1";
            this.Texture1.UseVisualStyleBackColor = true;
            this.Texture1.Click += new EventHandler(this.Texture1_Click);
            manager.ApplyResources(this.Texture0, "Texture0");
            this.Texture0.FlatAppearance.BorderSize = 0;
            this.Texture0.FlatAppearance.CheckedBackColor = Color.White;
            this.Texture0.FlatAppearance.MouseDownBackColor = Color.White;
            this.Texture0.FlatAppearance.MouseOverBackColor = Color.White;
            this.Texture0.ForeColor = Color.White;
            this.Texture0.Name = "Texture0";
            this.Texture0.UseVisualStyleBackColor = true;
            this.Texture0.Click += new EventHandler(this.Texture0_Click);
            manager.ApplyResources(this.Model2, "Model2");
            this.Model2.FlatAppearance.BorderSize = 0;
            this.Model2.FlatAppearance.CheckedBackColor = Color.White;
            this.Model2.FlatAppearance.MouseDownBackColor = Color.White;
            this.Model2.FlatAppearance.MouseOverBackColor = Color.White;
            this.Model2.ForeColor = Color.White;
            this.Model2.Name = "Model2";
            this.Model2.UseVisualStyleBackColor = true;
            this.Model2.Click += new EventHandler(this.Model2_Click);
            manager.ApplyResources(this.Model1, "Model1");
            this.Model1.FlatAppearance.BorderSize = 0;
            this.Model1.FlatAppearance.CheckedBackColor = Color.White;
            this.Model1.FlatAppearance.MouseDownBackColor = Color.White;
            this.Model1.FlatAppearance.MouseOverBackColor = Color.White;
            this.Model1.ForeColor = Color.White;
            this.Model1.Name = "Model1";
            this.Model1.UseVisualStyleBackColor = true;
            this.Model1.Click += new EventHandler(this.Model1_Click);
            manager.ApplyResources(this.Model0, "Model0");
            this.Model0.FlatAppearance.BorderSize = 0;
            this.Model0.FlatAppearance.CheckedBackColor = Color.White;
            this.Model0.FlatAppearance.MouseDownBackColor = Color.White;
            this.Model0.FlatAppearance.MouseOverBackColor = Color.White;
            this.Model0.ForeColor = Color.White;
            this.Model0.Name = "Model0";
            this.Model0.UseVisualStyleBackColor = true;
            this.Model0.Click += new EventHandler(this.Model0_Click);
            manager.ApplyResources(this.Shadow2, "Shadow2");
            this.Shadow2.FlatAppearance.BorderSize = 0;
            this.Shadow2.FlatAppearance.CheckedBackColor = Color.White;
            this.Shadow2.FlatAppearance.MouseDownBackColor = Color.White;
            this.Shadow2.FlatAppearance.MouseOverBackColor = Color.White;
            this.Shadow2.ForeColor = Color.White;
            this.Shadow2.Name = "Shadow2";
            this.Shadow2.UseVisualStyleBackColor = true;
            this.Shadow2.Click += new EventHandler(this.Shadow2_Click);
            manager.ApplyResources(this.Shadow1, "Shadow1");
            this.Shadow1.FlatAppearance.BorderSize = 0;
            this.Shadow1.FlatAppearance.CheckedBackColor = Color.White;
            this.Shadow1.FlatAppearance.MouseDownBackColor = Color.White;
            this.Shadow1.FlatAppearance.MouseOverBackColor = Color.White;
            this.Shadow1.ForeColor = Color.White;
            this.Shadow1.Name = "Shadow1";
            this.Shadow1.UseVisualStyleBackColor = true;
            this.Shadow1.Click += new EventHandler(this.Shadow1_Click);
            manager.ApplyResources(this.Shadow0, "Shadow0");
            this.Shadow0.FlatAppearance.BorderSize = 0;
            this.Shadow0.FlatAppearance.CheckedBackColor = Color.White;
            this.Shadow0.FlatAppearance.MouseDownBackColor = Color.White;
            this.Shadow0.FlatAppearance.MouseOverBackColor = Color.White;
            this.Shadow0.ForeColor = Color.White;
            this.Shadow0.Name = "Shadow0";
            this.Shadow0.UseVisualStyleBackColor = true;
            this.Shadow0.Click += new EventHandler(this.Shadow0_Click);
            manager.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.label1.Name = "label1";
            manager.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.label2.Name = "label2";
            manager.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.label3.Name = "label3";
            manager.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.label4.Name = "label4";
            manager.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.label5.Name = "label5";
            manager.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.label6.Name = "label6";
            manager.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.label7.Name = "label7";
            manager.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.label8.Name = "label8";
            manager.ApplyResources(this.CancelButton, "CancelButton");
            this.CancelButton.FlatAppearance.BorderSize = 0;
            this.CancelButton.FlatAppearance.CheckedBackColor = Color.White;
            this.CancelButton.FlatAppearance.MouseDownBackColor = Color.White;
            this.CancelButton.FlatAppearance.MouseOverBackColor = Color.White;
            this.CancelButton.ForeColor = Color.White;
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new EventHandler(this.CancelButton_Click);
            manager.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.FlatAppearance.BorderSize = 0;
            this.OkButton.FlatAppearance.CheckedBackColor = Color.White;
            this.OkButton.FlatAppearance.MouseDownBackColor = Color.White;
            this.OkButton.FlatAppearance.MouseOverBackColor = Color.White;
            this.OkButton.ForeColor = Color.White;
            this.OkButton.Name = "OkButton";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new EventHandler(this.OkButton_Click);
            manager.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.label9.Name = "label9";
            manager.ApplyResources(this.vsyncoff, "vsyncoff");
            this.vsyncoff.FlatAppearance.BorderSize = 0;
            this.vsyncoff.FlatAppearance.CheckedBackColor = Color.White;
            this.vsyncoff.FlatAppearance.MouseDownBackColor = Color.White;
            this.vsyncoff.FlatAppearance.MouseOverBackColor = Color.White;
            this.vsyncoff.ForeColor = Color.White;
            this.vsyncoff.Name = "vsyncoff";
            this.vsyncoff.UseVisualStyleBackColor = true;
            this.vsyncoff.Click += new EventHandler(this.vsyncoff_Click);
            manager.ApplyResources(this.vsyncon, "vsyncon");
            this.vsyncon.FlatAppearance.BorderSize = 0;
            this.vsyncon.FlatAppearance.CheckedBackColor = Color.White;
            this.vsyncon.FlatAppearance.MouseDownBackColor = Color.White;
            this.vsyncon.FlatAppearance.MouseOverBackColor = Color.White;
            this.vsyncon.ForeColor = Color.White;
            this.vsyncon.Name = "vsyncon";
            this.vsyncon.UseVisualStyleBackColor = true;
            this.vsyncon.Click += new EventHandler(this.vsyncon_Click);
            manager.ApplyResources(this.button1, "button1");
            this.button1.FlatAppearance.BorderSize = 3;
            this.button1.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.button2, "button2");
            this.button2.FlatAppearance.BorderSize = 3;
            this.button2.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.button3, "button3");
            this.button3.FlatAppearance.BorderSize = 3;
            this.button3.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.button4, "button4");
            this.button4.FlatAppearance.BorderSize = 3;
            this.button4.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.button5, "button5");
            this.button5.FlatAppearance.BorderSize = 3;
            this.button5.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.button5.Name = "button5";
            this.button5.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.button6, "button6");
            this.button6.FlatAppearance.BorderSize = 3;
            this.button6.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.button6.Name = "button6";
            this.button6.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.button7, "button7");
            this.button7.FlatAppearance.BorderSize = 3;
            this.button7.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.button7.Name = "button7";
            this.button7.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.button8, "button8");
            this.button8.FlatAppearance.BorderSize = 3;
            this.button8.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.button8.Name = "button8";
            this.button8.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.button9, "button9");
            this.button9.FlatAppearance.BorderSize = 3;
            this.button9.ForeColor = Color.FromArgb(0x58, 120, 0xb0);
            this.button9.Name = "button9";
            this.button9.UseVisualStyleBackColor = true;
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ControlBox = false;
            base.Controls.Add(this.vsyncoff);
            base.Controls.Add(this.vsyncon);
            base.Controls.Add(this.label9);
            base.Controls.Add(this.CancelButton);
            base.Controls.Add(this.OkButton);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.label7);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.Shadow2);
            base.Controls.Add(this.Shadow1);
            base.Controls.Add(this.Shadow0);
            base.Controls.Add(this.Model2);
            base.Controls.Add(this.Model1);
            base.Controls.Add(this.Model0);
            base.Controls.Add(this.Texture2);
            base.Controls.Add(this.Texture1);
            base.Controls.Add(this.Texture0);
            base.Controls.Add(this.Water2);
            base.Controls.Add(this.Water1);
            base.Controls.Add(this.Water0);
            base.Controls.Add(this.AmbientOff);
            base.Controls.Add(this.AmbientOn);
            base.Controls.Add(this.SplashOff);
            base.Controls.Add(this.SplashOn);
            base.Controls.Add(this.BlurOff);
            base.Controls.Add(this.BlurOn);
            base.Controls.Add(this.AliasingOff);
            base.Controls.Add(this.AliasingOn);
            base.Controls.Add(this.button9);
            base.Controls.Add(this.button8);
            base.Controls.Add(this.button7);
            base.Controls.Add(this.button6);
            base.Controls.Add(this.button5);
            base.Controls.Add(this.button4);
            base.Controls.Add(this.button3);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedGraphics";
            base.SizeGripStyle = SizeGripStyle.Hide;
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Closes this dialog and shows the parent again. Setting WindowState to Normal brings the
        /// parent back even if it was minimized. The settings were already written by the option
        /// clicks, so this handler saves nothing.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            base.Close();
            this.m_pParent.Show();
            this.m_pParent.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Identical to OkButton_Click. Values written by the option clicks stay in the settings
        /// block after Cancel.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            base.Close();
            this.m_pParent.Show();
            this.m_pParent.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Reads every option field from the settings block and paints the buttons to match. Each
        /// field is read through a fresh LL_GetGraphics call, so the block must be readable
        /// whenever this runs, including from LoadForm during construction. bFromClickEvent only
        /// controls the final write to offset 0x24.
        /// </summary>
        private unsafe void SetUpForm(bool bFromClickEvent)
        {
            // The settings block from LL_GetGraphics() holds five one-byte flags at consecutive
            // offsets: 60 (0x3C) ambient, 0x3D aliasing, 0x3E blur, 0x3F splash and 0x40 vsync.
            // Any nonzero byte counts as on, so only the byte at each offset may be read or
            // written here.
            if (*((sbyte*) ((byte*) LL_GetGraphics() + 60)) != 0)
            {
                this.AmbientOn.BackgroundImage = this.SelectedButton;
                this.AmbientOff.BackgroundImage = this.NormalButton;
            }
            else
            {
                this.AmbientOn.BackgroundImage = this.NormalButton;
                this.AmbientOff.BackgroundImage = this.SelectedButton;
            }
            if (*((sbyte*) ((byte*) LL_GetGraphics() + 0x3d)) != 0)
            {
                this.AliasingOn.BackgroundImage = this.SelectedButton;
                this.AliasingOff.BackgroundImage = this.NormalButton;
            }
            else
            {
                this.AliasingOn.BackgroundImage = this.NormalButton;
                this.AliasingOff.BackgroundImage = this.SelectedButton;
            }
            if (*((sbyte*) ((byte*) LL_GetGraphics() + 0x3e)) != 0)
            {
                this.BlurOn.BackgroundImage = this.SelectedButton;
                this.BlurOff.BackgroundImage = this.NormalButton;
            }
            else
            {
                this.BlurOn.BackgroundImage = this.NormalButton;
                this.BlurOff.BackgroundImage = this.SelectedButton;
            }
            if (*((sbyte*) ((byte*) LL_GetGraphics() + 0x3f)) != 0)
            {
                this.SplashOn.BackgroundImage = this.SelectedButton;
                this.SplashOff.BackgroundImage = this.NormalButton;
            }
            else
            {
                this.SplashOn.BackgroundImage = this.NormalButton;
                this.SplashOff.BackgroundImage = this.SelectedButton;
            }
            if (*((sbyte*) ((byte*) LL_GetGraphics() + 0x40)) != 0)
            {
                this.vsyncon.BackgroundImage = this.SelectedButton;
                this.vsyncoff.BackgroundImage = this.NormalButton;
            }
            else
            {
                this.vsyncon.BackgroundImage = this.NormalButton;
                this.vsyncoff.BackgroundImage = this.SelectedButton;
            }
            // The int levels sit at 40 (0x28) texture, 0x2c water, 0x30 model and 0x34 shadow,
            // four bytes apart. Each of the three buttons is tested on its own, so a value of 0, 1
            // or 2 lights exactly one of them. Any other value lights none. For example, if 0x2c
            // holds 1, then Water0 is normal, Water1 is selected and Water2 is normal.
            if (*((int*) ((byte*) LL_GetGraphics() + 0x2c)) == 0)
            {
                this.Water0.BackgroundImage = this.SelectedButton;
            }
            else
            {
                this.Water0.BackgroundImage = this.NormalButton;
            }
            if (*((int*) ((byte*) LL_GetGraphics() + 0x2c)) == 1)
            {
                this.Water1.BackgroundImage = this.SelectedButton;
            }
            else
            {
                this.Water1.BackgroundImage = this.NormalButton;
            }
            if (*((int*) ((byte*) LL_GetGraphics() + 0x2c)) == 2)
            {
                this.Water2.BackgroundImage = this.SelectedButton;
            }
            else
            {
                this.Water2.BackgroundImage = this.NormalButton;
            }
            // Offset 40 is decimal, 0x28, which places this int directly before the water level at
            // 0x2c.
            if (*((int*) ((byte*) LL_GetGraphics() + 40)) == 0)
            {
                this.Texture0.BackgroundImage = this.SelectedButton;
            }
            else
            {
                this.Texture0.BackgroundImage = this.NormalButton;
            }
            if (*((int*) ((byte*) LL_GetGraphics() + 40)) == 1)
            {
                this.Texture1.BackgroundImage = this.SelectedButton;
            }
            else
            {
                this.Texture1.BackgroundImage = this.NormalButton;
            }
            if (*((int*) ((byte*) LL_GetGraphics() + 40)) == 2)
            {
                this.Texture2.BackgroundImage = this.SelectedButton;
            }
            else
            {
                this.Texture2.BackgroundImage = this.NormalButton;
            }
            if (*((int*) ((byte*) LL_GetGraphics() + 0x30)) == 0)
            {
                this.Model0.BackgroundImage = this.SelectedButton;
            }
            else
            {
                this.Model0.BackgroundImage = this.NormalButton;
            }
            if (*((int*) ((byte*) LL_GetGraphics() + 0x30)) == 1)
            {
                this.Model1.BackgroundImage = this.SelectedButton;
            }
            else
            {
                this.Model1.BackgroundImage = this.NormalButton;
            }
            if (*((int*) ((byte*) LL_GetGraphics() + 0x30)) == 2)
            {
                this.Model2.BackgroundImage = this.SelectedButton;
            }
            else
            {
                this.Model2.BackgroundImage = this.NormalButton;
            }
            if (*((int*) ((byte*) LL_GetGraphics() + 0x34)) == 0)
            {
                this.Shadow0.BackgroundImage = this.SelectedButton;
            }
            else
            {
                this.Shadow0.BackgroundImage = this.NormalButton;
            }
            if (*((int*) ((byte*) LL_GetGraphics() + 0x34)) == 1)
            {
                this.Shadow1.BackgroundImage = this.SelectedButton;
            }
            else
            {
                this.Shadow1.BackgroundImage = this.NormalButton;
            }
            if (*((int*) ((byte*) LL_GetGraphics() + 0x34)) == 2)
            {
                this.Shadow2.BackgroundImage = this.SelectedButton;
            }
            else
            {
                this.Shadow2.BackgroundImage = this.NormalButton;
            }
            // Only the click handlers pass true, so opening the form never touches offset 0x24.
            // After any option click the int there becomes 3, even if the clicked value matched
            // what was already stored.
            if (bFromClickEvent)
            {
                *((int*) ((byte*) LL_GetGraphics() + 0x24)) = 3;
            }
        }

        /// <summary>
        /// Writes exactly one byte, 1 for on, leaving the neighbouring flag bytes alone. SetUpForm
        /// then repaints both buttons of the pair.
        /// </summary>
        private unsafe void AmbientOn_Click(object sender, EventArgs e)
        {
            *((sbyte*) ((byte*) LL_GetGraphics() + 60)) = 1;
            this.SetUpForm(true);
        }

        /// <summary>
        /// Writing 0 makes SetUpForm treat ambient as off, since it tests for nonzero.
        /// </summary>
        private unsafe void AmbientOff_Click(object sender, EventArgs e)
        {
            *((sbyte*) ((byte*) LL_GetGraphics() + 60)) = 0;
            this.SetUpForm(true);
        }

        /// <summary>
        /// Sets the aliasing flag byte at 0x3d. Writing a single byte keeps the ambient flag at 60
        /// and the blur flag at 0x3e unchanged.
        /// </summary>
        private unsafe void AliasingOn_Click(object sender, EventArgs e)
        {
            *((sbyte*) ((byte*) LL_GetGraphics() + 0x3d)) = 1;
            this.SetUpForm(true);
        }

        private unsafe void AliasingOff_Click(object sender, EventArgs e)
        {
            *((sbyte*) ((byte*) LL_GetGraphics() + 0x3d)) = 0;
            this.SetUpForm(true);
        }

        /// <summary>
        /// Same pattern for the blur flag at 0x3e. Any other nonzero value would be painted as on
        /// as well, but the handlers only ever write 1.
        /// </summary>
        private unsafe void BlurOn_Click(object sender, EventArgs e)
        {
            *((sbyte*) ((byte*) LL_GetGraphics() + 0x3e)) = 1;
            this.SetUpForm(true);
        }

        private unsafe void BlurOff_Click(object sender, EventArgs e)
        {
            *((sbyte*) ((byte*) LL_GetGraphics() + 0x3e)) = 0;
            this.SetUpForm(true);
        }

        /// <summary>
        /// Sets the splash flag at 0x3f, the last byte before the vsync flag at 0x40.
        /// </summary>
        private unsafe void SplashOn_Click(object sender, EventArgs e)
        {
            *((sbyte*) ((byte*) LL_GetGraphics() + 0x3f)) = 1;
            this.SetUpForm(true);
        }

        private unsafe void SplashOff_Click(object sender, EventArgs e)
        {
            *((sbyte*) ((byte*) LL_GetGraphics() + 0x3f)) = 0;
            this.SetUpForm(true);
        }

        /// <summary>
        /// Water, texture, model and shadow levels are stored as full four-byte ints, not bytes.
        /// The whole int is overwritten, so any old value outside 0 to 2 is replaced.
        /// </summary>
        private unsafe void Water0_Click(object sender, EventArgs e)
        {
            *((int*) ((byte*) LL_GetGraphics() + 0x2c)) = 0;
            this.SetUpForm(true);
        }

        private unsafe void Water1_Click(object sender, EventArgs e)
        {
            *((int*) ((byte*) LL_GetGraphics() + 0x2c)) = 1;
            this.SetUpForm(true);
        }

        private unsafe void Water2_Click(object sender, EventArgs e)
        {
            *((int*) ((byte*) LL_GetGraphics() + 0x2c)) = 2;
            this.SetUpForm(true);
        }

        /// <summary>
        /// Offset 40 is the texture level, checked by the same 0/1/2 comparisons in SetUpForm.
        /// </summary>
        private unsafe void Texture0_Click(object sender, EventArgs e)
        {
            *((int*) ((byte*) LL_GetGraphics() + 40)) = 0;
            this.SetUpForm(true);
        }

        private unsafe void Texture1_Click(object sender, EventArgs e)
        {
            *((int*) ((byte*) LL_GetGraphics() + 40)) = 1;
            this.SetUpForm(true);
        }

        private unsafe void Texture2_Click(object sender, EventArgs e)
        {
            *((int*) ((byte*) LL_GetGraphics() + 40)) = 2;
            this.SetUpForm(true);
        }

        /// <summary>
        /// Model level int at 0x30. Writing it only affects those four bytes, so the water level at
        /// 0x2c and the shadow level at 0x34 are kept.
        /// </summary>
        private unsafe void Model0_Click(object sender, EventArgs e)
        {
            *((int*) ((byte*) LL_GetGraphics() + 0x30)) = 0;
            this.SetUpForm(true);
        }

        private unsafe void Model1_Click(object sender, EventArgs e)
        {
            *((int*) ((byte*) LL_GetGraphics() + 0x30)) = 1;
            this.SetUpForm(true);
        }

        private unsafe void Model2_Click(object sender, EventArgs e)
        {
            *((int*) ((byte*) LL_GetGraphics() + 0x30)) = 2;
            this.SetUpForm(true);
        }

        /// <summary>
        /// Shadow level int at 0x34. It ends at 0x38, before the flag bytes that begin at 60
        /// (0x3c).
        /// </summary>
        private unsafe void Shadow0_Click(object sender, EventArgs e)
        {
            *((int*) ((byte*) LL_GetGraphics() + 0x34)) = 0;
            this.SetUpForm(true);
        }

        private unsafe void Shadow1_Click(object sender, EventArgs e)
        {
            *((int*) ((byte*) LL_GetGraphics() + 0x34)) = 1;
            this.SetUpForm(true);
        }

        private unsafe void Shadow2_Click(object sender, EventArgs e)
        {
            *((int*) ((byte*) LL_GetGraphics() + 0x34)) = 2;
            this.SetUpForm(true);
        }

        /// <summary>
        /// The vsync flag byte at 0x40 follows the four other flags. Like them, it is set to 1 here
        /// and to 0 by vsyncoff_Click, then repainted by SetUpForm(true).
        /// </summary>
        private unsafe void vsyncon_Click(object sender, EventArgs e)
        {
            *((sbyte*) ((byte*) LL_GetGraphics() + 0x40)) = 1;
            this.SetUpForm(true);
        }

        private unsafe void vsyncoff_Click(object sender, EventArgs e)
        {
            *((sbyte*) ((byte*) LL_GetGraphics() + 0x40)) = 0;
            this.SetUpForm(true);
        }
    }
}
