namespace App.Forms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Resources;
	using App.Models;
	using App.Signatures;
	using r.s.k;

	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.TextBox licenseTextBox;
		private System.Windows.Forms.LinkLabel websiteLinkLabel;
		private System.Windows.Forms.PictureBox iconPictureBox;
		private System.Windows.Forms.Label noteLabel;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label captionLabel;
		private System.ComponentModel.Container components = null;

		public AboutForm(App.Models.AppSettings li, int flag)
		{
			this.InitializeComponent();
			if (li != null)
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(MainWindowControls.GetText("61111"));
				if (flag == 1)
				{
					sb.Append(MainWindowControls.GetText("61109"));
				}
				else if (flag == 2)
				{
					sb.Append(MainWindowControls.GetText("61110"));
				}
				else
				{
					sb.Append(MainWindowControls.GetText("61100"));
				}

				sb.Append("\r\n");
				sb.Append(MainWindowControls.GetText("61106"));
				sb.Append(li.ayu);
				sb.Append("\r\n");
				sb.Append(MainWindowControls.GetText("61107"));
				string str = KeyFormatter.asw(li.ayv);
				sb.Append(str);
				sb.Append("\r\n");
				sb.Append(MainWindowControls.GetText("61108"));
				sb.Append(li.azb);
				sb.Append("\r\n");
				this.licenseTextBox.Text = sb.ToString();
				sb = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutForm));
			this.closeButton = new System.Windows.Forms.Button();
			this.licenseTextBox = new System.Windows.Forms.TextBox();
			this.websiteLinkLabel = new System.Windows.Forms.LinkLabel();
			this.iconPictureBox = new System.Windows.Forms.PictureBox();
			this.noteLabel = new System.Windows.Forms.Label();
			this.titleLabel = new System.Windows.Forms.Label();
			this.captionLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// closeButton
			// 
			this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.closeButton.Location = new System.Drawing.Point(304, 184);
			this.closeButton.Name = HexXorDecoder.DecodeHexXor("50465C715E5D4157");
			this.closeButton.Size = new System.Drawing.Size(97, 36);
			this.closeButton.TabIndex = 2;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// licenseTextBox
			// 
			this.licenseTextBox.Location = new System.Drawing.Point(16, 96);
			this.licenseTextBox.Multiline = true;
			this.licenseTextBox.Name = HexXorDecoder.DecodeHexXor("46574A46705D4A03");
			this.licenseTextBox.ReadOnly = true;
			this.licenseTextBox.Size = new System.Drawing.Size(384, 72);
			this.licenseTextBox.TabIndex = 13;
			this.licenseTextBox.Text = "";
			// 
			// websiteLinkLabel
			// 
			this.websiteLinkLabel.Font = new System.Drawing.Font(HexXorDecoder.DecodeHexXor("F9FCFED7"), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.websiteLinkLabel.Location = new System.Drawing.Point(16, 208);
			this.websiteLinkLabel.Name = HexXorDecoder.DecodeHexXor("5E5B5C597E5350575E03");
			this.websiteLinkLabel.Size = new System.Drawing.Size(280, 23);
			this.websiteLinkLabel.TabIndex = 12;
			this.websiteLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.websiteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.websiteLinkLabel_LinkClicked);
			// 
			// iconPictureBox
			// 
			this.iconPictureBox.Image = ((System.Drawing.Image)(resources.GetObject(HexXorDecoder.DecodeHexXor("425B5146474057705D4A031C7B5F535557"))));
			this.iconPictureBox.Location = new System.Drawing.Point(8, 24);
			this.iconPictureBox.Name = HexXorDecoder.DecodeHexXor("425B5146474057705D4A03");
			this.iconPictureBox.Size = new System.Drawing.Size(32, 32);
			this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.iconPictureBox.TabIndex = 10;
			this.iconPictureBox.TabStop = false;
			// 
			// noteLabel
			// 
			this.noteLabel.Font = new System.Drawing.Font(HexXorDecoder.DecodeHexXor("665B5F5741127C574512605D5F535C"), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.noteLabel.Location = new System.Drawing.Point(8, 176);
			this.noteLabel.Name = HexXorDecoder.DecodeHexXor("5E5350575E00");
			this.noteLabel.Size = new System.Drawing.Size(288, 24);
			this.noteLabel.TabIndex = 9;
			this.noteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// titleLabel
			// 
			this.titleLabel.Font = new System.Drawing.Font(HexXorDecoder.DecodeHexXor("665B5F5741127C574512605D5F535C"), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.titleLabel.Location = new System.Drawing.Point(72, 16);
			this.titleLabel.Name = HexXorDecoder.DecodeHexXor("5E5350575E03");
			this.titleLabel.Size = new System.Drawing.Size(296, 40);
			this.titleLabel.TabIndex = 8;
			this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// captionLabel
			// 
			this.captionLabel.Location = new System.Drawing.Point(16, 72);
			this.captionLabel.Name = HexXorDecoder.DecodeHexXor("5E5350575E01");
			this.captionLabel.Size = new System.Drawing.Size(216, 24);
			this.captionLabel.TabIndex = 11;
			this.captionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// AboutForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(410, 240);
			this.Controls.Add(this.licenseTextBox);
			this.Controls.Add(this.websiteLinkLabel);
			this.Controls.Add(this.iconPictureBox);
			this.Controls.Add(this.noteLabel);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.captionLabel);
			this.Controls.Add(this.closeButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = HexXorDecoder.DecodeHexXor("54405F73505D4746");
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.AboutForm_Load);
			this.ResumeLayout(false);
		}

		private void closeButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void AboutForm_Load(object sender, System.EventArgs e)
		{
			this.LoadTexts();
		}

		private void LoadTexts()
		{
			int baseId = 61100;
			this.titleLabel.Text = MainWindowControls.GetText(baseId.ToString());
			this.noteLabel.Text = MainWindowControls.GetText((baseId + 1).ToString());
			this.captionLabel.Text = MainWindowControls.GetText((baseId + 4).ToString());
			this.closeButton.Text = MainWindowControls.GetText((baseId + 2).ToString());
			this.Text = MainWindowControls.GetText((baseId + 3).ToString());
			this.websiteLinkLabel.Text = MainWindowControls.GetText((baseId + 5).ToString());
		}

		private void websiteLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string url = MainWindowControls.GetText("61105");
			System.Diagnostics.Process.Start(url);
		}
	}
}
