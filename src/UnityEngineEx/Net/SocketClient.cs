/*
 * Runs a TCP client that frames, encrypts and exchanges command packets on background threads.
 * Connect resets the packet cipher and starts a thread that waits up to five seconds for the
 * connection, then starts one receive loop and one send loop that run while bRun is true. Received
 * bytes collect in a shared list, are cut into frames by the header size field, decrypted by
 * mI3778Encrypt and handed to the RecievedFunc handler, except heartbeats, which are echoed
 * through Send. Send encrypts and queues under send_lock for the send loop; any receive error
 * calls Disconnect(true).
 */
using System;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngineEx.Common;
using System.Collections.Generic;
using UnityEngineEx.LogInterface;
using System.Net.NetworkInformation;
using System.IO;
using UnityEngineEx.CMD.lanroren;


namespace UnityEngineEx.Net
{
    /// <summary>
    /// Each receive loop pass creates a new instance, so every BeginReceive fills its own
    /// 10240-byte buffer and the callback gets the socket the read was posted on.
    /// </summary>
    public class SocketState
    {
        public Socket socket;                  // 工作Socket对象
        public byte[] buffer = new byte[10240];    // 接收数据缓冲
    }

    //一个基础的客户端，发送和接收数据采用字节方式
    //发送和接收都采用异步，发送，接收，都用一条循环线程来管理
    //工具与第三方无关，可以作为通用的客户端
    public class SocketClient
    {
        #region 常数
        /// <summary>
        /// Largest frame accepted: header size plus 10240 payload bytes plus 8, the same extra room
        /// Send allocates beyond header and payload; received frames declaring more are rejected.
        /// </summary>
        private readonly int SOCKET_BUFFER = Marshal.SizeOf(new GlobalDef.CMD_Head()) + 10240 + 2 * sizeof(uint);   //网络数据包缓冲区大小
        private readonly int SOCKET_VER = (int)GlobalDef.Deinfe.SOCKET_VER;
        #endregion

        #region 成员变量
        private string mIp;
        private ushort mPort;
        private Socket mSocket;
        #endregion

        #region 回调函数
        private Action<int, SocketClient> mConnected; //连接
        private RecievedFunc mRecieved;    //收到
        /// <summary>
        /// Invoked only from Disconnect and only with true, when the receive path ended the link.
        /// </summary>
        private Action<SocketClient, bool>      mDisconnected; //关闭连接
        #endregion

        #region 同步机制
        //线程同步对象
        private ManualResetEvent connect_event;
        private ManualResetEvent recieve_event;
        /// <summary>
        /// Set by Send after each enqueue; the send loop resets it only after finding the queue
        /// empty under send_lock.
        /// </summary>
        private ManualResetEvent send_event;
        #endregion

        #region 状态
        public enum SockType
        {
            TCP_Normal,
            TCP_LANROREN,
            UDP, 
        }
        public SockType SOCKTYPE
        {
            get;
            private set;
        }
        private bool bRun = false;
        #endregion

        /// <summary>
        /// Only stores callbacks and allocates shared buffers; no socket exists until Connect. ty
        /// defaults to TCP_LANROREN, the only type for which the receive loop posts reads.
        /// </summary>
        public SocketClient(Action<int, SocketClient> connect, RecievedFunc recieve, Action<SocketClient, bool> close, SockType ty = SockType.TCP_LANROREN)
        {
            mSocket = null;
            mIp = "";
            mPort = 0;
            connect_event = new ManualResetEvent(false);
            recieve_event = new ManualResetEvent(false);
            send_event = new ManualResetEvent(false);
            bRun = false;
            buffer = new List<byte>();
            mSendBuffer = new Queue<byte[]>();
            mConnected = connect;
            mRecieved = recieve;
            mDisconnected = close;
            send_lock = new object();
            SOCKTYPE = ty;
            m_dwRecvPacketCount = 0;
        }

        /// <summary>
        /// Becomes true only after both worker threads are started and false as soon as Disconnect
        /// begins.
        /// </summary>
        public bool IsConnected 
        {
            get {  return bRun; }
        }


        //TCP分包粘包缓冲
        List<byte> buffer;

        Queue<byte[]> mSendBuffer;

        object send_lock;

        uint m_dwRecvPacketCount;

        /// <summary>
        /// One cipher state serves both directions and is reset on every Connect, so each side's
        /// encrypt and decrypt calls must run in wire order.
        /// </summary>
        I3778SockEncrypt mI3778Encrypt = new I3778SockEncrypt();

