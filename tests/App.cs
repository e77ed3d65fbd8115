using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SP_NET_Tool.Tests
{
    /// <summary>
    /// Starts the program through Program.Main on a UI thread of its own, and drives its Form1 the way
    /// a user does.
    /// </summary>
    public sealed class App : IDisposable
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public Form1 Form;
        readonly Thread ui;

        public App()
        {
            var idle = new ManualResetEventSlim();
            ui = new Thread(() =>
            {
                // Idle comes once the message loop runs, after the window has been shown.
                Application.Idle += (s, e) => idle.Set();
                typeof(Form1).Assembly.GetType("SP_NET_Tool.Program").GetMethod("Main", All).Invoke(null, null);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(SpinWait.SpinUntil(() => (Form = Application.OpenForms.OfType<Form1>().FirstOrDefault()) != null && idle.Wait(0), 30000), "Form1 did not start");
        }

        public T Get<T>(string field) => (T)typeof(Form1).GetField(field, All).GetValue(Form);

        public void Do(Action action) => Do<object>(() => { action(); return null; });

        /// <summary>
        /// Runs func on the UI thread; a UI thread that does not answer fails the test instead of hanging it.
        /// </summary>
        public T Do<T>(Func<T> func)
        {
            if (!Form.InvokeRequired)
                return func();
            IAsyncResult done = Form.BeginInvoke(func);
            Assert.True(done.AsyncWaitHandle.WaitOne(60000), "the UI thread did not answer");
            return (T)Form.EndInvoke(done);
        }

        public void Click(string button) => Do(() => Get<Button>(button).PerformClick());

        public string Text(string control) => Do(() => Get<Control>(control).Text);

        public void Set(string control, string text) => Do(() => Get<Control>(control).Text = text);

        /// <summary>
        /// Polls cond on the UI thread until it holds or the time is up.
        /// </summary>
        public bool WaitFor(Func<bool> cond, int ms = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                if (Do(cond)) return true;
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>
        /// Calls a control's protected or private On... method on the UI thread, as the user's input would.
        /// </summary>
        public void Raise(object target, string onMethod, EventArgs e) => Do(() => target.GetType().GetMethod(onMethod, All, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e }));

        /// <summary>
        /// Runs an action that opens a modal dialog, and hands the dialog's form to answer on its own thread.
        /// </summary>
        void Dialog(Action action, string formType, Action<Form> answer)
        {
            IAsyncResult done = Form.BeginInvoke(action);
            Form box = null;
            Assert.True(SpinWait.SpinUntil(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible)) != null, 15000), formType + " did not open");
            box.Invoke(new Action(() => answer(box)));
            Assert.True(done.AsyncWaitHandle.WaitOne(60000), "the dialog did not close");
            Form.EndInvoke(done);
        }

        /// <summary>
        /// Runs an action that shows a message box, and returns the message once the box is closed.
        /// </summary>
        public string Message(Action action)
        {
            string text = null;
            Dialog(action, "MessageBoxForm", box => { text = (string)box.GetType().GetField("msgbox_text", All).GetValue(box); box.Close(); });
            return text;
        }

        /// <summary>
        /// Runs an action that opens a file dialog, and picks file in it, or cancels it where file is null.
        /// </summary>
        public void PickFile(Action action, string file)
        {
            Dialog(action, "DialogForm", box =>
            {
                object dialog = box.GetType().GetField("owner", All).GetValue(box);
                Func<string, Control> part = name => (Control)typeof(FileDialog).GetField(name, All).GetValue(dialog);
                if (file == null)
                {
                    ((Button)part("cancelButton")).PerformClick();
                    return;
                }
                part("fileNameComboBox").Text = file;
                ((Button)part("openSaveButton")).PerformClick();
            });
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static string Read(Socket socket, int count)
        {
            var buffer = new byte[count];
            int n = 0;
            socket.ReceiveTimeout = 10000;
            while (n < count)
                n += socket.Receive(buffer, n, count - n, SocketFlags.None);
            return Encoding.UTF8.GetString(buffer);
        }

        /// <summary>
        /// Picks a transport, fills the two boxes and clicks 连接.
        /// </summary>
        public void Connect(int type, string ip, string port)
        {
            Do(() => Get<ComboBox>("cbb_conType").SelectedIndex = type);
            Set("cbb_conIP", ip);
            Set("cbb_conPort", port);
            Click("btn_con");
        }

        /// <summary>
        /// Connects as TCP Client to a listener of the test and returns the listener's end.
        /// </summary>
        public Socket Link()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Connect(1, "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            Socket peer = listener.AcceptSocket();
            listener.Stop();
            return peer;
        }

        /// <summary>
        /// Exits through the tray menu, as a user does.
        /// </summary>
        public void Dispose()
        {
            if (ui.IsAlive)
            {
                Raise(Get<ContextMenuStrip>("menu"), "OnClick", EventArgs.Empty);
                Assert.True(ui.Join(30000), "the UI thread did not end");
            }
        }
    }
}
