/*
 * Tests SocketClient against the server supplied by the ServerTest base. The constructor routes
 * the client's connect, receive and close callbacks into three lists, and the tests lock each list
 * before reading it. Each test connects, sends or provokes an event, then polls the lists with
 * WaitFor until the expected counts appear. Each test disconnects before it ends. The answer field
 * sets what the receive callback returns, so a test can make the client refuse a packet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngineEx.CMD.lanroren;
using UnityEngineEx.Net;
using Xunit;

namespace UnityEngineEx.Tests
{
    public class SocketClientTests : ServerTest
    {
        readonly List<int> connects = new List<int>();
        /// <summary>
        /// Each packet is stored as main command id, sub command id and a copy of only the first
        /// size bytes, so comparisons ignore whatever follows in the buffer.
        /// </summary>
        readonly List<Tuple<ushort, ushort, byte[]>> received = new List<Tuple<ushort, ushort, byte[]>>();
        /// <summary>
        /// Each entry is the byServer flag passed to the close callback.
        /// </summary>
        readonly List<bool> closes = new List<bool>();
        /// <summary>
        /// The receive callback returns this value; setting it to false makes the client reject the
        /// next packet and end the connection.
        /// </summary>
        bool answer = true;
        readonly SocketClient client;

        public SocketClientTests()
        {
            client = new SocketClient((code, c) => { lock (connects) connects.Add(code); },
                (cmd, buffer, size) => { lock (received) received.Add(Tuple.Create(cmd.wMainCmdID, cmd.wSubCmdID, buffer.Take(size).ToArray())); return answer; },
                (c, byServer) => { lock (closes) closes.Add(byServer); });
        }

        /// <summary>
        /// Waits until IsConnected is true and exactly one connect callback has fired, then
        /// requires its code to be Conntected; because connects[0] is checked, a test that
        /// reconnects must clear the list first.
        /// </summary>
        void Connect()
        {
            client.Connect("127.0.0.1", (ushort)TcpPort);
            Assert.True(WaitFor(() => { lock (connects) return client.IsConnected && connects.Count == 1; }));
            Assert.Equal((int)SocketClient.ConnectError.Conntected, connects[0]);
        }

        [Fact]
        public void EchoesPacketsInOrderAndAnswersTheHeartbeat()
        {
            Connect();
            try
            {
                byte[] logon = SerializationUnit.StructToBytes(new CMD_Plaza.CMD_GP_LogonByAccounts { szAccounts = "player", szPassWord = "123456".ToMySqlEncrypt() });
                client.Send(CMD_Plaza.MDM_GP_LOGON, CMD_Plaza.SUB_GP_LOGON_ACCOUNTS, logon, (ushort)logon.Length);
                client.Send(CMD_Plaza.MDM_GP_LOGON, CMD_Plaza.SUB_GP_LOGON_USERID, new byte[] { 1, 2, 3 }, 3);
                // The payload is 9000 bytes where byte i holds i mod 256, far larger than the
                // other two packets, and it must still arrive intact and third.
                byte[] large = Enumerable.Range(0, 9000).Select(i => (byte)i).ToArray();
                client.Send(1, 3, large, (ushort)large.Length);

                // Packets must come back in send order with their ids, and the answered heartbeat
                // must not show up among them as a packet with main id 0.
                Assert.True(WaitFor(() => { lock (received) return received.Count == 3; }));
                Assert.Equal(Tuple.Create((ushort)1, (ushort)1, logon), received[0], new PacketComparer());
                Assert.Equal(Tuple.Create((ushort)1, (ushort)2, new byte[] { 1, 2, 3 }), received[1], new PacketComparer());
                Assert.Equal(Tuple.Create((ushort)1, (ushort)3, large), received[2], new PacketComparer());
                Assert.True(ServerPrinted("tcp heartbeat answered"));
                Assert.DoesNotContain(received, p => p.Item1 == 0);
            }
            finally
            {
                client.Disconnect();
            }
            // A client-initiated Disconnect is not reported through the close callback, so closes
            // stays empty even though the server logs the close.
            Assert.False(client.IsConnected);
            Assert.True(ServerPrinted("tcp closed"));
            Assert.Empty(closes);
        }

        [Fact]
        public void PacketsSentFromTwoThreadsAllArrive()
        {
            Connect();
            try
            {
                // Two threads send 200 packets each with different sub ids; only the total of 400
                // arrivals is checked, not their interleaving.
                System.Threading.Thread other = new System.Threading.Thread(() => { for (int i = 0; i < 200; i++) client.Send(1, 2, new byte[] { 2 }, 1); });
                other.Start();
                for (int i = 0; i < 200; i++)
                    client.Send(1, 1, new byte[] { 1 }, 1);
                other.Join();
                Assert.True(WaitFor(() => { lock (received) return received.Count == 400; }));
            }
            finally
            {
                client.Disconnect();
            }
        }

        [Fact]
        public void ARefusedPacketOrTheServerClosingEndsTheConnection()
        {
            Connect();
            // With answer false, the echoed packet is refused, and the client must close and
            // report byServer as true.
            answer = false;
            client.Send(1, 2, new byte[] { 9 }, 1);
            Assert.True(WaitFor(() => { lock (closes) return closes.Count == 1; }));
            Assert.True(closes[0]);
            Assert.False(client.IsConnected);

            // Cleared so that Connect checks the callback from the new connection rather than the
            // old one.
            connects.Clear();
            Connect();
            // Two heartbeat answers in the whole server log show that the second connection is
            // live before the server drops it.
            Assert.True(WaitFor(() => { lock (Server.Lines) return Server.Lines.Count(l => l == "tcp heartbeat answered") == 2; }));
            // A close started by the server must also reach the close callback with byServer true.
            Server.CloseClients();
            Assert.True(WaitFor(() => { lock (closes) return closes.Count == 2; }));
            Assert.True(closes[1]);
            client.Disconnect();
        }

        [Fact]
        public void ConnectingWhereNothingListensReportsConnectedNull()
        {
            // The test expects a connect to a port where nothing listens to report ConnectedNull
            // once and to leave the client disconnected.
            client.Connect("127.0.0.1", (ushort)FreePort());
            Assert.True(WaitFor(() => { lock (connects) return connects.Count == 1; }));
            Assert.Equal((int)SocketClient.ConnectError.ConnectedNull, connects[0]);
            Assert.False(client.IsConnected);
            client.Disconnect();
        }

        [Fact]
        public void AConnectThatTimesOutIsReportedOnce()
        {
            // A listener whose backlog is full leaves the next connect pending.
            Socket listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            listener.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            listener.Listen(0);
            IPEndPoint end = (IPEndPoint)listener.LocalEndPoint;
            Socket first = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            first.Connect(end);
            Socket second = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // With the backlog already taken by first and second, the client's own attempt stays
            // pending until it times out.
            second.BeginConnect(end, null, null);
            try
            {
                client.Connect("127.0.0.1", (ushort)end.Port);
                Assert.True(WaitFor(() => { lock (connects) return connects.Count == 1; }));
                Assert.Equal((int)SocketClient.ConnectError.ConntectTimeOut, connects[0]);
                // The sockets are accepted only after the timeout was reported; the 1500 ms sleep
                // then checks that no late completion fires a second connect callback.
                listener.Accept();
                listener.Accept();
                System.Threading.Thread.Sleep(1500);
                Assert.Single(connects);
                Assert.False(client.IsConnected);
            }
            finally
            {
                client.Disconnect();
                listener.Close();
                first.Close();
                second.Close();
            }
        }

        /// <summary>
        /// Byte arrays compare by reference by default, so Equals compares both ids and the payload
        /// contents with SequenceEqual.
        /// </summary>
        class PacketComparer : IEqualityComparer<Tuple<ushort, ushort, byte[]>>
        {
            public bool Equals(Tuple<ushort, ushort, byte[]> x, Tuple<ushort, ushort, byte[]> y)
            {
                return x.Item1 == y.Item1 && x.Item2 == y.Item2 && x.Item3.SequenceEqual(y.Item3);
            }

            public int GetHashCode(Tuple<ushort, ushort, byte[]> p)
            {
                // Hashing only the main id stays consistent with Equals, because tuples that are
                // equal always share that id.
                return p.Item1;
            }
        }
    }
}
