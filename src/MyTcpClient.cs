/*
 * TCP client wrapper for Form1. Connect builds a new socket on each call, connects it with a
 * blocking call and starts an asynchronous receive chain. Each completed receive copies its bytes
 * into a classData entry in listDataRecv and starts the next receive on the same 1024-byte buffer.
 * A receive of zero bytes ends the chain. Failures set errStr and are logged to log.txt under the
 * given directory; Connect, Close and sendMsg return false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SP_NET_Tool
{
    public partial class Form1
    {
        public class MyTcpClient : OtherFunClassBase, IDisposable
        {
            /// <summary>
            /// 实例
            /// </summary>
            public Socket client;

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
            /// 是否已打开
            /// </summary>
            public bool isOpen
            {
                // Socket.Connected reports the state as of the last I/O operation, so a peer that
                // has gone away can still read as open; Form1.CheckConnection polls the socket to
                // find that case.
                get
                {
                    if (client != null)
                        return client.Connected;
                    else
                        return false;
                }
            }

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
            public MyTcpClient(string direPath, string ip, int port = 15000)
            {
                if (client != null && isOpen)
                {
                    client.Close();
                }
                // The buffer is shared by every receive of this client, so each entry holds at
                // most 1024 bytes, and a larger message arrives as several entries.
                buffer = new byte[1024];
                this.ip = ip;
                this.port = port;
                path = direPath;
                iniErrorCodePath = path + "log.txt";
            }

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
                    // Each call makes a new socket; a previous socket on this wrapper is not
                    // reused.
                    client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, false); // 禁用KeepAlive

                    // IPAddress.Parse throws FormatException on a malformed address, and the last
                    // catch turns that into false.
                    IPAddress ipAddress = IPAddress.Parse(ip);
                    IPEndPoint remoteEP = new IPEndPoint(ipAddress, port);
                    // A blocking connect on the caller's thread, which in Form1 is the UI thread.
                    client.Connect(remoteEP);
                    // Receiving starts only after the connect has succeeded.
                    ReceiveData();
                    return true;
                }
                catch (SocketException ex)
                {
                    // A socket that could not connect is closed again.
                    client?.Close();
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
            /// 启动异步接收数据
            /// </summary>
            public void ReceiveData()
            {
                // Posts one receive into the shared buffer; ReceiveCallback issues each following
                // one.
                client.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), null);
            }

            /// <summary>
            /// 接收数据回调函数
            /// </summary>
            /// <param name="ar"></param>
            private void ReceiveCallback(IAsyncResult ar)
            {
                try
                {
                    // 检查连接状态
                    if (client == null || !client.Connected)
                    {
                        // A receive that Close completed arrives here with Connected false, and
                        // the chain stops at this check.
                        errStr = "连接已断开";
                        return;
                    }

                    // Zero bytes means the peer has closed its side; no further receive is started
                    // then, and the chain ends.
                    int bytesRead = client.EndReceive(ar);
                    if (bytesRead > 0)
                    {
                        classData classData = new classData();
                        classData.data = new byte[bytesRead];
                        Array.Copy(buffer, classData.data, bytesRead);
                        // The sender's "ip:port" becomes the source that Form1 shows.
                        classData.source = client.RemoteEndPoint.ToString();
                        if (client == null || !client.Connected)
                        {
                            errStr = "连接已断开";
                            return;
                        }
                        // Added to the list, and then the next receive starts on the same buffer.
                        // Locked, as Form1's display thread uses the list too.
                        lock (listDataRecv) listDataRecv.Add(classData);
                        // 继续接收数据
                        client.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), null);
                    }
                }
                catch (SocketException ex)
                {
                    // Any exception ends the receive chain with only an error text and a log
                    // entry.
                    errStr = "套接字错误：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "套接字错误：" + ex.Message, true);
                }
                catch (ObjectDisposedException ex)
                {
                    errStr = "套接字已关闭：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "套接字已关闭：" + ex.Message, true);
                }
                catch (ArgumentNullException ex)
                {
                    errStr = "参数为空：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "参数为空：" + ex.Message, true);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    errStr = "参数超出范围：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "参数超出范围：" + ex.Message, true);
                }
                catch (InvalidOperationException ex)
                {
                    errStr = "操作无效：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "操作无效：" + ex.Message, true);
                }
                catch (Exception ex)
                {
                    errStr = "发生异常：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "发生异常：" + ex.ToString(), true);
                }
            }

            /// <summary>
            /// 关闭连接
            /// </summary>
            public bool Close()
            {
                try
                {
                    // Shutdown throws on a socket that is not connected; Close then returns false,
                    // and the socket is closed in the catch.
                    client.Shutdown(SocketShutdown.Both);
                    client.Close();
                    return true;
                }
                catch (SocketException ex)
                {
                    client.Close();
                    errStr = "套接字错误：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "套接字错误：" + ex.Message, true);
                    return false;
                }
                catch (ObjectDisposedException ex)
                {
                    // A second Close lands here, because Shutdown on a closed socket throws
                    // ObjectDisposedException.
                    errStr = "套接字已关闭：" + ex.Message;
                    OtherFunClassBase.saveLog(iniErrorCodePath, "套接字已关闭：" + ex.Message, true);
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
            /// 发送数据
            /// </summary>
            public bool sendMsg(string Msg)
            {
                try
                {
                    // UTF-8, unlike MyTcpServer and MyUdpSocket, which use ASCII. A char above
                    // 0x7F from HEX mode, such as 0xE4, goes out as the two bytes C3 A4.
                    byte[] data = Encoding.UTF8.GetBytes(Msg);
                    // A blocking send on the caller's thread.
                    client.Send(data);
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
                // Runs once; later calls do nothing.
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        listDataRecv.Clear();
                        if (client != null && client.Connected)
                        {
                            client.Close();
                        }
                        if (client != null)
                        {
                            client.Dispose();
                        }
                    }
                    disposedValue = true;
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
