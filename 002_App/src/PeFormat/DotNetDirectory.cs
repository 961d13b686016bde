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
	}
    public sealed class StreamHeader
    {
        public int Offset;
        public int Size;
        public String Name = "";
        /// <summary>
        /// Reads the offset, size and a NUL-terminated name, then skips padding so the next header
        /// starts on a 4-byte boundary. Names longer than 64 bytes are cut off, but the reader
        /// still moves past the whole name.
        /// </summary>
        public StreamHeader(App.Metadata.ImageReader reader)
        {
            this.Offset = reader.ReadInt32();
            this.Size = reader.ReadInt32();
            byte[] buffer = new byte[64];
            int i = 0;
            byte value = 0;
            while((value = reader.ReadByte()) != 0)
            {
                if (i < buffer.Length)
                {
                    buffer[i] = value;
                }
                i++;
            }
            // Counts the terminating NUL. For example, "#~" plus NUL is 3 bytes, so 1 padding byte
            // is skipped.
            i++;
            int seek = 0;
            if (i % 4 != 0) seek = 4 - (i % 4);
            reader.ReadBytes(seek);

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
        /// Reads one 40-byte section header; the 8-byte name is stripped of trailing NULs.
        /// </summary>
        public SectionHeader(App.Metadata.ImageReader reader)
        {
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
