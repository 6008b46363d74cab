/*
 * Provides string hashing plus DES, AES, RSA, MD5, XOR and MySQL-password helpers as extension
 * methods over arbitrary values. Each generic method turns its arguments into text with ToString
 * and hands the work to the DES, AES or RSA classes or the C-prefixed encryptor classes. The
 * methods differ mainly in how they derive the key: DES pads an integer session key, AES hashes
 * the secret with GetInt64HashCode, and RSA reads key XML from a file. Each encrypt/decrypt pair
 * derives its key the same way.
 */
using System;
using System.Text;
using System.IO;
using UnityEngineEx;
using System.Security.Cryptography;
using UnityEngineEx.Common;

namespace UnityEngineEx.Net
{  
    public static class EncryptHelper
    {
       
        /// <summary>
        /// Folds a SHA-256 digest of the UTF-16 little-endian bytes of strText into one long by
        /// XOR-ing the 64-bit words at byte offsets 0, 8 and 24 of the 32-byte hash; the word at
        /// offset 16 does not enter the result. Equal text gives an equal value, which is what lets
        /// the AES methods rebuild the same key.
        /// </summary>
        public static long GetInt64HashCode(string strText)
        {
            if (string.IsNullOrEmpty(strText.ToString()))
            {
                throw new System.ArgumentNullException("EncryptedString is null");
            }

            try
            {
                byte[] bytValue = Encoding.Unicode.GetBytes(strText);
                SHA256 Sha256 = new SHA256CryptoServiceProvider();
                // 哈希运算 
                byte[] bytHash = Sha256.ComputeHash(bytValue);

                Int64 hashCodeStart = BitConverter.ToInt64(bytHash, 0);
                Int64 hashCodeMedium = BitConverter.ToInt64(bytHash, 8);
                Int64 hashCodeEnd = BitConverter.ToInt64(bytHash, 24);
                return hashCodeStart ^ hashCodeMedium ^ hashCodeEnd;
            }
            catch (Exception ex)
            {
                throw new CryptographicException(ex.Message);
            }
        }


        #region 扩展函数模式
        //扩展函数模式
        /// <summary>
        /// ToDESEncrypt 加密
        /// </summary>
        public static string ToDESEncrypt<T>(this T PlainText, T Secret, int SessionKey = 0)
        {
            // The DES key is the decimal SessionKey right-padded with 'a' to eight characters, and
            // the decrypt method builds it identically: 0 becomes "0aaaaaaa" and 12345 becomes
            // "12345aaa", while 123456789 is already nine characters and is used unpadded.
            int KeyLength = 8;   //密钥长度
            string SessionEncryptKey = SessionKey.ToString();
            if (SessionEncryptKey.Length < KeyLength)
            {
                for (int index = SessionEncryptKey.Length; index < KeyLength; index++)
                {
                    SessionEncryptKey += "a";
                }
            }

            return DES.EncryptString(PlainText.ToString(), SessionEncryptKey);
        }

        /// <summary>
        /// ToDESDecrypt 解密
        /// </summary>
        public static string ToDESDecrypt<T>(this T CiperText, T Secret, int SessionKey = 0)
        {
            int KeyLength = 8;   //密钥长度
            string SessionEncryptKey = SessionKey.ToString();
            if (SessionEncryptKey.Length < KeyLength)
            {
                for (int index = SessionEncryptKey.Length; index < KeyLength; index++)
                {
                    SessionEncryptKey += "a";
                }
            }

            return DES.DecryptString(CiperText.ToString(), SessionEncryptKey);
        }

