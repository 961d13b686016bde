namespace App.Metadata
{
    public partial class ModuleRow
    {
        private void Load()
        {
            this.tables.SeekRow(0, this.RowId);
            this.Generation = (ushort)this.tables.ReadIndex(2);
            this.NameIndex = this.tables.ReadIndex(this.tables.StringIndexSize());
            this.MvidIndex = this.tables.ReadIndex(this.tables.GuidIndexSize());
            this.EncIdIndex = this.tables.ReadIndex(this.tables.GuidIndexSize());
            this.EncBaseIdIndex = this.tables.ReadIndex(this.tables.GuidIndexSize());
            this.Name = this.tables.GetString(this.NameIndex);
            this.Mvid = this.tables.GetGuid(this.MvidIndex);
            this.EncId = this.tables.GetGuid(this.EncIdIndex);
            this.EncBaseId = this.tables.GetGuid(this.EncBaseIdIndex);
        }
    }

    public partial class TypeDefRow
    {
        private void Load()
        {
            this.tables.SeekRow(2, this.RowId);
            this.Flags = this.tables.ReadIndex(4);
            this.Name = this.tables.GetString(this.tables.ReadIndex(this.tables.StringIndexSize()));
            this.Namespace = this.tables.GetString(this.tables.ReadIndex(this.tables.StringIndexSize()));
            this.tables.ReadIndex(this.tables.CodedIndexSize(0x40));
            this.FieldList = this.tables.ReadIndex(this.tables.TableIndexSize(4));
            this.MethodList = this.tables.ReadIndex(this.tables.TableIndexSize(6));
            this.FullName = this.Namespace.Length == 0 ? this.Name : this.Namespace + "." + this.Name;
            this.DisplayName = this.Name;
        }
    }

    public partial class TypeDefinition
    {
        private void Load()
        {
            this.metadata.SeekRow(2, this.RowIndex);
            this.Flags = (uint)this.metadata.ReadIndex(4);
            this.NameIndex = this.metadata.ReadIndex(this.metadata.StringIndexSize());
            this.NamespaceIndex = this.metadata.ReadIndex(this.metadata.StringIndexSize());
            this.ExtendsIndex = this.metadata.ReadIndex(this.metadata.CodedIndexSize(0x40));
            this.FieldListIndex = this.metadata.ReadIndex(this.metadata.TableIndexSize(4));
            this.MethodListIndex = this.metadata.ReadIndex(this.metadata.TableIndexSize(6));
            this.Name = this.metadata.GetString(this.NameIndex);
            this.Namespace = this.metadata.GetString(this.NamespaceIndex);
            this.FullName = this.Namespace.Length == 0 ? this.Name : this.Namespace + "." + this.Name;
        }
    }

    public partial class MethodDefinition
    {
        private void Load()
        {
            this.metadata.SeekRow(6, this.RowIndex);
            this.RvaOffset = this.metadata.ReadIndex(4);
            this.ImplFlags = (ushort)this.metadata.ReadIndex(2);
            this.Attributes = (ushort)this.metadata.ReadIndex(2);
            this.Flags = this.Attributes;
            this.NameIndex = this.metadata.ReadIndex(this.metadata.StringIndexSize());
            this.SignatureIndex = this.metadata.ReadIndex(this.metadata.BlobIndexSize());
            this.ParameterListIndex = this.metadata.ReadIndex(this.metadata.TableIndexSize(8));
            this.Name = this.metadata.GetString(this.NameIndex);
            this.SignatureBlob = this.metadata.GetBlob(this.SignatureIndex);
            this.ParsedSignature = new MethodDefSignature(new ImageReader(this.SignatureBlob));
            this.HasBody = this.RvaOffset != 0;
        }
    }

    public partial class FieldDefinition
    {
        private void Load()
        {
            this.metadata.SeekRow(4, this.RowIndex);
            this.Flags = (ushort)this.metadata.ReadIndex(2);
            this.NameIndex = this.metadata.ReadIndex(this.metadata.StringIndexSize());
            this.SignatureIndex = this.metadata.ReadIndex(this.metadata.BlobIndexSize());
            this.Name = this.metadata.GetString(this.NameIndex);
            this.SignatureBlob = this.metadata.GetBlob(this.SignatureIndex);
            this.ParsedSignature = new FieldSignature(new ImageReader(this.SignatureBlob));
        }
    }

    public partial class ParamDefinition
    {
        private void Load()
        {
            this.metadata.SeekRow(8, this.RowIndex);
            this.Flags = (ushort)this.metadata.ReadIndex(2);
            this.Sequence = (ushort)this.metadata.ReadIndex(2);
            this.NameIndex = this.metadata.ReadIndex(this.metadata.StringIndexSize());
            this.Name = this.metadata.GetString(this.NameIndex);
        }
    }

    public partial class InterfaceImplementation
    {
        private void Load()
        {
            this.metadata.SeekRow(9, this.RowIndex);
            this.TypeIndex = this.metadata.ReadIndex(this.metadata.TableIndexSize(2));
            this.InterfaceIndex = this.metadata.ReadIndex(this.metadata.CodedIndexSize(0x40));
        }
    }

    public partial class MemberReference
    {
        /// <summary>
        /// A signature blob that starts with 0x06 is a field's; any other is a method's.
        /// </summary>
        private void Load()
        {
            this.metadata.SeekRow(10, this.RowIndex);
            this.ClassIndex = this.metadata.ReadIndex(this.metadata.CodedIndexSize(0x47));
            this.NameIndex = this.metadata.ReadIndex(this.metadata.StringIndexSize());
            this.SignatureIndex = this.metadata.ReadIndex(this.metadata.BlobIndexSize());
            this.Name = this.metadata.GetString(this.NameIndex);
            this.SignatureBlob = this.metadata.GetBlob(this.SignatureIndex);
            this.IsField = this.SignatureBlob.Length > 0 && this.SignatureBlob[0] == 0x06;
            if (this.IsField)
            {
                this.FieldRef = new FieldSignature(new ImageReader(this.SignatureBlob));
            }
            else
            {
                this.MethodRef = new MethodRefSignature(new ImageReader(this.SignatureBlob));
            }
        }
    }
}
