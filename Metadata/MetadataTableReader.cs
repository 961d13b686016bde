/*
 * Reads the metadata tables-stream header and works out where the rows of each of tables 0 to 41
 * start in the file. The constructor takes the shared reader positioned at the tables stream and
 * reads the header. It then sets the heap index widths from HeapSizes and reads one row count for
 * each bit set in ValidTables. Finally it lays the tables out in table-number order, adding row
 * count times row size to a running position. The width helpers used for row sizes depend on the
 * heap widths, so those widths are set before the layout starts. The public row arrays and
 * offset-keyed lists start empty or null.
 */
using System;
using App.Signatures;

namespace App.Metadata
{
	/// <summary>
	/// mdTableHeap 的摘要说明。
	/// </summary>
	public sealed partial class MetadataTableReader
	{
        private ImageReader reader;
        private AssemblyLoader owner;
        private static int[] codedIndexMap;
        /// <summary>
        /// Indexed by table number; a table that is absent from ValidTables has count 0.
        /// </summary>
        private int[] rowCounts         = new int[64];
        /// <summary>
        /// Absolute reader positions of each table's first row, indexed by table number.
        /// </summary>
        private int[] tableOffsets         = new int[64];
        private int[] indexSizes         = new int[96];
        public  ModuleRow[] ModuleTable          = null;
        public  TypeDefRow[] TypeDefTable          = null;
        public  TypeDefinition[] TypeDefinitionTable          = null;
        public  FieldDefinition[] FieldTable          = null;
        public  MethodDefinition[] MethodTable          = null;
        public  ParamDefinition[] ParamTable          = null;
        public  InterfaceImplementation[] InterfaceImplTable          = null;
        public  MemberReference[] MemberRefTable          = null;
        public  FieldMarshalRow[] FieldMarshalTable          = null;
        public  DeclSecurityRow[] DeclSecurityTable          = null;
        public  ClassLayoutRow[] ClassLayoutTable          = null;
        public  FieldLayoutRow[] FieldLayoutTable          = null;
        public  StandAloneSigRow[] StandAloneSigTable          = null;
        public  EventMapRow[] EventMapTable          = null;
        public  EventRow[] EventTable          = null;
        public  PropertyMapRow[] PropertyMapTable          = null;
        public  PropertyRow[] PropertyTable          = null;
        public  MethodSemanticsRow[] MethodSemanticsTable          = null;
        public  MethodImplRow[] MethodImplTable          = null;
        public System.Collections.SortedList StringsByOffset = new System.Collections.SortedList();
        public System.Collections.SortedList BlobsByOffset = new System.Collections.SortedList();
        public System.Collections.SortedList GuidsByOffset = new System.Collections.SortedList();
        public System.Collections.SortedList UserStringsByOffset = new System.Collections.SortedList();
        public System.Collections.SortedList TypeNamesByOffset = new System.Collections.SortedList();
        public System.Collections.SortedList MethodNamesByOffset = new System.Collections.SortedList();
        public System.Collections.SortedList FieldNamesByOffset = new System.Collections.SortedList();
        private ItemTreeNode rootNode = null;