        /// <summary>
        /// ToAESEncrypt 加密
        /// </summary>
        public static string ToAESEncrypt<T>(this T PlainText, T Secret)
        {
            // Key derivation: hash Secret to a long, take the first 16 characters of its decimal
            // form, and pass their ASCII bytes through ToByte2Hex; a hash of -1234567890123456789
            // gives "-123456789012345". A hash whose decimal form is shorter than 16 characters
            // makes Substring throw ArgumentOutOfRangeException.
            string Key = Encoding.ASCII.GetBytes(GetInt64HashCode(Secret.ToString()).ToString().Substring(0, 16)).ToByte2Hex();
            return AES.EncryptString(PlainText.ToString(), Key);
        }

        /// <summary>
        /// ToAESDecrypt 解密
        /// </summary>
        public static string ToAESDecrypt<T>(this T CiperText, T Secret)
        {
            string Key = Encoding.ASCII.GetBytes(GetInt64HashCode(Secret.ToString()).ToString().Substring(0, 16)).ToByte2Hex();
            return AES.DecryptString(CiperText.ToString(), Key);
        }

        /// <summary>
        /// Turns every space back into '+', so "ab c=" becomes "ab+c=", then decrypts with the
        /// string form of Secret.
        /// </summary>
        public static string ToAESDecryptFromString<T>(this T CiperText, T Secret)
        {
            return ToAESDecrypt(CiperText.ToString().Replace(" ", "+"), Secret.ToString());
        }

        /// <summary>
        /// KeyChain is a file path whose content must begin with a
        /// &lt;BitStrength&gt;…&lt;/BitStrength&gt; element; that prefix is cut off so only the
        /// remaining key XML reaches RSA.EncryptString, and ToRSADecrypt reads the file the same
        /// way.
        /// </summary>
        public static string ToRSAEncrypt<T>(this T PlainText, string KeyChain)
        {
            string XmlString = null;
            if (File.Exists(KeyChain))
            {
                StreamReader reader = new StreamReader(KeyChain);
                XmlString = reader.ReadToEnd();
                reader.Close();
            }
            // 读取密钥长度
            string XmlKeyLength = XmlString.Substring(0, XmlString.IndexOf("</BitStrength>") + 14);
            // XmlKeyLength ends right after "</BitStrength>" (the +14 is that tag's length), so
            // removing it leaves text starting at the next element, e.g. "<RSAKeyValue>…".
            XmlString = XmlString.Replace(XmlKeyLength, "");
            Convert.ToInt32(XmlKeyLength.Replace("<BitStrength>", "").Replace("</BitStrength>", ""));
            return RSA.EncryptString(PlainText.ToString(), 2048, XmlString);

        }

        public static string ToRSADecrypt<T>(this T CiperText, string KeyChain)
        {
            string XmlString = null;
            if (File.Exists(KeyChain))
            {
                StreamReader reader = new StreamReader(KeyChain);
                XmlString = reader.ReadToEnd();
                reader.Close();
            }
            // 读取密钥长度
            string XmlKeyLength = XmlString.Substring(0, XmlString.IndexOf("</BitStrength>") + 14);
            XmlString = XmlString.Replace(XmlKeyLength, "");
            Convert.ToInt32(XmlKeyLength.Replace("<BitStrength>", "").Replace("</BitStrength>", ""));
            return RSA.DecryptString(CiperText.ToString(), 2048, XmlString);
        }

        public static string ToMySqlEncrypt(this string s)
        {
            CMySqlPWEncrypt mpe = new CMySqlPWEncrypt();
            return mpe.EncryptData(s);
        }

        public static string ToMD5Encrypt(this string s)
        {
            return CMD5Encrypt.EncryptData(s);
        }

        public static string ToXorEncrypt(this string s)
        {
            string output = "";
            CXOREncrypt.EncryptData(ref s, ref output);
            return output;
        }

        public static string ToXorDecrypt(this string s)
        {
            string sz = "";
            // CrevasseData takes its arguments in the opposite order from EncryptData: the decoded
            // text comes back in sz, the first argument, and the ciphertext s is second.
            CXOREncrypt.CrevasseData(ref sz, ref s);
            return sz;
        }


        #endregion
    }

}
