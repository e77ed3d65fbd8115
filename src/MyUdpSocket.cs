/*
 * UDP wrapper for Form1. Connect binds a new socket to the local endpoint and starts a thread that
 * receives datagrams with blocking ReceiveFrom and adds each one to listDataRecv.
 * list_remoteEndPoint is an ordered list of peers: index 0 is the remote endpoint typed at
 * Connect, and other senders are moved to index 1 as their datagrams arrive. sendMsg sends to
 * index 0 and falls back along the list on send errors, waiting up to 3 s for a result. Close
 * returns the list so that Form1 can save it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SP_NET_Tool
{
    public partial class Form1
    {
        public class MyUdpSocket : OtherFunClassBase, IDisposable
        {
            /// <summary>
            /// 本地绑定地址
            /// </summary>
            public IPEndPoint socketEndPoint;
            /// <summary>
            /// The receive thread reads this field on every pass, so a socket replaced by Connect
            /// is used from the next pass on.
            /// </summary>
            private Socket udpSocket;

            /// <summary>
            /// 缓冲区
            /// </summary>
            private byte[] buffer;

            /// <summary>
            /// IP地址
            /// </summary>
            public string ip = "";

            /// <summary>
            /// 端口号
            /// </summary>
            public int port = 15000;

            /// <summary>
            /// UDP的接受线程
            /// </summary>
            Thread receiveThread;

            /// <summary>
            /// Loop flag of ReceiveLoop. Close and Dispose clear it, but a thread blocked in
            /// ReceiveFrom sees the change only after that call returns.
            /// </summary>
            bool isRunning;

            /// <summary>
            /// 最新的错误信息
            /// </summary>
            public string errStr = "";

            /// <summary>
            /// 路径
            /// </summary>
            public string path = "";

            /// <summary>
            /// 错误码文件路径
            /// </summary>
            public string iniErrorCodePath = "";

            /// <summary>
            /// 接收到的数据
            /// </summary>
            public List<classData> listDataRecv = new List<classData>();

            /// <summary>
            /// 接收等待时间
            /// </summary>
            public int recvTimeOut = 20;

            /// <summary>
            /// 初始化
            /// </summary>
            /// <param name="direPath">日志程序路径</param>
            /// <param name="ip">IP地址</param>
            /// <param name="port">端口号</param>
            /// <param name="str_remoteEndPoint">远端地址列表</param>
            public MyUdpSocket(string direPath, string ip, int port, string[] str_remoteEndPoint)
            {
                if (udpSocket != null)
                {
                    udpSocket.Close();
                }
                // Room for the largest datagram, which ReceiveFrom must take whole.
                buffer = new byte[65536];
                this.ip = ip;
                this.port = port;
                // Saved endpoints are put at the front one by one, so they end up in reverse
                // order: ["A", "B"] gives [B, A]. Entries that judgeIPAdressPort rejects are
                // skipped.
                foreach (string item in str_remoteEndPoint)
                {
                    if (judgeIPAdressPort(item, out string ip1, out int port1))
                    {
                        enqueueFirst(new IPEndPoint(IPAddress.Parse(ip1), port1));
                    }
                }
                path = direPath;
                iniErrorCodePath = path + "log.txt";
            }

            #region UDPSocket
            /// <summary>
            /// 远端地址
            /// </summary>
            public List<System.Net.EndPoint> list_remoteEndPoint = new List<System.Net.EndPoint>();

            public bool Connect(string ip, int port, string ip_remote, int port_remote)
            {
                try
                {
                    this.ip = ip;
                    this.port = port;
                    // Each call makes a new socket.
                    udpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    // The typed remote endpoint goes to the front, and is moved there if it is
                    // already listed, so sends try it first.
                    enqueueFirst(new IPEndPoint(IPAddress.Parse(ip_remote), port_remote));
                    socketEndPoint = new IPEndPoint(IPAddress.Parse(ip), port);
                    // Bind throws SocketException when the port is taken or the address is not
                    // local.
                    udpSocket.Bind(socketEndPoint);
                    // A thread is started only when none is running; a running thread goes on with
                    // the new socket, since it reads the field on each pass.
                    if (receiveThread == null || !receiveThread.IsAlive)
                    {
                        receiveThread = new Thread(ReceiveLoop);
                        isRunning = true;
                        receiveThread.Start();
                    }

                    return true;
                }
                catch (SocketException ex)
                {
                    // A socket that could not bind is closed again.
                    udpSocket?.Close();
                    errStr = "套接字错误：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "套接字错误：" + ex.Message, true);
                    return false;
                }
                catch (ObjectDisposedException ex)
                {
                    errStr = "套接字已关闭：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "套接字已关闭：" + ex.Message, true);
                    return false;
                }
                catch (ArgumentNullException ex)
                {
                    errStr = "参数为空：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "参数为空：" + ex.Message, true);
                    return false;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    errStr = "参数超出范围：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "参数超出范围：" + ex.Message, true);
                    return false;
                }
                catch (InvalidOperationException ex)
                {
                    errStr = "操作无效：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "操作无效：" + ex.Message, true);
                    return false;
                }
                catch (Exception ex)
                {
                    errStr = "发生异常：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "发生异常：" + ex.ToString(), true);
                    return false;
                }
            }

            public bool Close(out System.Net.EndPoint[] arr_remoteEndPoint)
            {
                // The endpoints are copied before anything is closed, so they are returned even
                // when closing fails.
                lock (list_remoteEndPoint) arr_remoteEndPoint = list_remoteEndPoint.ToArray();
                try
                {
                    // The flag alone cannot wake a thread blocked in ReceiveFrom, so after 100 ms
                    // the thread is aborted and the socket closed.
                    isRunning = false;
                    Thread.Sleep(100);
                    if (receiveThread != null)
                    {
                        receiveThread.Abort();
                    }
                    udpSocket.Close();
                    return true;
                }
                catch (SocketException ex)
                {
                    errStr = "套接字错误：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "套接字错误：" + ex.Message, true);
                    return false;
                }
                catch (ObjectDisposedException ex)
                {
                    errStr = "套接字已关闭：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "套接字已关闭：" + ex.Message, true);
                    return false;
                }
            }

            /// <summary>
            /// 接受线程
            /// </summary>
            private void ReceiveLoop()
            {
                while (isRunning)
                {
                    try
                    {
                        // A fresh endpoint on each pass, which ReceiveFrom overwrites with the
                        // sender's address.
                        System.Net.EndPoint endPoint = new System.Net.IPEndPoint(IPAddress.Any, 0);
                        // Blocks until a datagram arrives; the buffer is large enough to take the
                        // whole datagram.
                        int bytesRead = udpSocket.ReceiveFrom(buffer, ref endPoint);
                        if (bytesRead > 0)
                        {
                            classData classData = new classData();
                            classData.data = new byte[bytesRead];
                            Array.Copy(buffer, classData.data, bytesRead);
                            // The sender's "ip:port" becomes the source that Form1 shows.
                            classData.source = endPoint.ToString();
                            lock (listDataRecv) listDataRecv.Add(classData);

                            // A sender other than the primary peer is moved to index 1, behind the
                            // primary. Example: [R, A, B] and a datagram from B give [R, B, A].
                            // Locked, as sendMsg and SendCallback read the list meanwhile.
                            lock (list_remoteEndPoint)
                            {
                                // Endpoints are compared by their text, so the same address and
                                // port always match.
                                if (list_remoteEndPoint[0].ToString() != endPoint.ToString())
                                {
                                    enqueue(1, endPoint);
                                }
                            }
                        }
                    }
                    catch (SocketException ex)
                    {
                        // Errors are logged, and the loop goes on with the next ReceiveFrom.
                        errStr = "套接字错误：" + ex.Message;
                        OtherFunClassBase.saveLog(iniErrorCodePath, "套接字错误：" + ex.Message, true);
                    }
                    catch (Exception ex)
                    {
                        errStr = "发生异常：" + ex.Message;
                        OtherFunClassBase.saveLog(iniErrorCodePath, "发生异常：" + ex.Message, true);
                    }
                }
                // The end of the loop closes the socket as well.
                udpSocket.Close();
            }

            /// <summary>
            /// Position in list_remoteEndPoint of the send now in flight; SendCallback advances it
            /// when a send fails.
            /// </summary>
            private int currentIndex = 0;
            /// <summary>
            /// Text of the endpoint whose send completed during this sendMsg call, or "" until one
            /// does.
            /// </summary>
            private string firstSuccessfulEndPoint = "";
            /// <summary>
            /// 发送数据
            /// </summary>
            public bool sendMsg(string Msg, out string remoteEndPoint)
            {
                remoteEndPoint = "";
                // Each call starts again at index 0 with no result.
                currentIndex = 0;
                firstSuccessfulEndPoint = "";

                try
                {
                    if (currentIndex < list_remoteEndPoint.Count)
                    {
                        // ASCII encoding, so characters above 0x7F go out as '?'.
                        byte[] data = Encoding.ASCII.GetBytes(Msg);
                        System.Net.EndPoint ipep;
                        lock (list_remoteEndPoint) ipep = list_remoteEndPoint[currentIndex];
                        // The data array travels as state, so SendCallback can resend the same
                        // bytes to the next endpoint.
                        udpSocket.BeginSendTo(data, 0, data.Length, SocketFlags.None, ipep, new AsyncCallback(SendCallback), data);
                    }
                    long tick_start = DateTime.Now.Ticks;
                    // Waits until a send completes, the list runs out, or 3 s pass. Ticks are 100
                    // ns units, so dividing by 10,000,000 gives seconds.
                    while (currentIndex < list_remoteEndPoint.Count && firstSuccessfulEndPoint == "" && (DateTime.Now.Ticks - tick_start) / 10000000.0 <= 3)
                    {
                        Task.Delay(100);
                    }
                    // The caller gets the endpoint that took the datagram, or "" when none did.
                    remoteEndPoint = firstSuccessfulEndPoint;
                    if (firstSuccessfulEndPoint != "")
                    {
                        return true;
                    }
                    return false;
                }
                catch (SocketException ex)
                {
                    errStr = "套接字错误：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "套接字错误：" + ex.Message, true);
                    return false;
                }
                catch (ObjectDisposedException ex)
                {
                    errStr = "套接字已关闭：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "套接字已关闭：" + ex.Message, true);
                    return false;
                }
                catch (ArgumentNullException ex)
                {
                    errStr = "参数为空：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "参数为空：" + ex.Message, true);
                    return false;
                }
                catch (Exception ex)
                {
                    errStr = ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, ex.ToString(), true);
                    return false;
                }
            }

            /// <summary>
            /// 数据发送回调
            /// </summary>
            /// <param name="result"></param>
            private void SendCallback(IAsyncResult result)
            {
                // A completed EndSendTo only means the datagram was handed to the network stack;
                // UDP gives no notice of delivery. On success the current endpoint is recorded. On
                // failure the next endpoint in the list is tried with the same bytes, until the
                // list ends.
                byte[] data = (byte[])result.AsyncState;
                try
                {
                    udpSocket.EndSendTo(result);
                    lock (list_remoteEndPoint) firstSuccessfulEndPoint = list_remoteEndPoint[currentIndex].ToString();
                }
                catch (Exception)
                {
                    currentIndex++;
                    lock (list_remoteEndPoint)
                    {
                        if (currentIndex < list_remoteEndPoint.Count)
                        {
                            firstSuccessfulEndPoint = "";
                            System.Net.EndPoint ipep = list_remoteEndPoint[currentIndex];
                            udpSocket.BeginSendTo(data, 0, data.Length, SocketFlags.None, ipep, new AsyncCallback(SendCallback), data);
                        }
                    }
                }
            }
            #endregion

            //檢測是否已釋放的值，以檢測冗餘調用
            private bool disposedValue;
            /// <summary>
            /// Dispose
            /// </summary>
            /// <param name="disposing"></param>
            protected virtual void Dispose(bool disposing)
            {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        // Ends ReceiveLoop, which else retries on the disposed socket for ever.
                        isRunning = false;
                        if (udpSocket != null)
                        {
                            udpSocket.Close();
                            udpSocket.Dispose();
                        }
                    }
                    disposedValue = true;
                }
            }

            public void Dispose()
            {
                // 不要更改此代码。清理代码插入上面的 Dispose(bool disposing) 中。
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// 从第一位开始放
            /// </summary>
            /// <param name="item"></param>
            private void enqueueFirst(System.Net.EndPoint item)
            {
                // Contains and Remove use EndPoint equality, which for IPEndPoint compares address
                // and port, so each endpoint appears only once: [A, B, C] with C gives [C, A, B].
                if (list_remoteEndPoint.Contains(item))
                {
                    list_remoteEndPoint.Remove(item);
                }
                list_remoteEndPoint.Insert(0, item);
            }

            /// <summary>
            /// 放在第二位，如果原始队列含有则删除原来
            /// </summary>
            /// <param name="index"></param>
            /// <param name="item"></param>
            private void enqueue(int index, System.Net.EndPoint item)
            {
                // Removes the endpoint by the same equality, then inserts it at the given index.
                if (list_remoteEndPoint.Contains(item))
                {
                    list_remoteEndPoint.Remove(item);
                }
                // Insert at 1 needs at least one element. ReceiveLoop calls this only when the
                // sender differs from element 0, so element 0 stays in place.
                list_remoteEndPoint.Insert(index, item);
            }

            /// <summary>
            /// 删掉指定对象
            /// </summary>
            /// <param name="item"></param>
            private void dequeue(System.Net.EndPoint item)
            {
                if (list_remoteEndPoint.Contains(item))
                {
                    list_remoteEndPoint.Remove(item);
                }
            }
        }
    }
}
