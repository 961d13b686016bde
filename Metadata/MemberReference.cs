namespace App.Metadata
{
	using App.Signatures;
	using App.Metadata;

	public partial class MemberReference : MetadataRow
	{
		private MetadataTableReader metadata;

		//  Key fields
		public int RowIndex;
		public int Token;

		//  Value fields
		public int ClassIndex;
		public int NameIndex;
		public int SignatureIndex;

		public string Description = string.Empty;

		public string Name;
		public byte[] SignatureBlob; //  Blob

		public int ParentTypeIndex;
		public MethodRefSignature MethodRef = null;
		public FieldSignature FieldRef = null;

		public bool IsField = false;

		public string Comment = string.Empty;

		public TypeDefRow Owner = null;
		public TypeDefinition OwnerType = null;

		public MemberReference(ref MetadataTableReader mdt, int idx)
		{
			this.metadata = mdt;
			this.RowIndex = idx;
			this.Token = 0x0A000000 + idx;
			this.Load();
		}
	}
}
