/*
 * Shows a borderless dialog that lists named choices on pages of nine buttons and reports picks to
 * subclasses. The caller builds it with a parent form and then calls a SetUpForm overload, which
 * stores the names, the count and the starting index, works out the page count and draws page one.
 * Clicking a choice turns it into a global index in Selected and calls the virtual
 * SelectionChanged hook. OK calls SelectionChanged and then OnOkClick, Cancel calls OnCancelClick,
 * and both close the form and bring the parent back.
 */
namespace DaldaVan{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;


	public partial class SelectionForm : Form
	{
		protected int TotalPages               = 0;
		protected int PageNumber               = 0;
		/// <summary>
		/// A global index across all pages, not a button index.
		/// </summary>
		protected int Selected                 = 0;
		protected int NumOfSelections          = 0;
		/// <summary>
		/// The page size, which is 9 after the parent constructor and stays 0 with the
		/// parameterless one.
		/// </summary>
		protected int NumControls              = 0;

		protected Image GreyButton             = null;
		protected Image SelectedButton         = null;
		protected Image NormalButton           = null;

		protected string[] SelectionNamesArray = null;
		protected Button[] SelectionArray      = null;
		protected Form m_pParent               = null;

		private System.Windows.Forms.Button Selection0;
		private System.Windows.Forms.Button Selection1;
		private System.Windows.Forms.Button Selection2;
		private System.Windows.Forms.Button Selection3;
		private System.Windows.Forms.Button Selection4;
		private System.Windows.Forms.Button Selection8;
		private System.Windows.Forms.Button Selection7;
		private System.Windows.Forms.Button Selection6;
		private System.Windows.Forms.Button Selection5;
		private System.Windows.Forms.Button PrevPage;
		private System.Windows.Forms.Button NextPage;
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.Button OkButton;
		private System.ComponentModel.Container components;

		public SelectionForm()
		{
			// If InitializeComponent throws, the half-built form is disposed and the exception
			// still propagates.
			bool initialized = false;
			try{
			InitializeComponent();
			initialized = true;
			}
			finally
			{
				if (!initialized)
					base.Dispose(true);
			}
		}
		
		/// <summary>
		/// The parent is shown again when OK or Cancel closes this form.
		/// </summary>
		public unsafe SelectionForm(Form pParent) : this()
		{
			this.m_pParent = pParent;
			// This array order fixes which button maps to slot i, whatever order
			// InitializeComponent adds the buttons in. SetUpForm and SetUpPage depend on it, so
			// this constructor must run before them.
			this.SelectionArray = new Button[] { this.Selection0, this.Selection1, this.Selection2,
			                                     this.Selection3, this.Selection4, this.Selection5,
			                                     this.Selection6, this.Selection7, this.Selection8 };
			this.NumControls = this.SelectionArray.Length;
			this.GreyButton = Resources.GreyButton;
			this.SelectedButton = Resources.SelectedButton;
			this.NormalButton = Resources.NormalButton;
			this.Cursor = Resources.GetCursor();
			Utilities.SetWindowText();
			// Reading Handle makes WinForms create the window handle at this point.
			Utilities.RegisterWindow(this.Handle.ToPointer());
		}

