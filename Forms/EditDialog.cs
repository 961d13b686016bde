namespace App.Forms
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using App.Signatures;

	/// <summary>
	/// Edits the description of the catalog node with the given key.
	/// </summary>
	public class EditDialog : Form
	{
		private DataRow nodeRow;
		private TextBox descriptionTextBox = new TextBox();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		public EditDialog(ref MetadataDataSet catalog, string key, string text)
		{
			this.Text = text;
			this.ClientSize = new System.Drawing.Size(360, 150);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.descriptionTextBox.Multiline = true;
			this.descriptionTextBox.SetBounds(8, 8, 344, 96);
			this.okButton.SetBounds(192, 112, 75, 28);
			this.okButton.Text = MainWindowControls.GetText("61102");
			this.okButton.Click += new EventHandler(this.OnOkClick);
			this.cancelButton.SetBounds(277, 112, 75, 28);
			this.cancelButton.Text = MainWindowControls.GetText("61201");
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this.descriptionTextBox, this.okButton, this.cancelButton });
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;

			this.nodeRow = catalog.Tables[MetadataDataSet.NodeTableName].Rows.Find(key);
			if (this.nodeRow != null) this.descriptionTextBox.Text = (string)this.nodeRow["Description"];
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			if (this.nodeRow != null) this.nodeRow["Description"] = this.descriptionTextBox.Text;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
