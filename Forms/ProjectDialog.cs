/*
 * Shows a modal form that collects a project name, creator and note, either blank for a new
 * project or prefilled for editing. Captions come from text keys read through
 * MainWindowControls.GetText when the form loads. Pressing OK checks that the name is not blank,
 * copies the three boxes into private fields, stamps today's date and closes with DialogResult.OK.
 * Callers read the results through the read-only properties after the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using App.Signatures;

namespace App.Forms
{
	public class ProjectDialog : Form
	{
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelNote;
		private System.Windows.Forms.Label labelCreator;
		private TextBox textProjectName;
		private TextBox textCreator;
		private Button buttonOk;
		private Button buttonCancel;
		private TextBox textNote;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// These stay empty strings until OK is accepted, so the properties only hold entered
		/// values after an OK result.
		/// </summary>
		private string projectName = "";
		private string projectCreator = "";
		private string projectDate = "";
		private string projectNote = "";

		public ProjectDialog()
		{
			
			InitializeComponent();
			Text = MainWindowControls.GetText("61300");
		}
		/// <summary>
		/// Only the text boxes are prefilled; the backing fields stay empty, so a cancelled edit
		/// leaves every property returning an empty string.
		/// </summary>
		public ProjectDialog(string prjName,string prjCreater,string prjNote)
		{
			
			InitializeComponent();
			textProjectName.Text = prjName;
			textCreator.Text = prjCreater;
			textNote.Text = prjNote;
			Text = MainWindowControls.GetText("61301");
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        public string ProjectName { get { return projectName; } }
        public string ProjectCreator { get { return projectCreator; } }
        public string ProjectDate { get { return projectDate; } }
        public string ProjectNote { get { return projectNote; } }
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel = new System.Windows.Forms.Panel();
			this.textNote = new System.Windows.Forms.TextBox();
			this.textCreator = new System.Windows.Forms.TextBox();
			this.labelCreator = new System.Windows.Forms.Label();
			this.labelNote = new System.Windows.Forms.Label();
			this.textProjectName = new System.Windows.Forms.TextBox();
			this.labelName = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel.Controls.Add(this.textNote);
			this.panel.Controls.Add(this.textCreator);
			this.panel.Controls.Add(this.labelCreator);
			this.panel.Controls.Add(this.labelNote);
			this.panel.Controls.Add(this.textProjectName);
			this.panel.Controls.Add(this.labelName);
			this.panel.Location = new System.Drawing.Point(0, 0);
			this.panel.Name = "panel1";
			this.panel.Size = new System.Drawing.Size(368, 208);
			this.panel.TabIndex = 0;
			// 
			// textNote
			// 
			this.textNote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textNote.Location = new System.Drawing.Point(98, 96);
			this.textNote.Multiline = true;
			this.textNote.Name = "textNote";
			this.textNote.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textNote.Size = new System.Drawing.Size(238, 96);
			this.textNote.TabIndex = 6;
			this.textNote.Text = "";
			// 
			// textCreater
			// 
			this.textCreator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textCreator.Location = new System.Drawing.Point(98, 60);
			this.textCreator.Name = "textCreater";
			this.textCreator.Size = new System.Drawing.Size(222, 21);
			this.textCreator.TabIndex = 5;
			this.textCreator.Text = "";
			// 
			// label3
			// 
			this.labelCreator.Location = new System.Drawing.Point(26, 62);
			this.labelCreator.Name = "label3";
			this.labelCreator.Size = new System.Drawing.Size(72, 16);
			this.labelCreator.TabIndex = 4;
			this.labelCreator.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.labelNote.Location = new System.Drawing.Point(26, 98);
			this.labelNote.Name = "label2";
			this.labelNote.Size = new System.Drawing.Size(72, 16);
			this.labelNote.TabIndex = 2;
			this.labelNote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textPrjName
			// 
			this.textProjectName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textProjectName.Location = new System.Drawing.Point(98, 24);
			this.textProjectName.Name = "textPrjName";
			this.textProjectName.Size = new System.Drawing.Size(222, 21);
			this.textProjectName.TabIndex = 1;
			this.textProjectName.Text = "";
			// 
			// label1
			// 
			this.labelName.Location = new System.Drawing.Point(26, 26);
			this.labelName.Name = "label1";
			this.labelName.Size = new System.Drawing.Size(72, 16);
			this.labelName.TabIndex = 0;
			this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ok
			// 
			this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonOk.Location = new System.Drawing.Point(77, 216);
			this.buttonOk.Name = "ok";
			this.buttonOk.Size = new System.Drawing.Size(97, 36);
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Click += new System.EventHandler(this.OnOkClick);
			// 
			// cancel
			// 
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonCancel.Location = new System.Drawing.Point(197, 216);
			this.buttonCancel.Name = "cancel";
			this.buttonCancel.Size = new System.Drawing.Size(97, 36);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Click += new System.EventHandler(this.OnCancelClick);
			// 
			// ProjectSettingDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(370, 256);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.panel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProjectSettingDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.ProjectDialog_Load);
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void OnOkClick(object sender, System.EventArgs e)
		{
			// A name of only spaces counts as blank: a tip is shown, the form stays open and
			// nothing is stored. The trim is used only for this check, and the untrimmed text is
			// stored.
			if (textProjectName.Text.Trim().Length ==0)
			{
				string n = MainWindowControls.GetText("90000");
				PlaceholderView.ShowTip(this,n);
				return;
			}
			projectName = textProjectName.Text;
			projectCreator = textCreator.Text;
			projectNote = textNote.Text;
			// Uses today's date in the current culture's short format, even when an existing
			// project is being edited.
			projectDate = DateTime.Today.ToShortDateString();

			DialogResult = DialogResult.OK;
			Close();
		}

		private void OnCancelClick(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void ProjectDialog_Load(object sender, System.EventArgs e)
		{
			ApplyCaptions();
		}
		private void ApplyCaptions()
		{
			// Keys are consecutive: 61302 is the name label, 61303 the creator label and 61304 the
			// note label.
			int n = 61302;
			labelName.Text = MainWindowControls.GetText(n.ToString());
			labelNote.Text = MainWindowControls.GetText((n+2).ToString());
			labelCreator.Text = MainWindowControls.GetText((n+1).ToString());
			buttonOk.Text = MainWindowControls.GetText("61102");
			buttonCancel.Text = MainWindowControls.GetText("61201");
		}
	}
}
