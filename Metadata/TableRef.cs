/*
 * One data-directory-style entry, read as 8 bytes: a 32-bit RVA in Offset, then a 32-bit Length.
 */
namespace App.Metadata
{
	/// <summary>
	/// mdtTable 的摘要说明。
	/// </summary>
	public sealed class TableRef
	{
        public uint Offset = 0x0;
        public int Length = 0;
		public TableRef(ImageReader reader)
		{
            Offset = reader.ReadUInt32();
            Length = reader.ReadInt32();
		}
	}
}
