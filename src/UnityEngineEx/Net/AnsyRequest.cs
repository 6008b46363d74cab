/*
 * Holds small transport types and a Base64 codec. Packckage encodes bytes, or a string as UTF-8,
 * to Base64 with '=' padding and a line feed after every 72 input bytes, and decode strips line
 * feeds and reverses it. APIResponse is the shape WebNetWork parses from each reply to find its
 * error code.
 */
using System;
using System.Net;

namespace UnityEngineEx.Net
{
    public class RequestState
    {
        public WebRequest webRequest = null;
        public string errorMessage = null;
    }
    
    public class Packckage
    {
        private static string charSet = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
        /// <summary>
        /// Table from a 6-bit value to its output character, built from charSet.
        /// </summary>
        private static byte[] encodeData = System.Text.Encoding.ASCII.GetBytes(charSet);

        private  Packckage()
        {
            encodeData = new byte[64];//64.
            for (int i = 0; i < 64; i++)
            {
                byte b = (byte)charSet[i];
                encodeData[i] = b;
            }
        }

        public static string encode(string s)
        {
            return encode(System.Text.Encoding.UTF8.GetBytes(s));
        }

        public static string encode(byte[] src)
        {
            return encode(src, 0, src.Length);
        }

        public static string encode(byte[] src, int start, int length)
        {
            // Size: four characters per started group of three bytes, plus one line feed per full
            // 72 input bytes. Example: 5 bytes give (7/3)*4 + 5/72 = 8 characters, the last of
            // them a single '='.
            byte[] dsc = new byte[(length + 2) / 3 * 4 + length / 72];

            int d = 0;
            int dindex = 0;
            int slen = 0;
            int b0 = 0;
            int sndx = 0;
            int end = length + start;

            for (int s = start; s < end; s++)
            {
                d = src[s];
                // slen is the position within the current three-byte group, and b0 holds the
                // previous byte, whose low bits the next character still needs; the third byte
                // completes two characters and resets the group.
                switch ((++slen))
                {
                    case 1:
                        dsc[dindex++] = encodeData[(int)(((uint)d >> 2) & 0x3f)];
                        break;
                    case 2:
                        dsc[dindex++] = encodeData[(int)((((uint)b0 << 4) & 0x30) | ((uint)d >> 4 & 0xf))];
                        break;
                    case 3:
                        dsc[dindex++] = encodeData[(int)((((uint)b0 << 2) & 0x3C) | ((uint)d >> 6 & 0x3))];
                        dsc[dindex++] = encodeData[(int)(d & 0x3F)];
                        slen = 0;//清零
                        break;
                }
                b0 = d;
                // The break counts input bytes, so it lands after every 96 output characters.
                if (++sndx >= 72)
                {
                    dsc[dindex++] = (byte)0x0A;
                    sndx = 0;
                }
            }
            // A leftover of one byte gives two characters and '=='; a leftover of two bytes gives
            // three characters and '='.
            switch (slen)
            {//不足补全.
                case 1:
                    dsc[dindex++] = encodeData[(int)((b0 << 4) & 0x30)];
                    dsc[dindex++] = (byte)0X3D;
                    dsc[dindex++] = (byte)0X3D;
                    break;
                case 2:
                    dsc[dindex++] = encodeData[(int)((b0 << 2) & 0x3C)];
                    dsc[dindex++] = (byte)0X3D;
                    break;
            }
            return System.Text.Encoding.Default.GetString(dsc);
        }

        public static byte[] decode(string s)
        {
            s = s.Replace("\n", "");//encode每72字节换行
            int extra = 0;
            if (s.EndsWith("="))
            {
                extra++;
            }
            if (s.EndsWith("=="))
            {
                extra++;
            }
            // Three bytes per four characters, minus one per trailing '='. Example: 8 characters
            // ending in '==' give (11/4)*3 - 2 = 4 bytes.
            int dlen = (s.Length + 3) / 4 * 3 - extra;
            // The last character written also starts the byte after it, so room is left for it.
            byte[] dsc = new byte[dlen + 1];
            int a = 0;
            for (int i = 0; i < s.Length; i++)
            {
                int dict1 = charSet.IndexOf(s[i]);//获取Chart对应的数值索引
                // Decoding stops at the first character outside the alphabet, the '=' padding.
                if (dict1 == -1) break;
                // Each character's 6 bits are split across the current byte and the next: case 0
                // fills the top six bits, cases 1 and 2 finish a byte and start the next, and case
                // 3 finishes the group's third byte.
                switch (i % 4)
                {
                    case 0:
                        dsc[a] = (byte)(dict1 << 2);
                        break;
                    case 1:
                        dsc[a++] |= (byte)((dict1 >> 4) & 3); dsc[a] = (byte)(dict1 << 4);
                        break;
                    case 2:
                        dsc[a++] |= (byte)((dict1 >> 2) & 15); dsc[a] = (byte)(dict1 << 6);
                        break;
                    case 3:
                        dsc[a++] |= (byte)(dict1 & 63);
                        break;
                }
            }
            // Trims the spare byte and any partial byte started by the last character.
            Array.Resize(ref dsc, dlen);
            return dsc;
        }
    }
    /// <summary>
    /// Only ErrorCode 7 and 8 change how WebNetWork handles a reply; the title and message then go
    /// to its ErrorAct.
    /// </summary>
    public class APIResponse
    {
        public int ErrorCode;
        public string ErrorTitle;
        public  string ErrorMessage;
    }
}//end namespace
