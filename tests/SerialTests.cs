/*
 * Drives the program's window through the App helper to check its serial-port jobs: connecting
 * with a chosen port and baud rate, sending, receiving, disconnecting, failing to open, and the
 * other-settings panel. The test plays the device by reading and writing the device file with two
 * separate streams. Each test makes its own App and gets the program's SerialPort object from the
 * form after `Open` connects. `Receive` needs that object, so `Open` must run first.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace SP_NET_Tool.Tests
{
    /// <summary>
    /// The serial jobs on the stand-in device of stubs/serial (start.sh): the program's port is
    /// /dev/ttyUSB9, and the test plays the device on its other end.
    /// </summary>
    public class SerialTests
    {
        /// <summary>
        /// The port the program is made to choose; the failure test renames this path to make it
        /// vanish.
        /// </summary>
        const string Port = "/dev/ttyUSB9";

        /// <summary>
        /// The device end, one stream each way: Mono's FileStream would write its read-ahead back.
        /// </summary>
        static FileStream Device(FileAccess access) => new FileStream("/tmp/ttyUSB9.device", FileMode.Open, access, FileShare.ReadWrite);

        /// <summary>
        /// Reads exactly `count` bytes from the device on a background task, looping because one
        /// `Read` may return fewer bytes. For "hello" and 5, the loop adds up partial reads until n
        /// reaches 5.
        /// </summary>
        static string Read(FileStream device, int count)
        {
            var buffer = new byte[count];
            Task<int> read = Task.Run(() =>
            {
                int n = 0;
                while (n < count)
                    n += device.Read(buffer, n, count - n);
                return n;
            });
            // A timeout fails the test with this message instead of hanging it; the task is left
            // running.
            Assert.True(read.Wait(10000), "the device received nothing");
            return Encoding.ASCII.GetString(buffer);
        }

        /// <summary>
        /// Picks port and baud on the window, clicks connect, and requires the success text before
        /// reaching into the form's `mySerialPort` field for its port.
        /// </summary>
        static SerialPort Open(App app, string baudRate)
        {
            app.Do(() => app.Get<ComboBox>("cbb_conIP").SelectedItem = Port);
            app.Do(() => app.Get<ComboBox>("cbb_conPort").SelectedItem = baudRate);
            app.Click("btn_con");
            Assert.Equal(Port + "连接成功", app.Text("label_state"));
            return app.Get<Form1.MySerialPort>("mySerialPort").sp;
        }

        /// <summary>
        /// The device sends text, and the port reports it as received.
        /// </summary>
        static void Receive(App app, SerialPort sp, FileStream writer, string text)
        {
            // The byte count equals `text.Length` because ASCII gives one byte per character.
            writer.Write(Encoding.ASCII.GetBytes(text), 0, text.Length);
            writer.Flush();
            // Waits until every byte sits in the port's buffer, so the event raised next finds the
            // whole text.
            Assert.True(app.WaitFor(() => sp.BytesToRead == text.Length));
            // Mono never raises DataReceived itself; the runtime's own raiser is called instead.
            typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SerialDataReceivedEventArgs) }, null)
                .Invoke(sp, new object[] { Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { SerialData.Chars }, null) });
        }

        [Fact]
        public void PortOpensSendsReceivesAndCloses()
        {
            using (var app = new App())
            using (FileStream device = Device(FileAccess.Read), writer = Device(FileAccess.Write))
            {
                SerialPort sp = Open(app, "115200");
                Assert.True(sp.IsOpen);
                Assert.Equal(115200, sp.BaudRate);

                // Sending must put exactly these 5 bytes on the device and log them as "Send To
                // <port> \n<text>".
                app.Set("tb_send", "hello");
                app.Click("btn_send");
                Assert.Equal("hello", Read(device, 5));
                Assert.Contains("Send To " + Port + " \nhello", app.Text("tb_recv"));

                Receive(app, sp, writer, "data");
                // Display is checked with `WaitFor`; the failure message shows the box's whole
                // content.
                Assert.True(app.WaitFor(() => app.Text("tb_recv").Contains("Recv From " + Port + " \ndata")), app.Text("tb_recv"));

                // Data still on its way to the box when 断开 empties the list is dropped, and the
                // box goes on showing what comes after.
                app.Do(() =>
                {
                    // All three steps run inside one `Do` call, so the window cannot show "lost"
                    // before the disconnect click; the 300 ms pause gives the received data time
                    // to be on its way.
                    Receive(app, sp, writer, "lost");
                    System.Threading.Thread.Sleep(300);
                    app.Get<Button>("btn_discon").PerformClick();
                });
                Assert.Equal(Port + "关闭成功", app.Text("label_state"));
                Assert.False(sp.IsOpen);
                // The return value is ignored: the first `sp` goes on being used for receiving.
                Open(app, "115200");
                Receive(app, sp, writer, "next");
                Assert.True(app.WaitFor(() => app.Text("tb_recv").Contains("Recv From " + Port + " \nnext")), app.Text("tb_recv"));
            }
        }

        [Fact]
        public void APortThatCannotBeOpenedLeavesTheProgramDisconnected()
        {
            using (var app = new App())
            {
                // The device goes away after the port list was read.
                File.Move(Port, Port + ".away");
                // `finally` puts the device path back even if the click throws, so the other tests
                // still find it.
                try
                {
                    app.Do(() => app.Get<ComboBox>("cbb_conIP").SelectedItem = Port);
                    app.Click("btn_con");
                }
                finally
                {
                    File.Move(Port + ".away", Port);
                }
                // After a failed open, connect must stay enabled and send disabled.
                Assert.Equal(Port + "连接失败", app.Text("label_state"));
                Assert.True(app.Do(() => app.Get<Control>("btn_con").Enabled && !app.Get<Control>("btn_send").Enabled));
            }
        }

        [Fact]
        public void OtherSettingsShowTheCurrentOnesApplyChangesRefuseEmptyAndCancel()
        {
            using (var app = new App())
            {
                // Connecting at 9600 gives known values for the panel to show.
                SerialPort sp = Open(app, "9600");
                app.Click("btn_SPotherSet");
                // While the panel is open, `panel1` is disabled.
                Assert.True(app.Do(() => app.Get<Control>("panel_SPotherSet").Visible && !app.Get<Control>("panel1").Enabled));
                Assert.Equal(new[] { Port, "9600", "8", "1", "None" }, new[] { app.Text("cbb_setSPPort"), app.Text("cbb_setSPBaudRate"), app.Text("cbb_setSPDataBits"), app.Text("cbb_setSPStopBits"), app.Text("cbb_setSPPority") });

                // Index -1 empties the data-bits box, so OK must refuse with a message and leave
                // the panel open.
                app.Do(() => app.Get<ComboBox>("cbb_setSPDataBits").SelectedIndex = -1);
                Assert.Equal("参数不可为空", app.Message(() => app.Click("btn_SPotherSetOK")));
                Assert.True(app.Do(() => app.Get<Control>("panel_SPotherSet").Visible));

                app.Do(() =>
                {
                    app.Get<ComboBox>("cbb_setSPBaudRate").SelectedItem = "19200";
                    app.Get<ComboBox>("cbb_setSPDataBits").SelectedItem = "7";
                    app.Get<ComboBox>("cbb_setSPStopBits").SelectedItem = "2";
                    app.Get<ComboBox>("cbb_setSPPority").SelectedItem = "Even";
                });
                app.Click("btn_SPotherSetOK");
                // The new settings land on the same port object, which stays open.
                Assert.Equal(new object[] { 19200, 7, StopBits.Two, Parity.Even, true }, new object[] { sp.BaudRate, sp.DataBits, sp.StopBits, sp.Parity, sp.IsOpen });
                // The main connection boxes follow the new baud rate.
                Assert.Equal(new[] { Port, "19200" }, new[] { app.Text("cbb_conIP"), app.Text("cbb_conPort") });
                Assert.True(app.Do(() => !app.Get<Control>("panel_SPotherSet").Visible && app.Get<Control>("panel1").Enabled));

                app.Click("btn_SPotherSet");
                app.Do(() => app.Get<ComboBox>("cbb_setSPBaudRate").SelectedItem = "9600");
                // Cancel drops the 9600 choice, so the baud rate stays 19200 and the panel closes.
                app.Click("btn_SPotherSetCancel");
                Assert.Equal(19200, sp.BaudRate);
                Assert.True(app.Do(() => !app.Get<Control>("panel_SPotherSet").Visible && app.Get<Control>("panel1").Enabled));
            }
        }
    }
}
