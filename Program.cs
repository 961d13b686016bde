using System;
using System.Windows.Forms;

namespace App
{
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			App.Ui.MainForm objForm = new App.Ui.MainForm();
			Application.AddMessageFilter(objForm);
			Application.Run(objForm);
		}
	}
}
