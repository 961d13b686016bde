namespace App.Signatures
{
	public class PlaceholderView
	{
		/// <summary>
		/// Has no state or behaviour.
		/// </summary>
		public PlaceholderView()
		{
        }

		/// <summary>
		/// Shows the text in a tip over the middle of the form for three seconds.
		/// </summary>
		public static void ShowTip(System.Windows.Forms.Form form, string text)
		{
			System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();
			tip.Show(text, form, form.ClientSize.Width / 4, form.ClientSize.Height / 2, 3000);
		}
    }
}
