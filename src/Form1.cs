/*
 * Main window of a serial, TCP client, TCP server and UDP test tool. The transport chosen in
 * cbb_conType decides how the address boxes are filled, which wrapper btn_con_Click opens, and
 * which wrapper sendMsg and btn_discon_Click call; every switch goes by SelectedIndex 0 to 3. On
 * connect, listShowByte is pointed at the open wrapper's receive list, and the thread started in
 * Form1_Load takes entries from it, counts them, saves them and shows them through Invoke. Closing
 * the window only hides it to the tray until the tray menu is clicked. A TCP client connection
 * also gets a watcher thread and a reconnect timer.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SP_NET_Tool
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 通信方式及其参数名称
        /// </summary>
        private Dictionary<string, List<string>> communication = new Dictionary<string, List<string>>();

        /// <summary>
        /// 程序路径
        /// </summary>
        private string path = "";

        /// <summary>
        /// File name, joined to the program directory, that holds UDP remote endpoints one per
        /// line; init reads it and btn_discon_Click rewrites it after a UDP close.
        /// </summary>
        private string path_UdpRemoteEndPoint = "UdpRemoteEndPoint.txt";

        /// <summary>
        /// Queue that Fun_showMsg drains oldest first. btn_con_Click replaces it by reference with
        /// the open wrapper's listDataRecv, so the wrapper adds and the display thread removes on
        /// one shared list object, and every lock is taken on that list.
        /// </summary>
        private List<classData> listShowByte = new List<classData>();

        /// <summary>
        /// Wrappers are reused across connects: the serial one is built in Form1_Load and the
        /// others on their first connect, and none is set back to null before the window really
        /// exits.
        /// </summary>
        private MySerialPort mySerialPort = null;
        private MyTcpClient myTcpClient = null;
        private MyTcpServer myTcpServer = null;
        private MyUdpSocket myUdpSocket = null;
        /// <summary>
        /// Remote endpoints as "ip:port" strings. They seed MyUdpSocket only when it is first
        /// built, and they are replaced by the list that a UDP close returns.
        /// </summary>
        private List<string> UdpRemoteEndPoint = new List<string>();

        /// <summary>
        /// Window size read in the constructor before any resize. Every later scale ratio divides
        /// by these values, so they must not change afterwards.
        /// </summary>
        private float x;//获取窗体的宽度
        private float y;//获取窗体的高度

        /// <summary>
        /// 表示是否是真的退出
        /// </summary>
        private bool b_realExit = false;

        /// <summary>
        /// Thread that runs CheckConnection for the TCP client; btn_con_Click replaces it on each
        /// successful client connect.
        /// </summary>
        private Thread ClientCheckConnectionThread = null;
        private bool ClientCheckConnectionFunFlag = true;
        /// <summary>
        /// Loop condition of CheckConnection. Setting it false lets the watcher leave within one
        /// 500 ms pause.
        /// </summary>
        public bool ClientAbnormalDisconnectState = false;

        public Form1()
        {

            InitializeComponent();
            x = this.Width;//获取窗体的宽度
            y = this.Height;//获取窗体的高度
            // setTag must follow InitializeComponent, because it records the geometry of the
            // controls that method creates; a control added later has no Tag and is never
            // rescaled.
            setTag(this);

        }

        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            // Ratios against the size at construction. For example, a width that grows from 1000
            // to 1500 gives newx = 1.5, and setControls applies the ratio to the stored original
            // values.
            newx = this.Width / x;//获取新窗体宽度与原来设计时窗体宽度的比例
            newy = this.Height / y;//获取新窗体高度与原来设计时窗体高度的比例

            // The handler is detached while controls are resized and given new fonts, so any
            // SelectedIndexChanged this raises on cbb_conType cannot clear the address lists or
            // stop the reconnect timer. It is attached again afterwards.
            cbb_conType.SelectedIndexChanged -= cbb_conType_SelectedIndexChanged;

            // Only the form's direct children are visited here; setControls recurses into their
            // children.
            foreach (Control con in this.Controls)
            {
                setControls(newx, newy, con);//窗体的各个控件根据比例变化
            }

            cbb_conType.SelectedIndexChanged += cbb_conType_SelectedIndexChanged;
        }

        /// <summary>
        /// 窗体加载时
        /// </summary>
        /// <param name="cons"></param>
        public static void setTag(Control cons)
        {
            // Stores each control's original geometry and font size in its Tag as
            // "width;height;left;top;size", e.g. "100;35;22;158;10", and goes down through all
            // nested controls. Any Tag already set is overwritten.
            foreach (Control con in cons.Controls)
            {
                con.Tag = con.Width + ";" + con.Height + ";" + con.Left + ";" + con.Top + ";" + con.Font.Size;
                if (con.Controls.Count > 0)
                {
                    setTag(con);
                }
            }
        }
        /// <summary>
        /// 窗体大小改变时 控件比例变化
        /// </summary>
        /// <param name="newx"></param>
        /// <param name="newy"></param>
        /// <param name="cons"></param>
        public void setControls(float newx, float newy, Control cons)
        {
            // Recomputes each tagged control from its stored originals, not from its current size,
            // so repeated resizes do not pile up rounding errors. A control without a Tag is
            // skipped together with all its children, since the recursion sits inside the Tag
            // branch.
            foreach (Control con in cons.Controls)
            {
                if (con.Tag != null)
                {
                    // A control with this name keeps its size and font, and its children are not
                    // visited.
                    if (con.Name == "enableSelctedCheckBox")
                    {
                        continue;
                    }

                    // Fields by position: 0 width, 1 height, 2 left, 3 top, 4 font size, as setTag
                    // wrote them.
                    string[] mytag = con.Tag.ToString().Split(';');
                    con.Width = Convert.ToInt32((Convert.ToSingle(mytag[0]) * newx));//根据控件原始大小与新窗体大小的比例缩放控件大小
                    con.Height = Convert.ToInt32(Convert.ToSingle(mytag[1]) * newy);//根据控件原始大小与新窗体大小的比例缩放控件大小
                    con.Left = Convert.ToInt32((Convert.ToSingle(mytag[2]) * newx));//根据控件原始位置与新窗体大小的比例缩放控件位置，左边距
                    con.Top = Convert.ToInt32((Convert.ToSingle(mytag[3]) * newy));//根据控件原始位置与新窗体大小的比例缩放控件位置，顶边距 

                    //调整字体
                    float currentFontSize = Convert.ToSingle(mytag[4]) *
                        ((newy > 1 ? (1 + (newy - 1) / 2) : (1 - (1 - newy) / 2)) / 2
                        + (newx > 1 ? (1 + (newx - 1) / 2) : (1 - (1 - newx) / 2)) / 2);//文字大小按照宽度和高度的缩放系数的平均值缩放
                    // Each factor counts half its distance from 1, which both branches reduce to
                    // (1 + n) / 2, and the two factors are averaged. With newx = 1.5 and newy =
                    // 1.0 this gives (1.25 + 1.0) / 2 = 1.125, so a 10 pt font becomes 11.25 pt.
                    Font newFont = new Font(con.Font.Name, currentFontSize, con.Font.Style, con.Font.Unit);
                    con.Font = newFont;

                    if (con.Controls.Count > 0)
                    {
                        setControls(newx, newy, con);
                    }
                }
            }
        }
        /// <summary>
        /// Latest ratios; both stay 1 until the first SizeChanged.
        /// </summary>
        float newx = 1;
        float newy = 1;

        /// <summary>
        /// Number of received entries shown. The setter refreshes panel_rxtx as "rx/tx", e.g.
        /// "3/5", through Invoke. Invoke blocks the display thread until the UI thread has run the
        /// update, and it needs the window handle to exist.
        /// </summary>
        public int rx
        {
            get
            {
                return _rx;
            }
            set
            {
                _rx = value;
                this.Invoke(new Action(() =>
                {
                    panel_rxtx.Text = string.Format("{0}/{1}", _rx, _tx);
                }));
            }
        }
        /// <summary>
        /// Number of sends. sendMsg counts a send before it calls the transport, so failed sends
        /// are counted too.
        /// </summary>
        public int tx
        {
            get
            {
                return _tx;
            }
            set
            {
                _tx = value;
                this.Invoke(new Action(() =>
               {
                   panel_rxtx.Text = string.Format("{0}/{1}", _rx, _tx);
               }));
            }
        }
        /// <summary>
        /// Total received bytes; Fun_showMsg adds data.Length for each entry.
        /// </summary>
        public int rxCharNum
        {
            get
            {
                return _rxCharNum;
            }
            set
            {
                _rxCharNum = value;
                this.Invoke(new Action(() =>
               {
                   panel_rx.Text = string.Format("RX:{0}", _rxCharNum);
               }));
            }
        }
        /// <summary>
        /// Total characters typed for each send, counted before escape, HEX and CR LF processing.
        /// Sending "41 42" in HEX mode adds 5 here, while two bytes go out.
        /// </summary>
        public int txCharNum
        {
            get
            {
                return _txCharNum;
            }
            set
            {
                _txCharNum = value;
                this.Invoke(new Action(() =>
                   {
                       panel_tx.Text = string.Format("TX:{0}", _txCharNum);
                   }));
            }
        }

        /// <summary>
        /// Backing fields. Use the property setters, so that the labels follow the values.
        /// </summary>
        private int _rx = 0, _tx = 0;
        private int _rxCharNum = 0, _txCharNum = 0;

        /// <summary>
        /// 字符串接收
        /// </summary>
        public bool recv_charShow
        {
            // Each of these option properties reads its control first when the control exists. The
            // check box or radio button is therefore the source of truth, and the field only keeps
            // the last value read, or the default before InitializeComponent has built the
            // control.
            get
            {
                if (rb_recv_charShow != null)
                {
                    _recv_charShow = rb_recv_charShow.Checked;
                }

                return _recv_charShow;
            }
            set
            {
                _recv_charShow = value;

                if (rb_recv_charShow != null)
                {
                    rb_recv_charShow.Checked = value;
                }
            }
        }
        /// <summary>
        /// True by default to match rb_recv_charShow, which InitializeComponent checks.
        /// </summary>
        private bool _recv_charShow = true;

        /// <summary>
        /// HEX接收
        /// </summary>
        public bool recv_hexShow
        {
            // Fun_showMsg checks only this flag: it uses the HEX view when the flag is true and
            // the text view otherwise.
            get
            {
                if (rb_recv_hexShow != null)
                {
                    _recv_hexShow = rb_recv_hexShow.Checked;
                }
                return _recv_hexShow;
            }
            set
            {
                _recv_hexShow = value;
                if (rb_recv_hexShow != null)
                {
                    rb_recv_hexShow.Checked = value;
                }
            }
        }
        private bool _recv_hexShow = false;

        /// <summary>
        /// 回车换行
        /// </summary>
        public bool recv_CRLF
        {
            // When true, Fun_showMsg appends CR LF to the text form and " 0D 0A" to the HEX form
            // of each received entry, and the saved text gets the CR LF too.
            get
            {
                if (cb_recv_CRLF != null)
                {
                    _recv_CRLF = cb_recv_CRLF.Checked;
                }
                return _recv_CRLF;
            }
            set
            {
                _recv_CRLF = value;
                if (cb_recv_CRLF != null)
                {
                    cb_recv_CRLF.Checked = value;
                }
            }
        }
        private bool _recv_CRLF = false;

        /// <summary>
        /// 数据不显示
        /// </summary>
        public bool recv_noshow
        {
            // Hides received data only; entries are still counted and, when saving is on, still
            // written to the file.
            get
            {
                if (cb_recv_noshow != null)
                {
                    _recv_noshow = cb_recv_noshow.Checked;
                }
                return _recv_noshow;
            }
            set
            {
                _recv_noshow = value;
                if (cb_recv_noshow != null)
                {
                    cb_recv_noshow.Checked = value;
                }
            }
        }
        private bool _recv_noshow = false;

        /// <summary>
        /// 保存到文件
        /// </summary>
        public bool recv_saveData
        {
            // Set from the check box. Its handler unchecks the box again when no file is chosen.
            get
            {
                if (cb_recv_saveData != null)
                {
                    _recv_saveData = cb_recv_saveData.Checked;
                }
                return _recv_saveData;
            }
            set
            {
                _recv_saveData = value;
                if (cb_recv_saveData != null)
                {
                    cb_recv_saveData.Checked = value;
                }
            }
        }
        private bool _recv_saveData = false;

        /// <summary>
        /// 保存的文件路径
        /// </summary>
        public string recv_saveDataPath
        {
            // Set only from the file dialog, and kept when saving is turned off; it is empty until
            // a file is chosen.
            get
            {
                return _recv_saveDataPath;
            }
            set
            {
                _recv_saveDataPath = value;
            }
        }
        private string _recv_saveDataPath = "";

        /// <summary>
        /// 字符串发送
        /// </summary>
        public bool send_charShow
        {
            // Text mode for sending. sendMsg applies Regex.Unescape only when this flag and
            // send_escapeChar are both true.
            get
            {
                if (rb_send_charShow != null)
                {
                    _send_charShow = rb_send_charShow.Checked;
                }

                return _send_charShow;
            }
            set
            {
                _send_charShow = value;

                if (rb_send_charShow != null)
                {
                    rb_send_charShow.Checked = value;
                }
            }
        }
        private bool _send_charShow = true;

        /// <summary>
        /// HEX发送
        /// </summary>
        public bool send_hexShow
        {
            // Makes sendMsg read the text box as space-separated hex pairs. btn_send_Click rejects
            // text that OtherFunClassBase.judgeHEX refuses while this flag is set.
            get
            {
                if (rb_send_hexShow != null)
                {
                    _send_hexShow = rb_send_hexShow.Checked;
                }
                return _send_hexShow;
            }
            set
            {
                _send_hexShow = value;
                if (rb_send_hexShow != null)
                {
                    rb_send_hexShow.Checked = value;
                }
            }
        }
        private bool _send_hexShow = false;

        /// <summary>
        /// 回车换行
        /// </summary>
        public bool send_CRLF
        {
            // sendMsg appends "\r\n" in text mode, or " 0D 0A" in HEX mode before the text is
            // converted.
            get
            {
                if (cb_send_CRLF != null)
                {
                    _send_CRLF = cb_send_CRLF.Checked;
                }
                return _send_CRLF;
            }
            set
            {
                _send_CRLF = value;
                if (cb_send_CRLF != null)
                {
                    cb_send_CRLF.Checked = value;
                }
            }
        }
        private bool _send_CRLF = false;

        /// <summary>
        /// 数据不显示
        /// </summary>
        public bool send_noshow
        {
            // Skips only the echo in the receive box; the data is still sent, counted and saved.
            get
            {
                if (cb_send_noshow != null)
                {
                    _send_noshow = cb_send_noshow.Checked;
                }
                return _send_noshow;
            }
            set
            {
                _send_noshow = value;
                if (cb_send_noshow != null)
                {
                    cb_send_noshow.Checked = value;
                }
            }
        }
        private bool _send_noshow = false;

        /// <summary>
        /// 保存到文件
        /// </summary>
        public bool send_saveData
        {
            // Same file-dialog rule as recv_saveData; the chosen path goes into send_saveDataPath.
            get
            {
                if (cb_send_saveData != null)
                {
                    _send_saveData = cb_send_saveData.Checked;
                }
                return _send_saveData;
            }
            set
            {
                _send_saveData = value;
                if (cb_send_saveData != null)
                {
                    cb_send_saveData.Checked = value;
                }
            }
        }
        private bool _send_saveData = false;

        /// <summary>
        /// 转义符解析
        /// </summary>
        public bool send_escapeChar
        {
            // Holds only the check box state. rb_send_charShow_CheckedChanged disables the box in
            // HEX mode, and sendMsg ignores the flag there.
            get
            {
                if (cb_send_escapeChar != null)
                {
                    _send_escapeChar = cb_send_escapeChar.Checked;
                }
                return _send_escapeChar;
            }
            set
            {
                _send_escapeChar = value;
                if (cb_send_escapeChar != null)
                {
                    cb_send_escapeChar.Checked = value;
                }
            }
        }
        private bool _send_escapeChar = false;

        /// <summary>
        /// 循环发送
        /// </summary>
        public bool send_circulation
        {
            get
            {
                if (cb_send_circulation != null)
                {
                    _send_circulation = cb_send_circulation.Checked;
                }
                return _send_circulation;
            }
            // Besides the check box, the setter enables or disables the interval box, so after the
            // first change the interval can be edited only while looping is chosen.
            set
            {
                _send_circulation = value;
                if (cb_send_circulation != null)
                {
                    cb_send_circulation.Checked = value;
                }
                if (tb_send_circulationTime != null)
                {
                    tb_send_circulationTime.Enabled = value;
                }
            }
        }
        private bool _send_circulation = false;

        /// <summary>
        /// 循环发送时间
        /// </summary>
        public int send_circulationTime
        {
            // Loop interval in ms. btn_send_Click overwrites it with the parsed box value each
            // time a loop starts and hands it to timer1.
            get
            {
                return _send_circulationTime;
            }
            set
            {
                _send_circulationTime = value;
            }
        }
        private int _send_circulationTime = 1000;

        /// <summary>
        /// 保存的文件路径
        /// </summary>
        public string send_saveDataPath
        {
            get
            {
                return _send_saveDataPath;
            }
            set
            {
                _send_saveDataPath = value;
            }
        }
        private string _send_saveDataPath = "";


        /// <summary>
        /// Value in milliseconds. Only the serial wrapper uses it, as the pause in its DataReceived
        /// handler before reading; the TCP and UDP branches that apply it do nothing.
        /// </summary>
        private int recvTimeOut = 20;

        /// <summary>
        /// 连接状态
        /// </summary>
        private bool connectFlag = false;

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Mono raises Load again when the form comes back from the tray; the setup below runs
            // once.
            if (thread_showMsg != null)
            {
                return;
            }

            // Cuts the executable path after its last backslash, so "D:\app\tool.exe" gives
            // "D:\app\". With no backslash, LastIndexOf gives -1, the whole string is removed and
            // the result is "". All log and endpoint files are placed under this prefix.
            path = Application.ExecutablePath.Remove(Application.ExecutablePath.LastIndexOf('\\') + 1, Application.ExecutablePath.Length - Application.ExecutablePath.LastIndexOf('\\') - 1);

            // init must run before SelectedIndex is set, because the index handler looks up
            // communication by the item text and needs the items that init adds.
            init();

            // Raises cbb_conType_SelectedIndexChanged, which fills the serial port and baud lists.
            cbb_conType.SelectedIndex = 0;

            // The display thread starts idle: its work switch stays false until changeState sets
            // it on a connect.
            thread_showMsg = new Thread(Fun_showMsg);
            thread_showMsgState = true;
            thread_showMsgSwState = false;
            thread_showMsg.Priority = ThreadPriority.BelowNormal;
            thread_showMsg.Start();

            // Built with whatever port name the box now shows; MySerialPort keeps the default port
            // name when the name is "". btn_SPotherSet_Click and the timeout handlers use this
            // wrapper without a null check, so it must exist from here on.
            mySerialPort = new MySerialPort(path, cbb_conIP.Text, 9600);

        }

        /// <summary>
        /// True while automatic TCP client reconnecting is running; timer_reconnect_Tick does
        /// nothing while it is false.
        /// </summary>
        private bool Timer_reconnectFlag = false;

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only menu_Click sets b_realExit, so any other close only hides the window.
            if (b_realExit == false)
            {
                // The close is cancelled, and every open connection keeps running in the
                // background.
                e.Cancel = true; //取消"关闭窗口"事件
                ShowInTaskbar = false;
                this.Hide();
                // The tray icon gets the window's icon here, because InitializeComponent sets none
                // on it.
                notifyIcon1.Icon = this.Icon;
            }
            else
            {
                // Both flags are cleared so that Fun_showMsg leaves its loop; the 100 ms pause
                // gives it time before Abort.
                thread_showMsgSwState = false;
                thread_showMsgState = false;
                System.Threading.Thread.Sleep(100);
                // The active transport is closed through the button handler while the wrappers
                // still exist. For UDP this also saves the endpoints, and for the TCP client it
                // waits one second.
                if (btn_discon.Enabled)
                {
                    btn_discon_Click(null, null);
                }
                thread_showMsg.Abort();
                if (mySerialPort != null)
                {
                    mySerialPort.close();
                    mySerialPort.Dispose();
                }

                if (myTcpClient != null)
                {
                    myTcpClient.Close();
                    myTcpClient.Dispose();
                }
                if (myTcpServer != null)
                {
                    myTcpServer.Close();
                    myTcpServer.Dispose();
                }
                if (myUdpSocket != null)
                {
                    // The endpoints returned here are dropped; only a close through
                    // btn_discon_Click saves them.
                    myUdpSocket.Close(out System.Net.EndPoint[] arr_remoteEndPoint);
                    myUdpSocket.Dispose();
                }
                notifyIcon1.Dispose();

                // The watcher gets 200 ms to leave on its own before Abort.
                if (ClientCheckConnectionThread != null && ClientCheckConnectionThread.IsAlive)
                {
                    Thread.Sleep(200);
                    ClientCheckConnectionThread.Abort();
                }

                timer_reconnect.Enabled = false;
                timer_reconnect.Stop();
            }
        }

        /// <summary>
        /// Fills the transport list and loads the saved UDP endpoints. cbb_conType gets its items
        /// in the order of communication.Keys, and every switch on SelectedIndex takes 0 as serial,
        /// 1 as TCP Client, 2 as TCP Server and 3 as UDP. Each list holds the caption for the
        /// address box, then the caption for the port box.
        /// </summary>
        public void init()
        {
            try
            {
                communication.Add("串口", new List<string> { "端口号", "波特率" });
                communication.Add("TCP Client", new List<string> { "远端IP", "端口号" });
                communication.Add("TCP Server", new List<string> { "主机IP", "端口号" });
                communication.Add("UDP", new List<string> { "本地IP.端口", "远端IP.端口" });

                foreach (string item in communication.Keys)
                {
                    cbb_conType.Items.Add(item);
                }
                // A missing file means no saved endpoints, and the list stays empty.
                if (File.Exists(path + path_UdpRemoteEndPoint))
                {
                    string UdpRemoteEndPoint_str = File.ReadAllText(path + path_UdpRemoteEndPoint);
                    string[] UdpRemoteEndPoint_arr = UdpRemoteEndPoint_str.Split("\n", false);

                    foreach (string item in UdpRemoteEndPoint_arr)
                    {
                        // Trim drops the "\r" left by CR LF line ends and any surrounding blanks.
                        // Entries that MyUdpSocket cannot parse are skipped when it is built.
                        UdpRemoteEndPoint.Add(item.Trim());
                    }
                }
            }
            catch (Exception er)
            {
                // A second run would fail here at the first duplicate key; the guard in Form1_Load
                // keeps init to one run.
                MessageBox.Show("初始化失败\r\n" + er.ToString());
            }
        }

        /// <summary>
        /// 点击其他设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SPotherSet_Click(object sender, EventArgs e)
        {
            #region 加载串口属性
            // Reads the settings of the serial wrapper's own port. Stop bits and parity arrive as
            // enum values that equal the item positions: the stop-bit items "0", "1", "2", "1.5"
            // match StopBits None, One, Two, OnePointFive, and the parity items match Parity None
            // through Space.
            mySerialPort.getAttribute(out string portName, out int baudRate, out int dataBits, out int stopBits, out int parity);

            cbb_setSPPort.Text = portName;

            cbb_setSPBaudRate.Text = baudRate.ToString();
            cbb_setSPDataBits.Text = dataBits.ToString();
            cbb_setSPStopBits.SelectedIndex = stopBits;
            cbb_setSPPority.SelectedIndex = parity;
            #endregion
            // panel_SPotherSet is a child of the form, not of panel1, so disabling panel1 leaves
            // only the settings panel usable until OK or Cancel is clicked.
            panel1.Enabled = false;
            panel_SPotherSet.Visible = true;
        }

        /// <summary>
        /// 点击其他设置时，端口二次调整，重新获取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbb_setSPPort_DropDown(object sender, EventArgs e)
        {
            // Re-reads the port names each time the list opens; passing false keeps the baud list
            // that InitializeComponent filled.
            setSPItem(cbb_setSPPort, cbb_setSPBaudRate, false);
        }

        /// <summary>
        /// 保存其他设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SPotherSetOK_Click(object sender, EventArgs e)
        {
            // Any empty box stops the save, and the settings panel stays open.
            if (cbb_setSPPort.Text == "" ||
                cbb_setSPBaudRate.Text == "" ||
                cbb_setSPDataBits.Text == "" ||
                cbb_setSPStopBits.Text == "" ||
                cbb_setSPPority.Text == "")
            {
                MessageBox.Show("参数不可为空");
            }
            else
            {
                // COM is set first, which closes and reopens an open port; the other values are
                // set on the port directly. Baud and data bits come from numeric items, so the
                // conversions succeed.
                mySerialPort.setAttribute(cbb_setSPPort.Text,
                    Convert.ToInt32(cbb_setSPBaudRate.Text),
                    Convert.ToInt32(cbb_setSPDataBits.Text),
                    cbb_setSPStopBits.SelectedIndex,
                    cbb_setSPPority.SelectedIndex);

                // The main boxes are updated too, because btn_con_Click passes their text to
                // openSP, which would otherwise set the old port and baud again.
                cbb_conIP.Text = cbb_setSPPort.Text;
                cbb_conPort.Text = cbb_setSPBaudRate.Text;

                panel_SPotherSet.Visible = false;
                panel1.Enabled = true;
            }
        }

        /// <summary>
        /// 取消其他设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SPotherSetCancel_Click(object sender, EventArgs e)
        {
            // Nothing is applied; the wrapper keeps its current settings.
            panel_SPotherSet.Visible = false;
            panel1.Enabled = true;
        }

        /// <summary>
        /// 字符型接收
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rb_recv_charShow_CheckedChanged(object sender, EventArgs e)
        {
            // These check box and radio button handlers copy the control state into the matching
            // property.
            recv_charShow = rb_recv_charShow.Checked;
        }

        /// <summary>
        /// HEX接收
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rb_recv_hexShow_CheckedChanged(object sender, EventArgs e)
        {
            recv_hexShow = rb_recv_hexShow.Checked;
        }

        /// <summary>
        /// 回车换行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_recv_CRLF_CheckedChanged(object sender, EventArgs e)
        {
            recv_CRLF = cb_recv_CRLF.Checked;
        }

        /// <summary>
        /// 数据不显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_recv_noshow_CheckedChanged(object sender, EventArgs e)
        {
            recv_noshow = cb_recv_noshow.Checked;
        }

        /// <summary>
        /// 保存到文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_recv_saveDat_CheckedChanged(object sender, EventArgs e)
        {
            // The dialog runs only when the box has just been checked. Cancelling unchecks the
            // box, which raises this handler again, and that call does nothing because the box is
            // now clear.
            if (recv_saveData)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.CheckFileExists = true;//在文件选择的对话框中，输入不存在的文件名则自动提示该文件不存在, 要求选择已经存在的文件。  
                openFileDialog.AddExtension = true;
                openFileDialog.Multiselect = false;
                openFileDialog.Title = "请选择接收到的数据存放到的文件路径";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    recv_saveDataPath = openFileDialog.FileName;//获取你选中的文件的文件名,包括完整路径  
                }
                else
                {
                    recv_saveData = false;
                }
            }
        }

        /// <summary>
        /// 字符型发送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rb_send_charShow_CheckedChanged(object sender, EventArgs e)
        {
            // _send_charShow still holds the state from before this click, because only the
            // property getter refreshes it. The text is converted only on a switch from HEX, e.g.
            // "41 42" becomes "AB".
            if (_send_charShow == false && rb_send_charShow.Checked)
            {
                if (OtherFunClassBase.judgeHEX(tb_send.Text))
                {
                    tb_send.Text = HEXTransToASCII(tb_send.Text);
                }
            }
            send_charShow = rb_send_charShow.Checked;
            // Escape parsing is offered only in text mode.
            cb_send_escapeChar.Enabled = send_charShow;
        }

        /// <summary>
        /// HEX发送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rb_send_hexShow_CheckedChanged(object sender, EventArgs e)
        {
            // On a switch from text, the box is rewritten as the hex of its UTF-8 bytes, e.g. "AB"
            // becomes "41 42".
            if (_send_hexShow == false && rb_send_hexShow.Checked)
            {
                tb_send.Text = ASCIITransToHEX(tb_send.Text);
            }
            send_hexShow = rb_send_hexShow.Checked;
        }

        /// <summary>
        /// 回车换行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_send_CRLF_CheckedChanged(object sender, EventArgs e)
        {
            send_CRLF = cb_send_CRLF.Checked;
        }

        /// <summary>
        /// 数据不显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_send_noshow_CheckedChanged(object sender, EventArgs e)
        {
            send_noshow = cb_send_noshow.Checked;
        }

        /// <summary>
        /// 保存到文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_send_saveDat_CheckedChanged(object sender, EventArgs e)
        {
            if (send_saveData)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.CheckFileExists = true;//在文件选择的对话框中，输入不存在的文件名则自动提示该文件不存在, 要求选择已经存在的文件。  
                openFileDialog.AddExtension = true;
                openFileDialog.Multiselect = false;
                openFileDialog.Title = "请选择接收到的数据存放到的文件路径";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    send_saveDataPath = openFileDialog.FileName;//获取你选中的文件的文件名,包括完整路径  
                }
                else
                {
                    send_saveData = false;
                }
            }
        }

        /// <summary>
        /// 转义字符解析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_send_escapeChar_CheckedChanged(object sender, EventArgs e)
        {
            send_escapeChar = cb_send_escapeChar.Checked;
        }

        /// <summary>
        /// 循环发送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_send_circulation_CheckedChanged(object sender, EventArgs e)
        {
            send_circulation = cb_send_circulation.Checked;
        }

        private void tb_timeout_Leave(object sender, EventArgs e)
        {
            // Values of zero and above are accepted; anything else puts the last accepted value
            // back in the box. Only the serial wrapper is updated at once. KeyDown repeats this
            // logic, so change both together.
            if (int.TryParse(tb_timeout.Text, out int n) && n >= 0)
            {
                recvTimeOut = n;
            }
            else
            {
                MessageBox.Show("超时时间要求为正整数");
                tb_timeout.Text = recvTimeOut.ToString();
            }
            switch (cbb_conType.SelectedIndex)
            {
                case 0:
                    mySerialPort.recvTimeOut = recvTimeOut;
                    break;
                case 1:

                    break;
                case 2:

                    break;
                case 3:

                    break;
                default:
                    break;
            }
        }

        private void tb_timeout_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter applies the timeout the same way as leaving the box.
            if (e.KeyCode == Keys.Enter)
            {
                if (int.TryParse(tb_timeout.Text, out int n) && n >= 0)
                {
                    recvTimeOut = n;
                }
                else
                {
                    MessageBox.Show("超时时间要求为正整数");
                    tb_timeout.Text = recvTimeOut.ToString();
                }
                switch (cbb_conType.SelectedIndex)
                {
                    case 0:
                        mySerialPort.recvTimeOut = recvTimeOut;
                        break;
                    case 1:

                        break;
                    case 2:

                        break;
                    case 3:

                        break;
                    default:
                        break;
                }
            }
        }

        private void cbb_conType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The captions are looked up by the item text, so the text must be one of the keys of
            // communication.
            label_conIP.Text = communication[cbb_conType.Text][0];
            label_conPort.Text = communication[cbb_conType.Text][1];

            // Shown again below for serial only.
            btn_SPotherSet.Visible = false;

            // Switching type ends any pending TCP client reconnect.
            if (Timer_reconnectFlag)
            {
                Timer_reconnectFlag = false;
                timer_reconnect.Enabled = false;
                timer_reconnect.Stop();
            }

            cbb_conIP.Items.Clear();

            switch (cbb_conType.SelectedIndex)
            {
                case 0:
                    // Port names of this machine, plus the fixed baud list.
                    setSPItem(cbb_conIP, cbb_conPort);
                    btn_SPotherSet.Visible = true;
                    break;
                case 1:
                    getTcpClientItem(cbb_conIP, cbb_conPort);
                    break;
                case 2:
                    getTcpServerItem(cbb_conIP, cbb_conPort);
                    break;
                case 3:
                    getUdpItem(cbb_conIP, cbb_conPort);
                    break;
                default:
                    break;
            }
            // TCP client and UDP leave the address list empty and keep the text their helper
            // wrote; when no serial port is present, the box is cleared.
            if (cbb_conIP.Items.Count > 0)
            {
                cbb_conIP.SelectedIndex = 0;
            }
            else if (cbb_conType.SelectedIndex == 0)
            {
                cbb_conIP.Text = "";
            }
            // The serial baud list starts at 9600; the other types fill no port items.
            if (cbb_conPort.Items.Count > 0)
            {
                cbb_conPort.SelectedIndex = 0;
            }
        }

        private void btn_con_Click(object sender, EventArgs e)
        {
            // For serial, ip1 is the port name and port1 the baud rate. For UDP, both boxes hold
            // "ip:port" and give the local and the remote pair.
            string ip1 = "";
            string ip2 = "";
            int port1 = 0;
            int port2 = 0;

            switch (cbb_conType.SelectedIndex)
            {
                case 0:
                    ip1 = cbb_conIP.Text;
                    if (cbb_conPort.Text == "")
                    {
                        MessageBox.Show("端口号不可为空");
                        return;
                    }
                    if (!int.TryParse(cbb_conPort.Text, out port1))
                    {
                        MessageBox.Show("端口号不符合规范");
                        return;
                    }
                    break;
                case 1:
                case 2:
                    // TCP client and TCP server both need a valid IP in the address box and a
                    // number in the port box.
                    if (!OtherFunClassBase.judgeIPAdress(cbb_conIP.Text))
                    {
                        MessageBox.Show("IP地址不符合规范");
                        return;
                    }
                    ip1 = cbb_conIP.Text;
                    if (!int.TryParse(cbb_conPort.Text, out port1))
                    {
                        MessageBox.Show("端口号不符合规范");
                        return;
                    }
                    break;
                case 3:
                    // Both boxes must pass OtherFunClassBase.judgeIPAdressPort, which returns the
                    // ip and port through its out parameters.
                    if (!OtherFunClassBase.judgeIPAdressPort(cbb_conIP.Text, out ip1, out port1))
                    {
                        MessageBox.Show("本地IP:端口号不符合规范");
                        return;
                    }
                    if (!OtherFunClassBase.judgeIPAdressPort(cbb_conPort.Text, out ip2, out port2))
                    {
                        MessageBox.Show("远端IP:端口号不符合规范");
                        return;
                    }
                    break;
                default:
                    return;
            }

            bool flag = false;

            // Entries from the previous session are dropped under the lock that Fun_showMsg uses.
            lock (listShowByte) listShowByte.Clear();
            switch (cbb_conType.SelectedIndex)
            {
                case 0:
                    flag = openSP(ip1, port1);
                    // After the open, listShowByte refers to the wrapper's own list, even when the
                    // open failed.
                    listShowByte = mySerialPort.listDataRecv;
                    mySerialPort.recvTimeOut = recvTimeOut;
                    break;
                case 1:
                    flag = openTcpClient(ip1, port1);
                    listShowByte = myTcpClient.listDataRecv;

                    if (flag)
                    {
                        // The old watcher's loop flag is cleared first so it can end on its own,
                        // and it gets 200 ms before Abort. The flag is set again only after that,
                        // since the new watcher loops on it.
                        ClientAbnormalDisconnectState = false;

                        if (ClientCheckConnectionThread != null && ClientCheckConnectionThread.IsAlive)
                        {
                            Thread.Sleep(200);
                            ClientCheckConnectionThread.Abort();
                        }

                        ClientAbnormalDisconnectState = true;
                        ClientCheckConnectionThread = new Thread(CheckConnection);
                        ClientCheckConnectionThread.Start();

                        // A successful connect ends any reconnect run, including one that
                        // timer_reconnect_Tick started.
                        if (Timer_reconnectFlag)
                        {
                            Timer_reconnectFlag = false;
                            timer_reconnect.Enabled = false;
                            timer_reconnect.Stop();
                        }
                    }
                    break;
                case 2:
                    flag = openTcpServer(ip1, port1);
                    listShowByte = myTcpServer.listDataRecv;
                    break;
                case 3:
                    flag = openUdp(ip1, port1, ip2, port2, UdpRemoteEndPoint.ToArray());
                    listShowByte = myUdpSocket.listDataRecv;
                    break;
                default:
                    break;
            }
            // connectFlag follows the open result, and changeState applies it to the controls and
            // to the display thread.
            connectFlag = flag;
            changeState();
        }

        /// <summary>
        /// Sets the display thread's work switch and the enabled state of the controls from
        /// connectFlag; the overload changeState(bool, string) only sets the status label.
        /// </summary>
        public void changeState()
        {
            thread_showMsgSwState = connectFlag;

            btn_con.Enabled = !connectFlag;
            btn_discon.Enabled = connectFlag;
            cbb_conType.Enabled = !connectFlag;
            cbb_conIP.Enabled = !connectFlag;
            btn_send.Enabled = connectFlag;
            cbb_conPort.Enabled = !connectFlag;

            // In serial mode the other-settings button follows connectFlag after each connect or
            // disconnect.
            if (cbb_conType.SelectedIndex == 0)
            {
                cbb_conPort.Enabled = !connectFlag;

                btn_SPotherSet.Visible = connectFlag;
            }
        }

        private void btn_discon_Click(object sender, EventArgs e)
        {
            bool flag = false;

            switch (cbb_conType.SelectedIndex)
            {
                case 0:
                    flag = closeSP();
                    break;
                case 1:
                    flag = closeTcpClient();
                    // Clearing the flag lets the watcher thread end.
                    ClientAbnormalDisconnectState = false;

                    // A manual disconnect also stops a running reconnect.
                    if (Timer_reconnectFlag)
                    {
                        Timer_reconnectFlag = false;
                        timer_reconnect.Interval = 5000;

                        timer_reconnect.Enabled = false;
                        timer_reconnect.Stop();
                    }
                    // The UI thread waits one second here. When CheckConnection calls this through
                    // Invoke, the watcher thread waits with it.
                    System.Threading.Thread.Sleep(1000);
                    break;
                case 2:
                    flag = closeTcpServer();
                    break;
                case 3:
                    // The endpoints known to the socket are kept in memory and written to the file
                    // joined by "\n", in the socket's order. A failed write is ignored.
                    flag = closeUdp(out System.Net.EndPoint[] arr_remoteEndPoint);

                    if (flag == true)
                    {
                        List<string> UdpRemoteEndPoint1 = new List<string>();
                        foreach (System.Net.EndPoint item in arr_remoteEndPoint)
                        {
                            UdpRemoteEndPoint1.Add(item.ToString());
                        }
                        UdpRemoteEndPoint = UdpRemoteEndPoint1;
                        string str_UdpRemoteEndPoint = string.Join("\n", UdpRemoteEndPoint1);

                        try
                        {
                            File.WriteAllText(path + path_UdpRemoteEndPoint, str_UdpRemoteEndPoint);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    break;
                default:
                    break;
            }
            // A successful close means disconnected; a failed one keeps the controls in the
            // connected state.
            connectFlag = !flag;
            changeState();
        }

        private void btn_send_Click(object sender, EventArgs e)
        {
            // The button text holds the state: "发送" while idle. Any other text means a send loop
            // is running, and the click stops it.
            if (btn_send.Text == "发送")
            {
                if (tb_send.Text == "")
                {
                    return;
                }
                // HEX text is checked before a single send or a loop starts, so HEXTransToASCII
                // never meets invalid digits.
                if (send_hexShow && !OtherFunClassBase.judgeHEX(tb_send.Text))
                {
                    MessageBox.Show("使用HEX字符发送，输入框内需要输入十六进制形式下的字符");
                }
                else if (send_circulation)
                {
                    if (!int.TryParse(tb_send_circulationTime.Text.Trim(), out int n) || n <= 0)
                    {
                        MessageBox.Show("循环时间设置必须为正整数");
                    }
                    else
                    {
                        // The text box and the send settings are locked while looping, so every
                        // tick sends the same checked text with the same options.
                        send_circulationTime = n;
                        timer1.Interval = send_circulationTime;
                        timer1.Enabled = true;
                        timer1.Start();
                        panel_settingSend.Enabled = false;
                        tb_send.Enabled = false;
                        btn_send.Text = "停止发送";
                    }
                }
                else
                {
                    sendMsg(tb_send.Text);
                }
            }
            else
            {
                // Stopping restores the controls; tb_send keeps its text.
                btn_send.Text = "发送";
                timer1.Stop();
                timer1.Enabled = false;
                panel_settingSend.Enabled = true;
                tb_send.Enabled = true;
            }
        }

        private void btn_clearRecv_Click(object sender, EventArgs e)
        {
            tb_recv.Clear();
        }

        private void btn_clearSend_Click(object sender, EventArgs e)
        {
            tb_send.Clear();
        }

        /// <summary>
        /// Runs on the UI thread every send_circulationTime ms while looping.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            sendMsg(tb_send.Text);
        }

        /// <summary>
        /// Each setter refreshes its own label.
        /// </summary>
        private void btn_clearCount_Click(object sender, EventArgs e)
        {
            tx = 0;
            rx = 0;
            rxCharNum = 0;
            txCharNum = 0;
        }

        /// <summary>
        /// Prepares the text and sends it. msgLen is taken first, so txCharNum counts typed
        /// characters. In HEX mode with CR LF, "41 42" becomes "41 42 0D 0A" and then "AB\r\n"; in
        /// text mode "\r\n" is appended directly. The transport gets the converted string, while
        /// the echo shows msg, so HEX mode echoes the hex text.
        /// </summary>
        public void sendMsg(string msg)
        {
            int msgLen = msg.Length;
            string str = "";

            if (send_escapeChar && send_charShow)
            {
                // For example, the typed text "a\tb" becomes a, TAB, b.
                msg = System.Text.RegularExpressions.Regex.Unescape(msg);
            }

            string ASCIIMsg = "";

            if (send_hexShow)
            {
                if (send_CRLF)
                {
                    msg += " 0D 0A";
                }
                ASCIIMsg = HEXTransToASCII(msg);
            }
            else
            {
                if (send_CRLF)
                {
                    msg += "\r\n";
                }
                ASCIIMsg = msg;
            }

            // The file gets the converted text, not the hex form.
            if (send_saveData)
            {
                OtherFunClassBase.saveLog(send_saveDataPath, ASCIIMsg, false);
            }

            // Counted before the transport is called, whether or not the send succeeds.
            tx = tx + 1;
            txCharNum = txCharNum + msgLen;

            switch (cbb_conType.SelectedIndex)
            {
                case 0:
                    sendMsgSP(ASCIIMsg);
                    str = " Send To " + cbb_conIP.Text;
                    break;
                case 1:
                    sendMsgTcpClient(ASCIIMsg);
                    str = " Send To " + cbb_conIP.Text + " : " + cbb_conPort.Text;
                    break;
                case 2:
                    sendMsgTcpServer(ASCIIMsg);
                    str = " Send To Client";
                    break;
                case 3:
                    // remoteEndPoint is the endpoint that took the datagram, or "" when none did
                    // within the wait.
                    sendMsgUdp(ASCIIMsg, out string remoteEndPoint);
                    str = " Send To " + remoteEndPoint;
                    break;
                default:
                    break;
            }

            if (!send_noshow)
            {
                showSendMsg(msg, str);
            }
        }


        /// <summary>
        /// 获取串口的端口列表和波特率默认列表，指定cob和波特率的下拉框显示
        /// </summary>
        /// <param name="uicbb_port"></param>
        /// <param name="uicbb_baudRate"></param>
        public void setSPItem(UIComboBox uicbb_port, UIComboBox uicbb_baudRate, bool flag = true)
        {
            // Lists the port names of this machine; DropDownList limits the choice to listed
            // ports. Passing false leaves the baud list alone.
            uicbb_port.Items.Clear();
            uicbb_port.DropDownStyle = UIDropDownStyle.DropDownList;
            foreach (string item in SerialPort.GetPortNames())
            {
                uicbb_port.Items.Add(item);
            }
            if (flag)
            {
                uicbb_baudRate.Items.Clear();
                uicbb_baudRate.DropDownStyle = UIDropDownStyle.DropDownList;

                // Same values as the baud items that InitializeComponent adds to
                // cbb_setSPBaudRate.
                int[] baudRates = { 9600, 14400, 19200, 38400, 56000, 57600, 115200 };
                foreach (var item in baudRates)
                {
                    uicbb_baudRate.Items.Add(item.ToString());
                }
            }
        }

        /// <summary>
        /// Opens the serial wrapper on the given port and baud, closing it first when it is open; a
        /// close error is shown but does not stop the open. Returns isOpen after the attempt, or
        /// false when any step throws, for example on an empty port name.
        /// </summary>
        public bool openSP(string portName, int baudRate)
        {
            try
            {
                if (mySerialPort == null)
                {
                    mySerialPort = new MySerialPort(path, portName, baudRate);
                }
                else
                {
                    if (mySerialPort.isOpen)
                    {
                        if (!mySerialPort.close())
                        {
                            if (mySerialPort.errStr != "")
                            {
                                showErrMsg(mySerialPort.errStr, Color.Gray);
                            }
                        }
                    }
                }
                // Both setters reopen an open port. The port is normally closed at this point, so
                // they only store the values.
                mySerialPort.COM = portName;
                mySerialPort.baudRate = baudRate;

                mySerialPort.open();
                if (mySerialPort.isOpen)
                    changeState(true, portName + "连接成功");
                else
                    changeState(false, portName + "连接失败");
            }
            catch (Exception)
            {
                return false;
            }
            return mySerialPort.isOpen;
        }

        /// <summary>
        /// A missing wrapper counts as closed. Returns false only when close fails with an error
        /// text or when something throws.
        /// </summary>
        public bool closeSP()
        {
            try
            {
                if (mySerialPort == null)
                {
                    showErrMsg("串口未打开，无法关闭", Color.Gray);
                    return true;
                }

                if (!mySerialPort.close() && mySerialPort.errStr != "")
                {
                    showErrMsg(mySerialPort.errStr, Color.Gray);
                    return false;
                }
                if (!mySerialPort.isOpen)
                    changeState(true, mySerialPort.COM + "关闭成功");
                else
                    changeState(false, mySerialPort.COM + "关闭失败");

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A missing wrapper shows an error and returns true. MySerialPort.sendMsg opens a closed
        /// port before writing.
        /// </summary>
        public bool sendMsgSP(string msg)
        {
            try
            {
                if (mySerialPort == null)
                {
                    showErrMsg("串口未打开，无法关闭", Color.Gray);
                    return true;
                }

                if (!mySerialPort.sendMsg(msg) && mySerialPort.errStr != "")
                {
                    showErrMsg(mySerialPort.errStr, Color.Gray);
                    changeState(false, mySerialPort.COM + "发送失败");
                    return false;
                }
                changeState(true, mySerialPort.COM + "发送成功");
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取TcpClient地址和端口默认列表，指定地址和端口的下拉框显示
        /// </summary>
        /// <param name="uicbb_ip"></param>
        /// <param name="uicbb_port"></param>
        public void getTcpClientItem(UIComboBox uicbb_ip, UIComboBox uicbb_port)
        {
            // Free-text boxes, so any address and port can be typed.
            uicbb_ip.Items.Clear();
            uicbb_ip.DropDownStyle = UIDropDownStyle.DropDown;

            uicbb_port.Items.Clear();
            uicbb_port.DropDownStyle = UIDropDownStyle.DropDown;

            List<string> ipAddress = getIPAddress();
            if (ipAddress.Count > 0)
            {
                // The address box gets the last local IPv4 address without its last number, so
                // a.b.c.d becomes "a.b.c.", ready for the host part.
                uicbb_ip.Text = ipAddress[ipAddress.Count - 1].Remove(ipAddress[ipAddress.Count - 1].LastIndexOf('.') + 1);
            }
            else
            {
                uicbb_ip.Text = "";
            }
            uicbb_port.Text = 15000.ToString();
        }

        /// <summary>
        /// 建立连接
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public bool openTcpClient(string ip, int port)
        {
            // The wrapper is built once, and each Connect makes a new socket on it. Returns false
            // only when Connect fails; the status label is then not updated here.
            try
            {
                if (myTcpClient == null)
                {
                    myTcpClient = new MyTcpClient(path, ip, port);
                }
                if (!myTcpClient.Connect(ip, port) && myTcpClient.errStr != "")
                {
                    showErrMsg(myTcpClient.errStr, Color.Gray);
                    return false;
                }
                if (myTcpClient.isOpen)
                    changeState(true, myTcpClient.ip + "连接成功");
                else
                    changeState(false, myTcpClient.ip + "连接失败");
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        /// <returns></returns>
        public bool closeTcpClient()
        {
            // Close errors are shown, but the result depends on whether the socket still reports
            // connected.
            try
            {
                if (myTcpClient == null)
                {
                    showErrMsg("TCP Client未打开，无法关闭", Color.Gray);
                    return true;
                }

                if (!myTcpClient.Close())
                {
                    if (myTcpClient.errStr != "")
                    {
                        showErrMsg(myTcpClient.errStr, Color.Gray);
                    }
                }
                if (!myTcpClient.isOpen)
                {
                    changeState(true, myTcpClient.ip + "关闭成功");
                    return true;
                }
                else
                {
                    changeState(false, myTcpClient.ip + "关闭失败");
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// client发送到server
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendMsgTcpClient(string msg)
        {
            // A missing wrapper shows an error and returns true; a failed send shows the error and
            // turns the status red.
            try
            {
                if (myTcpClient == null)
                {
                    showErrMsg("TCP Client未连接，无法发送", Color.Gray);
                    return true;
                }

                if (!myTcpClient.sendMsg(msg) && myTcpClient.errStr != "")
                {
                    showErrMsg(myTcpClient.errStr, Color.Gray);
                    changeState(false, myTcpClient.ip + "发送失败");
                    return false;
                }
                changeState(true, myTcpClient.ip + "发送成功");
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs on ClientCheckConnectionThread and polls every 500 ms while
        /// ClientAbnormalDisconnectState holds. When the socket reports a closed peer, it clears
        /// the flag, then through Invoke runs the disconnect and starts timer_reconnect with a 5 s
        /// interval, unless a reconnect run is already on. The loop then ends.
        /// </summary>
        private void CheckConnection()
        {
            try
            {
                while (ClientAbnormalDisconnectState)
                {
                    if (myTcpClient != null)
                    {
                        if (myTcpClient.client != null && IsConnected(myTcpClient.client) == false)
                        {
                            Console.WriteLine("Server disconnected.");

                            this.Invoke(new Action(() =>
                            {
                                showErrMsg("Server端断开连接，5秒后将重新连接...", Color.Gray);
                            }));

                            ClientAbnormalDisconnectState = false;
                            this.Invoke(new Action(() =>
                            {
                                btn_discon_Click(null, null);
                                if (Timer_reconnectFlag == false)
                                {
                                    reconnectCount = 0;
                                    Timer_reconnectFlag = true;
                                    timer_reconnect.Interval = 5000;

                                    timer_reconnect.Enabled = true;
                                    timer_reconnect.Start();
                                }
                            }));
                            break;
                        }
                    }
                    Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error checking connection：" + ex.ToString());
                this.Invoke(new Action(() =>
                {
                    btn_discon_Click(null, null);
                    if (Timer_reconnectFlag == false)
                    {
                        reconnectCount = 0;
                        timer_reconnect.Interval = 5000;

                        timer_reconnect.Enabled = true;
                        timer_reconnect.Start();
                    }
                }));
            }
        }

        /// <summary>
        /// Poll waits at most 1 microsecond and is true when data is waiting or the peer has closed
        /// or reset. With no bytes available, only a close fits, so the socket counts as
        /// disconnected. A disposed socket throws and also counts as disconnected.
        /// </summary>
        private bool IsConnected(Socket socket)
        {
            try
            {
                return !(socket.Poll(1, SelectMode.SelectRead) && (socket.Available == 0));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 重新连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_reconnect_Tick(object sender, EventArgs e)
        {
            // Each tick calls btn_con_Click, which stops the timer on success. reconnectCount
            // starts at 0 and the check allows counts 0 to 5, so there are up to six attempts, 5 s
            // apart, before the run ends.
            if (Timer_reconnectFlag)
            {
                if (reconnectCount <= reconnectMaxCount)
                {
                    reconnectCount++;
                    // Invoke called from the UI thread runs the delegate directly.
                    this.Invoke(new Action(() =>
                    {
                        showErrMsg(string.Format("第{0}次重新连接...", reconnectCount), Color.Gray);
                    }));
                    btn_con_Click(null, null);
                }
                else
                {
                    Timer_reconnectFlag = false;
                    timer_reconnect.Enabled = false;
                    timer_reconnect.Stop();
                }
            }
        }

        /// <summary>
        /// 重新连接最大次数
        /// </summary>
        private int reconnectMaxCount = 5;

        /// <summary>
        /// 重新连接次数
        /// </summary>
        private int reconnectCount = 0;

        /// <summary>
        /// 获取TcpServer地址和端口默认列表，指定地址和端口的下拉框显示
        /// </summary>
        /// <param name="uicbb_ip"></param>
        /// <param name="uicbb_port"></param>
        public void getTcpServerItem(UIComboBox uicbb_ip, UIComboBox uicbb_port)
        {
            // Lists the local IPv4 addresses plus loopback, and one of them must be chosen; the
            // port defaults to 15000.
            uicbb_ip.Items.Clear();
            uicbb_port.Items.Clear();

            uicbb_ip.DropDownStyle = UIDropDownStyle.DropDownList;
            uicbb_port.DropDownStyle = UIDropDownStyle.DropDown;

            List<string> ipAddress = getIPAddress();
            foreach (string item in ipAddress)
            {
                uicbb_ip.Items.Add(item);
            }
            uicbb_ip.Items.Add("127.0.0.1");
            uicbb_port.Text = 15000.ToString();
        }

        /// <summary>
        /// 建立连接
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public bool openTcpServer(string ip, int port)
        {
            // The connect and disconnect events are subscribed only when the wrapper is built, so
            // the handlers are never added twice. The events are raised on socket threads, so the
            // handlers go through Invoke to write to the receive box.
            try
            {
                if (myTcpServer == null)
                {
                    myTcpServer = new MyTcpServer(path, ip, port);

                    myTcpServer.ClientConnected += (clientInfo) =>
                    {
                        this.Invoke(new Action(() => showErrMsg(clientInfo + " 在线", Color.Gray)));
                    };
                    myTcpServer.ClientDisConnected += (clientInfo) =>
                    {
                        this.Invoke(new Action(() => showErrMsg(clientInfo + " 离线", Color.Gray)));
                    };
                }
                if (!myTcpServer.Connect(ip, port) && myTcpServer.errStr != "")
                {
                    showErrMsg(myTcpServer.errStr, Color.Gray);
                    return false;
                }
                changeState(true, myTcpServer.ip + "连接成功");
            }
            catch (Exception)
            {

                changeState(false, myTcpServer.ip + "连接失败");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        /// <returns></returns>
        public bool closeTcpServer()
        {
            // A missing wrapper returns true. Returns false when Close fails with an error;
            // otherwise the status label shows success.
            try
            {
                if (myTcpServer == null)
                {
                    showErrMsg("TCP Client未打开，无法关闭", Color.Gray);
                    return true;
                }

                if (!myTcpServer.Close() && myTcpServer.errStr != "")
                {
                    showErrMsg(myTcpServer.errStr, Color.Gray);
                    return false;
                }
                changeState(true, myTcpServer.ip + "关闭成功");
            }
            catch (Exception)
            {

                changeState(false, myTcpServer.ip + "关闭失败");
                return false;
            }
            return true;
        }
        /// <summary>
        /// server 发送到 client
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendMsgTcpServer(string msg)
        {
            // The wrapper sends to every connected client; an error stops the send and turns the
            // status red.
            try
            {
                if (myTcpServer == null)
                {
                    showErrMsg("TCP Client未连接，无法发送", Color.Gray);
                    return true;
                }

                if (!myTcpServer.sendMsg(msg) && myTcpServer.errStr != "")
                {
                    showErrMsg(myTcpServer.errStr, Color.Gray);
                    changeState(false, myTcpServer.ip + "发送失败");
                    return false;
                }
                changeState(true, myTcpServer.ip + "发送成功");
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取UDP本地地址和远端地址默认值，指定地址和端口的下拉框显示
        /// </summary>
        /// <param name="uicbb_ip"></param>
        /// <param name="uicbb_port"></param>
        public void getUdpItem(UIComboBox uicbb_ip, UIComboBox uicbb_port)
        {
            // Both boxes take "ip:port" text. The local side gets the first local IPv4 address, or
            // loopback when there is none, on port 15000, and the remote side gets the same
            // address on port 15001.
            uicbb_ip.Items.Clear();
            uicbb_port.Items.Clear();

            uicbb_ip.DropDownStyle = UIDropDownStyle.DropDown;
            uicbb_port.DropDownStyle = UIDropDownStyle.DropDown;
            List<string> ipAddress = getIPAddress();
            string localIp = ipAddress.Count > 0 ? ipAddress[0] : "127.0.0.1";
            uicbb_ip.Text = localIp + ":" + 15000.ToString();
            uicbb_port.Text = string.Format("{0}:{1}", localIp, 15001);
        }

        /// <summary>
        /// 建立连接
        /// </summary>
        /// <param name="localIp"></param>
        /// <param name="localPort"></param>
        /// <param name="remoteIp"></param>
        /// <param name="remotePort"></param>
        /// <param name="remoteEndPoint"></param>
        /// <returns></returns>
        public bool openUdp(string localIp, int localPort, string remoteIp, int remotePort, string[] remoteEndPoint)
        {
            // The saved endpoints reach MyUdpSocket only here, when it is first built; Connect
            // then puts the typed remote endpoint at the front of its list.
            try
            {
                if (myUdpSocket == null)
                {
                    myUdpSocket = new MyUdpSocket(path, localIp, localPort, remoteEndPoint);
                }
                if (!myUdpSocket.Connect(localIp, localPort, remoteIp, remotePort) && myUdpSocket.errStr != "")
                {
                    showErrMsg(myUdpSocket.errStr, Color.Gray);
                    return false;
                }
                changeState(true, myUdpSocket.ip + "连接成功");
            }
            catch (Exception)
            {
                changeState(false, localIp + "连接失败");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        /// <returns></returns>
        public bool closeUdp(out System.Net.EndPoint[] arr_remoteEndPoint)
        {
            // Set first so that the out value exists on every path. Unlike the TCP closes, a
            // missing wrapper returns false.
            arr_remoteEndPoint = new System.Net.EndPoint[0];
            try
            {
                if (myUdpSocket == null)
                {
                    showErrMsg("TCP Client未打开，无法关闭", Color.Gray);
                    return false;
                }

                if (!myUdpSocket.Close(out arr_remoteEndPoint) && myUdpSocket.errStr != "")
                {
                    showErrMsg(myUdpSocket.errStr, Color.Gray);
                    return false;
                }
                changeState(true, myUdpSocket.ip + "关闭成功");
            }
            catch (Exception)
            {

                changeState(false, myUdpSocket.ip + "关闭失败");
                return false;
            }
            return true;
        }

        /// <summary>
        /// UDP 发送到远端
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool sendMsgUdp(string msg, out string remoteEndPoint)
        {
            // The out value starts empty and is set from the wrapper's send; a missing wrapper
            // returns false.
            remoteEndPoint = "";
            try
            {
                if (myUdpSocket == null)
                {
                    showErrMsg("UDP未连接，无法发送", Color.Gray);
                    return false;
                }

                if (!myUdpSocket.sendMsg(msg, out remoteEndPoint) && remoteEndPoint != "" && myUdpSocket.errStr != "")
                {
                    cbb_conPort.Text = remoteEndPoint;
                    showErrMsg(myUdpSocket.errStr, Color.Gray);
                    changeState(false, myUdpSocket.ip + "发送失败");
                    return false;
                }
                changeState(true, myUdpSocket.ip + "发送成功");
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Outer loop flag of Fun_showMsg; it is cleared only when the window really exits.
        /// </summary>
        private bool thread_showMsgState = false;
        /// <summary>
        /// Work switch, which changeState keeps true only while connected.
        /// </summary>
        private bool thread_showMsgSwState = false;
        private Thread thread_showMsg = null;

        /// <summary>
        /// Display thread body. While the work switch is on, it takes the oldest entry, counts it,
        /// decodes it, saves it and shows it through Invoke, then removes that entry. The entry is
        /// read under the lock but handled outside it, so transports can keep adding while the UI
        /// thread draws.
        /// </summary>
        public void Fun_showMsg()
        {
            while (thread_showMsgState)
            {
                if (thread_showMsgSwState)
                {
                    if (listShowByte.Count > 0)
                    {
                        // Short pause once work is waiting.
                        Thread.Sleep(5);

                        // Locked, as the transport adds and a close empties the list meanwhile.
                        classData classData;
                        lock (listShowByte)
                        {
                            if (listShowByte.Count == 0)
                                continue;
                            classData = listShowByte[0];
                        }
                        byte[] data = classData.data;
                        string source = classData.source;

                        // Counters are updated first, so entries are counted even when display is
                        // off.
                        rx++;
                        rxCharNum = rxCharNum + data.Length;
                        if (data != null)
                        {
                            // Bytes are decoded as UTF-8 for the text view, and the HEX view shows
                            // the bytes themselves.
                            string msg = Encoding.UTF8.GetString(data);
                            string ASCIIMsg = msg;
                            // For example, the bytes 41 42 give "41-42" from BitConverter and "41
                            // 42" after the replace.
                            string HEXMsg = BitConverter.ToString(data).Replace("-", " ");
                            if (recv_CRLF)
                            {
                                ASCIIMsg += "\r\n";
                                HEXMsg += " 0D 0A";
                            }
                            if (recv_hexShow)
                            {
                                msg = HEXMsg;
                            }
                            else
                            {
                                msg = ASCIIMsg;
                            }

                            // The file gets the decoded text, with any CR LF, even in HEX view.
                            if (recv_saveData)
                            {
                                OtherFunClassBase.saveLog(recv_saveDataPath, ASCIIMsg, false);
                            }

                            if (!recv_noshow)
                            {
                                // Invoke waits for the UI thread, so entries are shown in order
                                // and no faster than the UI can draw them.
                                this.Invoke(new Action(() => showRecvMsg(msg, source)));
                            }
                        }
                        // The entry is removed after processing, also when display is turned off. It
                        // is removed as itself, since a close may have emptied the list meanwhile.
                        lock (listShowByte) listShowByte.Remove(classData);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the IPv4 addresses of this host from DNS, leaving out loopback; the list can be
        /// empty.
        /// </summary>
        public List<string> getIPAddress()
        {
            IPAddress[] addresses = Dns.GetHostAddresses(Dns.GetHostName());
            List<string> ipv4Addresses = new List<string>();
            foreach (IPAddress ip in addresses)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(ip))
                {
                    ipv4Addresses.Add(ip.ToString());
                }
            }
            return ipv4Addresses;
        }

        /// <summary>
        /// Appends a timestamped line in the given colour at the end of the receive box and scrolls
        /// to it. It must run on the UI thread; other threads call it through Invoke.
        /// </summary>
        public void showErrMsg(string errMsg, Color color, bool ifAddNewLine = true)
        {
            if (ifAddNewLine)
            {
                errMsg = errMsg + Environment.NewLine;
            }

            // The caret is placed at the end with zero length, so the colour applies only to the
            // appended text; afterwards the colour is reset for later text.
            tb_recv.SelectionStart = tb_recv.TextLength;
            tb_recv.SelectionLength = 0;
            tb_recv.SelectionColor = color;
            tb_recv.AppendText("[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "]" + errMsg);
            tb_recv.SelectionColor = tb_recv.ForeColor;
            tb_recv.ScrollToCaret();
        }
        /// <summary>
        /// A gray header with the time and the target, then the data in green; received data uses
        /// blue instead.
        /// </summary>
        public void showSendMsg(string Msg, string source)
        {
            showMsg(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + source + " " + Environment.NewLine, Color.Gray, true);
            showMsg(Msg, Color.Green, true);
        }
        public void showRecvMsg(string Msg, string source)
        {
            showMsg(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "  Recv From " + source + " " + Environment.NewLine, Color.Gray, true);
            showMsg(Msg, Color.Blue, true);
        }

        /// <summary>
        /// Adds a newline unless the text is empty or already ends in CR or LF, so CR LF data
        /// leaves no blank line.
        /// </summary>
        public void showMsg(string Msg, Color color, bool ifAddNewLine = true)
        {
            if (ifAddNewLine)
            {
                if (Msg != "")
                {
                    if (Msg.Last() != '\r' && Msg.Last() != '\n')
                    {
                        Msg += Environment.NewLine;
                    }
                }
            }

            tb_recv.SelectionStart = tb_recv.TextLength;
            tb_recv.SelectionLength = 0;
            tb_recv.SelectionColor = color;
            tb_recv.AppendText(Msg);
            tb_recv.SelectionColor = tb_recv.ForeColor;
            tb_recv.ScrollToCaret();
        }

        /// <summary>
        /// Sets the status label only: green for success, red for failure.
        /// </summary>
        public void changeState(bool state, string str)
        {
            if (state)
                label_state.ForeColor = Color.Green;
            else
                label_state.ForeColor = Color.Red;

            label_state.Text = str;
        }

        /// <summary>
        /// ASCII转HEX
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public string ASCIITransToHEX(string input)
        {
            // Each UTF-8 byte becomes two uppercase hex digits, with a space between bytes and the
            // trailing space trimmed: "AB" gives "41 42", and "" gives "".
            byte[] inputBytes = Encoding.UTF8.GetBytes(input);

            StringBuilder hexStringBuilder = new StringBuilder();

            // 遍历字节数组，转换为十六进制字符串
            foreach (byte b in inputBytes)
            {
                hexStringBuilder.Append(b.ToString("X2"));
                hexStringBuilder.Append(" ");
            }

            return hexStringBuilder.ToString().Trim();
        }

        /// <summary>
        /// HEX转ASCII
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public string HEXTransToASCII(string input)
        {
            // Each space-separated token is read two digits at a time, and a trailing odd digit is
            // read alone: "414" gives 'A' and then the char with code 4. Empty tokens from
            // repeated spaces add nothing. Each value becomes one char of that code, so the bytes
            // of a UTF-8 sequence come back as separate chars. A non-hex digit makes
            // Convert.ToInt32 throw, and callers check the text with judgeHEX first.
            string[] strs = input.Split(' ');
            StringBuilder result = new StringBuilder();
            foreach (string str in strs)
            {
                for (int i = 0; i < str.Length; i += 2)
                {
                    string hexChar = "";
                    if (i + 2 <= str.Length)
                    {
                        hexChar = str.Substring(i, 2);
                    }
                    else
                    {
                        hexChar = str.Substring(i, 1);
                    }
                    int decimalValue = Convert.ToInt32(hexChar, 16);
                    result.Append((char)decimalValue);
                }
            }
            return result.ToString();
        }

        private void menu_Click(object sender, EventArgs e)
        {
            // The Click is handled for the whole menu strip; with its one item, any click means
            // exit, and FormClosing then runs the full shutdown.
            b_realExit = true;
            this.Close();
        }

        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            // A right click shows the menu; a left click restores the hidden window and puts it
            // back in the taskbar.
            if (e.Button == MouseButtons.Right)
            {
                menu.Show();
            }
            if (e.Button == MouseButtons.Left)
            {
                WindowState = FormWindowState.Normal;
                ShowInTaskbar = true;
                this.Visible = true;
            }
        }

        private void uiImageButton1_Click(object sender, EventArgs e)
        {

        }
    }
}
