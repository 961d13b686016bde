/*
 * Cursor over an in-memory byte array that decodes little-endian integers. Every read advances
 * Position by the number of bytes consumed, and reading past the end of the array throws. Position
 * can be set freely, so callers can seek to offsets they compute from headers.
 */
namespace App.Metadata
{
    public class ImageReader
    {
        private int position = 0;
        private byte[] buffer = null;

        public ImageReader(byte[] buffer)
        {
            this.position = 0;
            this.buffer = buffer;
        }

        /// <summary>
        /// The reader holds the whole file and starts at position 0.
        /// </summary>
        public ImageReader(string fileName) : this(System.IO.File.ReadAllBytes(fileName))
        {
        }

        public int Position
        {
            get { return this.position; }
            set { this.position = value; }
        }

        public int Length
        {
            get { return this.buffer.Length; }
        }

        public byte ReadByte()
        {
            return this.buffer[this.position++];
        }

        public byte[] ReadBytes(int count)
        {
            byte[] bytes = new byte[count];
            // Asking for more bytes than remain makes Array.Copy throw, and the position is left
            // unchanged.
            System.Array.Copy(this.buffer, this.position, bytes, 0, count);
            this.position += count;
            return bytes;
        }

        public ushort ReadUInt16()
        {
            // C# evaluates operands left to right, so the first byte read is the low byte; bytes
            // 0x34 then 0x12 give 0x1234.
            return (ushort)(this.ReadByte() | (this.ReadByte() << 8));
        }

        public uint ReadUInt32()
        {
            return (uint)(this.ReadUInt16() | (this.ReadUInt16() << 16));
        }

        public int ReadInt32()
        {
            // Values above int.MaxValue come back negative, because the cast reinterprets the
            // bits.
            return (int)this.ReadUInt32();
        }

        public ulong ReadUInt64()
        {
            return this.ReadUInt32() | ((ulong)this.ReadUInt32() << 32);
        }

        /// <summary>
        /// Reads an ECMA-335 compressed unsigned integer of one, two or four bytes.
        /// </summary>
        public int ReadCompressedInteger()
        {
            byte first = this.ReadByte();
            if ((first & 0x80) == 0) return first;
            // Two-byte form: 0x81 0x02 gives (0x01 << 8) | 0x02 = 258.
            if ((first & 0xC0) == 0x80) return ((first & 0x3F) << 8) | this.ReadByte();
            // Four-byte form keeps the low 5 bits of the first byte; 0xC0 0x00 0x40 0x00 gives
            // 0x4000.
            return ((first & 0x1F) << 24) | (this.ReadByte() << 16) | (this.ReadByte() << 8) | this.ReadByte();
        }
    }
}
