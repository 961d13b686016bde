using System.Windows.Forms;

namespace App.Ui
{
	/// <summary>
	/// State shared by the main window for the whole run.
	/// </summary>
	public class AppSession
	{
		public static bool EditMode = false;

		/// <summary>
		/// Shows the About box with the licence lines of the settings.
		/// </summary>
		public static void ShowInfo()
		{
			App.Forms.AboutForm objForm = new App.Forms.AboutForm(new App.Models.AppSettings(), 0);
			objForm.ShowDialog();
			objForm.Dispose();
		}
	}

	public class Dialogs
	{
		/// <summary>
		/// Asks a Yes/No question over the owner.
		/// </summary>
		public static DialogResult Show(IWin32Window owner, string text)
		{
			return MessageBox.Show(owner, text, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		public static DialogResult Show(string text)
		{
			return MessageBox.Show(text, Application.ProductName);
		}
	}
}
