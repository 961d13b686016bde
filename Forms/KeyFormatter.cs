namespace r.s.k
{
	/// <summary>
	/// Formats key text for display.
	/// </summary>
	public class KeyFormatter
	{
		/// <summary>
		/// Upper-cases the text and splits it into groups of four joined by dashes:
		/// "abcd1234ef" gives "ABCD-1234-EF".
		/// </summary>
		public static string asw(string text)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			string plain = (text == null ? "" : text).Replace("-", "").ToUpper();
			for (int i = 0; i < plain.Length; i++)
			{
				if (i > 0 && i % 4 == 0) sb.Append('-');
				sb.Append(plain[i]);
			}
			return sb.ToString();
		}
	}
}
