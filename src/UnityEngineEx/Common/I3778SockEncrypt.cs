using System;
using System.Runtime.InteropServices;
using UnityEngineEx.CMD.lanroren;

namespace UnityEngineEx.Common
{
    /// <summary>
    /// 网络包加密: CMD_Info 之后的命令和数据逐字节异或一个密钥流, cbCheckCode 校验明文.
    /// 发送和接收各有一个密钥, 每个包之后继续前进, Reset 让连接两端从同一个密钥开始.
    /// </summary>
    public class I3778SockEncrypt
    {
        private const uint KEY_SEED = 0x3778A5C3;
        private static readonly int INFO_SIZE = Marshal.SizeOf(typeof(GlobalDef.CMD_Info));

        private uint m_dwSendKey;
        private uint m_dwRecvKey;

        public I3778SockEncrypt()
        {
            Reset();
        }

        /// <summary>
        /// 重置密钥 (每次连接)
        /// </summary>
        public void Reset()
        {
            m_dwSendKey = KEY_SEED;
            m_dwRecvKey = KEY_SEED;
        }

        /// <summary>
        /// 加密: 填写 CMD_Info, 返回包大小
        /// </summary>
        public ushort EncryptBuf(byte[] buffer, ushort wDataSize, ushort wBufferSize)
        {
            byte cbCheckCode = 0;
            for (int i = INFO_SIZE; i < wDataSize; i++)
            {
                cbCheckCode += buffer[i];
                buffer[i] ^= NextKeyByte(ref m_dwSendKey);
            }
            BitConverter.GetBytes(wDataSize).CopyTo(buffer, 0);
            buffer[2] = (byte)~cbCheckCode;
            buffer[3] = (byte)GlobalDef.Deinfe.SOCKET_VER;
            return wDataSize;
        }

        /// <summary>
        /// 解密: 还原命令和数据并校验, 返回包大小
        /// </summary>
        public ushort CrevasseBuf(byte[] buffer, ushort wDataSize)
        {
            byte cbCheckCode = buffer[2];
            for (int i = INFO_SIZE; i < wDataSize; i++)
            {
                buffer[i] ^= NextKeyByte(ref m_dwRecvKey);
                cbCheckCode += buffer[i];
            }
            if (cbCheckCode != 0xFF)
            {
                throw new Exception("数据包效验码错误");
            }
            return wDataSize;
        }

        private static byte NextKeyByte(ref uint dwKey)
        {
            dwKey = dwKey * 214013 + 2531011;
            return (byte)(dwKey >> 16);
        }
    }
}