		private void InitializeComponent()
		{
			ComponentResourceManager localComponentResourceManager = new ComponentResourceManager(typeof(SelectionForm));
			this.Selection0 = new System.Windows.Forms.Button();
			this.Selection1 = new System.Windows.Forms.Button();
			this.Selection2 = new System.Windows.Forms.Button();
			this.Selection3 = new System.Windows.Forms.Button();
			this.Selection4 = new System.Windows.Forms.Button();
			this.Selection8 = new System.Windows.Forms.Button();
			this.Selection7 = new System.Windows.Forms.Button();
			this.Selection6 = new System.Windows.Forms.Button();
			this.Selection5 = new System.Windows.Forms.Button();
			this.PrevPage = new System.Windows.Forms.Button();
			this.NextPage = new System.Windows.Forms.Button();
			this.CancelButton = new System.Windows.Forms.Button();
			this.OkButton = new System.Windows.Forms.Button();
			base.SuspendLayout();
			localComponentResourceManager.ApplyResources(this.Selection0, "Selection0");
			this.Selection0.FlatAppearance.BorderSize = 0;
			this.Selection0.FlatAppearance.CheckedBackColor = Color.White;
			this.Selection0.FlatAppearance.MouseDownBackColor = Color.White;
			this.Selection0.FlatAppearance.MouseOverBackColor = Color.White;
			this.Selection0.ForeColor = Color.White;
			this.Selection0.Name = "Selection0";
			this.Selection0.UseVisualStyleBackColor = true;
			this.Selection0.Click += new System.EventHandler(this.SelectionClicked);
			localComponentResourceManager.ApplyResources(this.Selection1, "Selection1");
			this.Selection1.FlatAppearance.BorderSize = 0;
			this.Selection1.FlatAppearance.CheckedBackColor = Color.White;
			this.Selection1.FlatAppearance.MouseDownBackColor = Color.White;
			this.Selection1.FlatAppearance.MouseOverBackColor = Color.White;
			this.Selection1.ForeColor = Color.White;
			this.Selection1.Name = "Selection1";
			this.Selection1.UseVisualStyleBackColor = true;
			this.Selection1.Click += new System.EventHandler(this.SelectionClicked);
			localComponentResourceManager.ApplyResources(this.Selection2, "Selection2");
			this.Selection2.FlatAppearance.BorderSize = 0;
			this.Selection2.FlatAppearance.CheckedBackColor = Color.White;
			this.Selection2.FlatAppearance.MouseDownBackColor = Color.White;
			this.Selection2.FlatAppearance.MouseOverBackColor = Color.White;
			this.Selection2.ForeColor = Color.White;
			this.Selection2.Name = "Selection2";
			this.Selection2.UseVisualStyleBackColor = true;
			this.Selection2.Click += new System.EventHandler(this.SelectionClicked);
			localComponentResourceManager.ApplyResources(this.Selection3, "Selection3");
			this.Selection3.FlatAppearance.BorderSize = 0;
			this.Selection3.FlatAppearance.CheckedBackColor = Color.White;
			this.Selection3.FlatAppearance.MouseDownBackColor = Color.White;
			this.Selection3.FlatAppearance.MouseOverBackColor = Color.White;
			this.Selection3.ForeColor = Color.White;
			this.Selection3.Name = "Selection3";
			this.Selection3.UseVisualStyleBackColor = true;
			this.Selection3.Click += new System.EventHandler(this.SelectionClicked);
			localComponentResourceManager.ApplyResources(this.Selection4, "Selection4");
			this.Selection4.FlatAppearance.BorderSize = 0;
			this.Selection4.FlatAppearance.CheckedBackColor = Color.White;
			this.Selection4.FlatAppearance.MouseDownBackColor = Color.White;
			this.Selection4.FlatAppearance.MouseOverBackColor = Color.White;
			this.Selection4.ForeColor = Color.White;
			this.Selection4.Name = "Selection4";
			this.Selection4.UseVisualStyleBackColor = true;
			this.Selection4.Click += new System.EventHandler(this.SelectionClicked);
			localComponentResourceManager.ApplyResources(this.Selection8, "Selection8");
			this.Selection8.FlatAppearance.BorderSize = 0;
			this.Selection8.FlatAppearance.CheckedBackColor = Color.White;
			this.Selection8.FlatAppearance.MouseDownBackColor = Color.White;
			this.Selection8.FlatAppearance.MouseOverBackColor = Color.White;
			this.Selection8.ForeColor = Color.White;
			this.Selection8.Name = "Selection8";
			this.Selection8.UseVisualStyleBackColor = true;
			this.Selection8.Click += new System.EventHandler(this.SelectionClicked);
			localComponentResourceManager.ApplyResources(this.Selection7, "Selection7");
			this.Selection7.FlatAppearance.BorderSize = 0;
			this.Selection7.FlatAppearance.CheckedBackColor = Color.White;
			this.Selection7.FlatAppearance.MouseDownBackColor = Color.White;
			this.Selection7.FlatAppearance.MouseOverBackColor = Color.White;
			this.Selection7.ForeColor = Color.White;
			this.Selection7.Name = "Selection7";
			this.Selection7.UseVisualStyleBackColor = true;
			this.Selection7.Click += new System.EventHandler(this.SelectionClicked);
			localComponentResourceManager.ApplyResources(this.Selection6, "Selection6");
			this.Selection6.FlatAppearance.BorderSize = 0;
			this.Selection6.FlatAppearance.CheckedBackColor = Color.White;
			this.Selection6.FlatAppearance.MouseDownBackColor = Color.White;
			this.Selection6.FlatAppearance.MouseOverBackColor = Color.White;
			this.Selection6.ForeColor = Color.White;
			this.Selection6.Name = "Selection6";
			this.Selection6.UseVisualStyleBackColor = true;
			this.Selection6.Click += new System.EventHandler(this.SelectionClicked);
			localComponentResourceManager.ApplyResources(this.Selection5, "Selection5");
			this.Selection5.FlatAppearance.BorderSize = 0;
			this.Selection5.FlatAppearance.CheckedBackColor = Color.White;
			this.Selection5.FlatAppearance.MouseDownBackColor = Color.White;
			this.Selection5.FlatAppearance.MouseOverBackColor = Color.White;
			this.Selection5.ForeColor = Color.White;
			this.Selection5.Name = "Selection5";
			this.Selection5.UseVisualStyleBackColor = true;
			this.Selection5.Click += new System.EventHandler(this.SelectionClicked);
			localComponentResourceManager.ApplyResources(this.PrevPage, "PrevPage");
			this.PrevPage.FlatAppearance.BorderSize = 0;
			this.PrevPage.FlatAppearance.CheckedBackColor = Color.White;
			this.PrevPage.FlatAppearance.MouseDownBackColor = Color.White;
			this.PrevPage.FlatAppearance.MouseOverBackColor = Color.White;
			this.PrevPage.ForeColor = Color.White;
			this.PrevPage.Name = "PrevPage";
			this.PrevPage.UseVisualStyleBackColor = true;
			this.PrevPage.Click += new System.EventHandler(this.PrevPage_Click);
			localComponentResourceManager.ApplyResources(this.NextPage, "NextPage");
			this.NextPage.FlatAppearance.BorderSize = 0;
			this.NextPage.FlatAppearance.CheckedBackColor = Color.White;
			this.NextPage.FlatAppearance.MouseDownBackColor = Color.White;
			this.NextPage.FlatAppearance.MouseOverBackColor = Color.White;
			this.NextPage.ForeColor = Color.White;
			this.NextPage.Name = "NextPage";
			this.NextPage.UseVisualStyleBackColor = true;
			this.NextPage.Click += new System.EventHandler(this.NextPage_Click);
			localComponentResourceManager.ApplyResources(this.CancelButton, "CancelButton");
			this.CancelButton.FlatAppearance.BorderSize = 0;
			this.CancelButton.FlatAppearance.CheckedBackColor = Color.White;
			this.CancelButton.FlatAppearance.MouseDownBackColor = Color.White;
			this.CancelButton.FlatAppearance.MouseOverBackColor = Color.White;
			this.CancelButton.ForeColor = Color.White;
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.UseVisualStyleBackColor = true;
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			localComponentResourceManager.ApplyResources(this.OkButton, "OkButton");
			this.OkButton.FlatAppearance.BorderSize = 0;
			this.OkButton.FlatAppearance.CheckedBackColor = Color.White;
			this.OkButton.FlatAppearance.MouseDownBackColor = Color.White;
			this.OkButton.FlatAppearance.MouseOverBackColor = Color.White;
			this.OkButton.ForeColor = Color.White;
			this.OkButton.Name = "OkButton";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			localComponentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.BackColor = Color.White;
			this.ControlBox = false;
			base.Controls.Add(this.CancelButton);
			base.Controls.Add(this.OkButton);
			base.Controls.Add(this.NextPage);
			base.Controls.Add(this.PrevPage);
			base.Controls.Add(this.Selection8);
			base.Controls.Add(this.Selection7);
			base.Controls.Add(this.Selection6);
			base.Controls.Add(this.Selection5);
			base.Controls.Add(this.Selection4);
			base.Controls.Add(this.Selection3);
			base.Controls.Add(this.Selection2);
			base.Controls.Add(this.Selection1);
			base.Controls.Add(this.Selection0);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectionForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			base.ResumeLayout(false);
		}
    
