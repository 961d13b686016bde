/*
 * Parses hex digit pairs into bytes, XORs each with a fixed key, and decodes the result with the
 * default text encoding.
 */
using System;
using System.Text;
using System.Security.Cryptography;

public class HexXorDecoder
{
    public static string DecodeHexXor(
        string strToDecrypt)
    {
        byte key = 50;
        if (strToDecrypt.Length == 0)
        {
            return "";
        }
        // Odd-length input drops its last hex digit because the count rounds down.
        var bytes = new byte[strToDecrypt.Length / 2];
        for (int index = 0; index < (strToDecrypt.Length / 2); index++)
        {
            int value = Convert.ToInt32(strToDecrypt.Substring(index * 2, 2), 0x10);
            bytes[index] = (byte) value;
        }
        byte[] buffer = new byte[bytes.Length];
        for (int i = 0; i < bytes.Length; i++)
        {
            // For example, pair "41" gives 65, and 65 XOR 50 is 115.
            buffer[i] = (byte) (bytes[i] ^ key);
        }
        var encoding = Encoding.Default;
        return encoding.GetString(buffer);
    }
}
