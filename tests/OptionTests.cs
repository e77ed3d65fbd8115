/*
 * Checks the send and receive options over a loopback TCP link from App.Link, reading what the
 * peer socket got and what the controls show. The options covered are hex and character display,
 * CRLF, escapes, hiding data, saving to files and loop sending, along with the counters, the
 * timeout box, resizing and the tray. Check, Pick and Send act on the UI thread through App.
 * Setting Checked or clicking a radio button raises the same change events a user's click would.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SP_NET_Tool.Tests
{
    /// <summary>
    /// The send and receive options, counters and window jobs, over a loopback TCP pair.
    /// </summary>
    public class OptionTests
    {
        static void Check(App app, string box, bool value) => app.Do(() => app.Get<CheckBox>(box).Checked = value);

        /// <summary>
        /// PerformClick checks the radio button and so unchecks the others in its group.
        /// </summary>
        static void Pick(App app, string radio) => app.Do(() => app.Get<RadioButton>(radio).PerformClick());

        static void Send(App app, string text)
        {
            app.Set("tb_send", text);
            app.Click("btn_send");
        }

        [Fact]
        public void HexSendTurnsTheTextToHexAndSendsTheBytesItNames()
        {
            using (var app = new App())
            {
                Socket peer = app.Link();
                app.Set("tb_send", "AB");
                Pick(app, "rb_send_hexShow");
                // Switching to hex rewrites the box: A and B become 41 and 42, uppercase and
                // space-separated.
                Assert.Equal("41 42", app.Text("tb_send"));
                app.Click("btn_send");
                // In hex mode the bytes the text names are sent, so 0x41 0x42 arrive as AB.
                Assert.Equal("AB", App.Read(peer, 2));
                Assert.Contains("\n41 42\n", app.Text("tb_recv"));

                app.Set("tb_send", "4G");
                // G is not a hex digit, so the send is refused.
                Assert.Equal("使用HEX字符发送，输入框内需要输入十六进制形式下的字符", app.Message(() => app.Click("btn_send")));

                app.Set("tb_send", "61 62");
                Pick(app, "rb_send_charShow");
                // Switching back decodes 61 62 to ab.
                Assert.Equal("ab", app.Text("tb_send"));
            }
        }

        [Fact]
        public void LineEndingAndEscapesShapeWhatIsSent()
        {
            using (var app = new App())
            {
                Socket peer = app.Link();
                Check(app, "cb_send_CRLF", true);
                Send(app, "x");
                // CRLF appends \r\n after the text, 3 bytes in all.
                Assert.Equal("x\r\n", App.Read(peer, 3));
                Pick(app, "rb_send_hexShow");
                Send(app, "41");
                // The ending is added in hex mode too, after the decoded byte 0x41.
                Assert.Equal("A\r\n", App.Read(peer, 3));
                Pick(app, "rb_send_charShow");
                Check(app, "cb_send_CRLF", false);

                Check(app, "cb_send_escapeChar", true);
                Send(app, @"a\tb");
                // With escapes on, backslash and t become one tab, so a\tb is 3 bytes.
                Assert.Equal("a\tb", App.Read(peer, 3));
                Check(app, "cb_send_escapeChar", false);
                Send(app, @"C:\data\n");
                // With escapes off, the backslashes go out as typed, 9 bytes.
                Assert.Equal(@"C:\data\n", App.Read(peer, 9));
            }
        }

        [Fact]
        public void NoShowKeepsDataOutOfTheLogButCountsIt()
        {
            using (var app = new App())
            {
                Socket peer = app.Link();
                Check(app, "cb_send_noshow", true);
                Check(app, "cb_recv_noshow", true);
                Send(app, "q");
                Assert.Equal("q", App.Read(peer, 1));
                peer.Send(Encoding.UTF8.GetBytes("r"));
                // The counters still move although both directions are hidden from the log.
                Assert.True(app.WaitFor(() => app.Text("panel_rxtx") == "1/1"));
                Assert.Equal("TX:1", app.Text("panel_tx"));
                Assert.Equal("RX:1", app.Text("panel_rx"));
                Assert.DoesNotContain("Send To", app.Text("tb_recv"));
                Assert.DoesNotContain("Recv From", app.Text("tb_recv"));
            }
        }

        [Fact]
        public void SaveToFileAppendsWhatIsSentAndReceived()
        {
            // GetTempFileName creates empty files, so the appended contents can be compared
            // exactly.
            string sent = Path.GetTempFileName(), received = Path.GetTempFileName();
            try
            {
                using (var app = new App())
                {
                    Socket peer = app.Link();
                    // Checking the box opens a file dialog, and PickFile enters the path and
                    // confirms it.
                    app.PickFile(() => Check(app, "cb_send_saveData", true), sent);
                    app.PickFile(() => Check(app, "cb_recv_saveData", true), received);
                    Check(app, "cb_recv_CRLF", true);
                    Send(app, "s1");
                    Pick(app, "rb_send_hexShow");
                    Send(app, "41");
                    Assert.Equal("s1A", App.Read(peer, 3));
                    // Both sends append to the same file with no separator, because send-side CRLF
                    // is off.
                    Assert.Equal("s1A", File.ReadAllText(sent));
                    peer.Send(Encoding.UTF8.GetBytes("r1"));
                    // The receive-side CRLF option also adds \r\n to the saved data.
                    Assert.True(app.WaitFor(() => File.ReadAllText(received) == "r1\r\n"));

                    Check(app, "cb_send_saveData", false);
                    app.PickFile(() => Check(app, "cb_send_saveData", true), null);
                    // Cancelling the dialog leaves the box unchecked.
                    Assert.False(app.Do(() => app.Get<CheckBox>("cb_send_saveData").Checked));
                }
            }
            finally
            {
                File.Delete(sent);
                File.Delete(received);
            }
        }

        [Fact]
        public void LoopSendRepeatsUntilStoppedAndRefusesABadInterval()
        {
            using (var app = new App())
            {
                Socket peer = app.Link();
                app.Set("tb_send", "L");
                Check(app, "cb_send_circulation", true);
                app.Set("tb_send_circulationTime", "0");
                // An interval of 0 is refused before anything is sent.
                Assert.Equal("循环时间设置必须为正整数", app.Message(() => app.Click("btn_send")));

                app.Set("tb_send_circulationTime", "100");
                app.Click("btn_send");
                // During the loop the button reads 停止发送, and the text box and send settings are
                // locked.
                Assert.Equal("停止发送", app.Text("btn_send"));
                Assert.False(app.Do(() => app.Get<Control>("tb_send").Enabled || app.Get<Control>("panel_settingSend").Enabled));
                // At 100 ms intervals three copies arrive well within Read's 10 second timeout.
                Assert.Equal("LLL", App.Read(peer, 3));

                app.Click("btn_send");
                Assert.Equal("发送", app.Text("btn_send"));
                Assert.True(app.Do(() => app.Get<Control>("tb_send").Enabled && app.Get<Control>("panel_settingSend").Enabled));
                Thread.Sleep(300);
                // Drains whatever was in flight when the loop stopped.
                peer.Receive(new byte[peer.Available]);
                Thread.Sleep(300);
                // A wait of three intervals with nothing new proves the loop ended.
                Assert.Equal(0, peer.Available);
            }
        }

        [Fact]
        public void ReceivedDataShowsAsHexWithTheLineBreakAdded()
        {
            using (var app = new App())
            {
                Socket peer = app.Link();
                Pick(app, "rb_recv_hexShow");
                peer.Send(Encoding.UTF8.GetBytes("AB"));
                // In hex display the two received bytes show as 41 42, with a line break after
                // them.
                Assert.True(app.WaitFor(() => app.Text("tb_recv").EndsWith("\n41 42\n")), app.Text("tb_recv"));
                Check(app, "cb_recv_CRLF", true);
                peer.Send(Encoding.UTF8.GetBytes("CD"));
                // Receive-side CRLF adds 0D 0A to the shown bytes.
                Assert.True(app.WaitFor(() => app.Text("tb_recv").EndsWith("\n43 44 0D 0A\n")), app.Text("tb_recv"));
                // Bytes that are no UTF-8 text show as they came.
                peer.Send(new byte[] { 0xC8, 0xFF });
                // 0xFF never occurs in UTF-8, so decoding and re-encoding would show EF BF BD;
                // expecting C8 FF proves the raw bytes are hexed.
                Assert.True(app.WaitFor(() => app.Text("tb_recv").EndsWith("\nC8 FF 0D 0A\n")), app.Text("tb_recv"));
            }
        }

        [Fact]
        public void CountersRiseAndClearAndTheClearButtonsEmptyTheirBoxes()
        {
            using (var app = new App())
            {
                Socket peer = app.Link();
                Check(app, "cb_send_CRLF", true);
                Send(app, "abc");
                // abc plus CRLF is 5 bytes on the wire.
                App.Read(peer, 5);
                peer.Send(Encoding.UTF8.GetBytes("xy"));
                Assert.True(app.WaitFor(() => app.Text("panel_rxtx") == "1/1"));
                Assert.Equal("RX:2", app.Text("panel_rx"));
                // TX counts 3, the typed text without the added CRLF.
                Assert.Equal("TX:3", app.Text("panel_tx"));
                app.Click("btn_clearCount");
                // Clearing resets the message pair and both byte counters.
                Assert.Equal(new[] { "0/0", "RX:0", "TX:0" }, new[] { app.Text("panel_rxtx"), app.Text("panel_rx"), app.Text("panel_tx") });

                app.Raise(app.Get<Control>("btn_clearSend"), "OnClick", EventArgs.Empty);
                Assert.Equal("", app.Text("tb_send"));
                app.Raise(app.Get<Control>("btn_clearRecv"), "OnClick", EventArgs.Empty);
                Assert.Equal("", app.Text("tb_recv"));
            }
        }

        [Fact]
        public void TimeoutTakesAWholeNumberForTheSerialPortAndRefusesOthers()
        {
            using (var app = new App())
            {
                Control box = app.Get<Control>("tb_timeout");
                app.Set("tb_timeout", "50");
                // Enter applies the value to the serial port object's recvTimeOut.
                app.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal(50, app.Get<Form1.MySerialPort>("mySerialPort").recvTimeOut);

                app.Set("tb_timeout", "-1");
                // Leaving the box with -1 shows the error.
                Assert.Equal("超时时间要求为正整数", app.Message(() => app.Raise(box, "OnLeave", EventArgs.Empty)));
                // The box goes back to the last accepted value, and recvTimeOut keeps it.
                Assert.Equal("50", app.Text("tb_timeout"));
                Assert.Equal(50, app.Get<Form1.MySerialPort>("mySerialPort").recvTimeOut);
            }
        }

        [Fact]
        public void ControlsFollowTheWindowSize()
        {
            using (var app = new App())
            {
                // Ratios are taken to the size the form had when it was built, and applied to the
                // geometry each control's Tag recorded then.
                int width = (int)app.Get<float>("x"), height = (int)app.Get<float>("y");
                Control button = app.Get<Control>("btn_con");
                // Tag holds width, height, left, top and font size, separated by semicolons.
                float[] tag = Array.ConvertAll(app.Do(() => button.Tag.ToString()).Split(';'), float.Parse);
                Func<float[]> now = () => app.Do(() => new[] { button.Width, button.Height, button.Left, button.Top, button.Font.Size });
                app.Do(() => app.Form.Size = new System.Drawing.Size(width * 2, height));
                // Doubling only the width doubles width and left, keeps height and top, and grows
                // the font to 1.25 times.
                Assert.Equal(new[] { tag[0] * 2, tag[1], tag[2] * 2, tag[3], tag[4] * 1.25f }, now());
                app.Do(() => app.Form.Size = new System.Drawing.Size(width, height));
                // The original size gives back the Tag values exactly, so each resize scales from
                // Tag rather than from the current geometry.
                Assert.Equal(tag, now());
            }
        }

        [Fact]
        public void ClosingHidesToTheTrayAndTheTrayMenuDisconnectsAndExits()
        {
            // Declared outside the using so they can be checked after the program has exited.
            Socket peer;
            Thread display;
            NotifyIcon tray;
            using (var app = new App())
            {
                peer = app.Link();
                // Closing only hides the window, so the connection stays up and the receive is
                // still counted (1 received, 0 sent).
                app.Do(() => app.Form.Close());
                Assert.False(app.Do(() => app.Form.Visible));
                peer.Send(Encoding.UTF8.GetBytes("still"));
                Assert.True(app.WaitFor(() => app.Text("panel_rxtx") == "1/0"));

                // A left click on the tray icon shows the window again.
                app.Raise(app.Get<NotifyIcon>("notifyIcon1"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.True(app.Do(() => app.Form.Visible));
                // The display thread and tray icon are captured before Dispose exits through the
                // tray menu.
                display = app.Get<Thread>("thread_showMsg");
                tray = app.Get<NotifyIcon>("notifyIcon1");
            }
            // The exit closes the TCP link, so the peer reads 0 bytes.
            Assert.Equal(0, peer.Receive(new byte[1]));
            Assert.False(display.IsAlive);
            // Disposed on exit, so no finalizer removes the icon after the display is gone.
            Assert.Null(tray.Icon);
        }
    }
}
