/*
 * Readers for the CLI metadata root, its stream headers and PE section headers. Each fills public
 * fields from the shared ImageReader at its current position. MetadataRoot.Read builds one
 * StreamHeader for each declared stream, and each header consumes its own padded name, so the
 * reader ends right after the last header.
 */
using System;

namespace App.PeFormat
{
	public sealed class MetadataRoot
    {
        public uint Signature;
        public ushort MajorVersion;
        public ushort MinorVersion;
        public uint Reserved;
        public String VersionString;
        public int StreamCount;
        public StreamHeader[] Streams;

        /// <summary>
        /// Reads the metadata root and its stream headers at the reader's position; false when
        /// the signature is not BSJB. Stream offsets stay relative to the root.
        /// </summary>
        public bool Read(ref App.Metadata.ImageReader reader)
        {
            if (reader.Position < 0) return false;
            this.Signature = reader.ReadUInt32();
            if (this.Signature != 0x424A5342) return false;
            this.MajorVersion = reader.ReadUInt16();
            this.MinorVersion = reader.ReadUInt16();
            this.Reserved = reader.ReadUInt32();
            // The stored length includes padding bytes, so trailing nulls are trimmed from the
            // decoded string.
            int length = reader.ReadInt32();
            this.VersionString = new System.Text.UTF8Encoding().GetString(reader.ReadBytes(length)).Trim('\0');
            // The flags are read only to keep the reader aligned with the layout; their value is
            // discarded.
            reader.ReadUInt16(); // Flags
            this.StreamCount = reader.ReadUInt16();
            this.Streams = new StreamHeader[this.StreamCount];
            for (int i = 0; i < this.StreamCount; i++)
            {
                this.Streams[i] = new StreamHeader(reader);
            }
            return true;
        }
	}
    public sealed class StreamHeader
    {
        public int Offset;
        public int Size;
        public String Name = "";
        public StreamHeader(App.Metadata.ImageReader reader)
        {
            this.Offset = reader.ReadInt32();
            this.Size = reader.ReadInt32();
            byte[] buffer = new byte[64];
            int i = 0;
            byte value = 0;
            // The name is read up to its terminating zero. Bytes beyond 64 are still consumed but
            // dropped, so a longer name is cut to 64 bytes.
            while((value = reader.ReadByte()) != 0)
            {
                if (i < buffer.Length)
                {
                    buffer[i] = value;
                }
                i++;
            }
            // i now counts the name plus its terminator, and the record is padded to 4 bytes: "#~"
            // gives i = 3 and skips 1 byte, while "#Strings" gives i = 9 and skips 3.
            i++;
            int seek = 0;
            if (i % 4 != 0) seek = 4 - (i % 4);
            reader.ReadBytes(seek);

            // Trimming removes the unused zero bytes at the end of the 64-byte buffer.
            this.Name = new System.Text.UTF8Encoding().GetString(buffer).Trim('\0');
        }
	}
    /// <summary>
    /// 段节头
    /// </summary>
    public sealed class SectionHeader
    {
        public String Name;
        public int VirtualSize;
        public int VirtualAddress;
        public int SizeOfRawData;
        public int PointerToRawData;
        public int PointerToRelocations;
        public int PointerToLinenumbers;
        public ushort NumberOfRelocations;
        public ushort NumberOfLinenumbers;
        public int Characteristics;
        /// <summary>
        /// Consumes exactly 40 bytes: an 8-byte name, six Int32 fields, two UInt16 fields and a
        /// final Int32.
        /// </summary>
        public SectionHeader(App.Metadata.ImageReader reader)
        {
            // The name is 8 ASCII bytes padded with zeros, so ".text" comes out without the
            // trailing nulls.
            this.Name = new System.Text.ASCIIEncoding().GetString(reader.ReadBytes(8)).Trim('\0');
            this.VirtualSize = reader.ReadInt32();
            this.VirtualAddress = reader.ReadInt32();
            this.SizeOfRawData = reader.ReadInt32();
            this.PointerToRawData = reader.ReadInt32();
            this.PointerToRelocations = reader.ReadInt32();
            this.PointerToLinenumbers = reader.ReadInt32();
            this.NumberOfRelocations = reader.ReadUInt16();
            this.NumberOfLinenumbers = reader.ReadUInt16();
            this.Characteristics = reader.ReadInt32();
        }
    }
}
