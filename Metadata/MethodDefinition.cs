namespace App.Metadata
{
	using System;
	using System.Collections;
	using App.Signatures;
	using App.Metadata;

	public partial class MethodDefinition : MetadataRow
	{
		private MetadataTableReader metadata;

		//  Key fields
		public int RowIndex;
		public int Token;

		//  Value fields
		public uint Flags;
		public ushort ImplFlags;
		public ushort Attributes;

		//  Simple data fields
		public int RvaOffset;
		public int NameIndex;
		public int SignatureIndex;
		public string Name;
		public byte[] SignatureBlob;
		public System.Collections.SortedList Parameters = new System.Collections.SortedList();
		public string Description = string.Empty;

		public string DocumentationText = string.Empty;

		public int ParameterListIndex = 0;

		public MethodDefSignature ParsedSignature = null;

		public bool HasBody = false;

		public MethodDefinition(ref MetadataTableReader mdt, int idx)
		{
			this.metadata = mdt;
			this.RowIndex = idx;
			this.Token = 0x06000000 + idx;
			this.Load();
		}
	}
}
