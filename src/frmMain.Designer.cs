namespace 数据记录仪配置工具
{
    partial class frmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.扫描串口ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.退出程序ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.工具ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.小算盘ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.小画家ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设备管理员ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.查看记录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.查看更新记录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关于程序ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.status时间 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statust通讯串口 = new System.Windows.Forms.ToolStripStatusLabel();
            this.status系统状态 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusSD卡状态 = new System.Windows.Forms.ToolStripStatusLabel();
            this.status设备型号 = new System.Windows.Forms.ToolStripStatusLabel();
            this.status软件版本 = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnl记录 = new System.Windows.Forms.Panel();
            this.richTextBoxCOM = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip_记录 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.清空ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.文本方式查看ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lbl通讯记录 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgv_系统参数 = new System.Windows.Forms.DataGridView();
            this.dgv_参数名称_系统参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_值_系统参数 = new 数据记录仪配置工具.DataGridViewComboEditBoxColumn();
            this.contextMenuStrip_系统参数 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除系统参数值ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.取消选择ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnl文件按钮 = new System.Windows.Forms.Panel();
            this.btn载入配置参数文件到界面_参数设置 = new System.Windows.Forms.Button();
            this.btn保存当前配置参数到文件_参数设置 = new System.Windows.Forms.Button();
            this.btn取得主机配置参数到界面_参数设置 = new System.Windows.Forms.Button();
            this.btn下载当前配置参数到主机_参数设置 = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.dgv_从机 = new System.Windows.Forms.DataGridView();
            this.dgv_序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_从机地址 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_起始地址 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_寄存器数量 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgv_功能码 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_读取设备超时时间 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnl从机按钮 = new System.Windows.Forms.Panel();
            this.btn新增从机 = new System.Windows.Forms.Button();
            this.btn修改从机 = new System.Windows.Forms.Button();
            this.btn删除从机 = new System.Windows.Forms.Button();
            this.btn全部删除 = new System.Windows.Forms.Button();
            this.dgv_从机参数 = new System.Windows.Forms.DataGridView();
            this.dgv_序号_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_起始地址_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_数据类型_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_数据列名称_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_数据大小端_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_高低字节交换_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_记录格式_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_小数位数_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_数据格式化宽度_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_数据前缀_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_数据后缀_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip_从机参数 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.取消选择ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgw预览 = new System.Windows.Forms.DataGridView();
            this.pnl预览按钮 = new System.Windows.Forms.Panel();
            this.btn载入配置参数文件并预览_下载配置参数 = new System.Windows.Forms.Button();
            this.txt配置参数文件路径_主机操作 = new System.Windows.Forms.TextBox();
            this.btn清空_下载配置参数 = new System.Windows.Forms.Button();
            this.chk显示全部 = new System.Windows.Forms.CheckBox();
            this.chk_1 = new System.Windows.Forms.CheckBox();
            this.chk_2 = new System.Windows.Forms.CheckBox();
            this.chk_3 = new System.Windows.Forms.CheckBox();
            this.chk_4 = new System.Windows.Forms.CheckBox();
            this.chk_5 = new System.Windows.Forms.CheckBox();
            this.chk_6 = new System.Windows.Forms.CheckBox();
            this.chk_7 = new System.Windows.Forms.CheckBox();
            this.chk_8 = new System.Windows.Forms.CheckBox();
            this.chk_9 = new System.Windows.Forms.CheckBox();
            this.chk_10 = new System.Windows.Forms.CheckBox();
            this.lbl提示_预览 = new System.Windows.Forms.Label();
            this.pnl主机 = new System.Windows.Forms.Panel();
            this.btn连接主机 = new System.Windows.Forms.Button();
            this.grp操作 = new System.Windows.Forms.GroupBox();
            this.Datetime_年月日 = new System.Windows.Forms.DateTimePicker();
            this.Datetime_时分秒 = new System.Windows.Forms.DateTimePicker();
            this.btn同步系统时间 = new System.Windows.Forms.Button();
            this.btn读取设备时间 = new System.Windows.Forms.Button();
            this.txt读取设备时间 = new System.Windows.Forms.TextBox();
            this.btn获取SD卡信息 = new System.Windows.Forms.Button();
            this.txtSD卡容量信息 = new System.Windows.Forms.TextBox();
            this.btn格式化SD卡 = new System.Windows.Forms.Button();
            this.lbl格式化中 = new System.Windows.Forms.Label();
            this.lbl格式化中_倒计时 = new System.Windows.Forms.Label();
            this.btn写入当前载入的文件配置参数到主机_主机操作 = new System.Windows.Forms.Button();
            this.btn取得主机配置参数并预览_主机操作 = new System.Windows.Forms.Button();
            this.btn复位并进入BootLoader = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增从机ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改从机ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除从机ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全部删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.预览从机ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.预览全部从机ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.取消选择ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.serialPort_主机 = new System.IO.Ports.SerialPort(this.components);
            this.fristRun_Timer = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnl记录.SuspendLayout();
            this.contextMenuStrip_记录.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_系统参数)).BeginInit();
            this.contextMenuStrip_系统参数.SuspendLayout();
            this.pnl文件按钮.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_从机)).BeginInit();
            this.pnl从机按钮.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_从机参数)).BeginInit();
            this.contextMenuStrip_从机参数.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgw预览)).BeginInit();
            this.pnl预览按钮.SuspendLayout();
            this.pnl主机.SuspendLayout();
            this.grp操作.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件ToolStripMenuItem,
            this.工具ToolStripMenuItem,
            this.帮助ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1008, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // 文件ToolStripMenuItem
            // 
            this.文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.扫描串口ToolStripMenuItem,
            this.toolStripSeparator1,
            this.退出程序ToolStripMenuItem});
            this.文件ToolStripMenuItem.Name = "文件ToolStripMenuItem";
            this.文件ToolStripMenuItem.Text = "文件(&F)";
            // 
            // 扫描串口ToolStripMenuItem
            // 
            this.扫描串口ToolStripMenuItem.Name = "扫描串口ToolStripMenuItem";
            this.扫描串口ToolStripMenuItem.Text = "扫描串口";
            this.扫描串口ToolStripMenuItem.Click += new System.EventHandler(this.扫描串口ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // 退出程序ToolStripMenuItem
            // 
            this.退出程序ToolStripMenuItem.Name = "退出程序ToolStripMenuItem";
            this.退出程序ToolStripMenuItem.Text = "退出程序";
            this.退出程序ToolStripMenuItem.Click += new System.EventHandler(this.退出程序ToolStripMenuItem_Click);
            // 
            // 工具ToolStripMenuItem
            // 
            this.工具ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.小算盘ToolStripMenuItem,
            this.小画家ToolStripMenuItem,
            this.设备管理员ToolStripMenuItem});
            this.工具ToolStripMenuItem.Name = "工具ToolStripMenuItem";
            this.工具ToolStripMenuItem.Text = "工具(&T)";
            // 
            // 小算盘ToolStripMenuItem
            // 
            this.小算盘ToolStripMenuItem.Name = "小算盘ToolStripMenuItem";
            this.小算盘ToolStripMenuItem.Text = "小算盘";
            this.小算盘ToolStripMenuItem.Click += new System.EventHandler(this.小算盘ToolStripMenuItem_Click);
            // 
            // 小画家ToolStripMenuItem
            // 
            this.小画家ToolStripMenuItem.Name = "小画家ToolStripMenuItem";
            this.小画家ToolStripMenuItem.Text = "小画家";
            this.小画家ToolStripMenuItem.Click += new System.EventHandler(this.小画家ToolStripMenuItem_Click);
            // 
            // 设备管理员ToolStripMenuItem
            // 
            this.设备管理员ToolStripMenuItem.Name = "设备管理员ToolStripMenuItem";
            this.设备管理员ToolStripMenuItem.Text = "设备管理员";
            this.设备管理员ToolStripMenuItem.Click += new System.EventHandler(this.设备管理员ToolStripMenuItem_Click);
            // 
            // 帮助ToolStripMenuItem
            // 
            this.帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.查看记录ToolStripMenuItem,
            this.查看更新记录ToolStripMenuItem,
            this.关于程序ToolStripMenuItem});
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.Text = "帮助(&H)";
            // 
            // 查看记录ToolStripMenuItem
            // 
            this.查看记录ToolStripMenuItem.Name = "查看记录ToolStripMenuItem";
            this.查看记录ToolStripMenuItem.Text = "查看记录";
            this.查看记录ToolStripMenuItem.Click += new System.EventHandler(this.查看记录ToolStripMenuItem_Click);
            // 
            // 查看更新记录ToolStripMenuItem
            // 
            this.查看更新记录ToolStripMenuItem.Name = "查看更新记录ToolStripMenuItem";
            this.查看更新记录ToolStripMenuItem.Text = "查看更新记录";
            this.查看更新记录ToolStripMenuItem.Click += new System.EventHandler(this.查看更新记录ToolStripMenuItem_Click);
            // 
            // 关于程序ToolStripMenuItem
            // 
            this.关于程序ToolStripMenuItem.Name = "关于程序ToolStripMenuItem";
            this.关于程序ToolStripMenuItem.Text = "关于程序";
            this.关于程序ToolStripMenuItem.Click += new System.EventHandler(this.关于程序ToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.status时间,
            this.statust通讯串口,
            this.status系统状态,
            this.statusSD卡状态,
            this.status设备型号,
            this.status软件版本});
            this.statusStrip1.Location = new System.Drawing.Point(0, 707);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1008, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // status时间
            // 
            this.status时间.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.status时间.Name = "status时间";
            this.status时间.Text = "时间:";
            // 
            // statust通讯串口
            // 
            this.statust通讯串口.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statust通讯串口.Name = "statust通讯串口";
            this.statust通讯串口.Text = "通讯串口:";
            // 
            // status系统状态
            // 
            this.status系统状态.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.status系统状态.Name = "status系统状态";
            this.status系统状态.Text = "系统状态:";
            // 
            // statusSD卡状态
            // 
            this.statusSD卡状态.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusSD卡状态.Name = "statusSD卡状态";
            this.statusSD卡状态.Text = "SD卡状态:";
            // 
            // status设备型号
            // 
            this.status设备型号.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.status设备型号.Name = "status设备型号";
            this.status设备型号.Text = "设备型号:";
            // 
            // status软件版本
            // 
            this.status软件版本.Name = "status软件版本";
            this.status软件版本.Text = "软件版本:";
            // 
            // pnl记录
            // 
            this.pnl记录.Controls.Add(this.linkLabel1);
            this.pnl记录.Controls.Add(this.richTextBoxCOM);
            this.pnl记录.Controls.Add(this.lbl通讯记录);
            this.pnl记录.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl记录.Location = new System.Drawing.Point(0, 557);
            this.pnl记录.Name = "pnl记录";
            this.pnl记录.Size = new System.Drawing.Size(1008, 150);
            this.pnl记录.TabIndex = 2;
            // 
            // richTextBoxCOM
            // 
            this.richTextBoxCOM.BackColor = System.Drawing.Color.Black;
            this.richTextBoxCOM.ContextMenuStrip = this.contextMenuStrip_记录;
            this.richTextBoxCOM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxCOM.ForeColor = System.Drawing.Color.LightGreen;
            this.richTextBoxCOM.Location = new System.Drawing.Point(0, 20);
            this.richTextBoxCOM.Name = "richTextBoxCOM";
            this.richTextBoxCOM.ReadOnly = true;
            this.richTextBoxCOM.Size = new System.Drawing.Size(1008, 130);
            this.richTextBoxCOM.TabIndex = 1;
            this.richTextBoxCOM.Text = "";
            // 
            // contextMenuStrip_记录
            // 
            this.contextMenuStrip_记录.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.清空ToolStripMenuItem,
            this.文本方式查看ToolStripMenuItem});
            this.contextMenuStrip_记录.Name = "contextMenuStrip_记录";
            // 
            // 清空ToolStripMenuItem
            // 
            this.清空ToolStripMenuItem.Name = "清空ToolStripMenuItem";
            this.清空ToolStripMenuItem.Text = "清空";
            this.清空ToolStripMenuItem.Click += new System.EventHandler(this.清空ToolStripMenuItem_Click);
            // 
            // 文本方式查看ToolStripMenuItem
            // 
            this.文本方式查看ToolStripMenuItem.Name = "文本方式查看ToolStripMenuItem";
            this.文本方式查看ToolStripMenuItem.Text = "文本方式查看";
            this.文本方式查看ToolStripMenuItem.Click += new System.EventHandler(this.文本方式查看ToolStripMenuItem_Click);
            // 
            // lbl通讯记录
            // 
            this.lbl通讯记录.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl通讯记录.Location = new System.Drawing.Point(0, 0);
            this.lbl通讯记录.Name = "lbl通讯记录";
            this.lbl通讯记录.Size = new System.Drawing.Size(908, 20);
            this.lbl通讯记录.TabIndex = 0;
            this.lbl通讯记录.Text = "通讯记录 (双击以文本方式查看)";
            this.lbl通讯记录.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl通讯记录.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbl通讯记录_MouseDoubleClick);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.Location = new System.Drawing.Point(908, 0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(100, 20);
            this.linkLabel1.TabIndex = 2;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "店铺";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1008, 532);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.splitContainer1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1000, 506);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "参数设置";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgv_系统参数);
            this.splitContainer1.Panel1.Controls.Add(this.pnl文件按钮);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(994, 500);
            this.splitContainer1.SplitterDistance = 320;
            this.splitContainer1.TabIndex = 0;
            // 
            // dgv_系统参数
            // 
            this.dgv_系统参数.AllowUserToAddRows = false;
            this.dgv_系统参数.AllowUserToDeleteRows = false;
            this.dgv_系统参数.AllowUserToResizeRows = false;
            this.dgv_系统参数.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_系统参数.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_系统参数.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgv_参数名称_系统参数,
            this.dgv_值_系统参数});
            this.dgv_系统参数.ContextMenuStrip = this.contextMenuStrip_系统参数;
            this.dgv_系统参数.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_系统参数.Location = new System.Drawing.Point(0, 0);
            this.dgv_系统参数.MultiSelect = false;
            this.dgv_系统参数.Name = "dgv_系统参数";
            this.dgv_系统参数.RowHeadersVisible = false;
            this.dgv_系统参数.RowTemplate.Height = 25;
            this.dgv_系统参数.Size = new System.Drawing.Size(320, 370);
            this.dgv_系统参数.TabIndex = 0;
            this.dgv_系统参数.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_系统参数_CellContentClick);
            this.dgv_系统参数.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_系统参数_CellMouseEnter);
            this.dgv_系统参数.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgv_系统参数_CellPainting);
            this.dgv_系统参数.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_系统参数_DataError);
            this.dgv_系统参数.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_系统参数_EditingControlShowing);
            this.dgv_系统参数.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgv_系统参数_MouseClick);
            // 
            // dgv_参数名称_系统参数
            // 
            this.dgv_参数名称_系统参数.HeaderText = "参数名称";
            this.dgv_参数名称_系统参数.Name = "dgv_参数名称_系统参数";
            this.dgv_参数名称_系统参数.ReadOnly = true;
            this.dgv_参数名称_系统参数.Width = 140;
            // 
            // dgv_值_系统参数
            // 
            this.dgv_值_系统参数.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgv_值_系统参数.HeaderText = "值";
            this.dgv_值_系统参数.Name = "dgv_值_系统参数";
            // 
            // contextMenuStrip_系统参数
            // 
            this.contextMenuStrip_系统参数.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除系统参数值ToolStripMenuItem,
            this.取消选择ToolStripMenuItem});
            this.contextMenuStrip_系统参数.Name = "contextMenuStrip_系统参数";
            // 
            // 删除系统参数值ToolStripMenuItem
            // 
            this.删除系统参数值ToolStripMenuItem.Name = "删除系统参数值ToolStripMenuItem";
            this.删除系统参数值ToolStripMenuItem.Text = "删除系统参数值";
            this.删除系统参数值ToolStripMenuItem.Click += new System.EventHandler(this.删除系统参数值ToolStripMenuItem_Click);
            // 
            // 取消选择ToolStripMenuItem
            // 
            this.取消选择ToolStripMenuItem.Name = "取消选择ToolStripMenuItem";
            this.取消选择ToolStripMenuItem.Text = "取消选择";
            this.取消选择ToolStripMenuItem.Click += new System.EventHandler(this.取消选择ToolStripMenuItem_Click);
            // 
            // pnl文件按钮
            // 
            this.pnl文件按钮.Controls.Add(this.btn载入配置参数文件到界面_参数设置);
            this.pnl文件按钮.Controls.Add(this.btn保存当前配置参数到文件_参数设置);
            this.pnl文件按钮.Controls.Add(this.btn取得主机配置参数到界面_参数设置);
            this.pnl文件按钮.Controls.Add(this.btn下载当前配置参数到主机_参数设置);
            this.pnl文件按钮.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl文件按钮.Location = new System.Drawing.Point(0, 370);
            this.pnl文件按钮.Name = "pnl文件按钮";
            this.pnl文件按钮.Size = new System.Drawing.Size(320, 130);
            this.pnl文件按钮.TabIndex = 1;
            // 
            // btn载入配置参数文件到界面_参数设置
            // 
            this.btn载入配置参数文件到界面_参数设置.Location = new System.Drawing.Point(6, 4);
            this.btn载入配置参数文件到界面_参数设置.Name = "btn载入配置参数文件到界面_参数设置";
            this.btn载入配置参数文件到界面_参数设置.Size = new System.Drawing.Size(306, 28);
            this.btn载入配置参数文件到界面_参数设置.TabIndex = 0;
            this.btn载入配置参数文件到界面_参数设置.Text = "载入配置参数文件到界面";
            this.btn载入配置参数文件到界面_参数设置.UseVisualStyleBackColor = true;
            this.btn载入配置参数文件到界面_参数设置.Click += new System.EventHandler(this.btn载入配置参数文件到界面_参数设置_Click);
            // 
            // btn保存当前配置参数到文件_参数设置
            // 
            this.btn保存当前配置参数到文件_参数设置.Location = new System.Drawing.Point(6, 35);
            this.btn保存当前配置参数到文件_参数设置.Name = "btn保存当前配置参数到文件_参数设置";
            this.btn保存当前配置参数到文件_参数设置.Size = new System.Drawing.Size(306, 28);
            this.btn保存当前配置参数到文件_参数设置.TabIndex = 1;
            this.btn保存当前配置参数到文件_参数设置.Text = "保存当前配置参数到文件";
            this.btn保存当前配置参数到文件_参数设置.UseVisualStyleBackColor = true;
            this.btn保存当前配置参数到文件_参数设置.Click += new System.EventHandler(this.btn保存当前配置参数到文件_参数设置_Click);
            // 
            // btn取得主机配置参数到界面_参数设置
            // 
            this.btn取得主机配置参数到界面_参数设置.Location = new System.Drawing.Point(6, 66);
            this.btn取得主机配置参数到界面_参数设置.Name = "btn取得主机配置参数到界面_参数设置";
            this.btn取得主机配置参数到界面_参数设置.Size = new System.Drawing.Size(306, 28);
            this.btn取得主机配置参数到界面_参数设置.TabIndex = 2;
            this.btn取得主机配置参数到界面_参数设置.Text = "取得主机配置参数到界面";
            this.btn取得主机配置参数到界面_参数设置.UseVisualStyleBackColor = true;
            this.btn取得主机配置参数到界面_参数设置.Visible = false;
            this.btn取得主机配置参数到界面_参数设置.Click += new System.EventHandler(this.btn取得主机配置参数到界面_参数设置_Click);
            // 
            // btn下载当前配置参数到主机_参数设置
            // 
            this.btn下载当前配置参数到主机_参数设置.Location = new System.Drawing.Point(6, 97);
            this.btn下载当前配置参数到主机_参数设置.Name = "btn下载当前配置参数到主机_参数设置";
            this.btn下载当前配置参数到主机_参数设置.Size = new System.Drawing.Size(306, 28);
            this.btn下载当前配置参数到主机_参数设置.TabIndex = 3;
            this.btn下载当前配置参数到主机_参数设置.Text = "下载当前配置参数到主机";
            this.btn下载当前配置参数到主机_参数设置.UseVisualStyleBackColor = true;
            this.btn下载当前配置参数到主机_参数设置.Visible = false;
            this.btn下载当前配置参数到主机_参数设置.Click += new System.EventHandler(this.btn下载当前配置参数到主机_参数设置_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.dgv_从机);
            this.splitContainer2.Panel1.Controls.Add(this.pnl从机按钮);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.dgv_从机参数);
            this.splitContainer2.Size = new System.Drawing.Size(670, 500);
            this.splitContainer2.SplitterDistance = 218;
            this.splitContainer2.TabIndex = 0;
            // 
            // dgv_从机
            // 
            this.dgv_从机.AllowUserToAddRows = false;
            this.dgv_从机.AllowUserToDeleteRows = false;
            this.dgv_从机.AllowUserToResizeRows = false;
            this.dgv_从机.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_从机.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_从机.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgv_序号,
            this.dgv_从机地址,
            this.dgv_起始地址,
            this.dgv_寄存器数量,
            this.dgv_功能码,
            this.dgv_读取设备超时时间});
            this.dgv_从机.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_从机.Location = new System.Drawing.Point(0, 32);
            this.dgv_从机.MultiSelect = false;
            this.dgv_从机.Name = "dgv_从机";
            this.dgv_从机.RowHeadersVisible = false;
            this.dgv_从机.RowTemplate.Height = 23;
            this.dgv_从机.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_从机.Size = new System.Drawing.Size(670, 186);
            this.dgv_从机.TabIndex = 1;
            this.dgv_从机.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_从机_CellContentClick);
            this.dgv_从机.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_从机_CellMouseDown);
            this.dgv_从机.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_从机_CellMouseEnter);
            this.dgv_从机.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_从机_EditingControlShowing);
            this.dgv_从机.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgv_从机_RowPostPaint);
            this.dgv_从机.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgv_从机_KeyUp);
            this.dgv_从机.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgv_从机_MouseClick);
            this.dgv_从机.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dgv_从机_MouseDoubleClick);
            // 
            // dgv_序号
            // 
            this.dgv_序号.HeaderText = "序号";
            this.dgv_序号.Name = "dgv_序号";
            this.dgv_序号.Width = 50;
            // 
            // dgv_从机地址
            // 
            this.dgv_从机地址.HeaderText = "从机地址";
            this.dgv_从机地址.Name = "dgv_从机地址";
            // 
            // dgv_起始地址
            // 
            this.dgv_起始地址.HeaderText = "起始地址";
            this.dgv_起始地址.Name = "dgv_起始地址";
            // 
            // dgv_寄存器数量
            // 
            this.dgv_寄存器数量.HeaderText = "寄存器数量";
            this.dgv_寄存器数量.Items.AddRange(new object[] {
            "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17",
            "18", "19", "20", "21", "22", "23", "24", "25", "26", "27", "28", "29", "30", "31", "32", "33",
            "34", "35", "36", "37", "38", "39", "40", "41", "42", "43", "44", "45", "46", "47", "48", "49",
            "50", "51", "52", "53", "54", "55", "56", "57", "58", "59", "60", "61", "62", "63", "64", "65",
            "66", "67", "68", "69", "70", "71", "72", "73", "74", "75", "76", "77", "78", "79", "80", "81",
            "82", "83", "84", "85", "86", "87", "88", "89", "90", "91", "92", "93", "94", "95", "96", "97",
            "98", "99", "100", "101", "102", "103", "104", "105", "106", "107", "108", "109", "110", "111",
            "112", "113", "114", "115", "116", "117", "118", "119", "120", "121", "122", "123", "124", "125",
            "126", "127", "128"
            });
            this.dgv_寄存器数量.Name = "dgv_寄存器数量";
            // 
            // dgv_功能码
            // 
            this.dgv_功能码.HeaderText = "功能码";
            this.dgv_功能码.Name = "dgv_功能码";
            // 
            // dgv_读取设备超时时间
            // 
            this.dgv_读取设备超时时间.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgv_读取设备超时时间.HeaderText = "读取设备超时时间(毫秒)";
            this.dgv_读取设备超时时间.Name = "dgv_读取设备超时时间";
            // 
            // pnl从机按钮
            // 
            this.pnl从机按钮.Controls.Add(this.btn新增从机);
            this.pnl从机按钮.Controls.Add(this.btn修改从机);
            this.pnl从机按钮.Controls.Add(this.btn删除从机);
            this.pnl从机按钮.Controls.Add(this.btn全部删除);
            this.pnl从机按钮.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl从机按钮.Location = new System.Drawing.Point(0, 0);
            this.pnl从机按钮.Name = "pnl从机按钮";
            this.pnl从机按钮.Size = new System.Drawing.Size(670, 32);
            this.pnl从机按钮.TabIndex = 0;
            // 
            // btn新增从机
            // 
            this.btn新增从机.Location = new System.Drawing.Point(3, 3);
            this.btn新增从机.Name = "btn新增从机";
            this.btn新增从机.Size = new System.Drawing.Size(100, 26);
            this.btn新增从机.TabIndex = 0;
            this.btn新增从机.Text = "新增从机";
            this.btn新增从机.UseVisualStyleBackColor = true;
            this.btn新增从机.Click += new System.EventHandler(this.btn新增从机_Click);
            // 
            // btn修改从机
            // 
            this.btn修改从机.Location = new System.Drawing.Point(109, 3);
            this.btn修改从机.Name = "btn修改从机";
            this.btn修改从机.Size = new System.Drawing.Size(100, 26);
            this.btn修改从机.TabIndex = 1;
            this.btn修改从机.Text = "修改从机";
            this.btn修改从机.UseVisualStyleBackColor = true;
            this.btn修改从机.Click += new System.EventHandler(this.btn修改从机_Click);
            // 
            // btn删除从机
            // 
            this.btn删除从机.Location = new System.Drawing.Point(215, 3);
            this.btn删除从机.Name = "btn删除从机";
            this.btn删除从机.Size = new System.Drawing.Size(100, 26);
            this.btn删除从机.TabIndex = 2;
            this.btn删除从机.Text = "删除从机";
            this.btn删除从机.UseVisualStyleBackColor = true;
            this.btn删除从机.Click += new System.EventHandler(this.btn删除从机_Click);
            // 
            // btn全部删除
            // 
            this.btn全部删除.Location = new System.Drawing.Point(321, 3);
            this.btn全部删除.Name = "btn全部删除";
            this.btn全部删除.Size = new System.Drawing.Size(100, 26);
            this.btn全部删除.TabIndex = 3;
            this.btn全部删除.Text = "全部删除";
            this.btn全部删除.UseVisualStyleBackColor = true;
            this.btn全部删除.Click += new System.EventHandler(this.btn全部删除_Click);
            // 
            // dgv_从机参数
            // 
            this.dgv_从机参数.AllowUserToAddRows = false;
            this.dgv_从机参数.AllowUserToDeleteRows = false;
            this.dgv_从机参数.AllowUserToResizeRows = false;
            this.dgv_从机参数.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_从机参数.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_从机参数.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgv_序号_从机参数,
            this.dgv_起始地址_从机参数,
            this.dgv_数据类型_从机参数,
            this.dgv_数据列名称_从机参数,
            this.dgv_数据大小端_从机参数,
            this.dgv_高低字节交换_从机参数,
            this.dgv_记录格式_从机参数,
            this.dgv_小数位数_从机参数,
            this.dgv_数据格式化宽度_从机参数,
            this.dgv_数据前缀_从机参数,
            this.dgv_数据后缀_从机参数});
            this.dgv_从机参数.ContextMenuStrip = this.contextMenuStrip_从机参数;
            this.dgv_从机参数.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_从机参数.Location = new System.Drawing.Point(0, 0);
            this.dgv_从机参数.Name = "dgv_从机参数";
            this.dgv_从机参数.RowHeadersVisible = false;
            this.dgv_从机参数.RowTemplate.Height = 23;
            this.dgv_从机参数.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_从机参数.Size = new System.Drawing.Size(670, 278);
            this.dgv_从机参数.TabIndex = 0;
            this.dgv_从机参数.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_从机参数_CellMouseEnter);
            this.dgv_从机参数.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_从机参数_EditingControlShowing);
            this.dgv_从机参数.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgv_从机参数_MouseClick);
            this.dgv_从机参数.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dgv_从机参数_MouseDoubleClick);
            // 
            // dgv_序号_从机参数
            // 
            this.dgv_序号_从机参数.HeaderText = "序号";
            this.dgv_序号_从机参数.Name = "dgv_序号_从机参数";
            this.dgv_序号_从机参数.Width = 50;
            // 
            // dgv_起始地址_从机参数
            // 
            this.dgv_起始地址_从机参数.HeaderText = "起始地址";
            this.dgv_起始地址_从机参数.Name = "dgv_起始地址_从机参数";
            this.dgv_起始地址_从机参数.Width = 70;
            // 
            // dgv_数据类型_从机参数
            // 
            this.dgv_数据类型_从机参数.HeaderText = "数据类型";
            this.dgv_数据类型_从机参数.Name = "dgv_数据类型_从机参数";
            this.dgv_数据类型_从机参数.Width = 90;
            // 
            // dgv_数据列名称_从机参数
            // 
            this.dgv_数据列名称_从机参数.HeaderText = "数据列名称";
            this.dgv_数据列名称_从机参数.Name = "dgv_数据列名称_从机参数";
            this.dgv_数据列名称_从机参数.Width = 110;
            // 
            // dgv_数据大小端_从机参数
            // 
            this.dgv_数据大小端_从机参数.HeaderText = "数据大小端";
            this.dgv_数据大小端_从机参数.Name = "dgv_数据大小端_从机参数";
            this.dgv_数据大小端_从机参数.Width = 80;
            // 
            // dgv_高低字节交换_从机参数
            // 
            this.dgv_高低字节交换_从机参数.HeaderText = "高低字节交换";
            this.dgv_高低字节交换_从机参数.Name = "dgv_高低字节交换_从机参数";
            this.dgv_高低字节交换_从机参数.Width = 90;
            // 
            // dgv_记录格式_从机参数
            // 
            this.dgv_记录格式_从机参数.HeaderText = "记录格式";
            this.dgv_记录格式_从机参数.Name = "dgv_记录格式_从机参数";
            this.dgv_记录格式_从机参数.Width = 70;
            // 
            // dgv_小数位数_从机参数
            // 
            this.dgv_小数位数_从机参数.HeaderText = "小数位数";
            this.dgv_小数位数_从机参数.Name = "dgv_小数位数_从机参数";
            this.dgv_小数位数_从机参数.Width = 70;
            // 
            // dgv_数据格式化宽度_从机参数
            // 
            this.dgv_数据格式化宽度_从机参数.HeaderText = "数据格式化宽度";
            this.dgv_数据格式化宽度_从机参数.Name = "dgv_数据格式化宽度_从机参数";
            this.dgv_数据格式化宽度_从机参数.Width = 100;
            // 
            // dgv_数据前缀_从机参数
            // 
            this.dgv_数据前缀_从机参数.HeaderText = "数据前缀";
            this.dgv_数据前缀_从机参数.Name = "dgv_数据前缀_从机参数";
            this.dgv_数据前缀_从机参数.Width = 70;
            // 
            // dgv_数据后缀_从机参数
            // 
            this.dgv_数据后缀_从机参数.HeaderText = "数据后缀";
            this.dgv_数据后缀_从机参数.Name = "dgv_数据后缀_从机参数";
            this.dgv_数据后缀_从机参数.Width = 70;
            // 
            // contextMenuStrip_从机参数
            // 
            this.contextMenuStrip_从机参数.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.取消选择ToolStripMenuItem2});
            this.contextMenuStrip_从机参数.Name = "contextMenuStrip_从机参数";
            // 
            // 取消选择ToolStripMenuItem2
            // 
            this.取消选择ToolStripMenuItem2.Name = "取消选择ToolStripMenuItem2";
            this.取消选择ToolStripMenuItem2.Text = "取消选择";
            this.取消选择ToolStripMenuItem2.Click += new System.EventHandler(this.取消选择ToolStripMenuItem2_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgw预览);
            this.tabPage2.Controls.Add(this.pnl预览按钮);
            this.tabPage2.Controls.Add(this.pnl主机);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1000, 506);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "主机操作";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Click += new System.EventHandler(this.tabPage2_Click);
            // 
            // dgw预览
            // 
            this.dgw预览.AllowUserToAddRows = false;
            this.dgw预览.AllowUserToDeleteRows = false;
            this.dgw预览.AllowUserToResizeRows = false;
            this.dgw预览.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgw预览.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgw预览.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgw预览.Location = new System.Drawing.Point(3, 69);
            this.dgw预览.Name = "dgw预览";
            this.dgw预览.ReadOnly = true;
            this.dgw预览.RowHeadersVisible = false;
            this.dgw预览.RowTemplate.Height = 23;
            this.dgw预览.Size = new System.Drawing.Size(724, 434);
            this.dgw预览.TabIndex = 1;
            this.dgw预览.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgw预览_CellMouseUp);
            this.dgw预览.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgw预览_MouseClick);
            this.dgw预览.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgw预览_MouseDown);
            // 
            // pnl预览按钮
            // 
            this.pnl预览按钮.Controls.Add(this.btn载入配置参数文件并预览_下载配置参数);
            this.pnl预览按钮.Controls.Add(this.txt配置参数文件路径_主机操作);
            this.pnl预览按钮.Controls.Add(this.btn清空_下载配置参数);
            this.pnl预览按钮.Controls.Add(this.chk显示全部);
            this.pnl预览按钮.Controls.Add(this.chk_1);
            this.pnl预览按钮.Controls.Add(this.chk_2);
            this.pnl预览按钮.Controls.Add(this.chk_3);
            this.pnl预览按钮.Controls.Add(this.chk_4);
            this.pnl预览按钮.Controls.Add(this.chk_5);
            this.pnl预览按钮.Controls.Add(this.chk_6);
            this.pnl预览按钮.Controls.Add(this.chk_7);
            this.pnl预览按钮.Controls.Add(this.chk_8);
            this.pnl预览按钮.Controls.Add(this.chk_9);
            this.pnl预览按钮.Controls.Add(this.chk_10);
            this.pnl预览按钮.Controls.Add(this.lbl提示_预览);
            this.pnl预览按钮.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl预览按钮.Location = new System.Drawing.Point(3, 3);
            this.pnl预览按钮.Name = "pnl预览按钮";
            this.pnl预览按钮.Size = new System.Drawing.Size(724, 84);
            this.pnl预览按钮.TabIndex = 0;
            // 
            // btn载入配置参数文件并预览_下载配置参数
            // 
            this.btn载入配置参数文件并预览_下载配置参数.Location = new System.Drawing.Point(3, 3);
            this.btn载入配置参数文件并预览_下载配置参数.Name = "btn载入配置参数文件并预览_下载配置参数";
            this.btn载入配置参数文件并预览_下载配置参数.Size = new System.Drawing.Size(180, 26);
            this.btn载入配置参数文件并预览_下载配置参数.TabIndex = 0;
            this.btn载入配置参数文件并预览_下载配置参数.Text = "载入配置参数文件并预览";
            this.btn载入配置参数文件并预览_下载配置参数.UseVisualStyleBackColor = true;
            this.btn载入配置参数文件并预览_下载配置参数.Click += new System.EventHandler(this.btn载入配置参数文件并预览_下载配置参数_Click);
            // 
            // txt配置参数文件路径_主机操作
            // 
            this.txt配置参数文件路径_主机操作.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt配置参数文件路径_主机操作.Location = new System.Drawing.Point(189, 5);
            this.txt配置参数文件路径_主机操作.Name = "txt配置参数文件路径_主机操作";
            this.txt配置参数文件路径_主机操作.ReadOnly = true;
            this.txt配置参数文件路径_主机操作.Size = new System.Drawing.Size(450, 21);
            this.txt配置参数文件路径_主机操作.TabIndex = 1;
            // 
            // btn清空_下载配置参数
            // 
            this.btn清空_下载配置参数.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn清空_下载配置参数.Location = new System.Drawing.Point(645, 3);
            this.btn清空_下载配置参数.Name = "btn清空_下载配置参数";
            this.btn清空_下载配置参数.Size = new System.Drawing.Size(76, 26);
            this.btn清空_下载配置参数.TabIndex = 2;
            this.btn清空_下载配置参数.Text = "清空";
            this.btn清空_下载配置参数.UseVisualStyleBackColor = true;
            this.btn清空_下载配置参数.Click += new System.EventHandler(this.btn清空_下载配置参数_Click);
            // 
            // chk显示全部
            // 
            this.chk显示全部.AutoSize = true;
            this.chk显示全部.Location = new System.Drawing.Point(5, 36);
            this.chk显示全部.Name = "chk显示全部";
            this.chk显示全部.TabIndex = 3;
            this.chk显示全部.Text = "显示全部";
            this.chk显示全部.UseVisualStyleBackColor = true;
            this.chk显示全部.CheckedChanged += new System.EventHandler(this.chk显示全部_CheckedChanged);
            // 
            // chk_1
            // 
            this.chk_1.AutoSize = true;
            this.chk_1.Location = new System.Drawing.Point(90, 36);
            this.chk_1.Name = "chk_1";
            this.chk_1.TabIndex = 4;
            this.chk_1.Text = "从机1";
            this.chk_1.UseVisualStyleBackColor = true;
            this.chk_1.CheckedChanged += new System.EventHandler(this.chk_1_CheckedChanged);
            // 
            // chk_2
            // 
            this.chk_2.AutoSize = true;
            this.chk_2.Location = new System.Drawing.Point(152, 36);
            this.chk_2.Name = "chk_2";
            this.chk_2.TabIndex = 5;
            this.chk_2.Text = "从机2";
            this.chk_2.UseVisualStyleBackColor = true;
            this.chk_2.CheckedChanged += new System.EventHandler(this.chk_2_CheckedChanged);
            // 
            // chk_3
            // 
            this.chk_3.AutoSize = true;
            this.chk_3.Location = new System.Drawing.Point(214, 36);
            this.chk_3.Name = "chk_3";
            this.chk_3.TabIndex = 6;
            this.chk_3.Text = "从机3";
            this.chk_3.UseVisualStyleBackColor = true;
            this.chk_3.CheckedChanged += new System.EventHandler(this.chk_3_CheckedChanged);
            // 
            // chk_4
            // 
            this.chk_4.AutoSize = true;
            this.chk_4.Location = new System.Drawing.Point(276, 36);
            this.chk_4.Name = "chk_4";
            this.chk_4.TabIndex = 7;
            this.chk_4.Text = "从机4";
            this.chk_4.UseVisualStyleBackColor = true;
            this.chk_4.CheckedChanged += new System.EventHandler(this.chk_4_CheckedChanged);
            // 
            // chk_5
            // 
            this.chk_5.AutoSize = true;
            this.chk_5.Location = new System.Drawing.Point(338, 36);
            this.chk_5.Name = "chk_5";
            this.chk_5.TabIndex = 8;
            this.chk_5.Text = "从机5";
            this.chk_5.UseVisualStyleBackColor = true;
            this.chk_5.CheckedChanged += new System.EventHandler(this.chk_5_CheckedChanged);
            // 
            // chk_6
            // 
            this.chk_6.AutoSize = true;
            this.chk_6.Location = new System.Drawing.Point(400, 36);
            this.chk_6.Name = "chk_6";
            this.chk_6.TabIndex = 9;
            this.chk_6.Text = "从机6";
            this.chk_6.UseVisualStyleBackColor = true;
            this.chk_6.CheckedChanged += new System.EventHandler(this.chk_6_CheckedChanged);
            // 
            // chk_7
            // 
            this.chk_7.AutoSize = true;
            this.chk_7.Location = new System.Drawing.Point(462, 36);
            this.chk_7.Name = "chk_7";
            this.chk_7.TabIndex = 10;
            this.chk_7.Text = "从机7";
            this.chk_7.UseVisualStyleBackColor = true;
            this.chk_7.CheckedChanged += new System.EventHandler(this.chk_7_CheckedChanged);
            // 
            // chk_8
            // 
            this.chk_8.AutoSize = true;
            this.chk_8.Location = new System.Drawing.Point(524, 36);
            this.chk_8.Name = "chk_8";
            this.chk_8.TabIndex = 11;
            this.chk_8.Text = "从机8";
            this.chk_8.UseVisualStyleBackColor = true;
            this.chk_8.CheckedChanged += new System.EventHandler(this.chk_8_CheckedChanged);
            // 
            // chk_9
            // 
            this.chk_9.AutoSize = true;
            this.chk_9.Location = new System.Drawing.Point(586, 36);
            this.chk_9.Name = "chk_9";
            this.chk_9.TabIndex = 12;
            this.chk_9.Text = "从机9";
            this.chk_9.UseVisualStyleBackColor = true;
            this.chk_9.CheckedChanged += new System.EventHandler(this.chk_9_CheckedChanged);
            // 
            // chk_10
            // 
            this.chk_10.AutoSize = true;
            this.chk_10.Location = new System.Drawing.Point(648, 36);
            this.chk_10.Name = "chk_10";
            this.chk_10.TabIndex = 13;
            this.chk_10.Text = "从机10";
            this.chk_10.UseVisualStyleBackColor = true;
            this.chk_10.CheckedChanged += new System.EventHandler(this.chk_10_CheckedChanged);
            // 
            // lbl提示_预览
            // 
            this.lbl提示_预览.AutoSize = true;
            this.lbl提示_预览.ForeColor = System.Drawing.Color.Blue;
            this.lbl提示_预览.Location = new System.Drawing.Point(5, 62);
            this.lbl提示_预览.Name = "lbl提示_预览";
            this.lbl提示_预览.TabIndex = 14;
            // 
            // pnl主机
            // 
            this.pnl主机.Controls.Add(this.btn连接主机);
            this.pnl主机.Controls.Add(this.grp操作);
            this.pnl主机.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnl主机.Location = new System.Drawing.Point(727, 3);
            this.pnl主机.Name = "pnl主机";
            this.pnl主机.Size = new System.Drawing.Size(270, 500);
            this.pnl主机.TabIndex = 2;
            // 
            // btn连接主机
            // 
            this.btn连接主机.Location = new System.Drawing.Point(6, 3);
            this.btn连接主机.Name = "btn连接主机";
            this.btn连接主机.Size = new System.Drawing.Size(258, 30);
            this.btn连接主机.TabIndex = 0;
            this.btn连接主机.Text = "连接主机";
            this.btn连接主机.Click += new System.EventHandler(this.btn连接主机_Click);
            // 
            // grp操作
            // 
            this.grp操作.Controls.Add(this.Datetime_年月日);
            this.grp操作.Controls.Add(this.Datetime_时分秒);
            this.grp操作.Controls.Add(this.btn同步系统时间);
            this.grp操作.Controls.Add(this.btn读取设备时间);
            this.grp操作.Controls.Add(this.txt读取设备时间);
            this.grp操作.Controls.Add(this.btn获取SD卡信息);
            this.grp操作.Controls.Add(this.txtSD卡容量信息);
            this.grp操作.Controls.Add(this.btn格式化SD卡);
            this.grp操作.Controls.Add(this.lbl格式化中);
            this.grp操作.Controls.Add(this.lbl格式化中_倒计时);
            this.grp操作.Controls.Add(this.btn写入当前载入的文件配置参数到主机_主机操作);
            this.grp操作.Controls.Add(this.btn取得主机配置参数并预览_主机操作);
            this.grp操作.Controls.Add(this.btn复位并进入BootLoader);
            this.grp操作.Location = new System.Drawing.Point(6, 38);
            this.grp操作.Name = "grp操作";
            this.grp操作.Size = new System.Drawing.Size(258, 400);
            this.grp操作.TabIndex = 1;
            this.grp操作.TabStop = false;
            this.grp操作.Text = "主机操作";
            this.grp操作.Visible = false;
            // 
            // Datetime_年月日
            // 
            this.Datetime_年月日.CustomFormat = "yyyy-MM-dd";
            this.Datetime_年月日.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Datetime_年月日.Location = new System.Drawing.Point(8, 20);
            this.Datetime_年月日.Name = "Datetime_年月日";
            this.Datetime_年月日.Size = new System.Drawing.Size(118, 21);
            this.Datetime_年月日.TabIndex = 0;
            // 
            // Datetime_时分秒
            // 
            this.Datetime_时分秒.CustomFormat = "HH:mm:ss";
            this.Datetime_时分秒.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Datetime_时分秒.Location = new System.Drawing.Point(132, 20);
            this.Datetime_时分秒.Name = "Datetime_时分秒";
            this.Datetime_时分秒.ShowUpDown = true;
            this.Datetime_时分秒.Size = new System.Drawing.Size(118, 21);
            this.Datetime_时分秒.TabIndex = 1;
            // 
            // btn同步系统时间
            // 
            this.btn同步系统时间.Location = new System.Drawing.Point(8, 46);
            this.btn同步系统时间.Name = "btn同步系统时间";
            this.btn同步系统时间.Size = new System.Drawing.Size(242, 26);
            this.btn同步系统时间.TabIndex = 2;
            this.btn同步系统时间.Text = "同步系统时间";
            this.btn同步系统时间.UseVisualStyleBackColor = true;
            this.btn同步系统时间.Click += new System.EventHandler(this.btn设置设备时间_Click);
            // 
            // btn读取设备时间
            // 
            this.btn读取设备时间.Location = new System.Drawing.Point(8, 78);
            this.btn读取设备时间.Name = "btn读取设备时间";
            this.btn读取设备时间.Size = new System.Drawing.Size(242, 26);
            this.btn读取设备时间.TabIndex = 3;
            this.btn读取设备时间.Text = "读取设备时间";
            this.btn读取设备时间.UseVisualStyleBackColor = true;
            this.btn读取设备时间.Click += new System.EventHandler(this.btn读取设备时间_Click);
            // 
            // txt读取设备时间
            // 
            this.txt读取设备时间.BackColor = System.Drawing.Color.Black;
            this.txt读取设备时间.Location = new System.Drawing.Point(8, 108);
            this.txt读取设备时间.Name = "txt读取设备时间";
            this.txt读取设备时间.ReadOnly = true;
            this.txt读取设备时间.Size = new System.Drawing.Size(242, 21);
            this.txt读取设备时间.TabIndex = 4;
            // 
            // btn获取SD卡信息
            // 
            this.btn获取SD卡信息.Location = new System.Drawing.Point(8, 136);
            this.btn获取SD卡信息.Name = "btn获取SD卡信息";
            this.btn获取SD卡信息.Size = new System.Drawing.Size(242, 26);
            this.btn获取SD卡信息.TabIndex = 5;
            this.btn获取SD卡信息.Text = "获取SD卡信息";
            this.btn获取SD卡信息.UseVisualStyleBackColor = true;
            this.btn获取SD卡信息.Click += new System.EventHandler(this.btn获取SD卡信息_Click);
            // 
            // txtSD卡容量信息
            // 
            this.txtSD卡容量信息.BackColor = System.Drawing.Color.Black;
            this.txtSD卡容量信息.Location = new System.Drawing.Point(8, 166);
            this.txtSD卡容量信息.Name = "txtSD卡容量信息";
            this.txtSD卡容量信息.ReadOnly = true;
            this.txtSD卡容量信息.Size = new System.Drawing.Size(242, 21);
            this.txtSD卡容量信息.TabIndex = 6;
            // 
            // btn格式化SD卡
            // 
            this.btn格式化SD卡.Location = new System.Drawing.Point(8, 194);
            this.btn格式化SD卡.Name = "btn格式化SD卡";
            this.btn格式化SD卡.Size = new System.Drawing.Size(242, 26);
            this.btn格式化SD卡.TabIndex = 7;
            this.btn格式化SD卡.Text = "格式化SD卡";
            this.btn格式化SD卡.UseVisualStyleBackColor = true;
            this.btn格式化SD卡.Click += new System.EventHandler(this.btn格式化SD卡_Click);
            // 
            // lbl格式化中
            // 
            this.lbl格式化中.AutoSize = true;
            this.lbl格式化中.ForeColor = System.Drawing.Color.Red;
            this.lbl格式化中.Location = new System.Drawing.Point(8, 226);
            this.lbl格式化中.Name = "lbl格式化中";
            this.lbl格式化中.TabIndex = 8;
            this.lbl格式化中.Text = "格式化中,请勿断电!";
            this.lbl格式化中.Visible = false;
            // 
            // lbl格式化中_倒计时
            // 
            this.lbl格式化中_倒计时.AutoSize = true;
            this.lbl格式化中_倒计时.Location = new System.Drawing.Point(130, 226);
            this.lbl格式化中_倒计时.Name = "lbl格式化中_倒计时";
            this.lbl格式化中_倒计时.TabIndex = 9;
            // 
            // btn写入当前载入的文件配置参数到主机_主机操作
            // 
            this.btn写入当前载入的文件配置参数到主机_主机操作.Location = new System.Drawing.Point(8, 250);
            this.btn写入当前载入的文件配置参数到主机_主机操作.Name = "btn写入当前载入的文件配置参数到主机_主机操作";
            this.btn写入当前载入的文件配置参数到主机_主机操作.Size = new System.Drawing.Size(242, 26);
            this.btn写入当前载入的文件配置参数到主机_主机操作.TabIndex = 10;
            this.btn写入当前载入的文件配置参数到主机_主机操作.Text = "写入当前载入的文件配置参数到主机";
            this.btn写入当前载入的文件配置参数到主机_主机操作.UseVisualStyleBackColor = true;
            this.btn写入当前载入的文件配置参数到主机_主机操作.Click += new System.EventHandler(this.btn写入当前载入的文件配置参数到主机_主机操作_Click);
            // 
            // btn取得主机配置参数并预览_主机操作
            // 
            this.btn取得主机配置参数并预览_主机操作.Location = new System.Drawing.Point(8, 282);
            this.btn取得主机配置参数并预览_主机操作.Name = "btn取得主机配置参数并预览_主机操作";
            this.btn取得主机配置参数并预览_主机操作.Size = new System.Drawing.Size(242, 26);
            this.btn取得主机配置参数并预览_主机操作.TabIndex = 11;
            this.btn取得主机配置参数并预览_主机操作.Text = "取得主机配置参数并预览";
            this.btn取得主机配置参数并预览_主机操作.UseVisualStyleBackColor = true;
            this.btn取得主机配置参数并预览_主机操作.Click += new System.EventHandler(this.btn取得主机配置参数并预览_主机操作_Click);
            // 
            // btn复位并进入BootLoader
            // 
            this.btn复位并进入BootLoader.Location = new System.Drawing.Point(8, 330);
            this.btn复位并进入BootLoader.Name = "btn复位并进入BootLoader";
            this.btn复位并进入BootLoader.Size = new System.Drawing.Size(242, 26);
            this.btn复位并进入BootLoader.TabIndex = 12;
            this.btn复位并进入BootLoader.Text = "复位并进入BootLoader";
            this.btn复位并进入BootLoader.UseVisualStyleBackColor = true;
            this.btn复位并进入BootLoader.Click += new System.EventHandler(this.btn复位并进入BootLoader_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增从机ToolStripMenuItem,
            this.修改从机ToolStripMenuItem,
            this.删除从机ToolStripMenuItem,
            this.全部删除ToolStripMenuItem,
            this.toolStripSeparator2,
            this.预览从机ToolStripMenuItem,
            this.预览全部从机ToolStripMenuItem,
            this.toolStripSeparator3,
            this.取消选择ToolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // 新增从机ToolStripMenuItem
            // 
            this.新增从机ToolStripMenuItem.Name = "新增从机ToolStripMenuItem";
            this.新增从机ToolStripMenuItem.Text = "新增从机";
            this.新增从机ToolStripMenuItem.Click += new System.EventHandler(this.新增从机ToolStripMenuItem_Click);
            // 
            // 修改从机ToolStripMenuItem
            // 
            this.修改从机ToolStripMenuItem.Name = "修改从机ToolStripMenuItem";
            this.修改从机ToolStripMenuItem.Text = "修改从机";
            this.修改从机ToolStripMenuItem.Click += new System.EventHandler(this.修改从机ToolStripMenuItem_Click);
            // 
            // 删除从机ToolStripMenuItem
            // 
            this.删除从机ToolStripMenuItem.Name = "删除从机ToolStripMenuItem";
            this.删除从机ToolStripMenuItem.Text = "删除从机";
            this.删除从机ToolStripMenuItem.Click += new System.EventHandler(this.删除从机ToolStripMenuItem_Click);
            // 
            // 全部删除ToolStripMenuItem
            // 
            this.全部删除ToolStripMenuItem.Name = "全部删除ToolStripMenuItem";
            this.全部删除ToolStripMenuItem.Text = "全部删除";
            this.全部删除ToolStripMenuItem.Click += new System.EventHandler(this.全部删除ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // 预览从机ToolStripMenuItem
            // 
            this.预览从机ToolStripMenuItem.Name = "预览从机ToolStripMenuItem";
            this.预览从机ToolStripMenuItem.Text = "预览从机";
            this.预览从机ToolStripMenuItem.Click += new System.EventHandler(this.预览从机ToolStripMenuItem_Click);
            // 
            // 预览全部从机ToolStripMenuItem
            // 
            this.预览全部从机ToolStripMenuItem.Name = "预览全部从机ToolStripMenuItem";
            this.预览全部从机ToolStripMenuItem.Text = "预览全部从机";
            this.预览全部从机ToolStripMenuItem.Click += new System.EventHandler(this.预览全部从机ToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // 取消选择ToolStripMenuItem1
            // 
            this.取消选择ToolStripMenuItem1.Name = "取消选择ToolStripMenuItem1";
            this.取消选择ToolStripMenuItem1.Text = "取消选择";
            this.取消选择ToolStripMenuItem1.Click += new System.EventHandler(this.取消选择ToolStripMenuItem1_Click);
            // 
            // serialPort_主机
            // 
            this.serialPort_主机.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort_主机_DataReceived);
            // 
            // fristRun_Timer
            // 
            this.fristRun_Timer.Enabled = true;
            this.fristRun_Timer.Interval = 200;
            this.fristRun_Timer.Tick += new System.EventHandler(this.fristRun_Timer_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pnl记录);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据记录仪配置工具";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResizeEnd += new System.EventHandler(this.frmMain_ResizeEnd);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnl记录.ResumeLayout(false);
            this.contextMenuStrip_记录.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_系统参数)).EndInit();
            this.contextMenuStrip_系统参数.ResumeLayout(false);
            this.pnl文件按钮.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_从机)).EndInit();
            this.pnl从机按钮.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_从机参数)).EndInit();
            this.contextMenuStrip_从机参数.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgw预览)).EndInit();
            this.pnl预览按钮.ResumeLayout(false);
            this.pnl预览按钮.PerformLayout();
            this.pnl主机.ResumeLayout(false);
            this.grp操作.ResumeLayout(false);
            this.grp操作.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 扫描串口ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 退出程序ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 工具ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 小算盘ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 小画家ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 设备管理员ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 查看记录ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 查看更新记录ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关于程序ToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel status时间;
        public System.Windows.Forms.ToolStripStatusLabel statust通讯串口;
        public System.Windows.Forms.ToolStripStatusLabel status系统状态;
        public System.Windows.Forms.ToolStripStatusLabel statusSD卡状态;
        public System.Windows.Forms.ToolStripStatusLabel status设备型号;
        public System.Windows.Forms.ToolStripStatusLabel status软件版本;
        private System.Windows.Forms.Panel pnl记录;
        private System.Windows.Forms.RichTextBox richTextBoxCOM;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_记录;
        private System.Windows.Forms.ToolStripMenuItem 清空ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 文本方式查看ToolStripMenuItem;
        private System.Windows.Forms.Label lbl通讯记录;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_系统参数;
        private System.Windows.Forms.ToolStripMenuItem 删除系统参数值ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 取消选择ToolStripMenuItem;
        private System.Windows.Forms.Panel pnl文件按钮;
        private System.Windows.Forms.Button btn载入配置参数文件到界面_参数设置;
        private System.Windows.Forms.Button btn保存当前配置参数到文件_参数设置;
        private System.Windows.Forms.Button btn取得主机配置参数到界面_参数设置;
        private System.Windows.Forms.Button btn下载当前配置参数到主机_参数设置;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel pnl从机按钮;
        private System.Windows.Forms.Button btn新增从机;
        private System.Windows.Forms.Button btn修改从机;
        private System.Windows.Forms.Button btn删除从机;
        private System.Windows.Forms.Button btn全部删除;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_数据类型_从机参数;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_数据列名称_从机参数;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_数据大小端_从机参数;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_高低字节交换_从机参数;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_记录格式_从机参数;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_小数位数_从机参数;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_数据格式化宽度_从机参数;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_数据前缀_从机参数;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_数据后缀_从机参数;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_从机参数;
        private System.Windows.Forms.ToolStripMenuItem 取消选择ToolStripMenuItem2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel pnl预览按钮;
        private System.Windows.Forms.Button btn载入配置参数文件并预览_下载配置参数;
        public System.Windows.Forms.TextBox txt配置参数文件路径_主机操作;
        private System.Windows.Forms.Button btn清空_下载配置参数;
        private System.Windows.Forms.Label lbl提示_预览;
        private System.Windows.Forms.Panel pnl主机;
        private System.Windows.Forms.Button btn连接主机;
        private System.Windows.Forms.GroupBox grp操作;
        private System.Windows.Forms.DateTimePicker Datetime_年月日;
        private System.Windows.Forms.DateTimePicker Datetime_时分秒;
        private System.Windows.Forms.Button btn同步系统时间;
        private System.Windows.Forms.Button btn读取设备时间;
        public System.Windows.Forms.TextBox txt读取设备时间;
        private System.Windows.Forms.Button btn获取SD卡信息;
        public System.Windows.Forms.TextBox txtSD卡容量信息;
        private System.Windows.Forms.Button btn格式化SD卡;
        private System.Windows.Forms.Label lbl格式化中;
        private System.Windows.Forms.Button btn写入当前载入的文件配置参数到主机_主机操作;
        private System.Windows.Forms.Button btn取得主机配置参数并预览_主机操作;
        private System.Windows.Forms.Button btn复位并进入BootLoader;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 新增从机ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改从机ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除从机ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全部删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem 预览从机ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 预览全部从机ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem 取消选择ToolStripMenuItem1;
        private System.IO.Ports.SerialPort serialPort_主机;
        private System.Windows.Forms.Timer fristRun_Timer;
    }
}
