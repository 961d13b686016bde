namespace App.Metadata
{
	using System;
	using System.Collections;
	using App.Signatures;
	using App.Metadata;

	public partial class TypeDefinition : MetadataRow
	{
		private MetadataTableReader metadata;

		//  Key fields
		public int RowIndex;
		public int Token;

		//  Value fields

		public uint Flags;

		public int NameIndex;
		public int NamespaceIndex;

		public int ExtendsIndex;
		public int FieldListIndex;

		public int MethodListIndex;
		public int EnclosingIndex;

		//  Simple data fields
		public string Name;
		public string Namespace;
		public System.Collections.SortedList NestedTypes = new System.Collections.SortedList();
		public System.Collections.SortedList Fields = new System.Collections.SortedList();
		public System.Collections.SortedList Methods = new System.Collections.SortedList();
		public System.Collections.SortedList Events = new System.Collections.SortedList();
		public System.Collections.SortedList Properties = new System.Collections.SortedList();

		public int Reserved;

		public string FullName = string.Empty;

		public string AssemblyName = string.Empty;

		public string DocumentationText = string.Empty;

		public string RemarksText = string.Empty;

		public TypeDefinition(ref MetadataTableReader mdt, int idx)
		{
			this.metadata = mdt;
			this.RowIndex = idx;
			this.Token = 0x02000000 + idx;
			this.Load();
		}
	}
}
