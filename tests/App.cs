using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SP_NET_Tool;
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
            ui = new Thread(() => typeof(Form1).Assembly.GetType("SP_NET_Tool.Program").GetMethod("Main", All).Invoke(null, null));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(SpinWait.SpinUntil(() => (Form = Application.OpenForms.OfType<Form1>().FirstOrDefault()) != null && Get<object>("mySerialPort") != null, 30000), "Form1 did not load");
        }

        public T Get<T>(string field) => (T)typeof(Form1).GetField(field, All).GetValue(Form);

        public void Do(Action action) => Form.Invoke(action);

        public T Do<T>(Func<T> func) => (T)Form.Invoke(func);

        public object Call(string method, params object[] args) => Do(() => typeof(Form1).GetMethod(method, All).Invoke(Form, args));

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
        /// Runs an action that shows a message box, and returns the message once the box is closed.
        /// </summary>
        public string Message(Action action)
        {
            Form.BeginInvoke(action);
            DateTime end = DateTime.Now.AddSeconds(15);
            while (DateTime.Now < end)
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (box != null)
                {
                    string text = (string)box.GetType().GetField("msgbox_text", All).GetValue(box);
                    box.Invoke(new Action(box.Close));
                    return text;
                }
                Thread.Sleep(50);
            }
            return null;
        }

        /// <summary>
        /// Exits through the tray menu, as a user does.
        /// </summary>
        public void Dispose()
        {
            if (ui.IsAlive)
            {
                Do(() => typeof(Control).GetMethod("OnClick", All).Invoke(Get<ContextMenuStrip>("menu"), new object[] { EventArgs.Empty }));
                Assert.True(ui.Join(30000), "the UI thread did not end");
            }
        }
    }
}
