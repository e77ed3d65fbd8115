/*
 * Checks the window's starting state: it is visible, 串口 is chosen from four connection types, and
 * the serial labels are shown. It also checks that the form's `thread_showMsg` thread runs, and
 * that it ends within five seconds after `app` is disposed.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SP_NET_Tool.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheWindowStartsOnTheSerialPortAndExitsThroughItsMenu()
        {
            Thread display;
            using (var app = new App())
            {
                Assert.True(app.Do(() => app.Form.Visible));
                Assert.Equal(new[] { "串口", "TCP Client", "TCP Server", "UDP" }, app.Do(() => app.Get<ComboBox>("cbb_conType").Items.Cast<string>().ToArray()));
                Assert.Equal("串口", app.Text("cbb_conType"));
                Assert.Equal("端口号", app.Text("label_conIP"));
                Assert.Equal("波特率", app.Text("label_conPort"));
                // Kept outside the `using` block so it can be joined after disposal.
                display = app.Get<Thread>("thread_showMsg");
                Assert.True(display.IsAlive);
            }
            Assert.True(display.Join(5000));
        }
    }
}
