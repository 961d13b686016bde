using System;

namespace App.Metadata
{
    public sealed partial class MetadataTableReader
    {
        private byte[] stringHeap = new byte[0];
        private byte[] guidHeap = new byte[0];

        static MetadataTableReader()
        {
            // Per coded index: its code, its tag width in bits, then the tables that its tags
            // name, ended by -1.
            codedIndexMap = new int[] {
                0x40, 2, 2, 1, 27, -1,                                                              // TypeDefOrRef
                0x41, 2, 4, 8, 23, -1,                                                              // HasConstant
                0x42, 5, 6, 4, 1, 2, 8, 9, 10, 0, 14, 23, 20, 17, 26, 27, 32, 35, 38, 39, 40, 42, 44, 43, -1, // HasCustomAttribute
                0x43, 1, 20, 23, -1,                                                                // HasSemantics
                0x44, 2, 0, 26, 35, 1, -1,                                                          // ResolutionScope
                0x45, 1, 4, 8, -1,                                                                  // HasFieldMarshal
                0x46, 2, 2, 6, 32, -1,                                                              // HasDeclSecurity
                0x47, 3, 2, 1, 26, 6, 27, -1,                                                       // MemberRefParent
                0x48, 1, 6, 10, -1,                                                                 // MethodDefOrRef
                0x49, 1, 4, 6, -1,                                                                  // MemberForwarded
                0x50, 2, 38, 35, 39, -1,                                                            // Implementation
                0x51, 3, 6, 10, -1,                                                                 // CustomAttributeType
            };
        }

        public int StringIndexSize()
        {
            return this.stringIndexSize;
        }

        public int GuidIndexSize()
        {
            return this.guidIndexSize;
        }

        public int BlobIndexSize()
        {
            return this.blobIndexSize;
        }

        /// <summary>
        /// An index into a table is 4 bytes once the table has more rows than 2 bytes can count.
        /// </summary>
        public int TableIndexSize(int table)
        {
            return this.rowCounts[table] > 0xFFFF ? 4 : 2;
        }

        /// <summary>
        /// A coded index is 4 bytes once the largest of its tables has too many rows to leave room
        /// for the tag in 2 bytes.
        /// </summary>
        public int CodedIndexSize(int code)
        {
            int i = 0;
            while (codedIndexMap[i] != code)
            {
                while (codedIndexMap[i] != -1) i++;
                i++;
            }
            int tagBits = codedIndexMap[i + 1];
            int maxRows = 0;
            for (i += 2; codedIndexMap[i] != -1; i++)
            {
                maxRows = Math.Max(maxRows, this.rowCounts[codedIndexMap[i]]);
            }
            return maxRows < (1 << (16 - tagBits)) ? 2 : 4;
        }

