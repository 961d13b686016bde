namespace App.Metadata
{
	using System;
	using App.Signatures;
	using App.Metadata;

	public partial class ParamDefinition : MetadataRow
	{
		private MetadataTableReader metadata;

		//  Key fields
		public int RowIndex;
		public int Token;

		//  Value fields
		public ushort Flags;
		public ushort Sequence;

		public int NameIndex;
		public string Name;

		public string Description = string.Empty;

		public ParamDefinition(ref MetadataTableReader mdt, int idx)
		{
			this.metadata = mdt;
			this.RowIndex = idx;
			this.Token = 0x08000000 + idx;
			this.Load();
		}
	}
}
