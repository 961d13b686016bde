using System;

namespace App.Metadata
{
    public partial class ModuleRow : MetadataRow
    {
        private MetadataTableReader tables = null;
        /// <summary>
        /// The Module row's token is its row index with no table prefix, unlike TypeDef, and the
        /// row's fields are read during construction.
        /// </summary>
        public ModuleRow(ref MetadataTableReader mdt /*引用*/, int idx)
        {
            this.tables = mdt;
            this.RowId = idx;
            this.Token = idx;

            this.Load();
        }

        #region 私有变量

        public int RowId = 0;
        public int Token = 0;
        public ushort Generation;
        public int NameIndex;
        public int MvidIndex;
        public int EncIdIndex;
        public int EncBaseIdIndex;
        public string Name;
        public System.Guid Mvid;
        public System.Guid EncId;
        public System.Guid EncBaseId;

        #endregion
    }
    /// <summary>
    /// mdtTypeDef 的摘要说明。
    /// </summary>
	public partial class TypeDefRow : MetadataRow
	{
		private MetadataTableReader tables = null;
        public TypeDefRow(ref MetadataTableReader mdt, int idx)
        {
            this.tables = mdt;
            this.RowId = idx;
            // TypeDef tokens put table number 2 in the high byte over the row index: row 3 gives
            // 0x02000003.
            this.Token = 0x2000000 + idx;

            this.Load();
        }

        #region 私有变量

        public int RowId = 0;
        public int Token = 0;
        public int Flags;
        public int FieldList;
        public int MethodList;
        public string Name;
        public string Namespace;
        public string FullName = string.Empty;
        public string DisplayName = string.Empty;
        public string AssemblyName = string.Empty;
        public string CodeBase = string.Empty;
        public string Location = string.Empty;
        public TypeDefinition Extends = null;
        #endregion
    }
}
