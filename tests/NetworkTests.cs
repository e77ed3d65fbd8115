/*
 * Runs the whole program and checks each network transport over loopback sockets. Connection type
 * 1 is a TCP client, type 2 a TCP server and type 3 UDP. Each test builds an App, which starts
 * Program.Main on its own UI thread, then fills controls and reads back label_state, tb_recv and
 * the counter panels while the test holds the far socket. Tests run one at a time because the
 * assembly disables parallelization. That matters because log.txt and UdpRemoteEndPoint.txt are
 * shared files in the working directory, and the tests that create them delete them again.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace SP_NET_Tool.Tests
{
    public class NetworkTests
    {
        static readonly IPAddress Loopback = IPAddress.Loopback;

        [Fact]
        public void TcpClientConnectsSendsReceivesAndCloses()
        {
            using (var app = new App())
            {
                // Link listens on an ephemeral port, connects the program to it and returns the
                // accepted socket, so peer's local port is the port the program dialed.
                Socket peer = app.Link();
                int port = ((IPEndPoint)peer.LocalEndPoint).Port;
                // A successful connect puts the IP followed by 连接成功 in the status label and
                // colours it green.
                Assert.Equal("127.0.0.1连接成功", app.Text("label_state"));
                Assert.Equal(System.Drawing.Color.Green, app.Do(() => app.Get<Control>("label_state").ForeColor));

                app.Set("tb_send", "hello 你好");
                app.Click("btn_send");
                // Reads exactly the UTF-8 byte count, 12 here: 6 bytes for "hello " plus 3 for
                // each Chinese character. This proves the text goes out as UTF-8.
                Assert.Equal("hello 你好", App.Read(peer, Encoding.UTF8.GetByteCount("hello 你好")));
                // The send entry puts spaces around the colon, unlike the receive entry below.
                Assert.Contains("Send To 127.0.0.1 : " + port, app.Text("tb_recv"));

                peer.Send(Encoding.UTF8.GetBytes("world"));
                // Receiving is asynchronous, so the test polls; the entry is the header, a
                // newline, then the data.
                Assert.True(app.WaitFor(() => app.Text("tb_recv").Contains("Recv From 127.0.0.1:" + port + " \nworld")), app.Text("tb_recv"));
                // panel_rxtx reads received/sent message counts, and panel_rx holds the received
                // byte count, 5 for world.
                Assert.Equal("1/1", app.Text("panel_rxtx"));
                Assert.Equal("RX:5", app.Text("panel_rx"));

                app.Click("btn_discon");
                Assert.Equal("127.0.0.1关闭成功", app.Text("label_state"));
                // After disconnect the peer sees an orderly close, so Receive returns 0 bytes.
                Assert.Equal(0, peer.Receive(new byte[1]));
            }
        }
    
        [Fact]
        public void TcpClientReconnectsWhenTheServerDropsItAndGivesUpAfterTheLastTry()
        {
            // The listener outlives the App so the test can drop the program's connection and
            // accept its retry.
            var listener = new TcpListener(Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            using (var app = new App())
            {
                app.Connect(1, "127.0.0.1", port.ToString());
                // Accepting and closing at once makes the program see the server leave.
                listener.AcceptSocket().Close();
                Assert.True(app.WaitFor(() => app.Text("tb_recv").Contains("Server端断开连接，5秒后将重新连接...")), app.Text("tb_recv"));
                // The retry comes after the 5 second wait, inside WaitFor's default 15 seconds,
                // and it succeeds because the listener is still up.
                Assert.True(app.WaitFor(() => app.Text("tb_recv").Contains("第1次重新连接...") && app.Text("label_state") == "127.0.0.1连接成功"), app.Text("tb_recv"));
                Socket second = listener.AcceptSocket();
                // Once reconnected, the reconnect timer is stopped.
                Assert.False(app.Do(() => app.Get<Timer>("timer_reconnect").Enabled));

                // With no server left, each try fails until reconnectMaxCount tries are spent.
                app.Do(() => typeof(Form1).GetField("reconnectMaxCount", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(app.Form, 0));
                // The listener is stopped before second is closed, so every retry finds nothing to
                // connect to.
                listener.Stop();
                second.Close();
                // Splitting into 3 pieces means 2 occurrences: one from the first drop and one
                // from this one, so the try count restarted at 1.
                Assert.True(app.WaitFor(() => app.Text("tb_recv").Split(new[] { "第1次重新连接..." }, StringSplitOptions.None).Length == 3, 20000), app.Text("tb_recv"));
                Assert.True(app.WaitFor(() => !app.Get<Timer>("timer_reconnect").Enabled, 10000));
                // With the limit at 0, no second try follows, the timer ends and the 连接 button is
                // enabled again.
                Assert.DoesNotContain("第2次重新连接...", app.Text("tb_recv"));
                Assert.True(app.Do(() => app.Get<Control>("btn_con").Enabled));
            }
        }
    
        [Fact]
        public void TcpServerListensTalksToItsClientsAndStops()
        {
            // FreePort binds port 0 to learn an unused port and releases it, so the program can
            // listen there.
            int port = App.FreePort();
            using (var app = new App())
            {
                app.Connect(2, "127.0.0.1", port.ToString());
                Assert.Equal("127.0.0.1连接成功", app.Text("label_state"));

                Socket client = Client(app, port);
                // The client's local ip:port is how the program names it in its 在线, 离线 and Recv
                // From entries.
                string me = client.LocalEndPoint.ToString();

                client.Send(Encoding.UTF8.GetBytes("ping"));
                Assert.True(app.WaitFor(() => app.Text("tb_recv").Contains("Recv From " + me + " \nping")), app.Text("tb_recv"));

                app.Set("tb_send", "pong");
                app.Click("btn_send");
                Assert.Equal("pong", App.Read(client, 4));
                // A server send is logged as Send To Client rather than as one address.
                Assert.Contains("Send To Client", app.Text("tb_recv"));

                client.Close();
                Assert.True(app.WaitFor(() => app.Text("tb_recv").Contains(me + " 离线")), app.Text("tb_recv"));

                // A client that resets is reported offline too, and the server goes on.
                Socket reset = Client(app, port);
                string gone = reset.LocalEndPoint.ToString();
                // Linger on with a 0 timeout makes Close send a reset instead of an orderly close.
                reset.LingerState = new LingerOption(true, 0);
                reset.Close();
                Assert.True(app.WaitFor(() => app.Text("tb_recv").Contains(gone + " 离线")), app.Text("tb_recv"));

                // Stopping drops the clients still connected, and a restart serves new ones.
                Socket kept = Client(app, port);
                app.Click("btn_discon");
                Assert.Equal("127.0.0.1关闭成功", app.Text("label_state"));
                kept.ReceiveTimeout = 10000;
                // Stopping the server closes the clients it still holds, so kept reads 0 bytes.
                Assert.Equal(0, kept.Receive(new byte[1]));
                // With no listener left, a fresh connect is refused.
                Assert.Throws<SocketException>(() => new TcpClient().Connect(Loopback, port));
                // The IP and port boxes still hold their values, so 连接 restarts the same server,
                // and Client proves it serves again.
                app.Click("btn_con");
                Client(app, port);
            }
        }

        /// <summary>
        /// Connects a client to the program's server and waits until the program reports it online.
        /// </summary>
        static Socket Client(App app, int port)
        {
            var client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            client.Connect(Loopback, port);
            string me = client.LocalEndPoint.ToString();
            // Waiting for the program's own 在线 entry ensures it has accepted the client before the
            // caller sends.
            Assert.True(app.WaitFor(() => app.Text("tb_recv").Contains(me + " 在线")), app.Text("tb_recv"));
            return client;
        }

        [Fact]
        public void UdpSendsReceivesAndKeepsItsPeersForTheNextStart()
        {
            int local = App.FreePort();
            // remote is the configured target; other is a second sender that the program was never
            // told about.
            var remote = new UdpClient(new IPEndPoint(Loopback, 0));
            var other = new UdpClient(new IPEndPoint(Loopback, 0));
            string remoteText = remote.Client.LocalEndPoint.ToString(), otherText = other.Client.LocalEndPoint.ToString();
            try
            {
                using (var app = new App())
                {
                    // For UDP the IP box takes the local ip:port and the port box the remote
                    // ip:port.
                    app.Connect(3, "127.0.0.1:" + local, remoteText);
                    Assert.Equal("127.0.0.1连接成功", app.Text("label_state"));

                    app.Set("tb_send", "hi");
                    app.Click("btn_send");
                    IPEndPoint from = null;
                    remote.Client.ReceiveTimeout = 10000;
                    Assert.Equal("hi", Encoding.UTF8.GetString(remote.Receive(ref from)));
                    // The datagram's source port is the program's local port, so the program sends
                    // from the socket it bound.
                    Assert.Equal(local, from.Port);
                    Assert.Contains("Send To " + remoteText, app.Text("tb_recv"));

                    // The datagram from other is still shown, and other's endpoint joins the peer
                    // list, as the file check below proves.
                    other.Send(Encoding.UTF8.GetBytes("yo"), 2, new IPEndPoint(Loopback, local));
                    Assert.True(app.WaitFor(() => app.Text("tb_recv").Contains("Recv From " + otherText + " \nyo")), app.Text("tb_recv"));

                    app.Click("btn_discon");
                    Assert.Equal("127.0.0.1关闭成功", app.Text("label_state"));
                    // Stopping writes the remote endpoints to the working directory, joined by \n
                    // with no trailing newline, in the order they were met.
                    Assert.Equal(remoteText + "\n" + otherText, File.ReadAllText("UdpRemoteEndPoint.txt"));
                }
                using (var app = new App())
                {
                    // A new App loads that file back into its UdpRemoteEndPoint list in the same
                    // order.
                    Assert.Equal(new[] { remoteText, otherText }, app.Get<System.Collections.Generic.List<string>>("UdpRemoteEndPoint"));
                }

                // Disposed while it receives, the socket stops its receive thread too.
                var udp = new Form1.MyUdpSocket("", "127.0.0.1", local, new string[0]);
                // Connect returns true once bound, and receiveThread is read before Dispose so the
                // test can join it afterwards.
                Assert.True(udp.Connect("127.0.0.1", local, "127.0.0.1", 9));
                var receiving = (System.Threading.Thread)typeof(Form1.MyUdpSocket).GetField("receiveThread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(udp);
                udp.Dispose();
                Assert.True(receiving.Join(5000));
            }
            finally
            {
                File.Delete("UdpRemoteEndPoint.txt");
                remote.Close();
                other.Close();
            }
        }
    
        [Fact]
        public void ConnectRefusesBadAddressesAndReportsAServerThatIsNotThere()
        {
            using (var app = new App())
            {
                app.Do(() => app.Get<ComboBox>("cbb_conType").SelectedIndex = 1);
                // 127.0.0 has only three parts, so the IP check refuses it.
                app.Set("cbb_conIP", "127.0.0");
                Assert.Equal("IP地址不符合规范", app.Message(() => app.Click("btn_con")));
                app.Set("cbb_conIP", "127.0.0.1");
                app.Set("cbb_conPort", "port");
                Assert.Equal("端口号不符合规范", app.Message(() => app.Click("btn_con")));

                app.Do(() => app.Get<ComboBox>("cbb_conType").SelectedIndex = 3);
                app.Set("cbb_conIP", "127.0.0.1");
                // For UDP both boxes must be ip:port, and a bare IP fails the local check first.
                Assert.Equal("本地IP:端口号不符合规范", app.Message(() => app.Click("btn_con")));
                app.Set("cbb_conIP", "127.0.0.1:" + App.FreePort());
                app.Set("cbb_conPort", "127.0.0.1:65536");
                // 65536 fits the one-to-five-digit pattern but exceeds 65535, so the remote check
                // refuses it.
                Assert.Equal("远端IP:端口号不符合规范", app.Message(() => app.Click("btn_con")));

                // log.txt is deleted first so that its single line comes from this failure alone.
                File.Delete("log.txt");
                // Nothing listens on a just-freed port, so the connect fails with a socket error.
                app.Connect(1, "127.0.0.1", App.FreePort().ToString());
                Assert.Contains("套接字错误：", app.Text("tb_recv"));
                Assert.True(app.Do(() => app.Get<Control>("btn_con").Enabled && !app.Get<Control>("btn_send").Enabled));
                // The line has saveLog's error form: a timestamp with milliseconds in brackets,
                // the message, then a line break.
                Assert.Matches(@"^\[\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}\]套接字错误：.+\n$", File.ReadAllText("log.txt"));

                // A server port in use is reported, and the program still exits through its tray
                // menu (the using's end).
                var busy = new TcpListener(Loopback, 0);
                busy.Start();
                // busy holds the port, so the program's bind fails.
                app.Connect(2, "127.0.0.1", ((IPEndPoint)busy.LocalEndpoint).Port.ToString());
                busy.Stop();
                // Counting pieces minus one gives 2, one error for each failed connect in this
                // test.
                Assert.Equal(2, app.Text("tb_recv").Split(new[] { "套接字错误：" }, StringSplitOptions.None).Length - 1);
                Assert.True(app.Do(() => app.Get<Control>("btn_con").Enabled));
            }
        }
    }
}