        /// <summary>
        /// Keeps the heaps, lists their entries by offset, then reads the rows of the tables that
        /// have row classes and joins fields, methods and parameters to their owners.
        /// </summary>
        public void Load(byte[] strings, byte[] blobs, byte[] guids, byte[] userStrings)
        {
            this.stringHeap = strings;
            this.guidHeap = guids;
            for (int offset = 0; offset < strings.Length; )
            {
                string text = this.GetString(offset);
                this.StringsByOffset[offset] = text;
                offset += System.Text.Encoding.UTF8.GetByteCount(text) + 1;
            }
            for (int index = 1; index * 16 <= guids.Length; index++)
            {
                this.GuidsByOffset[index] = this.GetGuid(index);
            }
            ImageReader blobReader = new ImageReader(blobs);
            while (blobReader.Position < blobs.Length)
            {
                int offset = blobReader.Position;
                byte[] blob = blobReader.ReadBytes(blobReader.ReadCompressedInteger());
                this.BlobsByOffset[offset] = blob;
            }
            ImageReader userReader = new ImageReader(userStrings);
            while (userReader.Position < userStrings.Length)
            {
                int offset = userReader.Position;
                byte[] chars = userReader.ReadBytes(userReader.ReadCompressedInteger());
                this.UserStringsByOffset[offset] = System.Text.Encoding.Unicode.GetString(chars, 0, chars.Length & ~1);
            }

            MetadataTableReader self = this;
            this.ModuleTable = this.ReadRows(0, i => new ModuleRow(ref self, i));
            this.TypeDefTable = this.ReadRows(2, i => new TypeDefRow(ref self, i));
            this.TypeDefinitionTable = this.ReadRows(2, i => new TypeDefinition(ref self, i));
            this.FieldTable = this.ReadRows(4, i => new FieldDefinition(ref self, i));
            this.MethodTable = this.ReadRows(6, i => new MethodDefinition(ref self, i));
            this.ParamTable = this.ReadRows(8, i => new ParamDefinition(ref self, i));
            this.InterfaceImplTable = this.ReadRows(9, i => new InterfaceImplementation(ref self, i));
            this.MemberRefTable = this.ReadRows(10, i => new MemberReference(ref self, i));

            // A type owns the fields and methods from its list index up to the next type's; a
            // method owns the parameters from its list index up to the next method's.
            for (int t = 0; t < this.TypeDefinitionTable.Length; t++)
            {
                TypeDefinition type = this.TypeDefinitionTable[t];
                this.TypeNamesByOffset[type.NameIndex] = type.Name;
                int fieldEnd = t + 1 < this.TypeDefinitionTable.Length ? this.TypeDefinitionTable[t + 1].FieldListIndex : this.FieldTable.Length + 1;
                for (int f = type.FieldListIndex; f < fieldEnd && f <= this.FieldTable.Length; f++)
                {
                    type.Fields[f] = this.FieldTable[f - 1];
                    this.FieldNamesByOffset[this.FieldTable[f - 1].NameIndex] = this.FieldTable[f - 1].Name;
                }
                int methodEnd = t + 1 < this.TypeDefinitionTable.Length ? this.TypeDefinitionTable[t + 1].MethodListIndex : this.MethodTable.Length + 1;
                for (int m = type.MethodListIndex; m < methodEnd && m <= this.MethodTable.Length; m++)
                {
                    type.Methods[m] = this.MethodTable[m - 1];
                    this.MethodNamesByOffset[this.MethodTable[m - 1].NameIndex] = this.MethodTable[m - 1].Name;
                }
            }
            for (int m = 0; m < this.MethodTable.Length; m++)
            {
                MethodDefinition method = this.MethodTable[m];
                int paramEnd = m + 1 < this.MethodTable.Length ? this.MethodTable[m + 1].ParameterListIndex : this.ParamTable.Length + 1;
                for (int p = method.ParameterListIndex; p < paramEnd && p <= this.ParamTable.Length; p++)
                {
                    method.Parameters[p] = this.ParamTable[p - 1];
                }
            }
        }

        private T[] ReadRows<T>(int table, Func<int, T> create)
        {
            T[] rows = new T[this.rowCounts[table]];
            for (int i = 0; i < rows.Length; i++) rows[i] = create(i + 1);
            return rows;
        }

        /// <summary>
        /// Moves the reader to the start of a row (1-based) of a table and returns it.
        /// </summary>
        internal ImageReader SeekRow(int table, int row)
        {
            int width = (this.tableOffsets[table + 1] - this.tableOffsets[table]) / this.rowCounts[table];
            this.reader.Position = this.tableOffsets[table] + (row - 1) * width;
            return this.reader;
        }

        internal int ReadIndex(int size)
        {
            return size == 4 ? this.reader.ReadInt32() : this.reader.ReadUInt16();
        }

        internal string GetString(int offset)
        {
            int end = Array.IndexOf(this.stringHeap, (byte)0, offset);
            if (end < 0) end = this.stringHeap.Length;
            return System.Text.Encoding.UTF8.GetString(this.stringHeap, offset, end - offset);
        }

        internal Guid GetGuid(int index)
        {
            if (index == 0) return Guid.Empty;
            byte[] bytes = new byte[16];
            Array.Copy(this.guidHeap, (index - 1) * 16, bytes, 0, 16);
            return new Guid(bytes);
        }

        /// <summary>
        /// A blob index points at the start of an entry, which Load has listed.
        /// </summary>
        internal byte[] GetBlob(int offset)
        {
            return (byte[])this.BlobsByOffset[offset];
        }
    }
}
