/*
 * Extension helpers that convert between objects, JSON, Base64 and hex. JSON goes through JsonFx's
 * JsonWriter and JsonReader. The Base64 pair encodes any value's ToString() text as UTF-8 and
 * decodes back to text. ToHex2Byte and ToByte2Hex convert between byte arrays and two-digit hex
 * text, and AES uses ToHex2Byte to turn its hex key into bytes.
 */
using System;
using System.Text;
using JsonFx.Json;

namespace UnityEngineEx.Net
{
    /// <summary>
    /// 助手类
    /// </summary>
    public static class EncodingExt
    {
        /// <summary>
        /// 序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static String ToJSON<T>(this T obj)
        {
            return JsonWriter.Serialize(obj);
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="str"></param>
        /// <returns></returns>
        public static T FromJSON<T>(this String str)
        {
            JsonReader reader = new JsonReader(str);
            return reader.Deserialize<T>();
        }

        /// <summary>
        /// Base64编码
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string ToBase64EncodeString<T>(this T src)
        {
            // Works on src.ToString(), so any type is accepted, but a value whose text is empty is
            // rejected.
            if (String.IsNullOrEmpty(src.ToString()))
            {
                throw new ArgumentNullException("Base64.Encode src parameter  is null");
            }
            byte[] bytes = Encoding.UTF8.GetBytes(src.ToString());
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        ///Base64解码
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string ToBase64DecodeString<T>(this T src)
        {
            if (String.IsNullOrEmpty(src.ToString()))
            {
                throw new ArgumentNullException("Base64.Decode src parameter is null");
            }
            byte[] bytes = Convert.FromBase64String(src.ToString());
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// 十六进制字符串转换成byte数组
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static byte[] ToHex2Byte(string hex)
        {
            // Each pair of characters becomes one byte, so an odd length drops the last character:
            // "0A1" gives {0x0A}.
            byte[] hexByte = new byte[hex.Length / 2];
            for (int i = 0; i < hexByte.Length; i++)
            {
                try
                {
                    // Any pair that is not valid base-16 is reported as an ArgumentException on
                    // the hex parameter.
                    hexByte[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
                }
                catch
                {
                    throw new ArgumentException("hex is not a valid hex number!", "hex");
                }
            }
            return hexByte;
        }

        /// <summary>
        /// byte数组转换成十六进制字符串
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string ToByte2Hex(this byte[] bytes)
        {
            // Two uppercase digits per byte: {0x0A, 0xFF} gives "0AFF", which ToHex2Byte turns
            // back into the same bytes. Null gives an empty string.
            string returnStr = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    returnStr += bytes[i].ToString("X2");
                }
            }
            return returnStr;
        }
    }
}
