using System;
using System.Reflection.Emit;

namespace App.Cil
{
    /// <summary>
    /// The kinds of IL listing line.
    /// </summary>
    public enum IlKind
    {
        ILCODE,
        ILTRY,
        ILCATCH,
        ILFINALLY,
        ILLEFTBRACE,
        ILRIGHTBRACE
    }

    public class IlBody
    {
    }

    public partial class IlLineParser
    {
        /// <summary>
        /// Keys every opcode of System.Reflection.Emit.OpCodes by its instruction name.
        /// </summary>
        private static void LoadOpCodeMap()
        {
            OpCodeMap = new System.Collections.SortedList();
            foreach (System.Reflection.FieldInfo field in typeof(OpCodes).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                OpCode code = (OpCode)field.GetValue(null);
                OpCodeMap[code.Name] = code;
            }
        }

        /// <summary>
        /// The operand's size in bytes; a switch counts its 4-byte target count only.
        /// </summary>
        private static int GetOperandSize(OpCode code)
        {
            switch (code.OperandType)
            {
                case OperandType.InlineNone:
                    return 0;
                case OperandType.ShortInlineBrTarget:
                case OperandType.ShortInlineI:
                case OperandType.ShortInlineVar:
                    return 1;
                case OperandType.InlineVar:
                    return 2;
                case OperandType.InlineI8:
                case OperandType.InlineR:
                    return 8;
                default:
                    return 4;
            }
        }
    }
}
