/*
 * TCP server wrapper for Form1. Connect binds and listens, and an accept chain then takes in
 * clients: each accepted socket gets a ClientState with its own buffer and an asynchronous receive
 * chain that adds entries to listDataRecv. ClientConnected and ClientDisConnected are raised on
 * socket threads as clients come and go. sendMsg sends each message to every connected client.
 * Close cancels the two token sources that the callbacks check, then closes the listener and the
 * client sockets.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SP_NET_Tool
{
    public partial class Form1
    {
        public class MyTcpServer : OtherFunClassBase, IDisposable
        {

            /// <summary>
            /// 实例
            /// </summary>
            private Socket server;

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
            /// 数据接收委托
            /// </summary>
            /// <param name="data"></param>
            public delegate void DataReceivedCallback(byte[] data);

            /// <summary>
            /// 数据接收事件
            /// </summary>
            public event DataReceivedCallback OnDataReceived;

            /// <summary>
            /// 最新的错误信息
            /// </summary>
            public string errStr = "";

            /// <summary>
            /// 程序路径
            /// </summary>
            public string path = "";

            /// <summary>
            /// 错误路径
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
            /// 接收数据的CancellationTokenSource
            /// </summary>
            private CancellationTokenSource cancellationTokenSource_recv;
            /// <summary>
            /// 接收数据的CancellationToken
            /// </summary>
            private CancellationToken cancellationToken_recv;

            /// <summary>
            /// Token for the accept chain. AcceptCallback checks it, so the accept that Close
            /// completes takes in no client and starts no new accept.
            /// </summary>
            private CancellationTokenSource cancellationTokenSource_acce;
            private CancellationToken cancellationToken_acce;

            /// <summary>
            /// 客户端连接委托
            /// </summary>
            public event Action<string> ClientConnected;

            /// <summary>
            /// 客户端断开委托
            /// </summary>
            public event Action<string> ClientDisConnected;

            /// <summary>
            /// Clients now connected. Connect replaces the list, AcceptCallback adds to it, and the
            /// receive path and sendMsg remove from it.
            /// </summary>
            private List<ClientState> clientSockets = new List<ClientState>();

            /// <summary>
            /// 初始化
            /// </summary>
            /// <param name="direPath">日志程序路径</param>
            /// <param name="ip">IP地址</param>
            /// <param name="port">端口号</param>
            public MyTcpServer(string direPath, string ip, int port = 15000)
            {
                if (server != null)
                {
                    server.Close();
                }
                buffer = new byte[1024];
                // Stores the address, port and log path; no socket exists until Connect.
                this.ip = ip;
                this.port = port;
                path = direPath;
                iniErrorCodePath = path + "log.txt";
            }

            #region "server"
            /// <summary>
            /// 建立连接
            /// </summary>
            /// <param name="ip"></param>
            public bool Connect(string ip, int port = 15000)
            {
                try
                {
                    this.ip = ip;
                    this.port = port;
                    // Each Connect makes a new listening socket; the one from a previous session
                    // is not reused.
                    server = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, false); // 禁用KeepAlive

                    IPAddress ipAddress = IPAddress.Parse(ip);
                    IPEndPoint localEndPoint = new IPEndPoint(ipAddress, port);

                    // Bind throws SocketException when the address is not local or the port is in
                    // use, and Connect then returns false.
                    server.Bind(localEndPoint);
                    // Up to 10 pending connections may wait in the backlog for accept.
                    server.Listen(10);

                    // New token sources on each start, because those from the previous Close are
                    // already cancelled and would stop the new callbacks at once.
                    cancellationTokenSource_recv = new CancellationTokenSource();
                    cancellationToken_recv = cancellationTokenSource_recv.Token;
                    cancellationTokenSource_acce = new CancellationTokenSource();
                    cancellationToken_acce = cancellationTokenSource_acce.Token;

                    // Sockets left from an earlier session are closed, and the list is replaced.
                    foreach (ClientState clientState in clientSockets)
                    {
                        if (clientState.ClientSocket.Connected)
                            clientState.ClientSocket.Close();
                        clientState.ClientSocket.Dispose();
                    }
                    clientSockets = new List<ClientState>();

                    // The listener is passed as state, so the callback ends the accept on the same
                    // socket that began it.
                    server.BeginAccept(new AsyncCallback(AcceptCallback), server);
                    return true;
                }
                catch (SocketException ex)
                {
                    // A socket that could not bind or listen is closed again.
                    server?.Close();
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

            /// <summary>
            /// 客户端连接回调
            /// </summary>
            /// <param name="ar"></param>
            private void AcceptCallback(IAsyncResult ar)
            {
                // A cancelled accept, which is the one Close completes, is ignored, and no new
                // accept is issued, so the chain ends.
                if (cancellationToken_acce.IsCancellationRequested)
                {
                    // 主动取消了监听
                }
                else
                {
                    if (server != null)
                    {
                        Socket listener = (Socket)ar.AsyncState;
                        try
                        {
                            Socket clientSocket = listener.EndAccept(ar);

                            // ClientState reads the remote endpoint here, while the socket can
                            // still report it.
                            ClientState clientState = new ClientState(clientSocket);
                            clientSockets.Add(clientState);

                            // The client's receive chain starts before the next accept is issued,
                            // and ClientConnected is raised last with the stored "ip:port".
                            clientSocket.BeginReceive(clientState.Buffer, 0, clientState.Buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), clientState);
                            HandleClientComm(clientSocket);

                            listener.BeginAccept(new AsyncCallback(AcceptCallback), listener);

                            OnClientConnected(clientState.RemoteEndPoint);
                        }
                        catch (SocketException ex)
                        {
                            // A connection that failed or reset before it was taken in is dropped,
                            // and the next accept is issued.
                            errStr = "套接字错误：" + ex.Message;
                            OtherFunClassBase.saveLog(iniErrorCodePath, "套接字错误：" + ex.Message, true);
                            listener.BeginAccept(new AsyncCallback(AcceptCallback), listener);
                        }
                    }
                }
            }

            /// <summary>
            /// 数据接收回调
            /// </summary>
            /// <param name="ar"></param>
            private void ReceiveCallback(IAsyncResult ar)
            {
                // The ClientState given to BeginReceive comes back as state, so each client's
                // chain works on its own socket and buffer.
                ClientState clientState = (ClientState)ar.AsyncState;
                try
                {
                    // Receives that Close completes return here, because the token is cancelled
                    // before the sockets are closed.
                    if (cancellationToken_recv.IsCancellationRequested)
                    {
                        // 主动取消了接收
                        return;
                    }
                    // 检查服务器状态
                    if (server == null)
                    {
                        errStr = "服务器未启动";
                        return;
                    }
                    int bytesRead = clientState.ClientSocket.EndReceive(ar);
                    if (bytesRead > 0)
                    {
                        classData classData = new classData();
                        classData.data = new byte[bytesRead];
                        Array.Copy(clientState.Buffer, classData.data, bytesRead);
                        // The source is the client's "ip:port" stored at accept.
                        classData.source = clientState.RemoteEndPoint;

                        // Other clients' callbacks and Form1's display thread use the list too.
                        lock (listDataRecv) listDataRecv.Add(classData);
                        if (server == null)
                        {
                            errStr = "服务器未启动";
                            return;
                        }
                        // The next receive for this client reuses its buffer; the bytes just read
                        // were already copied out.
                        clientState.ClientSocket.BeginReceive(clientState.Buffer, 0, clientState.Buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), clientState);
                    }
                    // TCP连接已完成
                    else
                    {
                        // Zero bytes means the client has closed. The event gets the endpoint text
                        // read from the socket, then the client is removed and its socket is
                        // closed and disposed.
                        Console.WriteLine("Client disconnected.");
                        if (ClientDisConnected != null)
                            ClientDisConnected(clientState.ClientSocket.RemoteEndPoint.ToString());
                        clientSockets.Remove(clientState);
                        clientState.ClientSocket.Close();
                        clientState.ClientSocket.Dispose();
                    }
                }
                catch (SocketException ex)
                {
                    // After an error such as a reset client, the client is removed and
                    // ClientDisConnected gets the stored endpoint, since the socket may no longer
                    // report one.
                    clientSockets.Remove(clientState);
                    Console.WriteLine("Client disconnected.");
                    if (ClientDisConnected != null)
                        ClientDisConnected(clientState.RemoteEndPoint);
                    clientState.ClientSocket.Close();
                    errStr = "套接字错误：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "套接字错误：" + ex.Message, true);
                }
                catch (ObjectDisposedException ex)
                {
                    Console.WriteLine("Client disconnected.");
                    if (ClientDisConnected != null)
                        ClientDisConnected(clientState.RemoteEndPoint);
                    clientSockets.Remove(clientState);
                    errStr = "套接字已关闭：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "套接字已关闭：" + ex.Message, true);
                }
                catch (ArgumentNullException ex)
                {
                    Console.WriteLine("Client disconnected.");
                    if (ClientDisConnected != null)
                        ClientDisConnected(clientState.RemoteEndPoint);
                    clientSockets.Remove(clientState);
                    errStr = "参数为空：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "参数为空：" + ex.Message, true);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    Console.WriteLine("Client disconnected.");
                    if (ClientDisConnected != null)
                        ClientDisConnected(clientState.RemoteEndPoint);
                    clientSockets.Remove(clientState);
                    errStr = "参数超出范围：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "参数超出范围：" + ex.Message, true);
                }
                catch (InvalidOperationException ex)
                {
                    Console.WriteLine("Client disconnected.");
                    if (ClientDisConnected != null)
                        ClientDisConnected(clientState.RemoteEndPoint);
                    clientSockets.Remove(clientState);
                    errStr = "操作无效：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "操作无效：" + ex.Message, true);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Client disconnected.");
                    if (ClientDisConnected != null)
                        ClientDisConnected(clientState.RemoteEndPoint);
                    clientSockets.Remove(clientState);
                    errStr = "发生异常：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "发生异常：" + ex.ToString(), true);
                }
            }

            /// <summary>
            /// Holds one client's socket, its receive buffer and its endpoint text.
            /// </summary>
            private class ClientState
            {
                public Socket ClientSocket { get; set; }
                public byte[] Buffer { get; set; }
                /// <summary>
                /// Read at the accept, as a closed or reset socket throws when asked for it.
                /// </summary>
                public string RemoteEndPoint { get; set; }

                public ClientState(Socket clientSocket)
                {
                    ClientSocket = clientSocket;
                    RemoteEndPoint = clientSocket.RemoteEndPoint.ToString();
                    // 1024 bytes per client, so each entry holds at most that much, and longer
                    // data arrives as several entries.
                    Buffer = new byte[1024];
                }
            }

            /// <summary>
            /// 客户端连接数据回调
            /// </summary>
            /// <param name="tcpClient"></param>
            private void HandleClientComm(Socket tcpClient)
            {
            }

            /// <summary>
            /// Raised on the accept callback's thread; Form1's handler passes it on to the UI
            /// thread.
            /// </summary>
            private void OnClientConnected(string clientInfo)
            {

                ClientConnected?.Invoke(clientInfo);
            }

            /// <summary>
            /// 关闭tcp
            /// </summary>
            public bool Close()
            {
                try
                {
                    // Tokens are cancelled before the socket is closed, so the callbacks that the
                    // close completes see the cancellation.
                    // The token sources are made by Connect, so they are missing before it.
                    cancellationTokenSource_recv?.Cancel();
                    cancellationTokenSource_acce?.Cancel();
                    if (server != null)
                    {
                        server.Close();
                    }
                    // Clients still connected are closed with the server.
                    foreach (ClientState clientState in clientSockets.ToArray())
                    {
                        // Closing each client ends its pending receive, which sees the cancelled
                        // token and returns.
                        clientState.ClientSocket.Close();
                    }

                    // Clients are not removed from the list here; Connect replaces the list at the
                    // next start.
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
            #endregion

            /// <summary>
            /// 发送数据
            /// </summary>
            public bool sendMsg(string Msg)
            {
                try
                {
                    // 移除已断开的客户端
                    for (int i = clientSockets.Count - 1; i >= 0; i--)
                    {
                        // The list is walked from the end, so RemoveAt does not shift entries
                        // still to be checked. Connected reflects the last I/O, so a client that
                        // left quietly stays in the list until a send to it fails.
                        if (!clientSockets[i].ClientSocket.Connected)
                        {
                            clientSockets.RemoveAt(i);
                        }
                    }

                    // 发送数据到客户端
                    byte[] data = Encoding.ASCII.GetBytes(Msg);
                    // Data is ASCII-encoded, so characters above 0x7F become '?'. It goes to each
                    // client in turn with a blocking Send; an exception ends the loop, and later
                    // clients get nothing for this message.
                    // A copy, as clients come and go on I/O threads meanwhile.
                    foreach (ClientState clientState in clientSockets.ToArray())
                    {
                        // A blocking send on the caller's thread, the UI thread in Form1.
                        clientState.ClientSocket.Send(data);
                    }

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


            //检测是否已释放的值，以检测冗余调用
            private bool disposedValue;
            /// <summary>
            /// Dispose
            /// </summary>
            /// <param name="disposing"></param>
            protected virtual void Dispose(bool disposing)
            {
                // Runs once and uses the same cancel-then-close order as Close; the list is
                // cleared only when a listener exists.
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        cancellationTokenSource_recv?.Cancel();
                        cancellationTokenSource_acce?.Cancel();
                        if (server != null)
                        {
                            server.Close();
                            server.Dispose();
                            listDataRecv.Clear();
                        }
                        foreach (ClientState clientState in clientSockets.ToArray())
                        {
                            clientState.ClientSocket.Close();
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
        }
    }
}