		private void OkButton_Click(System.Object sender, System.EventArgs e)
		{
			// This runs again so that subclasses write the current Selected even if no button was
			// clicked, for example when only SetUpForm set it.
			this.SelectionChanged();
			this.OnOkClick();
			
			this.Close();
			// A parent is required here, because the parameterless constructor leaves m_pParent
			// null.
			this.m_pParent.Show();
			this.m_pParent.WindowState = FormWindowState.Normal;
		}

		private void CancelButton_Click(System.Object sender, System.EventArgs e)
		{
			// Cancel does not call SelectionChanged, so any undo of earlier writes belongs in
			// OnCancelClick.
			this.OnCancelClick();
			
			this.Close();
			this.m_pParent.Show();
			this.m_pParent.WindowState = FormWindowState.Normal;
		}
		                                         
		private void SelectionClicked(System.Object sender, System.EventArgs e)
		{                     
		  /* figure out what button was clicked */
			for(int i = 0; i < this.NumControls; i++){
				if( (i < this.NumOfSelections) && (this.SelectionArray[i] == sender) )
				{
					// On page 1, button 2 gives 1*9 + 2 = 11.
					this.Selected = this.PageNumber*this.NumControls + i;
					this.SelectionChanged();
					// Redrawing moves the highlight to the new pick.
					this.SetUpPage();
					break;
				}
			}
		}
		
