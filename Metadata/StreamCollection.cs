namespace App.Metadata
{
    /// <summary>
    /// The section headers of an image, keyed by section name.
    /// </summary>
    public class StreamCollection
    {
        private System.Collections.SortedList sections = new System.Collections.SortedList();

        public App.PeFormat.SectionHeader this[string name]
        {
            get { return (App.PeFormat.SectionHeader)this.sections[name]; }
            set { this.sections[name] = value; }
        }

        /// <summary>
        /// Maps an RVA to a file offset through the section that holds it; -1 when none does.
        /// </summary>
        public int RvaToOffset(uint rva)
        {
            foreach (App.PeFormat.SectionHeader section in this.sections.Values)
            {
                long size = System.Math.Max(section.VirtualSize, section.SizeOfRawData);
                if (rva >= section.VirtualAddress && rva < section.VirtualAddress + size)
                {
                    return (int)(rva - section.VirtualAddress) + section.PointerToRawData;
                }
            }
            return -1;
        }
    }
}
