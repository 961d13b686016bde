namespace App.Models
{
	using System;

	public partial class SettingsFile
	{
		private string content = "";
		public string FilePath;

		public string KeyText;

		private class NullRecord
		{
		}

		private class EmptyHeader
		{
		}

		private partial class ParsedFields
		{
			private string section;
			private string key;
			private string value;
			private string comment;
			private string line;
			private string buffer;
		}

		private class CacheSlot
		{
		}

		private class FileLoader
		{
			private SettingsFile.ParsedFields fields = new SettingsFile.ParsedFields();

			public FileLoader(string strFile, string strKey)
			{
				this.fields.akn(strFile, strKey);
			}

			public FileLoader()
			{
			}
		}

		private class PlaceholderNode
		{
		}

		private struct FileEntryInfo
		{
			public string Name;
			public string Value;
			public long Offset;
			public long Length;
			public long Timestamp;
			public bool IsEncrypted;
		}

		private struct SectionRecord
		{
			public string Key;
			public string Value;
			public string Label;
			public string Note;
		}

		private struct HeaderRecord
		{
			public string Title;
			public string Author;
			public string Version;
		}

		private struct VersionInfo
		{
			public int Major;
			public int Minor;
			public int Build;
			public string Name;
			public string Edition;
			public string Description;
		}

		private struct ProductInfo
		{
			public string Name;
			public string Version;
			public string Company;
			public string Copyright;
			public string Description;
			public string Url;
			public int Build;
			public string Notes;
		}

		private struct LicenseInfo
		{
			public string Code;
			public string Owner;
			public string Expires;
			public string Type;
		}
	}

}
