namespace App.Metadata
{
	using System;
	using App.Signatures;
	using App.Metadata;

	public partial class FieldDefinition : MetadataRow
	{
		private MetadataTableReader metadata;

		//  Key fields
		public int RowIndex;
		public int Token;

		//  Value fields
		public ushort Flags;

		//  Simple data fields
		public int NameIndex;

		public int SignatureIndex;

		public string Name;
		public byte[] SignatureBlob;

		public string Description = string.Empty;

		public FieldSignature ParsedSignature = null;

		public FieldDefinition(ref MetadataTableReader mdt, int idx)
		{
			this.metadata = mdt;
			this.RowIndex = idx;
			this.Token = 0x04000000 + idx;
			this.Load();
		}
	}
}
