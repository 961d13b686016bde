namespace App.Forms
{
	using System;
	using System.Windows.Forms;
	using App.Signatures;

	/// <summary>
	/// Adds a record with the entered text for a node key to the named catalog table.
	/// </summary>
	public class RecordForm : Form
	{
		private MetadataDataSet catalog;
		private string nodeKey;
		private string tableName;
		private TextBox recordTextBox = new TextBox();
		private Button addButton = new Button();

		public RecordForm(MetadataDataSet catalog, string key, string tableName)
		{
			this.catalog = catalog;
			this.nodeKey = key;
			this.tableName = tableName;
			this.Text = key;
			this.ClientSize = new System.Drawing.Size(360, 80);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.recordTextBox.SetBounds(8, 8, 344, 24);
			this.addButton.SetBounds(277, 42, 75, 28);
			this.addButton.Text = MainWindowControls.GetText("61102");
			this.addButton.Click += new EventHandler(this.OnAddClick);
			this.Controls.AddRange(new Control[] { this.recordTextBox, this.addButton });
			this.AcceptButton = this.addButton;
		}

		private void OnAddClick(object sender, EventArgs e)
		{
			this.catalog.Tables[this.tableName].Rows.Add(new object[] { false, this.nodeKey, this.recordTextBox.Text, DateTime.Today.ToShortDateString() });
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
