/*
 * Opens a PE file and walks its headers down to the CLI metadata. The file constructor loads the
 * whole file into an ImageReader and reads the NT headers, then reads the data-directory entries
 * in file order. Next come the section headers, after which it maps the CLR runtime header's RVA
 * to a file offset and reads the CLR header and the metadata root there. It finishes by reading
 * the metadata tables. Every step advances the one shared reader, so the order of reads has to
 * follow the file layout exactly. Failures at the CLR header or metadata root throw with text from
 * MainWindowControls.GetText.
 */
using System;
using App.Signatures;

namespace App.Metadata
{
    public partial class AssemblyLoader
    {
        private String fileName = "";
        private System.Collections.ArrayList references = new System.Collections.ArrayList();
        private ImageReader reader = null;

        private StreamCollection sections         = null;

        private App.PeFormat.DosStub dosStub = new App.PeFormat.DosStub();
        private App.PeFormat.CoffHeader coffHeader = new App.PeFormat.CoffHeader();
        private App.PeFormat.OptionalHeaderStandard optionalHeader = new App.PeFormat.OptionalHeaderStandard();
        private App.PeFormat.OptionalHeaderWindows windowsHeader = new App.PeFormat.OptionalHeaderWindows();
        private App.PeFormat.ClrHeader clrHeader = new App.PeFormat.ClrHeader();
        private App.PeFormat.MetadataRoot metadataRoot = new App.PeFormat.MetadataRoot();

        private App.PeFormat.StreamHeader[] streamHeaders = null;
        private App.PeFormat.StreamHeader stringsStream = null;
        private App.PeFormat.StreamHeader blobStream = null;
        private App.PeFormat.StreamHeader guidStream = null;
        private App.PeFormat.StreamHeader userStringsStream = null;

        private MetadataTableReader tables = null;

        /// <summary>
        /// File offset of the metadata root, or -1 when the CLR header reports size 0.
        /// </summary>
        private int metadataOffset = 0;
        private bool isLoaded = false;

        public System.Collections.SortedList StreamsByName = new System.Collections.SortedList();


        public AssemblyLoader()
        {
        }

        public AssemblyLoader(String filename)
        {
            this.fileName = filename;
            this.reader = new ImageReader(filename);
            

            #region NTheader

            this.ReadNtHeaders();

            // Each TableRef consumes 8 bytes, in data-directory order. Only clrRuntimeHeader is
            // used afterwards, but every entry has to be read to move the reader past it.
            TableRef exportTable 		= new TableRef(this.reader);
			TableRef importTable 		= new TableRef(this.reader);
			TableRef resourceTable 		= new TableRef(this.reader);
			TableRef exceptionTable 	= new TableRef(this.reader);
			TableRef certificateTable 	= new TableRef(this.reader);
			TableRef baseRelocationTable 	= new TableRef(this.reader);
			TableRef debugData 			= new TableRef(this.reader);
			TableRef architecture 		= new TableRef(this.reader);
			TableRef globalPointer 		= new TableRef(this.reader);
			TableRef tlsTable 			= new TableRef(this.reader);
			TableRef loadConfigTable 	= new TableRef(this.reader);
			TableRef boundImport 		= new TableRef(this.reader);
			TableRef importAddressTable	= new TableRef(this.reader);
			TableRef delayImportDescriptor	= new TableRef(this.reader);
            TableRef clrRuntimeHeader 	= new TableRef(this.reader);
			TableRef _reserved 		= new TableRef(this.reader);

			// Extra directory entries beyond the standard 16 are read and dropped so that the
			// reader lands on the section table; with exactly 16 entries this loop does not run.
			for(int i=0; i < (this.windowsHeader.NumberOfRvaAndSizes - 16); ++i)  new TableRef(this.reader);

			this.sections 		= new StreamCollection();
			for(int i=0; i < this.coffHeader.SectionCount;++i)
            {
				App.PeFormat.SectionHeader section = new App.PeFormat.SectionHeader(this.reader);
				// Sections are keyed by name, so a later section with a duplicate name replaces
				// the earlier one.
				this.sections[section.Name] = section;
            }
		    
			// The CLR header location is an RVA, so it is translated through the section table
			// into a file offset before seeking.
			this.reader.Position = this.sections.RvaToOffset(clrRuntimeHeader.Offset);

			this.clrHeader = new App.PeFormat.ClrHeader();

			if(this.clrHeader.Read(ref this.reader) == false)
            {
                string msg = MainWindowControls.GetText(90013.ToString());
				throw new Exception(msg);
            }


            int buffIndex = 0;
            if(this.clrHeader.HeaderSize != 0)
            {
                buffIndex = this.sections.RvaToOffset(this.clrHeader.MetaData.Offset);
            }
            else
            {
                // A position of -1 makes MetadataRoot.Read return false, which leads to the
                // exception below.
                buffIndex = -1;
            }
            this.metadataOffset = buffIndex;

            this.reader.Position = this.metadataOffset;
			this.metadataRoot = new App.PeFormat.MetadataRoot();
			if( this.metadataRoot.Read(ref this.reader) == false) 
            {
                string msg = MainWindowControls.GetText(90026.ToString());
				throw new Exception(msg);
            }
            #endregion
            // Runs last, after the metadata root has read the stream headers.
            this.ReadMetadataTables();
        }
        
    }//END
}
