using System;

namespace App.PeFormat
{
	public sealed class DosStub
	{
		/// <summary>
		/// Holds no data.
		/// </summary>
		public DosStub()
		{
        }
    }
    /// <summary>
    /// 头文件
    /// </summary>
    public sealed class CoffHeader
    {
        /// <summary>
        /// The defaults describe a 32-bit image: machine 332, an optional header size of 224 and a
        /// 0x10B magic.
        /// </summary>
        public uint Signature = 0x00004550; //Magic number.
        public ushort Machine = 332;//Machine
        public ushort SectionCount = 0; //Total sections.
        public uint TimeDateStamp = 0; //DateTime since 1/1/70.
        public uint PointerToSymbolTable = 0; //Symbols pointer.
        public uint NumberOfSymbols = 0; //Symbols count.
        public ushort OptionalHeaderSize = 224;
        public ushort Characteristics = 270; //Flags.
    }
    /// <summary>
    /// 选项头
    /// </summary>
    public sealed class OptionalHeaderStandard
    {
        public ushort Magic = 0x10B;//Magic number.
        public byte MajorLinkerVersion = 0x6;//Linker major version.
        public byte MinorLinkerVersion = 0x0;//Linker minor version.
        public int SizeOfCode = 0;//SizeOfCode. Size of the code (text) section, or the sum of all code sections if there are multiple sections.
        public int SizeOfInitializedData = 512;//SizeOfInitializedData.
        public int SizeOfUninitializedData = 0;//SizeOfUninitializedData.
        public int AddressOfEntryPoint = 0;//RVA AddressOfEntryPoint.
        public int BaseOfCode = 8192;//BaseOfCode.
        public int BaseOfData = 0;//BaseOfData.
    }
    /// <summary>
    /// PE选项头
    /// </summary>
    public sealed class OptionalHeaderWindows
    {
        public uint ImageBase = 4194304;//ImageBase.
        public uint SectionAlignment = 8192;//SectionAlignment.
        public uint FileAlignment = 512;//FileAlignment.
        public ushort MajorOperatingSystemVersion= 4;//OS vMajor.
        public ushort MinorOperatingSystemVersion= 0;//OS vMinor.
        public ushort MajorImageVersion= 0;//User vMajor.
        public ushort MinorImageVersion= 0;//User vMinor.
        public ushort MajorSubsystemVersion= 4;//SubSys vMajor.
        public ushort MinorSubsystemVersion= 0;//SubSys vMinor.
        public uint Reserved;//Reserved.
        public uint Win32VersionValue= 0;
        public uint SizeOfImage= 0;
        public uint SizeOfHeaders= 0;
        public ushort CheckSum= 0;
        public ushort Subsystem= 0;
        public uint SizeOfStackReserve= 1048576;//SizeOfStackReserve.
        public uint SizeOfStackCommit= 4096;//SizeOfStackCommit.
        public uint SizeOfHeapReserve= 1048576;//SizeHeapReserve.
        public uint SizeOfHeapCommit= 4096;//SizeHeapCommit.
        public uint LoaderFlags= 0;//Loader flags.
        /// <summary>
        /// The count of data directory entries; the loader skips any entries beyond 16.
        /// </summary>
        public uint NumberOfRvaAndSizes = 16;//Data directory entries.
    }

    public sealed class ClrHeader
    {
        /// <summary>
        /// The defaults give a 72-byte header and runtime version 2.0.
        /// </summary>
        public uint HeaderSize = 72;

        public ushort MajorRuntimeVersion = 2;
        public ushort MinorRuntimeVersion = 0;

        public App.Metadata.TableRef MetaData = null;

        public uint Flags = 1;

        public uint EntryPointToken = 0;

        public App.Metadata.TableRef Resources = null;
        public App.Metadata.TableRef StrongNameSignature = null;
        public App.Metadata.TableRef CodeManagerTable = null;
        public App.Metadata.TableRef VTableFixups = null;
        public App.Metadata.TableRef ExportAddressTable = null;
        public App.Metadata.TableRef ManagedNativeHeader = null;

        /// <summary>
        /// Reads the CLR header at the reader's position; false when there is none there or its
        /// size is too small for one.
        /// </summary>
        public bool Read(ref App.Metadata.ImageReader reader)
        {
            if (reader.Position < 0) return false;
            this.HeaderSize = reader.ReadUInt32();
            if (this.HeaderSize < 72) return false;
            this.MajorRuntimeVersion = reader.ReadUInt16();
            this.MinorRuntimeVersion = reader.ReadUInt16();
            this.MetaData = new App.Metadata.TableRef(reader);
            this.Flags = reader.ReadUInt32();
            this.EntryPointToken = reader.ReadUInt32();
            this.Resources = new App.Metadata.TableRef(reader);
            this.StrongNameSignature = new App.Metadata.TableRef(reader);
            this.CodeManagerTable = new App.Metadata.TableRef(reader);
            this.VTableFixups = new App.Metadata.TableRef(reader);
            this.ExportAddressTable = new App.Metadata.TableRef(reader);
            this.ManagedNativeHeader = new App.Metadata.TableRef(reader);
            return true;
        }
    }
}
