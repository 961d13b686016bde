namespace App.Models
{
	public partial class SettingsFile
	{
		private partial class ParsedFields
		{
			/// <summary>
			/// Reads a settings file of "[section]" and "key=value ;comment" lines and keeps the
			/// line of the given key, with its section, value and comment. The whole text stays in
			/// buffer; a key that is not there leaves the other fields empty.
			/// </summary>
			public void akn(string strFile, string strKey)
			{
				this.buffer = System.IO.File.ReadAllText(strFile);
				foreach (string raw in this.buffer.Split('\n'))
				{
					string text = raw.Trim();
					if (text.StartsWith("[") && text.EndsWith("]"))
					{
						this.section = text.Substring(1, text.Length - 2);
						continue;
					}
					int equals = text.IndexOf('=');
					if (equals < 0 || text.Substring(0, equals).Trim() != strKey) continue;
					this.line = text;
					this.key = strKey;
					this.value = text.Substring(equals + 1);
					int semicolon = this.value.IndexOf(';');
					this.comment = semicolon < 0 ? "" : this.value.Substring(semicolon + 1).Trim();
					this.value = (semicolon < 0 ? this.value : this.value.Substring(0, semicolon)).Trim();
					return;
				}
			}
		}
	}
}
