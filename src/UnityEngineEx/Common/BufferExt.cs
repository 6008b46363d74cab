using System;
using System.Collections.Generic;

namespace UnityEngineEx.Common
{
    /// <summary>
    /// 字节拷贝助手类 (TCP分包粘包缓冲)
    /// </summary>
    public static class BufferExt
    {
        /// <summary>
        /// 把count个字节从srcIndex起追加到dst末尾
        /// </summary>
        public static void CopyList(this byte[] src, List<byte> dst, int count, int srcIndex)
        {
            for (int i = 0; i < count; i++)
            {
                dst.Add(src[srcIndex + i]);
            }
        }

        /// <summary>
        /// 把count个字节从srcIndex起拷贝到dst的dstIndex处
        /// </summary>
        public static void CopyArr(this List<byte> src, byte[] dst, int count, int srcIndex, int dstIndex)
        {
            src.CopyTo(srcIndex, dst, dstIndex, count);
        }

        /// <summary>
        /// 把count个字节从srcIndex起拷贝到dst的dstIndex处
        /// </summary>
        public static void CopyArr(this byte[] src, byte[] dst, int count, int srcIndex, int dstIndex)
        {
            Buffer.BlockCopy(src, srcIndex, dst, dstIndex, count);
        }
    }
}
