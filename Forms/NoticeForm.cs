/*
 * A borderless, screen-centred notice window with a title over a background image and a bottom
 * status strip; callers push status text through Message, and the red right-hand label is filled
 * when the form loads.
 */
namespace App.Forms {
	public class NoticeForm :System.Windows.Forms.Form	{
		private System.Windows.Forms.Panel backgroundPanel;
		private System.Windows.Forms.Panel statusPanel;
		private System.Windows.Forms.Label separatorLabel;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label infoLabel;
		/// <summary>
		/// Write-only; Refresh repaints at once so the new text shows straight away.
		/// </summary>
		public string Message		{
			set
			{
				messageLabel.Text = value;
				this.Refresh();
			}
		}
		private System.ComponentModel.IContainer components = null;
		public NoticeForm()		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)		{
			if( disposing )			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NoticeForm));
			this.backgroundPanel = new System.Windows.Forms.Panel();
			this.titleLabel = new System.Windows.Forms.Label();
			this.statusPanel = new System.Windows.Forms.Panel();
			this.infoLabel = new System.Windows.Forms.Label();
			this.messageLabel = new System.Windows.Forms.Label();
			this.separatorLabel = new System.Windows.Forms.Label();
			this.backgroundPanel.SuspendLayout();
			this.statusPanel.SuspendLayout();
			this.SuspendLayout();
			this.backgroundPanel.BackColor = System.Drawing.Color.White;
			this.backgroundPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(HexXorDecoder.DecodeHexXor("42535C575E031C7053515955405D475C567B5F535557"))));
			this.backgroundPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.backgroundPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																			this.titleLabel,
																			this.statusPanel});
			this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
			this.backgroundPanel.Name = HexXorDecoder.DecodeHexXor("42535C575E03");
			this.backgroundPanel.Size = new System.Drawing.Size(496, 296);
			this.backgroundPanel.TabIndex = 1;
			this.titleLabel.BackColor = System.Drawing.Color.Transparent;
			this.titleLabel.Font = new System.Drawing.Font(HexXorDecoder.DecodeHexXor("665B5F5741127C574512605D5F535C"), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.titleLabel.ForeColor = System.Drawing.Color.White;
			this.titleLabel.Location = new System.Drawing.Point(79, 24);
			this.titleLabel.Name = HexXorDecoder.DecodeHexXor("5E505E7A5753565740");
			this.titleLabel.Size = new System.Drawing.Size(336, 23);
			this.titleLabel.TabIndex = 2;
			this.titleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.statusPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																			this.infoLabel,
																			this.messageLabel,
																			this.separatorLabel});
			this.statusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.statusPanel.Location = new System.Drawing.Point(0, 246);
			this.statusPanel.Name = HexXorDecoder.DecodeHexXor("42535C575E01");
			this.statusPanel.Size = new System.Drawing.Size(494, 48);
			this.statusPanel.TabIndex = 1;
			this.infoLabel.ForeColor = System.Drawing.Color.Red;
			this.infoLabel.Location = new System.Drawing.Point(224, 16);
			this.infoLabel.Name = HexXorDecoder.DecodeHexXor("5E505E715D424B605B555A46");
			this.infoLabel.Size = new System.Drawing.Size(264, 23);
			this.infoLabel.TabIndex = 2;
			this.infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.messageLabel.Location = new System.Drawing.Point(8, 16);
			this.messageLabel.Name = HexXorDecoder.DecodeHexXor("5E505E66574A46");
			this.messageLabel.Size = new System.Drawing.Size(192, 23);
			this.messageLabel.TabIndex = 1;
			this.messageLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.separatorLabel.BackColor = System.Drawing.Color.Pink;
			this.separatorLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.separatorLabel.Location = new System.Drawing.Point(0, 0);
			this.separatorLabel.Name = HexXorDecoder.DecodeHexXor("5E5350575E03");
			this.separatorLabel.Size = new System.Drawing.Size(494, 2);
			this.separatorLabel.TabIndex = 0;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(496, 296);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.backgroundPanel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = HexXorDecoder.DecodeHexXor("54405F61465340464742");
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = HexXorDecoder.DecodeHexXor("54405F61465340464742");
			this.Load += new System.EventHandler(this.NoticeForm_Load);
			this.backgroundPanel.ResumeLayout(false);
			this.statusPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		private void NoticeForm_Load(object sender, System.EventArgs e)
		{
			// Filled here rather than in InitializeComponent, so the lookup runs on each load.
			infoLabel.Text = App.Signatures.MainWindowControls.GetText("61101");
		}

	}
}
