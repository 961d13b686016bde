/*
 * Classifies one line of IL text by its leading token. For instruction lines it also pulls out the
 * label, looks up the opcode and its operand size, and collects reference tokens found in the rest
 * of the line. The constructor loads the shared static opcode map the first time any parser is
 * built and keeps the untrimmed text. It then tries each known prefix in a fixed order, and a line
 * that matches none keeps the default kind ILCODE.
 */
using System;

namespace App.Cil
{
    #region Token

    /// <summary>
    /// 分析il文件行Token
    /// </summary>
    public partial class IlLineParser
    {
        #region 静态字段
        /// <summary>
        /// Shared by every parser and filled once by LoadOpCodeMap; it is keyed by instruction
        /// text, and its values are cast back to OpCode when a line is parsed.
        /// </summary>
        public static System.Collections.SortedList OpCodeMap;
        #endregion
        #region 私有变量
        System.Reflection.Emit.OpCode opCode;
        bool hasOperand;
        string sourceLine = "";
        string label = "";
        IlKind kind = IlKind.ILCODE;
        System.Collections.ArrayList references = new System.Collections.ArrayList();
        int operandSize = 0;
        IlBody body = null;
        int opCodeSize = 0;
        int offset = 0;
        #endregion
        public IlLineParser(string src)
        {
            // Only the first parser loads the map; every later parser reuses the same instance.
            if (OpCodeMap == null)
            {
                LoadOpCodeMap();
            }

            // The untrimmed text is kept as given, while the trimmed copy below is the one that
            // gets parsed.
            this.sourceLine = src;

            src = src.Trim();
            // The loop body runs at most once because every branch ends in break, so the first
            // matching prefix decides the kind.
            while (true)
            {
                if (src.StartsWith(HexXorDecoder.DecodeHexXor("7B7E6D")))
                {
                    kind = IlKind.ILCODE;
                    // The line must contain the separator; otherwise IndexOf gives -1 and
                    // Substring throws.
                    this.label = src.Substring(0, src.IndexOf(HexXorDecoder.DecodeHexXor("08")));
                    src = src.Replace(":  ", HexXorDecoder.DecodeHexXor("0812"));
                    string[] tokens = src.Split(new char[] { ' ' });
                    // After the replacement, the second space-separated token is taken as the
                    // instruction name.
                    string instruct = tokens[1];
                    // An unknown instruction leaves opCode at its default, both sizes at 0 and
                    // hasOperand false.
                    if (OpCodeMap.ContainsKey(instruct))
                    {
                        opCode = (System.Reflection.Emit.OpCode)OpCodeMap[instruct];
                        operandSize = GetOperandSize(opCode);
                        hasOperand = (operandSize > 0);
                        opCodeSize = opCode.Size;
                    }

                    //分析双引号
                    string temp = src;
                    // Quoted text is removed before searching, so string literals that happen to
                    // contain the prefix are not collected as references.
                    string pattern = "\"[^\"]+\"";
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
                    System.Text.RegularExpressions.Match match = regex.Match(temp);
                    while (match.Success)
                    {
                        temp = temp.Replace(match.Value, "");
                        match = match.NextMatch();
                    }
                    // The search starts at index 8, so a match at the very start of the line is
                    // not collected. Each hit yields a 7-character token, and the next search
                    // resumes 7 characters later. A hit with fewer than 7 characters left makes
                    // Substring throw.
                    for (int i = temp.IndexOf(HexXorDecoder.DecodeHexXor("7B7E6D"), 8); i >= 0; i = temp.IndexOf(HexXorDecoder.DecodeHexXor("7B7E6D"), i + 7))
                    {
                        references.Add(temp.Substring(i, 7));
                    }

                    break;
                }
                if (src.StartsWith(HexXorDecoder.DecodeHexXor("1C46404B")))
                {
                    kind = IlKind.ILTRY;
                    break;
                }
                if (src.StartsWith(HexXorDecoder.DecodeHexXor("515346515A")))
                {
                    kind = IlKind.ILCATCH;
                    break;
                }
                if (src.StartsWith(HexXorDecoder.DecodeHexXor("545B5C535E5E4B")))
                {
                    kind = IlKind.ILFINALLY;
                    break;
                }
                if (src.StartsWith(HexXorDecoder.DecodeHexXor("49")))
                {
                    kind = IlKind.ILLEFTBRACE;
                    break;
                }
                if (src.StartsWith(HexXorDecoder.DecodeHexXor("4F")))
                {
                    kind = IlKind.ILRIGHTBRACE;
                    break;
                }

                // A line matching none of the prefixes ends here with kind ILCODE and no label,
                // opcode or references.
                break;
            }
        }
    }
    #endregion
}
