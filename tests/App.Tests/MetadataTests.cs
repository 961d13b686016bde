using System;
using System.IO;
using System.Linq;
using App.Metadata;
using App.Signatures;
using Xunit;

namespace App.Tests
{
    public class MetadataTests
    {
        [Fact]
        public void LoadsTypesMembersAndParameters()
        {
            AssemblyLoader loader = new AssemblyLoader(SampleAssemblies.Build(SampleAssemblies.Library, "Lib"));
            MetadataTableReader tables = loader.Tables;
            Assert.Equal(new[] { "<Module>", "Shape", "Point" }, tables.TypeDefinitionTable.Select(t => t.Name));
            TypeDefinition shape = tables.TypeDefinitionTable[1];
            Assert.Equal("Lib.Shape", shape.FullName);
            Assert.Equal(new[] { "Width", "Label" }, shape.Fields.Values.Cast<FieldDefinition>().Select(f => f.Name));
            Assert.Equal(ElementType.String, ((FieldDefinition)shape.Fields.GetByIndex(1)).ParsedSignature.FieldType.ElementType);
            MethodDefinition area = shape.Methods.Values.Cast<MethodDefinition>().Single(m => m.Name == "Area");
            Assert.Equal(2, area.ParsedSignature.ParamCount);
            Assert.Equal(new[] { "scale", "offset" }, area.Parameters.Values.Cast<ParamDefinition>().Select(p => p.Name));
            MethodDefinition make = tables.TypeDefinitionTable[2].Methods.Values.Cast<MethodDefinition>().Single(m => m.Name == "Make");
            Assert.Equal(new[] { "x", "y", "z" }, make.Parameters.Values.Cast<ParamDefinition>().Select(p => p.Name));
            Assert.IsType<ValueTypeSignature>(make.ParsedSignature.ReturnType.ReturnType);
            Assert.Equal(0x02000002, tables.TypeDefTable[1].Token);
            Assert.Equal("Shape", tables.TypeDefTable[1].Name);

            // A generic method's signature, its own and a reference to one, holds a generic
            // parameter count before its parameter count.
            tables = new AssemblyLoader(SampleAssemblies.Build("namespace Sample { public class Finder { public int Find<T>(T[] items, T item, int start) { return System.Array.IndexOf<T>(items, item, start); } } }", "Gen")).Tables;
            Assert.Equal(3, tables.TypeDefinitionTable[1].Methods.Values.Cast<MethodDefinition>().Single(m => m.Name == "Find").ParsedSignature.ParamCount);
            Assert.Equal(3, tables.MemberRefTable.Single(r => r.Name == "IndexOf").MethodRef.ParamCount);
        }

        [Fact]
        public void RefusesFilesWithoutHeadersOrWithAnotherTableVersion()
        {
            string text = Path.GetTempFileName();
            File.WriteAllText(text, new string('x', 200));
            Assert.Equal(MainWindowControls.GetText("90013"), Assert.Throws<Exception>(() => new AssemblyLoader(text)).Message);

            // Zeroing the CLR runtime header's directory entry leaves a PE image with no CLR header.
            string native = SampleAssemblies.Build(SampleAssemblies.Library, "Native");
            byte[] image = File.ReadAllBytes(native);
            int directory = BitConverter.ToInt32(image, 0x3C) + 24 + 96 + 14 * 8;
            Array.Clear(image, directory, 8);
            File.WriteAllBytes(native, image);
            Assert.Equal(MainWindowControls.GetText("90013"), Assert.Throws<Exception>(() => new AssemblyLoader(native)).Message);

            string versioned = SampleAssemblies.Build(SampleAssemblies.Library, "Versioned");
            image = File.ReadAllBytes(versioned);
            image[SampleAssemblies.TableStream(image) + 4] = 3;
            File.WriteAllBytes(versioned, image);
            Assert.Equal(MainWindowControls.GetText("90023"), Assert.Throws<Exception>(() => new AssemblyLoader(versioned)).Message);
        }

        [Fact]
        public void IndexesWidenWhenTheirTablesOutgrowTwoBytes()
        {
            MetadataTableReader tables = new AssemblyLoader(SampleAssemblies.Build(SampleAssemblies.Library, "Wide")).Tables;
            int[] rows = Ui.Get<int[]>(tables, "rowCounts");
            rows[27] = 0x3FFF;
            Assert.Equal(2, tables.CodedIndexSize(0x40));
            rows[27] = 0x4000;
            Assert.Equal(4, tables.CodedIndexSize(0x40));
            rows[10] = 0x2000;
            Assert.Equal(4, tables.CodedIndexSize(0x51));
            Assert.Equal(2, tables.CodedIndexSize(0x48));
            rows[6] = 0x10000;
            Assert.Equal(4, tables.TableIndexSize(6));
        }

        [Fact]
        public void ReadsCompressedIntegersTokensAndNestedTypes()
        {
            ImageReader reader = new ImageReader(new byte[] { 0x03, 0xBF, 0xFF, 0xC0, 0x00, 0x40, 0x00 });
            Assert.Equal(3, reader.ReadCompressedInteger());
            Assert.Equal(0x3FFF, reader.ReadCompressedInteger());
            Assert.Equal(0x4000, reader.ReadCompressedInteger());
            Assert.Equal(7, reader.Position);

            Assert.Equal(0x01000012, SignatureBase.ReadTypeDefOrRefToken(new ImageReader(new byte[] { 0x49 })));
            Assert.Equal(0x1B000001, SignatureBase.ReadTypeDefOrRefToken(new ImageReader(new byte[] { 0x06 })));

            // List<int>[]: an array of a generic instance, followed by a string.
            reader = new ImageReader(new byte[] { 0x1D, 0x15, 0x12, 0x05, 0x01, 0x08, 0x0E });
            SzArraySignature array = Assert.IsType<SzArraySignature>(SignatureBase.ReadType(reader));
            Assert.Equal(ElementType.GenericInst, array.ElementSignature.ElementType);
            Assert.Equal(ElementType.String, SignatureBase.ReadType(reader).ElementType);
        }
    }
}
