namespace SP_NET_Tool
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.uiGroupBox1 = new Sunny.UI.UIGroupBox();
            this.btn_discon = new Sunny.UI.UIButton();
            this.btn_con = new Sunny.UI.UIButton();
            this.label_conPort = new Sunny.UI.UILabel();
            this.label_conIP = new Sunny.UI.UILabel();
            this.label_conType = new Sunny.UI.UILabel();
            this.cbb_conPort = new Sunny.UI.UIComboBox();
            this.cbb_conIP = new Sunny.UI.UIComboBox();
            this.cbb_conType = new Sunny.UI.UIComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_SPotherSet = new Sunny.UI.UIButton();
            this.uiGroupBox2 = new Sunny.UI.UIGroupBox();
            this.panel_settingSend = new Sunny.UI.UIPanel();
            this.uiLabel5 = new Sunny.UI.UILabel();
            this.cb_send_escapeChar = new Sunny.UI.UICheckBox();
            this.cb_send_circulation = new Sunny.UI.UICheckBox();
            this.tb_send_circulationTime = new Sunny.UI.UITextBox();
            this.cb_send_saveData = new Sunny.UI.UICheckBox();
            this.rb_send_hexShow = new Sunny.UI.UIRadioButton();
            this.uiLabel6 = new Sunny.UI.UILabel();
            this.rb_send_charShow = new Sunny.UI.UIRadioButton();
            this.cb_send_noshow = new Sunny.UI.UICheckBox();
            this.cb_send_CRLF = new Sunny.UI.UICheckBox();
            this.uiPanel1 = new Sunny.UI.UIPanel();
            this.uiLabel4 = new Sunny.UI.UILabel();
            this.cb_recv_saveData = new Sunny.UI.UICheckBox();
            this.uiLabel1 = new Sunny.UI.UILabel();
            this.rb_recv_hexShow = new Sunny.UI.UIRadioButton();
            this.tb_timeout = new Sunny.UI.UITextBox();
            this.rb_recv_charShow = new Sunny.UI.UIRadioButton();
            this.cb_recv_noshow = new Sunny.UI.UICheckBox();
            this.cb_recv_CRLF = new Sunny.UI.UICheckBox();
            this.uiImageButton1 = new Sunny.UI.UIImageButton();
            this.panel_tx = new Sunny.UI.UIPanel();
            this.btn_clearCount = new Sunny.UI.UIButton();
            this.panel_rx = new Sunny.UI.UIPanel();
            this.panel_rxtx = new Sunny.UI.UIPanel();
            this.tb_recv = new Sunny.UI.UIRichTextBox();
            this.btn_clearRecv = new Sunny.UI.UIImageButton();
            this.label_state = new Sunny.UI.UILabel();
            this.btn_clearSend = new Sunny.UI.UIImageButton();
            this.uiGroupBox4 = new Sunny.UI.UIGroupBox();
            this.uiPanel2 = new Sunny.UI.UIPanel();
            this.tb_send = new System.Windows.Forms.TextBox();
            this.btn_send = new Sunny.UI.UIButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel_SPotherSet = new Sunny.UI.UIPanel();
            this.btn_SPotherSetCancel = new Sunny.UI.UIButton();
            this.btn_SPotherSetOK = new Sunny.UI.UIButton();
            this.uiLabel3 = new Sunny.UI.UILabel();
            this.uiLabel10 = new Sunny.UI.UILabel();
            this.cbb_setSPPority = new Sunny.UI.UIComboBox();
            this.uiLabel9 = new Sunny.UI.UILabel();
            this.cbb_setSPStopBits = new Sunny.UI.UIComboBox();
            this.uiLabel8 = new Sunny.UI.UILabel();
            this.cbb_setSPDataBits = new Sunny.UI.UIComboBox();
            this.uiLabel7 = new Sunny.UI.UILabel();
            this.cbb_setSPBaudRate = new Sunny.UI.UIComboBox();
            this.uiLabel2 = new Sunny.UI.UILabel();
            this.cbb_setSPPort = new Sunny.UI.UIComboBox();
            this.menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItem_exit = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.timer_reconnect = new System.Windows.Forms.Timer(this.components);
            this.uiGroupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.uiGroupBox2.SuspendLayout();
            this.panel_settingSend.SuspendLayout();
            this.uiPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiImageButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_clearRecv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_clearSend)).BeginInit();
            this.uiGroupBox4.SuspendLayout();
            this.uiPanel2.SuspendLayout();
            this.panel_SPotherSet.SuspendLayout();
            this.menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.Controls.Add(this.btn_discon);
            this.uiGroupBox1.Controls.Add(this.btn_con);
            this.uiGroupBox1.Controls.Add(this.label_conPort);
            this.uiGroupBox1.Controls.Add(this.label_conIP);
            this.uiGroupBox1.Controls.Add(this.label_conType);
            this.uiGroupBox1.Controls.Add(this.cbb_conPort);
            this.uiGroupBox1.Controls.Add(this.cbb_conIP);
            this.uiGroupBox1.Controls.Add(this.cbb_conType);
            this.uiGroupBox1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.uiGroupBox1.Location = new System.Drawing.Point(13, 3);
            this.uiGroupBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiGroupBox1.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
            this.uiGroupBox1.Size = new System.Drawing.Size(289, 211);
            this.uiGroupBox1.TabIndex = 0;
            this.uiGroupBox1.Text = "协议设置";
            this.uiGroupBox1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_discon
            // 
            this.btn_discon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_discon.Enabled = false;
            this.btn_discon.Font = new System.Drawing.Font("宋体", 10F);
            this.btn_discon.Location = new System.Drawing.Point(158, 158);
            this.btn_discon.MinimumSize = new System.Drawing.Size(1, 1);
            this.btn_discon.Name = "btn_discon";
            this.btn_discon.Size = new System.Drawing.Size(100, 35);
            this.btn_discon.TabIndex = 6;
            this.btn_discon.Text = "断开";
            this.btn_discon.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_discon.Click += new System.EventHandler(this.btn_discon_Click);
            // 
            // btn_con
            // 
            this.btn_con.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_con.Font = new System.Drawing.Font("宋体", 10F);
            this.btn_con.Location = new System.Drawing.Point(22, 158);
            this.btn_con.MinimumSize = new System.Drawing.Size(1, 1);
            this.btn_con.Name = "btn_con";
            this.btn_con.Size = new System.Drawing.Size(100, 35);
            this.btn_con.TabIndex = 6;
            this.btn_con.Text = "连接";
            this.btn_con.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_con.Click += new System.EventHandler(this.btn_con_Click);
            // 
            // label_conPort
            // 
            this.label_conPort.Font = new System.Drawing.Font("宋体", 10F);
            this.label_conPort.Location = new System.Drawing.Point(20, 121);
            this.label_conPort.Name = "label_conPort";
            this.label_conPort.Size = new System.Drawing.Size(62, 23);
            this.label_conPort.TabIndex = 4;
            this.label_conPort.Text = "波特率/端口号";
            this.label_conPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_conIP
            // 
            this.label_conIP.Font = new System.Drawing.Font("宋体", 10F);
            this.label_conIP.Location = new System.Drawing.Point(22, 82);
            this.label_conIP.Name = "label_conIP";
            this.label_conIP.Size = new System.Drawing.Size(60, 23);
            this.label_conIP.TabIndex = 4;
            this.label_conIP.Text = "端口号/IP";
            this.label_conIP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_conType
            // 
            this.label_conType.Font = new System.Drawing.Font("宋体", 10F);
            this.label_conType.Location = new System.Drawing.Point(22, 43);
            this.label_conType.Name = "label_conType";
            this.label_conType.Size = new System.Drawing.Size(60, 23);
            this.label_conType.TabIndex = 4;
            this.label_conType.Text = "协议";
            this.label_conType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbb_conPort
            // 
            this.cbb_conPort.DataSource = null;
            this.cbb_conPort.FillColor = System.Drawing.Color.White;
            this.cbb_conPort.Font = new System.Drawing.Font("宋体", 10F);
            this.cbb_conPort.Location = new System.Drawing.Point(96, 115);
            this.cbb_conPort.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbb_conPort.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbb_conPort.Name = "cbb_conPort";
            this.cbb_conPort.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbb_conPort.Size = new System.Drawing.Size(175, 29);
            this.cbb_conPort.TabIndex = 3;
            this.cbb_conPort.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbb_conPort.Watermark = "";
            // 
            // cbb_conIP
            // 
            this.cbb_conIP.DataSource = null;
            this.cbb_conIP.FillColor = System.Drawing.Color.White;
            this.cbb_conIP.Font = new System.Drawing.Font("宋体", 10F);
            this.cbb_conIP.Location = new System.Drawing.Point(96, 76);
            this.cbb_conIP.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbb_conIP.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbb_conIP.Name = "cbb_conIP";
            this.cbb_conIP.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbb_conIP.Size = new System.Drawing.Size(175, 29);
            this.cbb_conIP.TabIndex = 3;
            this.cbb_conIP.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbb_conIP.Watermark = "";
            // 
            // cbb_conType
            // 
            this.cbb_conType.DataSource = null;
            this.cbb_conType.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbb_conType.FillColor = System.Drawing.Color.White;
            this.cbb_conType.Font = new System.Drawing.Font("宋体", 10F);
            this.cbb_conType.Location = new System.Drawing.Point(96, 37);
            this.cbb_conType.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbb_conType.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbb_conType.Name = "cbb_conType";
            this.cbb_conType.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbb_conType.Size = new System.Drawing.Size(175, 29);
            this.cbb_conType.TabIndex = 3;
            this.cbb_conType.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbb_conType.Watermark = "";
            this.cbb_conType.SelectedIndexChanged += new System.EventHandler(this.cbb_conType_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.panel1.Controls.Add(this.btn_SPotherSet);
            this.panel1.Controls.Add(this.uiGroupBox2);
            this.panel1.Controls.Add(this.uiImageButton1);
            this.panel1.Controls.Add(this.panel_tx);
            this.panel1.Controls.Add(this.btn_clearCount);
            this.panel1.Controls.Add(this.panel_rx);
            this.panel1.Controls.Add(this.panel_rxtx);
            this.panel1.Controls.Add(this.tb_recv);
            this.panel1.Controls.Add(this.btn_clearRecv);
            this.panel1.Controls.Add(this.label_state);
            this.panel1.Controls.Add(this.btn_clearSend);
            this.panel1.Controls.Add(this.uiGroupBox4);
            this.panel1.Controls.Add(this.uiGroupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Font = new System.Drawing.Font("宋体", 10F);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(912, 711);
            this.panel1.TabIndex = 1;
            // 
            // btn_SPotherSet
            // 
            this.btn_SPotherSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_SPotherSet.Font = new System.Drawing.Font("宋体", 9F);
            this.btn_SPotherSet.Location = new System.Drawing.Point(172, 222);
            this.btn_SPotherSet.MinimumSize = new System.Drawing.Size(1, 1);
            this.btn_SPotherSet.Name = "btn_SPotherSet";
            this.btn_SPotherSet.Size = new System.Drawing.Size(100, 20);
            this.btn_SPotherSet.TabIndex = 6;
            this.btn_SPotherSet.Text = "其他串口设置";
            this.btn_SPotherSet.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_SPotherSet.Click += new System.EventHandler(this.btn_SPotherSet_Click);
            // 
            // uiGroupBox2
            // 
            this.uiGroupBox2.Controls.Add(this.panel_settingSend);
            this.uiGroupBox2.Controls.Add(this.uiPanel1);
            this.uiGroupBox2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.uiGroupBox2.Location = new System.Drawing.Point(13, 234);
            this.uiGroupBox2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiGroupBox2.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiGroupBox2.Name = "uiGroupBox2";
            this.uiGroupBox2.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
            this.uiGroupBox2.Size = new System.Drawing.Size(289, 420);
            this.uiGroupBox2.TabIndex = 0;
            this.uiGroupBox2.Text = "收发设置";
            this.uiGroupBox2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel_settingSend
            // 
            this.panel_settingSend.Controls.Add(this.uiLabel5);
            this.panel_settingSend.Controls.Add(this.cb_send_escapeChar);
            this.panel_settingSend.Controls.Add(this.cb_send_circulation);
            this.panel_settingSend.Controls.Add(this.tb_send_circulationTime);
            this.panel_settingSend.Controls.Add(this.cb_send_saveData);
            this.panel_settingSend.Controls.Add(this.rb_send_hexShow);
            this.panel_settingSend.Controls.Add(this.uiLabel6);
            this.panel_settingSend.Controls.Add(this.rb_send_charShow);
            this.panel_settingSend.Controls.Add(this.cb_send_noshow);
            this.panel_settingSend.Controls.Add(this.cb_send_CRLF);
            this.panel_settingSend.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_settingSend.Location = new System.Drawing.Point(151, 37);
            this.panel_settingSend.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel_settingSend.MinimumSize = new System.Drawing.Size(1, 1);
            this.panel_settingSend.Name = "panel_settingSend";
            this.panel_settingSend.Size = new System.Drawing.Size(130, 372);
            this.panel_settingSend.TabIndex = 3;
            this.panel_settingSend.Text = null;
            this.panel_settingSend.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uiLabel5
            // 
            this.uiLabel5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel5.Location = new System.Drawing.Point(13, 11);
            this.uiLabel5.Name = "uiLabel5";
            this.uiLabel5.Size = new System.Drawing.Size(48, 23);
            this.uiLabel5.TabIndex = 5;
            this.uiLabel5.Text = "发送";
            this.uiLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cb_send_escapeChar
            // 
            this.cb_send_escapeChar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cb_send_escapeChar.Font = new System.Drawing.Font("宋体", 10F);
            this.cb_send_escapeChar.Location = new System.Drawing.Point(7, 227);
            this.cb_send_escapeChar.MinimumSize = new System.Drawing.Size(1, 1);
            this.cb_send_escapeChar.Name = "cb_send_escapeChar";
            this.cb_send_escapeChar.Size = new System.Drawing.Size(113, 29);
            this.cb_send_escapeChar.TabIndex = 4;
            this.cb_send_escapeChar.Text = "转义符解析";
            this.cb_send_escapeChar.CheckedChanged += new System.EventHandler(this.cb_send_escapeChar_CheckedChanged);
            // 
            // cb_send_circulation
            // 
            this.cb_send_circulation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cb_send_circulation.Font = new System.Drawing.Font("宋体", 10F);
            this.cb_send_circulation.Location = new System.Drawing.Point(7, 262);
            this.cb_send_circulation.MinimumSize = new System.Drawing.Size(1, 1);
            this.cb_send_circulation.Name = "cb_send_circulation";
            this.cb_send_circulation.Size = new System.Drawing.Size(113, 29);
            this.cb_send_circulation.TabIndex = 4;
            this.cb_send_circulation.Text = "循环发送";
            this.cb_send_circulation.CheckedChanged += new System.EventHandler(this.cb_send_circulation_CheckedChanged);
            // 
            // tb_send_circulationTime
            // 
            this.tb_send_circulationTime.ButtonSymbolOffset = new System.Drawing.Point(0, 0);
            this.tb_send_circulationTime.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tb_send_circulationTime.DoubleValue = 1000D;
            this.tb_send_circulationTime.Font = new System.Drawing.Font("宋体", 10F);
            this.tb_send_circulationTime.IntValue = 1000;
            this.tb_send_circulationTime.Location = new System.Drawing.Point(12, 305);
            this.tb_send_circulationTime.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tb_send_circulationTime.MinimumSize = new System.Drawing.Size(1, 16);
            this.tb_send_circulationTime.Name = "tb_send_circulationTime";
            this.tb_send_circulationTime.Padding = new System.Windows.Forms.Padding(5);
            this.tb_send_circulationTime.ShowText = false;
            this.tb_send_circulationTime.Size = new System.Drawing.Size(77, 23);
            this.tb_send_circulationTime.TabIndex = 5;
            this.tb_send_circulationTime.Text = "1000";
            this.tb_send_circulationTime.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.tb_send_circulationTime.Watermark = "";
            // 
            // cb_send_saveData
            // 
            this.cb_send_saveData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cb_send_saveData.Font = new System.Drawing.Font("宋体", 10F);
            this.cb_send_saveData.Location = new System.Drawing.Point(7, 192);
            this.cb_send_saveData.MinimumSize = new System.Drawing.Size(1, 1);
            this.cb_send_saveData.Name = "cb_send_saveData";
            this.cb_send_saveData.Size = new System.Drawing.Size(113, 29);
            this.cb_send_saveData.TabIndex = 4;
            this.cb_send_saveData.Text = "保存到文件";
            this.cb_send_saveData.CheckedChanged += new System.EventHandler(this.cb_send_saveDat_CheckedChanged);
            // 
            // rb_send_hexShow
            // 
            this.rb_send_hexShow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rb_send_hexShow.Font = new System.Drawing.Font("宋体", 10F);
            this.rb_send_hexShow.Location = new System.Drawing.Point(7, 85);
            this.rb_send_hexShow.MinimumSize = new System.Drawing.Size(1, 1);
            this.rb_send_hexShow.Name = "rb_send_hexShow";
            this.rb_send_hexShow.Size = new System.Drawing.Size(94, 29);
            this.rb_send_hexShow.TabIndex = 3;
            this.rb_send_hexShow.Text = "HEX";
            this.rb_send_hexShow.CheckedChanged += new System.EventHandler(this.rb_send_hexShow_CheckedChanged);
            // 
            // uiLabel6
            // 
            this.uiLabel6.Font = new System.Drawing.Font("宋体", 10F);
            this.uiLabel6.Location = new System.Drawing.Point(96, 305);
            this.uiLabel6.Name = "uiLabel6";
            this.uiLabel6.Size = new System.Drawing.Size(24, 23);
            this.uiLabel6.TabIndex = 4;
            this.uiLabel6.Text = "ms";
            this.uiLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rb_send_charShow
            // 
            this.rb_send_charShow.Checked = true;
            this.rb_send_charShow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rb_send_charShow.Font = new System.Drawing.Font("宋体", 10F);
            this.rb_send_charShow.Location = new System.Drawing.Point(7, 50);
            this.rb_send_charShow.MinimumSize = new System.Drawing.Size(1, 1);
            this.rb_send_charShow.Name = "rb_send_charShow";
            this.rb_send_charShow.Size = new System.Drawing.Size(107, 29);
            this.rb_send_charShow.TabIndex = 3;
            this.rb_send_charShow.Text = "ASCⅡ";
            this.rb_send_charShow.CheckedChanged += new System.EventHandler(this.rb_send_charShow_CheckedChanged);
            // 
            // cb_send_noshow
            // 
            this.cb_send_noshow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cb_send_noshow.Font = new System.Drawing.Font("宋体", 10F);
            this.cb_send_noshow.Location = new System.Drawing.Point(7, 157);
            this.cb_send_noshow.MinimumSize = new System.Drawing.Size(1, 1);
            this.cb_send_noshow.Name = "cb_send_noshow";
            this.cb_send_noshow.Size = new System.Drawing.Size(113, 29);
            this.cb_send_noshow.TabIndex = 4;
            this.cb_send_noshow.Text = "数据不显示";
            this.cb_send_noshow.CheckedChanged += new System.EventHandler(this.cb_send_noshow_CheckedChanged);
            // 
            // cb_send_CRLF
            // 
            this.cb_send_CRLF.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cb_send_CRLF.Font = new System.Drawing.Font("宋体", 10F);
            this.cb_send_CRLF.Location = new System.Drawing.Point(7, 121);
            this.cb_send_CRLF.MinimumSize = new System.Drawing.Size(1, 1);
            this.cb_send_CRLF.Name = "cb_send_CRLF";
            this.cb_send_CRLF.Size = new System.Drawing.Size(107, 29);
            this.cb_send_CRLF.TabIndex = 4;
            this.cb_send_CRLF.Text = "回车换行";
            this.cb_send_CRLF.CheckedChanged += new System.EventHandler(this.cb_send_CRLF_CheckedChanged);
            // 
            // uiPanel1
            // 
            this.uiPanel1.Controls.Add(this.uiLabel4);
            this.uiPanel1.Controls.Add(this.cb_recv_saveData);
            this.uiPanel1.Controls.Add(this.uiLabel1);
            this.uiPanel1.Controls.Add(this.rb_recv_hexShow);
            this.uiPanel1.Controls.Add(this.tb_timeout);
            this.uiPanel1.Controls.Add(this.rb_recv_charShow);
            this.uiPanel1.Controls.Add(this.cb_recv_noshow);
            this.uiPanel1.Controls.Add(this.cb_recv_CRLF);
            this.uiPanel1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiPanel1.Location = new System.Drawing.Point(13, 37);
            this.uiPanel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiPanel1.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiPanel1.Name = "uiPanel1";
            this.uiPanel1.Size = new System.Drawing.Size(130, 372);
            this.uiPanel1.TabIndex = 3;
            this.uiPanel1.Text = null;
            this.uiPanel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uiLabel4
            // 
            this.uiLabel4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel4.Location = new System.Drawing.Point(13, 11);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.Size = new System.Drawing.Size(48, 23);
            this.uiLabel4.TabIndex = 5;
            this.uiLabel4.Text = "接收";
            this.uiLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cb_recv_saveData
            // 
            this.cb_recv_saveData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cb_recv_saveData.Font = new System.Drawing.Font("宋体", 10F);
            this.cb_recv_saveData.Location = new System.Drawing.Point(7, 192);
            this.cb_recv_saveData.MinimumSize = new System.Drawing.Size(1, 1);
            this.cb_recv_saveData.Name = "cb_recv_saveData";
            this.cb_recv_saveData.Size = new System.Drawing.Size(113, 29);
            this.cb_recv_saveData.TabIndex = 4;
            this.cb_recv_saveData.Text = "保存到文件";
            this.cb_recv_saveData.CheckedChanged += new System.EventHandler(this.cb_recv_saveDat_CheckedChanged);
            // 
            // uiLabel1
            // 
            this.uiLabel1.Font = new System.Drawing.Font("宋体", 10F);
            this.uiLabel1.Location = new System.Drawing.Point(7, 233);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new System.Drawing.Size(69, 23);
            this.uiLabel1.TabIndex = 4;
            this.uiLabel1.Text = "超时时间";
            this.uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rb_recv_hexShow
            // 
            this.rb_recv_hexShow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rb_recv_hexShow.Font = new System.Drawing.Font("宋体", 10F);
            this.rb_recv_hexShow.Location = new System.Drawing.Point(7, 85);
            this.rb_recv_hexShow.MinimumSize = new System.Drawing.Size(1, 1);
            this.rb_recv_hexShow.Name = "rb_recv_hexShow";
            this.rb_recv_hexShow.Size = new System.Drawing.Size(94, 29);
            this.rb_recv_hexShow.TabIndex = 3;
            this.rb_recv_hexShow.Text = "HEX";
            this.rb_recv_hexShow.CheckedChanged += new System.EventHandler(this.rb_recv_hexShow_CheckedChanged);
            // 
            // tb_timeout
            // 
            this.tb_timeout.ButtonSymbolOffset = new System.Drawing.Point(0, 0);
            this.tb_timeout.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tb_timeout.DoubleValue = 20D;
            this.tb_timeout.Font = new System.Drawing.Font("宋体", 10F);
            this.tb_timeout.IntValue = 20;
            this.tb_timeout.Location = new System.Drawing.Point(83, 233);
            this.tb_timeout.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tb_timeout.MinimumSize = new System.Drawing.Size(1, 16);
            this.tb_timeout.Name = "tb_timeout";
            this.tb_timeout.Padding = new System.Windows.Forms.Padding(5);
            this.tb_timeout.ShowText = false;
            this.tb_timeout.Size = new System.Drawing.Size(35, 25);
            this.tb_timeout.TabIndex = 5;
            this.tb_timeout.Text = "20";
            this.tb_timeout.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.tb_timeout.Watermark = "";
            this.tb_timeout.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_timeout_KeyDown);
            this.tb_timeout.Leave += new System.EventHandler(this.tb_timeout_Leave);
            // 
            // rb_recv_charShow
            // 
            this.rb_recv_charShow.Checked = true;
            this.rb_recv_charShow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rb_recv_charShow.Font = new System.Drawing.Font("宋体", 10F);
            this.rb_recv_charShow.Location = new System.Drawing.Point(7, 50);
            this.rb_recv_charShow.MinimumSize = new System.Drawing.Size(1, 1);
            this.rb_recv_charShow.Name = "rb_recv_charShow";
            this.rb_recv_charShow.Size = new System.Drawing.Size(107, 29);
            this.rb_recv_charShow.TabIndex = 3;
            this.rb_recv_charShow.Text = "ASCⅡ";
            this.rb_recv_charShow.CheckedChanged += new System.EventHandler(this.rb_recv_charShow_CheckedChanged);
            // 
            // cb_recv_noshow
            // 
            this.cb_recv_noshow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cb_recv_noshow.Font = new System.Drawing.Font("宋体", 10F);
            this.cb_recv_noshow.Location = new System.Drawing.Point(7, 157);
            this.cb_recv_noshow.MinimumSize = new System.Drawing.Size(1, 1);
            this.cb_recv_noshow.Name = "cb_recv_noshow";
            this.cb_recv_noshow.Size = new System.Drawing.Size(113, 29);
            this.cb_recv_noshow.TabIndex = 4;
            this.cb_recv_noshow.Text = "数据不显示";
            this.cb_recv_noshow.CheckedChanged += new System.EventHandler(this.cb_recv_noshow_CheckedChanged);
            // 
            // cb_recv_CRLF
            // 
            this.cb_recv_CRLF.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cb_recv_CRLF.Font = new System.Drawing.Font("宋体", 10F);
            this.cb_recv_CRLF.Location = new System.Drawing.Point(7, 121);
            this.cb_recv_CRLF.MinimumSize = new System.Drawing.Size(1, 1);
            this.cb_recv_CRLF.Name = "cb_recv_CRLF";
            this.cb_recv_CRLF.Size = new System.Drawing.Size(107, 29);
            this.cb_recv_CRLF.TabIndex = 4;
            this.cb_recv_CRLF.Text = "回车换行";
            this.cb_recv_CRLF.CheckedChanged += new System.EventHandler(this.cb_recv_CRLF_CheckedChanged);
            // 
            // uiImageButton1
            // 
            this.uiImageButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiImageButton1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiImageButton1.Image = global::SP_NET_Tool.Properties.Resources.英文logo2;
            this.uiImageButton1.Location = new System.Drawing.Point(13, 648);
            this.uiImageButton1.Name = "uiImageButton1";
            this.uiImageButton1.Size = new System.Drawing.Size(213, 60);
            this.uiImageButton1.TabIndex = 8;
            this.uiImageButton1.TabStop = false;
            this.uiImageButton1.Text = null;
            this.uiImageButton1.Visible = false;
            this.uiImageButton1.Click += new System.EventHandler(this.uiImageButton1_Click);
            // 
            // panel_tx
            // 
            this.panel_tx.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_tx.Location = new System.Drawing.Point(665, 674);
            this.panel_tx.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel_tx.MinimumSize = new System.Drawing.Size(1, 1);
            this.panel_tx.Name = "panel_tx";
            this.panel_tx.Size = new System.Drawing.Size(139, 23);
            this.panel_tx.TabIndex = 7;
            this.panel_tx.Text = "TX:0";
            this.panel_tx.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_clearCount
            // 
            this.btn_clearCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_clearCount.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_clearCount.Location = new System.Drawing.Point(811, 674);
            this.btn_clearCount.MinimumSize = new System.Drawing.Size(1, 1);
            this.btn_clearCount.Name = "btn_clearCount";
            this.btn_clearCount.Size = new System.Drawing.Size(88, 23);
            this.btn_clearCount.TabIndex = 6;
            this.btn_clearCount.Text = "清空计数";
            this.btn_clearCount.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_clearCount.Click += new System.EventHandler(this.btn_clearCount_Click);
            // 
            // panel_rx
            // 
            this.panel_rx.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_rx.Location = new System.Drawing.Point(518, 674);
            this.panel_rx.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel_rx.MinimumSize = new System.Drawing.Size(1, 1);
            this.panel_rx.Name = "panel_rx";
            this.panel_rx.Size = new System.Drawing.Size(139, 23);
            this.panel_rx.TabIndex = 7;
            this.panel_rx.Text = "RX:0";
            this.panel_rx.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_rxtx
            // 
            this.panel_rxtx.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_rxtx.Location = new System.Drawing.Point(371, 674);
            this.panel_rxtx.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel_rxtx.MinimumSize = new System.Drawing.Size(1, 1);
            this.panel_rxtx.Name = "panel_rxtx";
            this.panel_rxtx.Size = new System.Drawing.Size(139, 23);
            this.panel_rxtx.TabIndex = 7;
            this.panel_rxtx.Text = "收发次数：0/0";
            this.panel_rxtx.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tb_recv
            // 
            this.tb_recv.FillColor = System.Drawing.Color.White;
            this.tb_recv.Font = new System.Drawing.Font("宋体", 8F);
            this.tb_recv.Location = new System.Drawing.Point(326, 20);
            this.tb_recv.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tb_recv.MinimumSize = new System.Drawing.Size(1, 1);
            this.tb_recv.Name = "tb_recv";
            this.tb_recv.Padding = new System.Windows.Forms.Padding(2);
            this.tb_recv.ShowText = false;
            this.tb_recv.Size = new System.Drawing.Size(573, 440);
            this.tb_recv.Style = Sunny.UI.UIStyle.Custom;
            this.tb_recv.TabIndex = 5;
            this.tb_recv.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_clearRecv
            // 
            this.btn_clearRecv.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_clearRecv.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_clearRecv.Image = ((System.Drawing.Image)(resources.GetObject("btn_clearRecv.Image")));
            this.btn_clearRecv.Location = new System.Drawing.Point(716, 471);
            this.btn_clearRecv.Name = "btn_clearRecv";
            this.btn_clearRecv.Size = new System.Drawing.Size(75, 28);
            this.btn_clearRecv.TabIndex = 3;
            this.btn_clearRecv.TabStop = false;
            this.btn_clearRecv.Text = "清除";
            this.btn_clearRecv.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_clearRecv.Click += new System.EventHandler(this.btn_clearRecv_Click);
            // 
            // label_state
            // 
            this.label_state.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_state.Location = new System.Drawing.Point(415, 471);
            this.label_state.Name = "label_state";
            this.label_state.Size = new System.Drawing.Size(269, 23);
            this.label_state.TabIndex = 4;
            this.label_state.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_clearSend
            // 
            this.btn_clearSend.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_clearSend.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_clearSend.Image = global::SP_NET_Tool.Properties.Resources.ArrowDown;
            this.btn_clearSend.Location = new System.Drawing.Point(808, 471);
            this.btn_clearSend.Name = "btn_clearSend";
            this.btn_clearSend.Size = new System.Drawing.Size(75, 28);
            this.btn_clearSend.TabIndex = 3;
            this.btn_clearSend.TabStop = false;
            this.btn_clearSend.Text = "清除";
            this.btn_clearSend.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_clearSend.Click += new System.EventHandler(this.btn_clearSend_Click);
            // 
            // uiGroupBox4
            // 
            this.uiGroupBox4.Controls.Add(this.uiPanel2);
            this.uiGroupBox4.Controls.Add(this.btn_send);
            this.uiGroupBox4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiGroupBox4.Location = new System.Drawing.Point(326, 488);
            this.uiGroupBox4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiGroupBox4.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiGroupBox4.Name = "uiGroupBox4";
            this.uiGroupBox4.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
            this.uiGroupBox4.Size = new System.Drawing.Size(573, 174);
            this.uiGroupBox4.TabIndex = 0;
            this.uiGroupBox4.Text = "发送设置";
            this.uiGroupBox4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiPanel2
            // 
            this.uiPanel2.Controls.Add(this.tb_send);
            this.uiPanel2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiPanel2.Location = new System.Drawing.Point(15, 35);
            this.uiPanel2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiPanel2.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiPanel2.Name = "uiPanel2";
            this.uiPanel2.Size = new System.Drawing.Size(450, 134);
            this.uiPanel2.TabIndex = 6;
            this.uiPanel2.Text = "uiPanel2";
            this.uiPanel2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tb_send
            // 
            this.tb_send.Location = new System.Drawing.Point(3, 3);
            this.tb_send.Multiline = true;
            this.tb_send.Name = "tb_send";
            this.tb_send.Size = new System.Drawing.Size(445, 130);
            this.tb_send.TabIndex = 7;
            // 
            // btn_send
            // 
            this.btn_send.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_send.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_send.Location = new System.Drawing.Point(487, 35);
            this.btn_send.MinimumSize = new System.Drawing.Size(1, 1);
            this.btn_send.Name = "btn_send";
            this.btn_send.Size = new System.Drawing.Size(76, 132);
            this.btn_send.TabIndex = 6;
            this.btn_send.Text = "发送";
            this.btn_send.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_send.Click += new System.EventHandler(this.btn_send_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel_SPotherSet
            // 
            this.panel_SPotherSet.Controls.Add(this.btn_SPotherSetCancel);
            this.panel_SPotherSet.Controls.Add(this.btn_SPotherSetOK);
            this.panel_SPotherSet.Controls.Add(this.uiLabel3);
            this.panel_SPotherSet.Controls.Add(this.uiLabel10);
            this.panel_SPotherSet.Controls.Add(this.cbb_setSPPority);
            this.panel_SPotherSet.Controls.Add(this.uiLabel9);
            this.panel_SPotherSet.Controls.Add(this.cbb_setSPStopBits);
            this.panel_SPotherSet.Controls.Add(this.uiLabel8);
            this.panel_SPotherSet.Controls.Add(this.cbb_setSPDataBits);
            this.panel_SPotherSet.Controls.Add(this.uiLabel7);
            this.panel_SPotherSet.Controls.Add(this.cbb_setSPBaudRate);
            this.panel_SPotherSet.Controls.Add(this.uiLabel2);
            this.panel_SPotherSet.Controls.Add(this.cbb_setSPPort);
            this.panel_SPotherSet.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_SPotherSet.Location = new System.Drawing.Point(310, 133);
            this.panel_SPotherSet.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel_SPotherSet.MinimumSize = new System.Drawing.Size(1, 1);
            this.panel_SPotherSet.Name = "panel_SPotherSet";
            this.panel_SPotherSet.Size = new System.Drawing.Size(211, 296);
            this.panel_SPotherSet.TabIndex = 7;
            this.panel_SPotherSet.Text = null;
            this.panel_SPotherSet.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.panel_SPotherSet.Visible = false;
            // 
            // btn_SPotherSetCancel
            // 
            this.btn_SPotherSetCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_SPotherSetCancel.Font = new System.Drawing.Font("宋体", 10F);
            this.btn_SPotherSetCancel.Location = new System.Drawing.Point(121, 251);
            this.btn_SPotherSetCancel.MinimumSize = new System.Drawing.Size(1, 1);
            this.btn_SPotherSetCancel.Name = "btn_SPotherSetCancel";
            this.btn_SPotherSetCancel.Size = new System.Drawing.Size(72, 32);
            this.btn_SPotherSetCancel.TabIndex = 6;
            this.btn_SPotherSetCancel.Text = "取消";
            this.btn_SPotherSetCancel.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_SPotherSetCancel.Click += new System.EventHandler(this.btn_SPotherSetCancel_Click);
            // 
            // btn_SPotherSetOK
            // 
            this.btn_SPotherSetOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_SPotherSetOK.Font = new System.Drawing.Font("宋体", 10F);
            this.btn_SPotherSetOK.Location = new System.Drawing.Point(16, 251);
            this.btn_SPotherSetOK.MinimumSize = new System.Drawing.Size(1, 1);
            this.btn_SPotherSetOK.Name = "btn_SPotherSetOK";
            this.btn_SPotherSetOK.Size = new System.Drawing.Size(72, 32);
            this.btn_SPotherSetOK.TabIndex = 6;
            this.btn_SPotherSetOK.Text = "确定";
            this.btn_SPotherSetOK.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_SPotherSetOK.Click += new System.EventHandler(this.btn_SPotherSetOK_Click);
            // 
            // uiLabel3
            // 
            this.uiLabel3.Font = new System.Drawing.Font("宋体", 12F);
            this.uiLabel3.Location = new System.Drawing.Point(42, 14);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.Size = new System.Drawing.Size(113, 23);
            this.uiLabel3.TabIndex = 5;
            this.uiLabel3.Text = "其他串口设置";
            this.uiLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabel10
            // 
            this.uiLabel10.Font = new System.Drawing.Font("宋体", 10F);
            this.uiLabel10.Location = new System.Drawing.Point(18, 214);
            this.uiLabel10.Name = "uiLabel10";
            this.uiLabel10.Size = new System.Drawing.Size(60, 23);
            this.uiLabel10.TabIndex = 5;
            this.uiLabel10.Text = "校验";
            this.uiLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbb_setSPPority
            // 
            this.cbb_setSPPority.DataSource = null;
            this.cbb_setSPPority.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbb_setSPPority.FillColor = System.Drawing.Color.White;
            this.cbb_setSPPority.Font = new System.Drawing.Font("宋体", 10F);
            this.cbb_setSPPority.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even",
            "Mark",
            "Space"});
            this.cbb_setSPPority.Location = new System.Drawing.Point(95, 208);
            this.cbb_setSPPority.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbb_setSPPority.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbb_setSPPority.Name = "cbb_setSPPority";
            this.cbb_setSPPority.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbb_setSPPority.Size = new System.Drawing.Size(98, 29);
            this.cbb_setSPPority.TabIndex = 3;
            this.cbb_setSPPority.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbb_setSPPority.Watermark = "";
            // 
            // uiLabel9
            // 
            this.uiLabel9.Font = new System.Drawing.Font("宋体", 10F);
            this.uiLabel9.Location = new System.Drawing.Point(18, 175);
            this.uiLabel9.Name = "uiLabel9";
            this.uiLabel9.Size = new System.Drawing.Size(60, 23);
            this.uiLabel9.TabIndex = 5;
            this.uiLabel9.Text = "停止位";
            this.uiLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbb_setSPStopBits
            // 
            this.cbb_setSPStopBits.DataSource = null;
            this.cbb_setSPStopBits.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbb_setSPStopBits.FillColor = System.Drawing.Color.White;
            this.cbb_setSPStopBits.Font = new System.Drawing.Font("宋体", 10F);
            this.cbb_setSPStopBits.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "1.5"});
            this.cbb_setSPStopBits.Location = new System.Drawing.Point(95, 169);
            this.cbb_setSPStopBits.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbb_setSPStopBits.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbb_setSPStopBits.Name = "cbb_setSPStopBits";
            this.cbb_setSPStopBits.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbb_setSPStopBits.Size = new System.Drawing.Size(98, 29);
            this.cbb_setSPStopBits.TabIndex = 3;
            this.cbb_setSPStopBits.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbb_setSPStopBits.Watermark = "";
            // 
            // uiLabel8
            // 
            this.uiLabel8.Font = new System.Drawing.Font("宋体", 10F);
            this.uiLabel8.Location = new System.Drawing.Point(18, 136);
            this.uiLabel8.Name = "uiLabel8";
            this.uiLabel8.Size = new System.Drawing.Size(60, 23);
            this.uiLabel8.TabIndex = 5;
            this.uiLabel8.Text = "数据位";
            this.uiLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbb_setSPDataBits
            // 
            this.cbb_setSPDataBits.DataSource = null;
            this.cbb_setSPDataBits.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbb_setSPDataBits.FillColor = System.Drawing.Color.White;
            this.cbb_setSPDataBits.Font = new System.Drawing.Font("宋体", 10F);
            this.cbb_setSPDataBits.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8"});
            this.cbb_setSPDataBits.Location = new System.Drawing.Point(95, 130);
            this.cbb_setSPDataBits.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbb_setSPDataBits.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbb_setSPDataBits.Name = "cbb_setSPDataBits";
            this.cbb_setSPDataBits.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbb_setSPDataBits.Size = new System.Drawing.Size(98, 29);
            this.cbb_setSPDataBits.TabIndex = 3;
            this.cbb_setSPDataBits.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbb_setSPDataBits.Watermark = "";
            // 
            // uiLabel7
            // 
            this.uiLabel7.Font = new System.Drawing.Font("宋体", 10F);
            this.uiLabel7.Location = new System.Drawing.Point(18, 97);
            this.uiLabel7.Name = "uiLabel7";
            this.uiLabel7.Size = new System.Drawing.Size(60, 23);
            this.uiLabel7.TabIndex = 5;
            this.uiLabel7.Text = "波特率";
            this.uiLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbb_setSPBaudRate
            // 
            this.cbb_setSPBaudRate.DataSource = null;
            this.cbb_setSPBaudRate.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbb_setSPBaudRate.FillColor = System.Drawing.Color.White;
            this.cbb_setSPBaudRate.Font = new System.Drawing.Font("宋体", 10F);
            this.cbb_setSPBaudRate.Items.AddRange(new object[] {
            "9600",
            "14400",
            "19200",
            "38400",
            "56000",
            "57600",
            "115200"});
            this.cbb_setSPBaudRate.Location = new System.Drawing.Point(95, 91);
            this.cbb_setSPBaudRate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbb_setSPBaudRate.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbb_setSPBaudRate.Name = "cbb_setSPBaudRate";
            this.cbb_setSPBaudRate.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbb_setSPBaudRate.Size = new System.Drawing.Size(98, 29);
            this.cbb_setSPBaudRate.TabIndex = 3;
            this.cbb_setSPBaudRate.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbb_setSPBaudRate.Watermark = "";
            // 
            // uiLabel2
            // 
            this.uiLabel2.Font = new System.Drawing.Font("宋体", 10F);
            this.uiLabel2.Location = new System.Drawing.Point(18, 58);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Size = new System.Drawing.Size(60, 23);
            this.uiLabel2.TabIndex = 5;
            this.uiLabel2.Text = "端口号";
            this.uiLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbb_setSPPort
            // 
            this.cbb_setSPPort.DataSource = null;
            this.cbb_setSPPort.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbb_setSPPort.FillColor = System.Drawing.Color.White;
            this.cbb_setSPPort.Font = new System.Drawing.Font("宋体", 10F);
            this.cbb_setSPPort.Location = new System.Drawing.Point(95, 52);
            this.cbb_setSPPort.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbb_setSPPort.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbb_setSPPort.Name = "cbb_setSPPort";
            this.cbb_setSPPort.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbb_setSPPort.Size = new System.Drawing.Size(98, 29);
            this.cbb_setSPPort.TabIndex = 3;
            this.cbb_setSPPort.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbb_setSPPort.Watermark = "";
            this.cbb_setSPPort.DropDown += new System.EventHandler(this.cbb_setSPPort_DropDown);
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_exit});
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(97, 26);
            this.menu.Click += new System.EventHandler(this.menu_Click);
            // 
            // MenuItem_exit
            // 
            this.MenuItem_exit.Name = "MenuItem_exit";
            this.MenuItem_exit.Size = new System.Drawing.Size(96, 22);
            this.MenuItem_exit.Text = "exit";
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.menu;
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // timer_reconnect
            // 
            this.timer_reconnect.Interval = 1000;
            this.timer_reconnect.Tick += new System.EventHandler(this.timer_reconnect_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(912, 711);
            this.Controls.Add(this.panel_SPotherSet);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "SP_NET_Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            this.uiGroupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.uiGroupBox2.ResumeLayout(false);
            this.panel_settingSend.ResumeLayout(false);
            this.uiPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiImageButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_clearRecv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_clearSend)).EndInit();
            this.uiGroupBox4.ResumeLayout(false);
            this.uiPanel2.ResumeLayout(false);
            this.uiPanel2.PerformLayout();
            this.panel_SPotherSet.ResumeLayout(false);
            this.menu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Sunny.UI.UIGroupBox uiGroupBox1;
        private System.Windows.Forms.Panel panel1;
        private Sunny.UI.UIGroupBox uiGroupBox4;
        private Sunny.UI.UIGroupBox uiGroupBox2;
        private Sunny.UI.UIComboBox cbb_conType;
        private Sunny.UI.UILabel label_conPort;
        private Sunny.UI.UILabel label_conIP;
        private Sunny.UI.UILabel label_conType;
        private Sunny.UI.UIComboBox cbb_conIP;
        private Sunny.UI.UIButton btn_discon;
        private Sunny.UI.UIButton btn_con;
        private Sunny.UI.UIPanel uiPanel1;
        private Sunny.UI.UIRadioButton rb_recv_hexShow;
        private Sunny.UI.UIRadioButton rb_recv_charShow;
        private Sunny.UI.UICheckBox cb_recv_CRLF;
        private Sunny.UI.UICheckBox cb_recv_saveData;
        private Sunny.UI.UICheckBox cb_recv_noshow;
        private Sunny.UI.UIPanel panel_settingSend;
        private Sunny.UI.UILabel uiLabel5;
        private Sunny.UI.UICheckBox cb_send_saveData;
        private Sunny.UI.UIRadioButton rb_send_hexShow;
        private Sunny.UI.UIRadioButton rb_send_charShow;
        private Sunny.UI.UICheckBox cb_send_noshow;
        private Sunny.UI.UICheckBox cb_send_CRLF;
        private Sunny.UI.UILabel uiLabel4;
        private Sunny.UI.UICheckBox cb_send_escapeChar;
        private Sunny.UI.UICheckBox cb_send_circulation;
        private Sunny.UI.UITextBox tb_send_circulationTime;
        private Sunny.UI.UILabel uiLabel6;
        private Sunny.UI.UIButton btn_send;
        private Sunny.UI.UIImageButton btn_clearSend;
        private Sunny.UI.UIImageButton btn_clearRecv;
        private Sunny.UI.UIComboBox cbb_conPort;
        private Sunny.UI.UIRichTextBox tb_recv;
        private Sunny.UI.UILabel label_state;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UITextBox tb_timeout;
        private System.Windows.Forms.TextBox tb_send;
        private Sunny.UI.UIPanel uiPanel2;
        private System.Windows.Forms.Timer timer1;
        private Sunny.UI.UIButton btn_SPotherSet;
        private Sunny.UI.UIPanel panel_SPotherSet;
        private Sunny.UI.UILabel uiLabel3;
        private Sunny.UI.UILabel uiLabel2;
        private Sunny.UI.UIComboBox cbb_setSPPort;
        private Sunny.UI.UILabel uiLabel10;
        private Sunny.UI.UIComboBox cbb_setSPPority;
        private Sunny.UI.UILabel uiLabel9;
        private Sunny.UI.UIComboBox cbb_setSPStopBits;
        private Sunny.UI.UILabel uiLabel8;
        private Sunny.UI.UIComboBox cbb_setSPDataBits;
        private Sunny.UI.UILabel uiLabel7;
        private Sunny.UI.UIComboBox cbb_setSPBaudRate;
        private Sunny.UI.UIButton btn_SPotherSetCancel;
        private Sunny.UI.UIButton btn_SPotherSetOK;
        private System.Windows.Forms.ContextMenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_exit;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private Sunny.UI.UIPanel panel_tx;
        private Sunny.UI.UIPanel panel_rx;
        private Sunny.UI.UIPanel panel_rxtx;
        private Sunny.UI.UIButton btn_clearCount;
        private System.Windows.Forms.Timer timer_reconnect;
        private Sunny.UI.UIImageButton uiImageButton1;
    }
}
