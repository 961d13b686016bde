using System;
using App.Signatures;

namespace App.Metadata
{
    public partial class AssemblyLoader
    {
        /// <summary>
        /// The tables read from the file, through which its rows are reached.
        /// </summary>
        public MetadataTableReader Tables
        {
            get { return this.tables; }
        }

        /// <summary>
        /// Reads the DOS header up to the PE signature, then the COFF header and the standard and
        /// Windows fields of the optional header. The reader is left at the data directories.
        /// A file without the MZ and PE signatures is refused like one without a CLR header.
        /// </summary>
        private void ReadNtHeaders()
        {
            if (this.reader.Length < 0x40 || this.reader.ReadUInt16() != 0x5A4D)
            {
                throw new Exception(MainWindowControls.GetText(90013.ToString()));
            }
            this.reader.Position = 0x3C;
            int peOffset = this.reader.ReadInt32();
            if (peOffset < 0x40 || peOffset > this.reader.Length - 24)
            {
                throw new Exception(MainWindowControls.GetText(90013.ToString()));
            }
            this.reader.Position = peOffset;
            this.coffHeader.Signature = this.reader.ReadUInt32();
            if (this.coffHeader.Signature != 0x00004550)
            {
                throw new Exception(MainWindowControls.GetText(90013.ToString()));
            }
            this.coffHeader.Machine = this.reader.ReadUInt16();
            this.coffHeader.SectionCount = this.reader.ReadUInt16();
            this.coffHeader.TimeDateStamp = this.reader.ReadUInt32();
            this.coffHeader.PointerToSymbolTable = this.reader.ReadUInt32();
            this.coffHeader.NumberOfSymbols = this.reader.ReadUInt32();
            this.coffHeader.OptionalHeaderSize = this.reader.ReadUInt16();
            this.coffHeader.Characteristics = this.reader.ReadUInt16();

            // PE32+ images (magic 0x20B) have no BaseOfData and 8-byte image base and sizes.
            this.optionalHeader.Magic = this.reader.ReadUInt16();
            bool wide = this.optionalHeader.Magic == 0x20B;
            this.optionalHeader.MajorLinkerVersion = this.reader.ReadByte();
            this.optionalHeader.MinorLinkerVersion = this.reader.ReadByte();
            this.optionalHeader.SizeOfCode = this.reader.ReadInt32();
            this.optionalHeader.SizeOfInitializedData = this.reader.ReadInt32();
            this.optionalHeader.SizeOfUninitializedData = this.reader.ReadInt32();
            this.optionalHeader.AddressOfEntryPoint = this.reader.ReadInt32();
            this.optionalHeader.BaseOfCode = this.reader.ReadInt32();
            this.optionalHeader.BaseOfData = wide ? 0 : this.reader.ReadInt32();

            this.windowsHeader.ImageBase = this.ReadNativeSize(wide);
            this.windowsHeader.SectionAlignment = this.reader.ReadUInt32();
            this.windowsHeader.FileAlignment = this.reader.ReadUInt32();
            this.windowsHeader.MajorOperatingSystemVersion = this.reader.ReadUInt16();
            this.windowsHeader.MinorOperatingSystemVersion = this.reader.ReadUInt16();
            this.windowsHeader.MajorImageVersion = this.reader.ReadUInt16();
            this.windowsHeader.MinorImageVersion = this.reader.ReadUInt16();
            this.windowsHeader.MajorSubsystemVersion = this.reader.ReadUInt16();
            this.windowsHeader.MinorSubsystemVersion = this.reader.ReadUInt16();
            this.windowsHeader.Win32VersionValue = this.reader.ReadUInt32();
            this.windowsHeader.SizeOfImage = this.reader.ReadUInt32();
            this.windowsHeader.SizeOfHeaders = this.reader.ReadUInt32();
            this.windowsHeader.CheckSum = (ushort)this.reader.ReadUInt32();
            this.windowsHeader.Subsystem = this.reader.ReadUInt16();
            this.reader.ReadUInt16(); // DllCharacteristics
            this.windowsHeader.SizeOfStackReserve = this.ReadNativeSize(wide);
            this.windowsHeader.SizeOfStackCommit = this.ReadNativeSize(wide);
            this.windowsHeader.SizeOfHeapReserve = this.ReadNativeSize(wide);
            this.windowsHeader.SizeOfHeapCommit = this.ReadNativeSize(wide);
            this.windowsHeader.LoaderFlags = this.reader.ReadUInt32();
            this.windowsHeader.NumberOfRvaAndSizes = this.reader.ReadUInt32();
        }

        private uint ReadNativeSize(bool wide)
        {
            return wide ? (uint)this.reader.ReadUInt64() : this.reader.ReadUInt32();
        }

        /// <summary>
        /// Keys the stream headers by name, then reads the "#~" table stream and its heaps.
        /// </summary>
        private void ReadMetadataTables()
        {
            this.streamHeaders = this.metadataRoot.Streams;
            foreach (App.PeFormat.StreamHeader stream in this.streamHeaders)
            {
                this.StreamsByName[stream.Name] = stream;
            }
            this.stringsStream = (App.PeFormat.StreamHeader)this.StreamsByName["#Strings"];
            this.blobStream = (App.PeFormat.StreamHeader)this.StreamsByName["#Blob"];
            this.guidStream = (App.PeFormat.StreamHeader)this.StreamsByName["#GUID"];
            this.userStringsStream = (App.PeFormat.StreamHeader)this.StreamsByName["#US"];

            App.PeFormat.StreamHeader tableStream = (App.PeFormat.StreamHeader)this.StreamsByName["#~"];
            this.reader.Position = this.metadataOffset + tableStream.Offset;
            AssemblyLoader self = this;
            this.tables = new MetadataTableReader(ref this.reader, ref self);
            this.tables.Load(this.ReadHeap(this.stringsStream), this.ReadHeap(this.blobStream),
                this.ReadHeap(this.guidStream), this.ReadHeap(this.userStringsStream));
            this.isLoaded = true;
        }

        private byte[] ReadHeap(App.PeFormat.StreamHeader stream)
        {
            if (stream == null) return new byte[0];
            this.reader.Position = this.metadataOffset + stream.Offset;
            return this.reader.ReadBytes(stream.Size);
        }
    }
}
