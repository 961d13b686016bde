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
    }
}