		/// <summary>
		/// The reader must sit at the start of the tables stream. It is shared, so the reads here
		/// also advance the caller's position.
		/// </summary>
		public MetadataTableReader(ref ImageReader reader, ref AssemblyLoader parent)
		{
            this.reader = reader;
            this.owner = parent;

			MetadataTableReader.TableStreamHeader header = new MetadataTableReader.TableStreamHeader(reader);
			
			// Bit 0 selects 4-byte string indices, bit 1 GUID indices and bit 2 blob indices. For
			// example, HeapSizes 0x05 gives 4-byte string and blob indices and 2-byte GUID
			// indices.
			this.stringIndexSize = ((header.HeapSizes & 0x1) == 0x1) ? 4 : 2;
			this.guidIndexSize = ((header.HeapSizes & 0x2) == 0x2) ? 4 : 2;
            this.blobIndexSize = ((header.HeapSizes & 0x4) == 0x4) ? 4 : 2;


            // Counts follow the header only for present tables, in ascending table number.
            // ValidTables 0x7 gives three Int32 reads, for tables 0, 1 and 2, and 0 for every
            // other table.
            for(int i=0;i<64;++i)
            {
                this.rowCounts[i] = (((header.ValidTables >> i) & 0x1) == 0x1) ? 
                            reader.ReadInt32() : 0;
            }

            // Once the counts are read, the reader sits at the first row of the first present
            // table, and each table follows the previous one directly.
            int _pos_ 	= this.reader.Position;

            //-----------------------------------------------------
			this.tableOffsets[0] 	= _pos_;	//Module
            // A Module row is a 2-byte generation, a name string index and three GUID indices.
            // With 2-byte heaps that is 10 bytes, so 1 row moves the position by 10.
            _pos_ 		+= this.rowCounts[0] * (2 + StringIndexSize() + GuidIndexSize() + GuidIndexSize() + GuidIndexSize());

			this.tableOffsets[1] 	= _pos_;	//TypeRef
			_pos_ 		+= this.rowCounts[1] * (this.CodedIndexSize(0x44) + StringIndexSize() + StringIndexSize());

			this.tableOffsets[2] 	= _pos_;	//TypeDef
            // A TypeDef row holds 4 bytes of flags, a name and a namespace, an extends coded
            // index, and list indices into tables 4 and 6, which are Field and Method here.
            _pos_ 		+= this.rowCounts[2] * (4 + StringIndexSize() + StringIndexSize() + CodedIndexSize(0x40) + this.TableIndexSize(4) + this.TableIndexSize(6));

			this.tableOffsets[3] 	= _pos_;	//FieldPtr
			// The pointer tables (3, 5, 7, 19 and 22) hold only a single index into the table they
			// point at.
			_pos_ 		+= this.rowCounts[3] * this.TableIndexSize(4);

            this.tableOffsets[4] 	= _pos_;	//Field
			_pos_ 		+= this.rowCounts[4] * (2 + StringIndexSize() + BlobIndexSize());

			this.tableOffsets[5] 	= _pos_;	//MethodPtr
			_pos_ 		+= this.rowCounts[5] * this.TableIndexSize(6);

            this.tableOffsets[6] 	= _pos_;	//Method
			// A Method row holds 8 fixed bytes, a name, a signature blob and a list index into
			// table 8, which is Param.
			_pos_ 		+= this.rowCounts[6] * (8 + StringIndexSize() + BlobIndexSize() + this.TableIndexSize(8));

			this.tableOffsets[7] 	= _pos_;	//ParamPtr
			_pos_ 		+= this.rowCounts[7] * this.TableIndexSize(8);

			this.tableOffsets[8] 	= _pos_;	//Param
			_pos_ 		+= this.rowCounts[8] * (4 + StringIndexSize());
			
            this.tableOffsets[9] 	= _pos_;	//InterfaceImpl
			_pos_ 		+= this.rowCounts[9] * (this.TableIndexSize(2) + CodedIndexSize(0x40));

			this.tableOffsets[10]	= _pos_;	//MemberRef
			_pos_ 		+= this.rowCounts[10] * (CodedIndexSize(0x47) + StringIndexSize() + BlobIndexSize());

			this.tableOffsets[11]	= _pos_;	//Constant
			_pos_ 		+= this.rowCounts[11] * (2 + CodedIndexSize(0x41) + BlobIndexSize());

			this.tableOffsets[12]	= _pos_;	//CustomAttribute
			_pos_ 		+= this.rowCounts[12] * (CodedIndexSize(0x51) + CodedIndexSize(0x42) + BlobIndexSize());

			this.tableOffsets[13]	= _pos_;	//FieldMarshal
			_pos_ 		+= this.rowCounts[13] * (this.CodedIndexSize(0x45)+ this.BlobIndexSize());

			this.tableOffsets[14]	= _pos_;	//DeclSecurity
			_pos_ 		+= this.rowCounts[14] * (2 + CodedIndexSize(0x46) + this.BlobIndexSize());

			this.tableOffsets[15]	= _pos_;	//ClassLayout
			// A ClassLayout row holds 6 fixed bytes plus an index into table 2.
			_pos_ 		+= this.rowCounts[15] * (6 + this.TableIndexSize(2));

			this.tableOffsets[16]	= _pos_;	//FieldLayout
			_pos_ 		+= this.rowCounts[16] * (4 + this.TableIndexSize(4));

			this.tableOffsets[17]	= _pos_;	//StandAloneSig
			_pos_ 		+= this.rowCounts[17] * this.BlobIndexSize();

			this.tableOffsets[18]	= _pos_;	//EventMap
			_pos_ 		+= this.rowCounts[18] * (this.TableIndexSize(2) + this.TableIndexSize(20));

			this.tableOffsets[19]	= _pos_;	//EventPtr
			_pos_ 		+= this.rowCounts[19] * this.TableIndexSize(20);

			this.tableOffsets[20]	= _pos_;	//Event
			_pos_ 		+= this.rowCounts[20] * (2 + this.StringIndexSize() + this.CodedIndexSize(0x40));

			this.tableOffsets[21]	= _pos_;	//PropertyMap
			_pos_ 		+= this.rowCounts[21] * (this.TableIndexSize(2) + this.TableIndexSize(23));

			this.tableOffsets[22]	= _pos_;	//PropertyPtr
			_pos_ 		+= this.rowCounts[22] * this.TableIndexSize(23);

			this.tableOffsets[23]	= _pos_;	//Property
			_pos_ 		+= this.rowCounts[23] * (2 + this.StringIndexSize() + this.BlobIndexSize());

			this.tableOffsets[24]	= _pos_;	//MethodSemantics
			_pos_ 		+= this.rowCounts[24] * (2 + TableIndexSize(6) + CodedIndexSize(0x43));

			this.tableOffsets[25]	= _pos_;	//MethodImpl
			_pos_ 		+= this.rowCounts[25] * (this.TableIndexSize(2) + this.CodedIndexSize(0x48) + this.CodedIndexSize(0x48));

			this.tableOffsets[26]	= _pos_;	//ModuleRef
			_pos_ 		+= this.rowCounts[26] * this.StringIndexSize();

			this.tableOffsets[27]	= _pos_;	//TypeSpec
			_pos_ 		+= this.rowCounts[27] * this.BlobIndexSize();

            this.tableOffsets[28]	= _pos_;	//ImplMap
			_pos_ 		+= this.rowCounts[28] * (2 + this.CodedIndexSize(0x49)+ this.StringIndexSize() + this.TableIndexSize(26));

			this.tableOffsets[29]	= _pos_;	//FieldRVA
			_pos_ 		+= this.rowCounts[29] * (4 + this.TableIndexSize(4));
			
			this.tableOffsets[30]	= _pos_;	//ENCLog
			// ENCLog and ENCMap rows have fixed sizes of 8 and 4 bytes, so their sizes do not
			// depend on HeapSizes.
			_pos_ 		+= this.rowCounts[30] * 8;
			
			this.tableOffsets[31]	= _pos_;	//ENCMap
			_pos_ 		+= this.rowCounts[31] * 4;

			this.tableOffsets[32]	= _pos_;	//Assembly
			_pos_ 		+= this.rowCounts[32] * (16 + this.BlobIndexSize() + this.StringIndexSize() + this.StringIndexSize());

			this.tableOffsets[33]	= _pos_;	//AssemblyProcessor
			_pos_ 		+= this.rowCounts[33] * 4;

			this.tableOffsets[34]	= _pos_;	//AssemblyOS
			_pos_ 		+= this.rowCounts[34] * 12;

			this.tableOffsets[35]	= _pos_;	//AssemblyRef
			// An AssemblyRef row holds 12 fixed bytes, a blob, two string indices and a second
			// blob.
			_pos_ 		+= this.rowCounts[35] * (12 + this.BlobIndexSize() + this.StringIndexSize() + this.StringIndexSize() + this.BlobIndexSize());

            this.tableOffsets[36]	= _pos_;	//AssemblyRefProcessor
			_pos_ 		+= this.rowCounts[36] * (4 + this.TableIndexSize(35));

			this.tableOffsets[37]	= _pos_;	//AssemblyRefOS
			_pos_ 		+= this.rowCounts[37] * (12 + this.TableIndexSize(35));

			this.tableOffsets[38]	= _pos_;	//File
			_pos_ 		+= this.rowCounts[38] * (4 + this.StringIndexSize() + this.BlobIndexSize());

			this.tableOffsets[39]	= _pos_;	//ExportedType
			_pos_ 		+= this.rowCounts[39] * (8 + this.StringIndexSize() + this.StringIndexSize() + this.CodedIndexSize(0x50));

			this.tableOffsets[40]	= _pos_;	//ManifestResource
			_pos_ 		+= this.rowCounts[40] * (8 + this.StringIndexSize() + this.CodedIndexSize(0x50));

			this.tableOffsets[41]	= _pos_;	//NestedClass
			// Both columns index table 2. The layout stops at table 41, so offsets for higher
			// table numbers stay 0, and the final running position is not stored.
			_pos_ 		+= this.rowCounts[41] * (this.TableIndexSize(2) + this.TableIndexSize(0x2));
            //-----------------------------------------------------
        }


