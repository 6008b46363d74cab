using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using UnityEngineEx.CMD.lanroren;
using UnityEngineEx.Net;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UnityEngineEx.Tests
{
    public class EncodingTests
    {
        [Fact]
        public void Base64AndHexRoundTrip()
        {
            Assert.Equal("编码 text", "编码 text".ToBase64EncodeString().ToBase64DecodeString());
            byte[] bytes = { 0x00, 0x7F, 0xAB, 0xFF };
            Assert.Equal("007FABFF", bytes.ToByte2Hex());
            Assert.Equal(bytes, EncodingExt.ToHex2Byte("007FABFF"));
            Assert.Throws<ArgumentException>(() => EncodingExt.ToHex2Byte("0G"));
        }

        [Fact]
        public void PackckageDecodesWhatItEncodes()
        {
            foreach (string s in new[] { "A", "AB", "ABC", new string('x', 60) + "0123456789abcdefghijklmnopqrstuvwxyzABCD" })
            {
                Assert.Equal(Encoding.UTF8.GetBytes(s), Packckage.decode(Packckage.encode(s)));
            }
            Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes("AB")), Packckage.encode("AB"));
        }

        [Fact]
        public void Int64HashCodeFollowsTheText()
        {
            Assert.Equal(EncryptHelper.GetInt64HashCode("same"), EncryptHelper.GetInt64HashCode("same"));
            Assert.NotEqual(EncryptHelper.GetInt64HashCode("same"), EncryptHelper.GetInt64HashCode("other"));
        }

        [Fact]
        public void StructsRoundTripAsBytesAlsoAtAnOffset()
        {
            CMD_Plaza.CMD_GP_LogonByAccounts logon = new CMD_Plaza.CMD_GP_LogonByAccounts
            {
                dwPlazaVersion = CMD_Plaza.VER_PLAZA_FRAME, szAccounts = "player", szPassWord = "pw",
                wSpecialUser = 3, wPlatform = 4, szUserDevice = "device"
            };
            byte[] bytes = SerializationUnit.StructToBytes(logon);
            Assert.Equal(148, bytes.Length);

            byte[] shifted = new byte[bytes.Length + 5];
            bytes.CopyTo(shifted, 5);
            foreach (CMD_Plaza.CMD_GP_LogonByAccounts back in new[] { SerializationUnit.BytesToStruct<CMD_Plaza.CMD_GP_LogonByAccounts>(bytes),
                SerializationUnit.BytesToStruct<CMD_Plaza.CMD_GP_LogonByAccounts>(shifted, 5) })
            {
                Assert.Equal((uint)CMD_Plaza.VER_PLAZA_FRAME, back.dwPlazaVersion);
                Assert.Equal("player", back.szAccounts);
                Assert.Equal("pw", back.szPassWord);
                Assert.Equal(4, back.wPlatform);
                Assert.Equal("device", back.szUserDevice);
            }

            GlobalDef.tagUpdateUserScore scores = new GlobalDef.tagUpdateUserScore { szUserName = new byte[300 * 32], lScore = new long[300] };
            scores.szUserName[32] = (byte)'b';
            scores.lScore[299] = -5;
            byte[] scoreBytes = SerializationUnit.StructToBytes(scores);
            Assert.Equal(300 * 32 + 300 * 8, scoreBytes.Length);
            GlobalDef.tagUpdateUserScore scoresBack = SerializationUnit.BytesToStruct<GlobalDef.tagUpdateUserScore>(scoreBytes);
            Assert.Equal(scores.szUserName, scoresBack.szUserName);
            Assert.Equal(scores.lScore, scoresBack.lScore);
        }

        [Fact]
        public void ObjectsAndDictionariesRoundTripAsBinary()
        {
            GlobalDef.tagGlobalUserData user = new GlobalDef.tagGlobalUserData { dwUserID = 42, szAccounts = "player" };
            GlobalDef.tagGlobalUserData back = (GlobalDef.tagGlobalUserData)SerializationUnit.DeserializeObject(SerializationUnit.SerializeObject(user));
            Assert.Equal(42u, back.dwUserID);
            Assert.Equal("player", back.szAccounts);
            MemoryStream written = new MemoryStream();
            new BinaryFormatter().Serialize(written, user);
            Assert.Equal(written.ToArray(), SerializationUnit.SerializeObject(user));

            Dictionary<string, object> dic = new Dictionary<string, object> { { "id", 7 }, { "name", "牌" } };
            Assert.Equal(dic, SerializationUnit.DeserializeDic(SerializationUnit.SerializeDic(dic)));
            Assert.Null(SerializationUnit.SerializeDic(new Dictionary<string, object>()));
        }
    }
}