        /// <summary>
        /// Returns at once; the result arrives through the connect callback on another thread. ip
        /// must be a literal IPv4 address, since ConnectThread uses IPAddress.Parse on an
        /// InterNetwork socket.
        /// </summary>
        public void Connect(string ip, ushort port)
        {
            mIp = ip;
            mPort = port;
            connect_event.Reset();
            m_dwRecvPacketCount = 0;
            mI3778Encrypt.Reset();
            //创建一个新的socket
            mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            Thread task = new Thread(ConnectThread);
            task.Start();
        }

        void ConnectThread()
        {
            if (mSocket != null)
            {
                IPAddress ipadd = IPAddress.Parse(mIp);           //转换地址对象
                IPEndPoint ipe = new IPEndPoint(ipadd, mPort);    //设置IPEndPoint
                IAsyncResult asyncResult = mSocket.BeginConnect(ipe, new AsyncCallback(ConnectCallback), mSocket);
                // WaitOne returns false after 5000 ms without completion; true only means the
                // attempt finished, so mSocket.Connected decides whether the loops start.
                bool success = asyncResult.AsyncWaitHandle.WaitOne(5000, true);
                if (!success)
                {
                    mSocket.Close();    //超时: 关闭socket, 迟到的连接不再回调成功或失败
                    if (mConnected != null)
                        mConnected((int)ConnectError.ConntectTimeOut, this);
                }
                else if (mSocket.Connected)
                {
                    // bRun is set before the threads start because both loops exit as soon as it
                    // is false.
                    bRun = true;
                    recieve_event.Reset();
                    trRecieve = new Thread(RecieveThread);
                    trRecieve.Start();

                    send_event.Reset();
                    trSend = new Thread(SendThread);
                    trSend.Start();
                }
            }
        }

        public enum ConnectError
        {
            ConnectedNull = -1,         //socket类型为null
            Conntected    = 0,          //连接成功
            ConntectTimeOut = 1,        //连接超时
        }

