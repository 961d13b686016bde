namespace App.Metadata
{
    /// <summary>
    /// ECMA-335 element type codes (II.23.1.16).
    /// </summary>
    public enum ElementType
    {
        End = 0x00, Void = 0x01, Boolean = 0x02, Char = 0x03, I1 = 0x04, U1 = 0x05, I2 = 0x06, U2 = 0x07,
        I4 = 0x08, U4 = 0x09, I8 = 0x0a, U8 = 0x0b, R4 = 0x0c, R8 = 0x0d, String = 0x0e, Pointer = 0x0f,
        ByRef = 0x10, ValueType = 0x11, Class = 0x12, Var = 0x13, Array = 0x14, GenericInst = 0x15,
        TypedByRef = 0x16, I = 0x18, U = 0x19, FunctionPointer = 0x1b, Object = 0x1c, SzArray = 0x1d,
        MVar = 0x1e, CModReqd = 0x1f, CModOpt = 0x20, Sentinel = 0x41, Pinned = 0x45
    }

    public partial class SignatureBase
    {
        /// <summary>
        /// Reads one type from a signature. Generic instances and generic parameters are read
        /// through and kept by their element type only.
        /// </summary>
        public static TypeSignature ReadType(ImageReader reader)
        {
            ElementType element = (ElementType)reader.ReadCompressedInteger();
            switch (element)
            {
                case ElementType.Pointer: return new PointerSignature(reader);
                case ElementType.Class: return new ClassSignature(reader);
                case ElementType.ValueType: return new ValueTypeSignature(reader);
                case ElementType.SzArray: return new SzArraySignature(reader);
                case ElementType.Array: return new ArraySignature(reader);
                case ElementType.FunctionPointer: return new FunctionPointerSignature(reader);
                case ElementType.CModReqd:
                case ElementType.CModOpt:
                    SignatureBase.ReadTypeDefOrRefToken(reader);
                    return SignatureBase.ReadType(reader);
                case ElementType.Var:
                case ElementType.MVar:
                    reader.ReadCompressedInteger();
                    break;
                case ElementType.GenericInst:
                    SignatureBase.ReadType(reader);
                    for (int count = reader.ReadCompressedInteger(); count > 0; count--) SignatureBase.ReadType(reader);
                    break;
            }
            return new TypeSignature(element);
        }

        /// <summary>
        /// Reads a TypeDefOrRef coded index from a signature and returns it as a token: the two
        /// low bits choose TypeDef, TypeRef or TypeSpec, the rest is the row.
        /// </summary>
        public static int ReadTypeDefOrRefToken(ImageReader reader)
        {
            int coded = reader.ReadCompressedInteger();
            int[] tables = { 0x02000000, 0x01000000, 0x1B000000 };
            return tables[coded & 3] + (coded >> 2);
        }
    }
}
