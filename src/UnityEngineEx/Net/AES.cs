/*
 * Encrypts and decrypts strings with AES-128 in CBC mode with PKCS7 padding, turning UTF-8 text
 * into Base64 ciphertext and back. Both methods build the same RijndaelManaged setup. The key
 * comes from a hex string through EncodingExt.ToHex2Byte, and the IV is the same fixed 16-byte
 * ASCII constant in both. Text encrypted by one method therefore decrypts only with the same hex
 * key in the other. Failures inside the try blocks surface as a CryptographicException that
 * carries only the original message.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace UnityEngineEx.Net
{
    /// <summary>
    /// AES加密算法
    /// </summary>
    public static class AES
    {
        /// <summary>
        /// 密钥为128位的，也就是通常所说的十六位字符,IV值要和密钥一样长
        /// </summary>
        /// <param name="PlainTextString"></param>
        /// <param name="KeyChain"></param>
        /// <returns></returns>
        public static string EncryptString(string PlainTextString, string KeyChain)
        {
            if (String.IsNullOrEmpty(PlainTextString.ToString()))
            {
                throw new ArgumentNullException("EncryptedString is null");
            }
            if (String.IsNullOrEmpty(KeyChain.ToString()))
            {
                throw new ArgumentNullException("KeyChain is null");
            }
            try
            {
                RijndaelManaged rijndaelManaged = new RijndaelManaged();
                rijndaelManaged.Mode = CipherMode.CBC;
                rijndaelManaged.Padding = PaddingMode.PKCS7;
                // A 128-bit block matches the 16-byte IV. PKCS7 always adds 1 to 16 bytes: 5 UTF-8
                // bytes encrypt to 16 bytes (24 Base64 characters), and exactly 16 bytes encrypt
                // to 32 (44 characters).
                rijndaelManaged.KeySize = 128;
                rijndaelManaged.BlockSize = 128;

                // Two hex digits make one key byte, so a 32-character hex string gives the 16-byte
                // key that KeySize 128 expects.
                rijndaelManaged.Key = EncodingExt.ToHex2Byte(KeyChain);//key为十六进制字符串
                // Must stay identical to the IV in DecryptString, or the first 16 bytes decrypt
                // wrongly.
                Byte[] IVByte = Encoding.ASCII.GetBytes("M8WO54JLOtmYwUX1");
                rijndaelManaged.IV = IVByte;

                ICryptoTransform cTransform = rijndaelManaged.CreateEncryptor();//加密对象
                Byte[] toEncryptArray = Encoding.UTF8.GetBytes(PlainTextString);
                Byte[] EncryptBytes = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Convert.ToBase64String(EncryptBytes);

            }
            catch (System.Exception excp)
            {
                throw new CryptographicException(excp.Message);
            }
        }

        /// <summary>
        ///密钥为128位的，也就是通常所说的十六位字符,IV值要和密钥一样长
        /// </summary>
        /// <param name="EncryptedString"></param>
        /// <param name="KeyChain"></param>
        /// <returns></returns>
        public static string DecryptString(string EncryptedString, string KeyChain)
        {
            if (String.IsNullOrEmpty(EncryptedString.ToString()))
            {
                throw new ArgumentNullException("EncryptedString is null");
            }
            if (String.IsNullOrEmpty(KeyChain.ToString()))
            {
                throw new ArgumentNullException("KeyChain is null");
            }
            try
            {
                RijndaelManaged rijndaelManaged = new RijndaelManaged();
                rijndaelManaged.Mode = CipherMode.CBC;
                rijndaelManaged.Padding = PaddingMode.PKCS7;
                 rijndaelManaged.KeySize = 128;
                rijndaelManaged.BlockSize = 128;

                rijndaelManaged.Key = EncodingExt.ToHex2Byte(KeyChain);//key为十六进制字符串
                Byte[]  IVByte = Encoding.ASCII.GetBytes("M8WO54JLOtmYwUX1");
                rijndaelManaged.IV = IVByte;

                ICryptoTransform cTransform = rijndaelManaged.CreateDecryptor();//解密对象
                // Invalid Base64 throws FormatException here, and a wrong key usually fails the
                // PKCS7 padding check in TransformFinalBlock; both reach the catch below.
                Byte[] toDecryptArray = Convert.FromBase64String(EncryptedString);
                Byte[] DecryptBytes = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
                return Encoding.UTF8.GetString(DecryptBytes);

            }
            catch (System.Exception excp)
            {
                throw new CryptographicException(excp.Message);
            }
        }
    }
}
