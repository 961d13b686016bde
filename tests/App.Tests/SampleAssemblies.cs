using System;
using System.CodeDom.Compiler;
using System.IO;

namespace App.Tests
{
    /// <summary>
    /// Compiles C# source into an assembly file, as a compiler of today writes it (table stream
    /// version 2.0).
    /// </summary>
    public static class SampleAssemblies
    {
        public const string Library = @"
namespace Sample
{
    public class Shape
    {
        public int Width;
        public string Label;
        public int Area(int scale, int offset) { return Width * scale + offset; }
        public void Clear() { }
    }
    public struct Point
    {
        public double X;
        public static Point Make(double x, double y, double z) { Point p; p.X = x + y + z; return p; }
    }
}";

        public const string Tools = @"
namespace Sample
{
    public interface IRunner { void Run(string[] args); }
    public class Runner : IRunner
    {
        public static readonly int Limit = 3;
        public void Run(string[] args) { }
    }
}";

        public static string Build(string source, string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name + ".dll");
            CompilerParameters options = new CompilerParameters();
            options.OutputAssembly = path;
            options.GenerateExecutable = false;
            CompilerResults results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, source.Replace("Sample", name));
            if (results.Errors.HasErrors) throw new InvalidOperationException(results.Errors[0].ToString());
            return path;
        }

        /// <summary>
        /// The file offset of the "#~" stream: the metadata root (BSJB) plus the offset in the
        /// stream header that precedes the name.
        /// </summary>
        public static int TableStream(byte[] image)
        {
            int root = IndexOf(image, new byte[] { 0x42, 0x53, 0x4A, 0x42 }, 0);
            int streamName = IndexOf(image, new byte[] { 0x23, 0x7E, 0 }, root);
            return root + BitConverter.ToInt32(image, streamName - 8);
        }

        private static int IndexOf(byte[] image, byte[] pattern, int start)
        {
            for (int i = start; i <= image.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && image[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }
    }
}
