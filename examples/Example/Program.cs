using System;
using System.IO;
using System.Threading;
using UnityEngineEx.CMD.lanroren;
using UnityEngineEx.MThread;
using UnityEngineEx.Net;

namespace Example
{
    /// <summary>
    /// Example.exe host tcpPort httpPort account password file:
    /// logs on over TCP, pushes one web request and downloads one file.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string host = args[0];
            string webUrl = "http://" + host + ":" + args[2] + "/";

            // 1. TCP: connect, send the logon packet, wait for the server's answer
            int connectCode = -1;
            ManualResetEvent connected = new ManualResetEvent(false);
            ManualResetEvent answered = new ManualResetEvent(false);
            SocketClient client = new SocketClient(
                (code, c) => { connectCode = code; connected.Set(); },
                (cmd, buffer, size) => { Console.WriteLine("logon answered: command {0}/{1}, {2} bytes", cmd.wMainCmdID, cmd.wSubCmdID, size); answered.Set(); return true; },
                (c, byServer) => Console.WriteLine("connection closed by the server"));
            client.Connect(host, ushort.Parse(args[1]));
            try
            {
                if (!connected.WaitOne(10000) || connectCode != (int)SocketClient.ConnectError.Conntected)
                    return Fail("no connection to " + host + ":" + args[1] + " (" + connectCode + ")");
                CMD_Plaza.CMD_GP_LogonByAccounts logon = new CMD_Plaza.CMD_GP_LogonByAccounts();
                logon.dwPlazaVersion = CMD_Plaza.VER_PLAZA_FRAME;
                logon.szAccounts = args[3];
                logon.szPassWord = args[4].ToMySqlEncrypt();
                byte[] data = SerializationUnit.StructToBytes(logon);
                client.Send(CMD_Plaza.MDM_GP_LOGON, CMD_Plaza.SUB_GP_LOGON_ACCOUNTS, data, (ushort)data.Length);
                if (!answered.WaitOne(10000))
                    return Fail("no answer to the logon");

                // 2. Web: one request, pumped as a game's update loop would
                string reply = null;
                WebNetWork web = new WebNetWork();
                web.Init(webUrl, null, null, (title, message) => reply = "error " + title + ": " + message, null);
                web.Push("api/version", r => reply = r);
                for (int i = 0; i < 500 && reply == null; i++)
                {
                    web.OnUpdate(0.02f);
                    web.OnLateUpdate();
                    web.FixedUpdate();
                    MThreadPool.Instance.OnUpdate();
                    Thread.Sleep(20);
                }
                Console.WriteLine("web reply: " + reply);
                if (reply == null || reply.StartsWith("error "))
                    return Fail("no web reply");

                // 3. Download one file
                string local = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "_" + args[5]);
                ManualResetEvent finished = new ManualResetEvent(false);
                bool ok = false;
                DownLoadFile download = new DownLoadFile();
                download.DeownloadFile(local, webUrl + args[5], local, t => { ok = true; finished.Set(); }, t => finished.Set());
                finished.WaitOne(30000);
                File.Delete(local);
                if (!ok)
                    return Fail("download of " + args[5] + " failed");
                Console.WriteLine("downloaded {0}: {1} bytes", args[5], download.len);
                return 0;
            }
            finally
            {
                client.Disconnect();
            }
        }

        static int Fail(string message)
        {
            Console.Error.WriteLine("error: " + message);
            return 1;
        }
    }
}
