/*
 * Encrypts text with DES into Base64 and decrypts such Base64 back to text. The ASCII bytes of
 * Secret serve as both key and IV, so DES needs an 8-character secret, and both methods must
 * receive the same one. EncryptString writes the text through a StreamWriter into a CryptoStream
 * over a MemoryStream; DecryptString reads through a CryptoStream and a StreamReader. Errors
 * inside the try blocks come back as CryptographicException.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
 
namespace UnityEngineEx.Net
{
    /// <summary>
    /// DES
    /// </summary>
    public static class DES
    {
        /// <summary>
        /// 加密
        /// </summary>
        public static string EncryptString(string InputText, string Secret)
        {
            if (String.IsNullOrEmpty(InputText.ToString()))
            {
                throw new ArgumentNullException("InputText is null");
            }
            if (String.IsNullOrEmpty(Secret.ToString()))
            {
                throw new ArgumentNullException("Secret is null");
            }
            try
            {
                // Non-ASCII characters in Secret become '?' bytes, so each still counts toward the
                // 8 bytes.
                byte[] key = Encoding.ASCII.GetBytes(Secret);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, des.CreateEncryptor(key, key), CryptoStreamMode.Write);
                StreamWriter sWriter = new StreamWriter(cStream);
                sWriter.Write(InputText);
                sWriter.Flush();
                // The writer is flushed first so all text reaches the CryptoStream;
                // FlushFinalBlock then writes the padded last block, which would otherwise be
                // missing from mStream.
                cStream.FlushFinalBlock();
                sWriter.Flush();
                // GetBuffer returns the whole internal array, which can be longer than the data,
                // so Length limits the Base64 to the bytes actually written.
                return Convert.ToBase64String(mStream.GetBuffer(), 0, (int)mStream.Length);
            }
            catch (Exception excp)
            {
                throw new CryptographicException(excp.Message);
            }
        }

        /// <summary>
        /// 解密
        /// </summary>
        public static string DecryptString(string CiperText, string Secret)
        {
            if (String.IsNullOrEmpty(CiperText.ToString()))
            {
                throw new ArgumentNullException("InputText is null");
            }
            if (String.IsNullOrEmpty(Secret.ToString()))
            {
                throw new ArgumentNullException("Secret InputText is null");
            }
            try
            {
                byte[] key = Encoding.ASCII.GetBytes(Secret);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream(Convert.FromBase64String(CiperText));
                CryptoStream cStream = new CryptoStream(mStream, des.CreateDecryptor(key, key), CryptoStreamMode.Read);
                StreamReader sReader = new StreamReader(cStream);
                // StreamReader reads UTF-8 unless it finds a byte order mark, matching the
                // StreamWriter's default UTF-8 output.
                return sReader.ReadToEnd();
            }
            catch (Exception excp)
            {
                throw new CryptographicException(excp.Message);
            }
        }
    }
}
