using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace UnityEngineEx.Tests
{
    /// <summary>
    /// Starts the GameServer stand-in on free loopback ports, with a folder of files, for one test.
    /// </summary>
    public abstract class ServerTest : IDisposable
    {
        protected readonly GameServer.GameServer Server = new GameServer.GameServer();
        protected readonly int TcpPort = FreePort();
        protected readonly int HttpPort = FreePort();
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        protected ServerTest()
        {
            Directory.CreateDirectory(Folder);
            Server.Start(TcpPort, HttpPort, Folder);
        }

        public void Dispose()
        {
            Server.Stop();
            Directory.Delete(Folder, true);
        }

        protected static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        protected static bool WaitFor(Func<bool> condition, Action pump = null)
        {
            for (DateTime end = DateTime.Now.AddSeconds(10); DateTime.Now < end; Thread.Sleep(10))
            {
                if (pump != null)
                    pump();
                if (condition())
                    return true;
            }
            return false;
        }

        protected bool ServerPrinted(string line)
        {
            return WaitFor(() => { lock (Server.Lines) return Server.Lines.Contains(line); });
        }
    }
}
