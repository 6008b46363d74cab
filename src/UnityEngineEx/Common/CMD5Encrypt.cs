using System.Security.Cryptography;
using System.Text;
using UnityEngineEx.Net;

namespace UnityEngineEx.Common
{
    /// <summary>
    /// MD5加密
    /// </summary>
    public static class CMD5Encrypt
    {
        /// <summary>
        /// 文本UTF-8字节的MD5, 32位十六进制
        /// </summary>
        public static string EncryptData(string pszSrcData)
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(Encoding.UTF8.GetBytes(pszSrcData)).ToByte2Hex();
            }
        }
    }
}
