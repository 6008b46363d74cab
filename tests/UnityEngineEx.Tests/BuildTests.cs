using System;
using System.Runtime.InteropServices;
using UnityEngineEx.CMD.lanroren;
using UnityEngineEx.Common;
using UnityEngineEx.Net;
using Xunit;

namespace UnityEngineEx.Tests
{
    public class BuildTests
    {
        [Fact]
        public void JsonRoundTripsAnApiResponse()
        {
            APIResponse response = new APIResponse { ErrorCode = 7, ErrorTitle = "标题", ErrorMessage = "message" };
            APIResponse back = response.ToJSON().FromJSON<APIResponse>();
            Assert.Equal(7, back.ErrorCode);
            Assert.Equal("标题", back.ErrorTitle);
            Assert.Equal("message", back.ErrorMessage);
        }

        [Fact]
        public void Md5OfAKnownText()
        {
            Assert.Equal("E10ADC3949BA59ABBE56E057F20F883E", "123456".ToMD5Encrypt());
        }

        [Fact]
        public void SockEncryptRestoresAPacketAndRefusesAChangedOne()
        {
            I3778SockEncrypt client = new I3778SockEncrypt();
            I3778SockEncrypt server = new I3778SockEncrypt();
            int headSize = Marshal.SizeOf(typeof(GlobalDef.CMD_Head));
            GlobalDef.CMD_Head head = new GlobalDef.CMD_Head();
            head.CommandInfo.wMainCmdID = 1;
            head.CommandInfo.wSubCmdID = 2;
            byte[] data = { 10, 20, 30, 40, 50 };
            byte[] packet = new byte[headSize + data.Length + 8];
            SerializationUnit.StructToBytes(head).CopyTo(packet, 0);
            data.CopyTo(packet, headSize);

            ushort size = client.EncryptBuf(packet, (ushort)(headSize + data.Length), (ushort)packet.Length);
            byte[] tampered = (byte[])packet.Clone();
            Assert.Equal(size, BitConverter.ToUInt16(packet, 0));
            Assert.Equal(0x56, packet[3]);
            Assert.Equal(size, server.CrevasseBuf(packet, size));
            GlobalDef.CMD_Head back = SerializationUnit.BytesToStruct<GlobalDef.CMD_Head>(packet, 0);
            Assert.Equal(1, back.CommandInfo.wMainCmdID);
            Assert.Equal(2, back.CommandInfo.wSubCmdID);
            Assert.Equal(data, new ArraySegment<byte>(packet, headSize, data.Length));

            tampered[headSize + 1] ^= 0x40;
            Assert.ThrowsAny<Exception>(() => new I3778SockEncrypt().CrevasseBuf(tampered, size));
        }
    }
}
