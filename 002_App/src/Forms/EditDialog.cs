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
		private MetadataDataSet catalog;
		private string nodeKey;
		private TextBox descriptionTextBox = new TextBox();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		public EditDialog(ref MetadataDataSet catalog, string key, string text)
		{
			this.catalog = catalog;
			this.nodeKey = key;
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

			DataRow row = this.catalog.Tables[MetadataDataSet.NodeTableName].Rows.Find(key);
			if (row != null) this.descriptionTextBox.Text = (string)row["Description"];
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			DataRow row = this.catalog.Tables[MetadataDataSet.NodeTableName].Rows.Find(this.nodeKey);
			if (row != null) row["Description"] = this.descriptionTextBox.Text;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