        /// <summary>
        /// Runs when BeginConnect completes; success reports Conntected (0), other failures report
        /// ConnectedNull (-1), and ConnectThread then sees the socket unconnected and starts
        /// nothing.
        /// </summary>
        void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                Socket client = (Socket)ar.AsyncState;
                client.EndConnect(ar);
                if (mConnected != null)
                    mConnected((int)ConnectError.Conntected, this);
            }
            catch (ObjectDisposedException)
            {
                //连接超时后socket已关闭, 超时已经回调过
            }
            catch(System.Exception e)
            {
                Debuger.Instance.LogError(e.Message);
                if (mConnected != null)
                    mConnected((int)ConnectError.ConnectedNull, this);
            }
            finally
            {
                connect_event.Set();
            }
        }

        //异步接收线程
        Thread trRecieve;
        /// <summary>
        /// Keeps at most one read outstanding: it posts BeginReceive, blocks on recieve_event until
        /// RecieveCallback's finally sets it, and only then posts the next read.
        /// </summary>
        void RecieveThread()
        {
            try
            {
                while (bRun)
                {
                    recieve_event.Reset();
                    SocketState state = new SocketState();
                    state.socket = mSocket;
                    if (SOCKTYPE == SockType.TCP_LANROREN)
                    {
                        //开始接收数据
                        mSocket.BeginReceive(state.buffer, 0, state.buffer.Length, 0,
                            new AsyncCallback(RecieveCallback), state);
                    }
                    recieve_event.WaitOne();
                }
            }
            catch(Exception e)
            {
                Debuger.Instance.Log(e.ToString());
            }
        }

        // 异步接收回调函数
        void RecieveCallback(IAsyncResult ar)
        {
            try
            {
                // 从回调的参数分离出状态对象
                SocketState state = (SocketState)ar.AsyncState;

                // 调用Socket的RecieveData任务结束函数，获取实际的接收数据字节数
                if (bRun)
                {
                    // A zero-byte read means the peer closed; the throw lands in the catch, which
                    // calls Disconnect(true) so the disconnect callback fires.
                    int bytesRead = state.socket.EndReceive(ar);
                    if (bytesRead <= 0)
                    {
                        throw new System.Exception("服务器断开了此链接");
                    }

                    if (bytesRead > 0)
                    {
                        //字节截取
                        state.buffer.CopyList(buffer, bytesRead, 0);
                        byte[] temp_data = new byte[SOCKET_BUFFER];

                        // Frames are extracted while a whole header is buffered; wDataSize counts
                        // the full encrypted frame, header included. Example: with 150 bytes
                        // buffered and a first frame of 100, that frame is handled and 50 remain;
                        // if the next header declares 100, the loop breaks and waits for the next
                        // read.
                        while (buffer.Count >= Marshal.SizeOf(new GlobalDef.CMD_Head()))
                        {
                            //拷贝出包头
                            GlobalDef.CMD_Head head = SerializationUnit.BytesToStruct<GlobalDef.CMD_Head>(buffer.ToArray(), 0);

                            ushort wInfoSize = head.CmdInfo.wDataSize;
                            // These size and version checks read the still-encrypted header; any
                            // failure throws and ends the connection.
                            if (wInfoSize > SOCKET_BUFFER)
                            {
                                throw new System.Exception("数据包超长");
                            }
                            if (wInfoSize < Marshal.SizeOf(new GlobalDef.CMD_Head()))
                            {
                                throw new System.Exception("数据包非法");
                            }
                            if (head.CmdInfo.cbMessageVer != SOCKET_VER)
                            {
                                throw new System.Exception("数据包版本错误");
                            }
                            if (buffer.Count < wInfoSize)  //可能是网络繁忙出现了余包
                            {
                                Debuger.Instance.Log("有余包 继续接收:" + buffer.Count);
                                break;
                            }

                            // Copying the frame out and then removing it leaves buffer starting at
                            // the next frame boundary.
                            buffer.CopyArr(temp_data, wInfoSize, 0, 0);
                            buffer.RemoveRange(0, wInfoSize);

                            // Decrypts temp_data and returns the plaintext length, which must
                            // still hold a full header.
                            ushort wRealSize = mI3778Encrypt.CrevasseBuf(temp_data, wInfoSize);

                            if (wRealSize < Marshal.SizeOf(new GlobalDef.CMD_Head()))
                            {
                                throw new Exception("数据包长度错误");
                            }
                            // Parsed again from the decrypted bytes; the command IDs come from
                            // this copy, while the first parse only supplied the framing fields.
                            head = SerializationUnit.BytesToStruct<GlobalDef.CMD_Head>(temp_data, 0);
                            m_dwRecvPacketCount++;


                            //去掉包头 每一个包格式 包头加数据包
                            ushort wPacketSize = (ushort)(wRealSize - Marshal.SizeOf(new GlobalDef.CMD_Head()));
                            // Payload length is decrypted length minus header: with an 8-byte
                            // header, a wRealSize of 40 would put 32 payload bytes at the start of
                            // all_data.
                            byte[] all_data = new byte[SOCKET_BUFFER];
                            temp_data.CopyArr(all_data, wPacketSize, Marshal.SizeOf(new GlobalDef.CMD_Head()), 0);

                            GlobalDef.CMD_Command command = head.CommandInfo;
                            // Commands under MDM_KN_COMMAND never reach the handler:
                            // SUB_KN_DETECT_SOCKET is sent straight back with its payload, and any
                            // other subcommand throws and disconnects.
                            if (command.wMainCmdID == (ushort)GlobalDef.Deinfe.MDM_KN_COMMAND)                //网络连接管理系统
                            {
                                //心跳包直接原样返回
                                switch (command.wSubCmdID)
                                {
                                    case (ushort)GlobalDef.Deinfe.SUB_KN_DETECT_SOCKET: Send(command.wMainCmdID, command.wSubCmdID, all_data, wPacketSize); break;
                                    default: throw new Exception("非法命令码");
                                }
                            }
                            else
                            {
                                // A handler returning false drops the connection; with no handler,
                                // frames are decoded and discarded.
                                if (mRecieved != null)
                                {
                                    //收到包，处理
                                    if (!mRecieved(command, all_data, wPacketSize))
                                    {
                                        throw new System.Exception("命令处理失败：主命令|" + command.wMainCmdID + "子命令|" + command.wSubCmdID);
                                    }
                                }
                            }  
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                
                Debuger.Instance.Log(ex.ToString());
                // Any framing, decryption or handler error ends the link as a server-side
                // disconnect, which also clears the partial bytes in buffer.
                Disconnect(true);
            }
            finally
            {
                // Always releases RecieveThread so it posts the next read or sees bRun false and
                // exits.
                recieve_event.Set();
            }
        }


        /// <summary>
        /// Clears bRun first so both loops stop, aborts their threads, shuts down and closes the
        /// socket and nulls mSocket. mDisconnected fires only when byServer is true, so a locally
        /// requested Disconnect() raises no callback; exceptions here are logged and swallowed.
        /// </summary>
        public void Disconnect(bool byServer = false)
        {
            try
            {
                Debuger.Instance.LogWarning("断开链接了");
                bRun = false;
                buffer.Clear();
                if (mSocket != null)
                {
                    if (trRecieve != null && trRecieve.IsAlive)
                    {
                        trRecieve.Abort();
                    }

                    if (trSend != null && trSend.IsAlive)
                    {
                        trSend.Abort();
                    }

                    if (mSocket.Connected)
                    {
                        mSocket.Shutdown(SocketShutdown.Both);
                    }
                    mSocket.Close();
                    mSocket = null;
                    if (mDisconnected != null)
                    {
                        if (byServer)
                        {
                            mDisconnected(this, byServer);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Debuger.Instance.LogError("Disconnect>>>" + e.Message);
            }
        }

        /// <summary>
        /// buffer holds the payload without its header and wDataSize its length; returning false
        /// drops the connection.
        /// </summary>
        public delegate bool RecievedFunc(GlobalDef.CMD_Command cmd,byte[] buffer,ushort wDataSize);

        //发送
        public void Send(ushort wMainCmd, ushort wSubCmd, byte[] data, ushort dataSize)
        {
            //打印输出
            PrintByte(data, dataSize);

            // Holds header, payload and 2*sizeof(uint) more bytes; EncryptBuf gets the plaintext
            // length and this capacity and returns how many bytes to send.
            byte[] allData = new byte[Marshal.SizeOf(new GlobalDef.CMD_Head()) + dataSize + sizeof(uint) * 2];
            GlobalDef.CMD_Head head = new GlobalDef.CMD_Head();
            head.CommandInfo.wMainCmdID = wMainCmd;
            head.CommandInfo.wSubCmdID = wSubCmd;
            // Only the two command IDs are set before serialization; other header fields keep
            // their default values at this point.
            byte[] headData = SerializationUnit.StructToBytes(head);
            headData.CopyTo(allData, 0);
            // A dataSize of 0 builds a header-only frame and leaves data untouched.
            if (dataSize > 0)
            {
                Buffer.BlockCopy(data, 0, allData, Marshal.SizeOf(new GlobalDef.CMD_Head()), dataSize);
            }
            
            //加密和入队在同一个锁里, 密钥顺序与发送顺序一致 (心跳回复在接收线程发送)
            lock (send_lock)
            {
                ushort wRealSize = mI3778Encrypt.EncryptBuf(allData, (ushort)(Marshal.SizeOf(new GlobalDef.CMD_Head()) + dataSize), (ushort)allData.Length);
                byte[] real_data = new byte[wRealSize];
                Array.Copy(allData, real_data, wRealSize);
                mSendBuffer.Enqueue(real_data);
            }
            // Send does not check bRun, so frames queued before the send loop starts go out on its
            // first pass, when it finds Count > 0.
            send_event.Set();
        }

        //发送线程
        Thread trSend;
        /// <summary>
        /// Sends one queued frame per pass and then waits on send_event, which stays set while
        /// frames remain, so a backlog drains without blocking.
        /// </summary>
        void SendThread()
        {
            while (bRun)
            {
                if (mSendBuffer.Count > 0)
                {
                    lock (send_lock)
                    {
                        byte[] temp_buffer = mSendBuffer.Dequeue();
                        // Only starts the send; completion is handled by SendCallback and the loop
                        // does not wait for it.
                        mSocket.BeginSend(temp_buffer, 0, temp_buffer.Length, 0, new AsyncCallback(SendCallback), mSocket);
                    }
                }
                else
                {
                    //在锁里再查一次, Send入队后的Set不会被Reset吞掉
                    lock (send_lock)
                    {
                        if (mSendBuffer.Count == 0)
                            send_event.Reset();
                    }
                }
                send_event.WaitOne();
            }
        }


        //发送回调函数
        public static void SendCallback(IAsyncResult asyn)
        {
            try
            {
                Socket client = (Socket)asyn.AsyncState;
                client.EndSend(asyn);
            }
            catch (System.Exception e)
            {
                Debuger.Instance.LogError("SendCallback>>>" + e.Message);
            }
        }

        void PrintByte(byte[] allData, int size)
        {
        }
    }
}
