using System;
using System.IO;
using UnityEngineEx.Net;
using Xunit;

namespace UnityEngineEx.Tests
{
    public class CipherTests
    {
        [Fact]
        public void AesRoundTripsAndRefusesAnEmptyText()
        {
            string key = "0123456789ABCDEF0123456789ABCDEF";
            foreach (string text in new[] { "你好，世界", "hello world" })
            {
                string cipher = AES.EncryptString(text, key);
                Assert.NotEqual(text, cipher);
                Assert.Equal(text, AES.DecryptString(cipher, key));
            }
            Assert.Throws<ArgumentNullException>(() => AES.EncryptString("", key));
        }

        [Fact]
        public void DesAndAesHelpersRoundTrip()
        {
            string des = "plain 文本".ToDESEncrypt("unused", 1234);
            Assert.Equal("plain 文本", des.ToDESDecrypt("unused", 1234));

            string aes = "plain 文本".ToAESEncrypt("secret");
            Assert.Equal("plain 文本", aes.ToAESDecrypt("secret"));
            string spaced = null;
            for (int i = 0; spaced == null; i++)
            {
                string c = ("text " + i).ToAESEncrypt("secret");
                if (c.Contains("+"))
                {
                    spaced = c.Replace("+", " ");
                    Assert.Equal("text " + i, spaced.ToAESDecryptFromString("secret"));
                }
            }
        }

        [Fact]
        public void RsaKeyFilesRoundTripALongTextAndRefuseSmallKeys()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string old = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(folder);
            try
            {
                RSA.ExportParameterKeys();
                string publicKey = Path.Combine(folder, RSA.PublicKeyExportFileName);
                string privateKey = Path.Combine(folder, RSA.PrivateKeyExportFileName);
                Assert.True(File.Exists(publicKey));
                Assert.True(File.Exists(privateKey));

                string text = new string('长', 60) + "tail";
                string cipher = text.ToRSAEncrypt(publicKey);
                Assert.Equal(text, cipher.ToRSADecrypt(privateKey));
                Assert.Throws<ArgumentException>(() => RSA.EncryptString(text, 1024, File.ReadAllText(publicKey)));
            }
            finally
            {
                Directory.SetCurrentDirectory(old);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void MySqlPasswordHashIsExactly41Characters()
        {
            Assert.Equal("*6BB4837EB74329105EE4568DDA7DC67ED2CA2AD9", new CMySqlPWEncrypt().EncryptData("123456"));
            Assert.Equal("*6BB4837EB74329105EE4568DDA7DC67ED2CA2AD9", "123456".ToMySqlEncrypt());
        }

        [Fact]
        public void XorRoundTripsWithFreshKeysAndRefusesShortInput()
        {
            string first = "xor 文本".ToXorEncrypt();
            Assert.Equal("xor 文本", first.ToXorDecrypt());
            Assert.NotEqual(first, "xor 文本".ToXorEncrypt());

            string src = "unchanged";
            string shortText = "0a0b";
            Assert.Equal(0, CXOREncrypt.CrevasseData(ref src, ref shortText));
            Assert.Equal("", src);
        }
    }
}
