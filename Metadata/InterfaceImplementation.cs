namespace App.Metadata
{
	using App.Signatures;
	using App.Metadata;

	public partial class InterfaceImplementation : MetadataRow
	{
		private MetadataTableReader metadata;

		//  Key fields
		public int RowIndex;
		public int Token;

		//  Value fields
		public int Reserved;
		public int InterfaceIndex;
		public int TypeIndex;

		public InterfaceImplementation(ref MetadataTableReader mdt, int idx)
		{
			this.metadata = mdt;
			this.RowIndex = idx;
			this.Token = 0x09000000 + idx;
			this.Load();
		}
	}
}