    /// <summary>
    /// These hooks do nothing by default, and subclasses override them to act on Selected.
    /// </summary>
    public virtual void SelectionChanged()
    {
    }
    
    public virtual void OnOkClick()
    {
    }

    public virtual void OnCancelClick()
    {
    }
		
		public void SetUpForm(string[] Names, int Num, int SelectedRef)
		{
			this.NumOfSelections = Num;
			this.Selected = SelectedRef;
  		this.SelectionNamesArray = Names;

			// For example, 20 names give ceil(2.22) = 3 pages, 9 give 1, and 0 give 0.
			this.TotalPages = (int)System.Math.Ceiling(this.NumOfSelections/(float)this.NumControls);
			this.PageNumber = 0;
			this.SetUpPage();
		}

		public unsafe void SetUpForm(sbyte** pNames, int Num, int SelectedRef)
		{
			this.NumOfSelections = Num;
			this.Selected = SelectedRef;
			this.SelectionNamesArray = new string[Num];
			
			for(int i = 0; i < this.NumOfSelections; ++i)
			{
			  // Each null-terminated string is copied into a managed string, so pNames only has to
			  // stay valid during this call.
			  this.SelectionNamesArray[i] = new string((*(pNames + i)));
			}

			this.TotalPages = (int)System.Math.Ceiling(this.NumOfSelections/(float)this.NumControls);
			this.PageNumber = 0;
			this.SetUpPage();
		}

		public unsafe void SetUpForm(char** pNames, int Num, int SelectedRef)
		{
			this.NumOfSelections = Num;
			this.Selected = SelectedRef;
			this.SelectionNamesArray = new string[Num];
			
			for(int i = 0; i < this.NumOfSelections; ++i)
			{
			  // Same as the sbyte overload, but it reads UTF-16 strings.
			  this.SelectionNamesArray[i] = new string((*(pNames + i)));
			}

			this.TotalPages = (int)System.Math.Ceiling(this.NumOfSelections/(float)this.NumControls);
			this.PageNumber = 0;
			this.SetUpPage();
		}
		
		public void  SetUpPage()
		{
			for(int i = 0; i < this.NumControls; i++)
			{
				int id = (this.PageNumber*this.NumControls) + i;
				// Buttons past the last name are greyed, emptied and disabled, so they cannot be
				// clicked.
				if( id < this.NumOfSelections)
				{
				  this.SelectionArray[i].Enabled = true;
				  if (id == this.Selected)
				    this.SelectionArray[i].BackgroundImage = this.SelectedButton;
				  else
				    this.SelectionArray[i].BackgroundImage = this.NormalButton;
				  this.SelectionArray[i].Text = this.SelectionNamesArray[id];
				}
				else
				{
				  this.SelectionArray[i].Text = "";
				  this.SelectionArray[i].BackgroundImage = this.GreyButton;
				  this.SelectionArray[i].Enabled = false;
				}
			}
			
			if (this.PageNumber == 0)
				this.PrevPage.Hide();
			else
			  this.PrevPage.Show();
			  
			if (this.TotalPages <= 1)
				this.NextPage.Hide();
			else				
			  this.NextPage.Show();

			// With 3 pages, page 2 hides Next here even though the check above showed it.
			if (this.PageNumber == (this.TotalPages-1) )
				this.NextPage.Hide();
			
		}
		
		private void PrevPage_Click(System.Object sender, System.EventArgs e)
		{
			// NextPage_Click has no such bound and relies on Next being hidden on the last page.
			if(this.PageNumber > 0)
				this.PageNumber--;
			
			this.SetUpPage();
		}

		private void NextPage_Click(System.Object sender, System.EventArgs e)
		{
			this.PageNumber++;
			this.SetUpPage();
		}
	
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
		  if (disposing)
		  {
		    try
		    {
		      System.ComponentModel.IContainer container = this.components;
		      if (container != null)
		        container.Dispose();
		    }
		    finally
		    {
		      // The base disposal runs even if disposing the container throws.
		      base.Dispose(true);
		    }
		  }
		  else
		  {
		    base.Dispose(false);
		  }
		}
	}
}
