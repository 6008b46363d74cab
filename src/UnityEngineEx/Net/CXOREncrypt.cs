/*
 * Scrambles text with a small random XOR key and hex-encodes it, and reverses that encoding.
 * EncryptData picks a 5-byte key whose first byte is the UTF-8 byte count and whose other bytes
 * are random. It then emits one 4-hex-digit group per position: the key byte used, then the data
 * byte XORed with it. The group count is padded up to a multiple of 5 with random filler.
 * CrevasseData reads the length from the first key byte, checks the total size, and XORs each
 * stored key byte back with its data byte, parsing hex through Strtol. Both methods return a
 * count, with 0 meaning the input was rejected.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngineEx.Net
{
    public class CXOREncrypt
    {
        /// <summary>
        /// Key length, and also the unit the group count is rounded up to.
        /// </summary>
        public const int ENCRYPT_KEY_LEN = 5;
        /// <summary>
        /// 把十六进制字符转换成整数
        /// </summary>
        /// <param name="temp"></param>
        /// <returns></returns>
        public static Int32 Strtol(Char[] temp)
        {
            string strVal = "";
            foreach (char c in temp)
            {
                string charValue = c.ToString();
                if (!Regex.IsMatch(charValue, "^[0-9A-Fa-f]+$"))
                {
                    break;
                }
                strVal += charValue;
            }
            if (strVal.Length > 0)
            return Int32.Parse(strVal, System.Globalization.NumberStyles.HexNumber);
            return 0;
        }

        /// <summary>
        /// 把字符数据加密成string
        /// </summary>
        /// <param name="pszSrcData"></param>
        /// <param name="pszEncrypData"></param>
        /// <returns></returns>
        public static UInt16 EncryptData(ref String pszSrcData, ref String pszEncrypData)
        {
            if (pszSrcData == null)
                return 0;
            if (pszEncrypData == null)
                return 0;

            pszEncrypData = "";
            Byte[] EncrypKey = new Byte[ENCRYPT_KEY_LEN];
            Byte[] bytes = UTF8Encoding.UTF8.GetBytes(pszSrcData);
            //在key剩余的字节填充随机数,以免两次相同的字符得到相同的加密串
            EncrypKey[0] = (Byte)bytes.Length;
            System.Random rand = new System.Random();
            UInt16 i;
            for (i = 1; i < EncrypKey.Length; i++)
            {
                // % 255 yields values 0 to 254.
                EncrypKey[i] = (Byte)(rand.Next() % 255);
            }

            //逐个字符加密，转换为4位字符串(2位的key索引，2位的data)
            Byte data = 0;
            // Rounds the byte count up to a multiple of 5: 7 bytes give 10 groups, 5 bytes give 5.
            UInt16 nTimes = (UInt16)((EncrypKey[0] + ENCRYPT_KEY_LEN - 1) / ENCRYPT_KEY_LEN * ENCRYPT_KEY_LEN);
            for (UInt16 index = 0; index < nTimes; index++)
            {
                if (index < EncrypKey[0])
                {
                    // Group 0 uses key byte 0, the length, so the first two hex digits of the
                    // output encode the byte count.
                    data = (Byte)(bytes[index] ^ EncrypKey[index % ENCRYPT_KEY_LEN]);
                }
                else
                {
                    // Filler groups past the data hold random values, and CrevasseData never reads
                    // them.
                    data = (Byte)(EncrypKey[index % ENCRYPT_KEY_LEN] ^ ((byte)(rand.Next() % 255)));
                }

                // Lowercase hex of the key byte, then of the data byte; 7 input bytes give 10
                // groups, 40 characters, the value returned.
                pszEncrypData += String.Format("{0:x2}{1:x2}", EncrypKey[index % ENCRYPT_KEY_LEN], data);

            }

            // Success
            return (UInt16)(nTimes * 4);
        }

        /// <summary>
        /// 还原字符串
        /// </summary>
        /// <param name="pszSrcData"></param>
        /// <param name="pszEncrypData"></param>
        /// <returns></returns>
        public static UInt16 CrevasseData(ref String pszSrcData, ref String pszEncrypData)
        {
            if (pszSrcData == null)
                return 0;
            if (pszEncrypData == null)
                return 0;

            pszSrcData = "";
            //检查字符数
            UInt16 nLen = (UInt16)pszEncrypData.Length;
            // The shortest valid text is one block of 5 groups, 20 characters.
            if (nLen < 20) //4+4*(1+5-1)
                return 0;

            char[] temp = new char[3];
            temp[0] = pszEncrypData[0];
            temp[1] = pszEncrypData[1];
            UInt16 nDataLen = (UInt16)Strtol(temp);
            // Rejects text whose length is not 4 times the rounded group count: a byte count of 7
            // requires exactly 40 characters.
            if (nLen != (UInt16)((nDataLen + ENCRYPT_KEY_LEN - 1) / ENCRYPT_KEY_LEN * ENCRYPT_KEY_LEN) * 4)
                return 0;


            char[] tempEncryptKey = new char[3];
            Byte[] DecryString = new Byte[nDataLen];
            Int32 nIndex;
            for (nIndex = 0; nIndex < nDataLen; nIndex++)
            {
                tempEncryptKey[0] = pszEncrypData[nIndex * 4 + 0];
                tempEncryptKey[1] = pszEncrypData[nIndex * 4 + 1];
                tempEncryptKey[2] = '\0';
                temp[0] = pszEncrypData[nIndex * 4 + 2];
                temp[1] = pszEncrypData[nIndex * 4 + 3];
                temp[2] = '\0';
                UInt16 KeyIndex = (UInt16)Strtol(tempEncryptKey);
                UInt16 nData = (UInt16)Strtol(temp);
                // Key byte XOR stored byte restores the data byte.
                DecryString[nIndex] = (Byte)(KeyIndex ^ nData);
            }

            pszSrcData = UTF8Encoding.UTF8.GetString(DecryString);
            // Success
            return nDataLen;
        }

    }
}