        /// <summary>
        /// All three widths start at 0 and are set to 2 or 4 at the start of the constructor,
        /// before any row size is computed.
        /// </summary>
        private int stringIndexSize = 0;
        private int blobIndexSize = 0;
        private int guidIndexSize = 0;



		private sealed class TableStreamHeader
		{
            public int Reserved  = 0x0;
			public byte MajorVersion = 0x0;
			public byte MinorVersion = 0x0;
			public byte HeapSizes = 0x0;
			public byte ReservedByte = 0x0;
			/// <summary>
			/// Bit n set means table n is present and has a row count following the header.
			/// </summary>
			public ulong ValidTables= 0x0;
			public ulong SortedTables= 0x0;
			/// <summary>
			/// Reads the fixed 24-byte header fields in file order. Any version other than 1.0 and
			/// 2.0 is rejected with an exception.
			/// </summary>
			public TableStreamHeader(ImageReader reader)
			{
                this.Reserved = reader.ReadInt32();
                this.MajorVersion = reader.ReadByte();
                this.MinorVersion = reader.ReadByte();
                this.HeapSizes = reader.ReadByte();
                this.ReservedByte = reader.ReadByte();
                this.ValidTables = reader.ReadUInt64();
                this.SortedTables = reader.ReadUInt64();

                if((this.MajorVersion != 0x1 && this.MajorVersion != 0x2) || this.MinorVersion != 0x0) 
                {
                    //ecma-335 v4 i-22
                    string msg = MainWindowControls.GetText(90023.ToString());
                    throw new Exception(msg);
                }
			}
        }
    }
}
