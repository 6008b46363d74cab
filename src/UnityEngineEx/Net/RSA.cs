/*
 * Generates RSA keys held as XML strings and encrypts and decrypts text with them.
 * ExportParameterKeys creates a 2048-bit pair and writes private and public XML, each prefixed
 * with a BitStrength element, into two files. EncryptString encodes text as UTF-32 and cuts it
 * into blocks small enough for OAEP padding. Each block is encrypted, byte-reversed and appended
 * as Base64. DecryptString splits the text into fixed-length Base64 chunks, undoes the reversal,
 * decrypts each chunk and joins the bytes before decoding. Both sides must pass the same KeySize,
 * since it fixes the block and chunk lengths.
 */
using System;
using System.IO;
using System.Collections;
using System.Security.Cryptography;

namespace UnityEngineEx.Net
{
    /// <summary>
	/// RSA 非对称加密算法
	/// </summary>
	public static class RSA
    {
        /// <summary>
        /// Static readonly, so the timestamp is taken once at type initialisation, and every export
        /// in one process overwrites the same two files; the hh pattern is the 12-hour hour.
        /// </summary>
        public static readonly string PrivateKeyExportFileName = "RenlaVelSessionPrivate_" + System.DateTime.Now.ToString("yyyyMMddhhmmss") + ".key";
        public static readonly string PublicKeyExportFileName = "RenlaVelSessionPublic_" + System.DateTime.Now.ToString("yyyyMMddhhmmss") + ".key";

        /// <summary>
        /// 生成密钥
        /// </summary>
        public static void ExportParameterKeys()
        {
            try
            {
                //密钥长度  
                int KeySize = 2048;
                RSACryptoServiceProvider r = new RSACryptoServiceProvider(KeySize);
                // The public string comes from ToXmlString(false), the same key without its
                // private parameters.
                string PrivateKey = "<BitStrength>" + KeySize.ToString() + "</BitStrength>" + r.ToXmlString(true);
                string PublicKey = "<BitStrength>" + KeySize.ToString() + "</BitStrength>" + r.ToXmlString(false);

                using (StreamWriter sw = new StreamWriter(PrivateKeyExportFileName, false))
                {
                    if (PrivateKey != null)
                    {
                        sw.Write(PrivateKey);
                    }
                    sw.Close();
                }

                using (StreamWriter sw = new StreamWriter(PublicKeyExportFileName, false))
                {
                    if (PublicKey != null)
                    {
                        sw.Write(PublicKey);
                    }
                    sw.Close();
                }

            }
            catch (System.Exception excp)
            {
                throw new CryptographicException(excp.Message);
            }
        }

        /// <summary>
        /// RSA加密算法
        /// </summary>
        /// <param name="PlainTextString"></param>
        /// <param name="KeySize">KeySize＞2048</param>
        /// <param name="KeyChain"></param>
        /// <returns></returns>
        public static string EncryptString(string PlainTextString, int KeySize, string KeyChain)
        {
            if (String.IsNullOrEmpty(PlainTextString.ToString()))
            {
                throw new ArgumentNullException("PlainTextString is null");
            }
            if (KeySize < 2048)
            {
                throw new ArgumentException("KeySize < 2048");
            }
            if (String.IsNullOrEmpty(KeyChain.ToString()))
            {
                throw new ArgumentNullException("KeyChain is null");
            }
            try
            {
                RSACryptoServiceProvider r = new RSACryptoServiceProvider(KeySize);
                // The key loaded from KeyChain replaces the one the constructor generated. KeySize
                // still drives the block arithmetic below, so it must match the loaded key.
                r.FromXmlString(KeyChain);

                // Modulus length in bytes: 2048 bits give 256.
                int KeySizeValue = KeySize / 8;

                byte[] PlainTextBArray = System.Text.Encoding.UTF32.GetBytes(PlainTextString);
                // OAEP with SHA-1 takes 42 bytes of each block, leaving 214 data bytes at 2048
                // bits. Because 214 is not a multiple of 4, a UTF-32 character may straddle two
                // blocks; DecryptString joins all bytes before decoding, so the character comes
                // back whole.
                int BlockSize = KeySizeValue - 42;
                int PlainTextByteLen = PlainTextBArray.Length;
                int iterationCount = PlainTextByteLen / BlockSize;

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // The <= adds one pass for the remainder: "hello" is 20 UTF-32 bytes,
                // iterationCount 0, one block. When the length is an exact multiple of BlockSize,
                // the last pass encrypts an empty block, which decrypts to no bytes.
                for (int i = 0; i <= iterationCount; i++)
                {
                    int rest = PlainTextByteLen - BlockSize * i;
                    Byte[] tempEncryptData = new byte[rest > BlockSize ? BlockSize : rest];

                    System.Buffer.BlockCopy(PlainTextBArray, BlockSize * i, tempEncryptData, 0, tempEncryptData.Length);

                    Byte[] vResult = r.Encrypt(tempEncryptData, true);
                    // DecryptString reverses each chunk back before Decrypt, so both sides must
                    // change together.
                    System.Array.Reverse(vResult);
                    sb.Append(Convert.ToBase64String(vResult));
                }
                return sb.ToString();

            }
            catch (System.Exception excp)
            {
                throw new CryptographicException(excp.Message);
            }
        }

        /// <summary>
        /// RSA解密算法
        /// </summary>
        /// <param name="EncryptedString"></param>
        /// <param name="KeySize">KeySize＞2048</param>
        /// <param name="KeyChain"></param>
        /// <returns></returns>
        public static string DecryptString(string EncryptedString, int KeySize, string KeyChain)
        {
            if (String.IsNullOrEmpty(EncryptedString.ToString()))
            {
                throw new ArgumentNullException("EncryptedString is null");
            }
            if (KeySize < 2048)
            {
                throw new ArgumentException("KeySize < 2048");
            }
            if (String.IsNullOrEmpty(KeyChain.ToString()))
            {
                throw new ArgumentNullException("KeyChain is null");
            }

            try
            {
                RSACryptoServiceProvider r = new RSACryptoServiceProvider(KeySize);
                r.FromXmlString(KeyChain);

                int KeySizeValue = KeySize / 8;

                // Base64 length of one ciphertext block, rounded up to whole 4-character groups:
                // 256 bytes are 85 full 3-byte groups plus one, so each chunk is 86*4 = 344
                // characters.
                int KeyBase64StringSize = KeySizeValue % 3 != 0 ? KeySizeValue / 3 * 4 + 4 : KeySizeValue / 3 * 4;
                // Characters after the last full chunk are ignored.
                int iterationCount = EncryptedString.Length / KeyBase64StringSize;
                ArrayList arrayList = new ArrayList();
                for (int i = 0; i < iterationCount; i++)
                {
                    byte[] encryptedBytes = Convert.FromBase64String(EncryptedString.Substring(KeyBase64StringSize * i, KeyBase64StringSize));
                    System.Array.Reverse(encryptedBytes);
                    arrayList.AddRange(r.Decrypt(encryptedBytes, true));

                }
                // ArrayList holds the bytes boxed; ToArray(typeof(byte)) unboxes them into the
                // byte[] that UTF-32 decoding needs.
                return System.Text.Encoding.UTF32.GetString((byte[])arrayList.ToArray(typeof(byte)));

            }
            catch (System.Exception excp)
            {
                throw new CryptographicException(excp.Message);
            }
        }
    }
}
