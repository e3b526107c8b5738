/*
 * Main window of a configuration tool for a data logger host that talks to the PC over a serial
 * port. On load it hands this form, the log box and the host SerialPort to the static helper
 * classes cls_ConvertToByte, cls_JSS and cls_SetCOM, fixes the grid layout, makes sure a Model
 * folder exists and starts a background thread. Once a second that thread marshals onto the UI
 * thread to refresh the clock and, while connected, to poll the host's system and SD card status.
 * Incoming serial bytes are turned into hex text and appended to a buffer in cls_SetCOM. The
 * connect button's caption holds the connection state, and the status poll clicks that button
 * itself after two failed queries. The b互斥 flag is shared by the status tick and the write-to-host
 * handler, so no status query runs while a .jm342dat configuration is being sent.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Reflection;
using System.IO.Ports;
using System.IO;

namespace 数据记录仪配置工具
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// A single About dialog is created with the form and reused; each menu click shows the
        /// same instance modally again.
        /// </summary>
        frmAbout fmAbout = new frmAbout();
        /// <summary>
        /// Created anew on every click of the update-history menu item and given a reference back
        /// to this form before it is shown.
        /// </summary>
        frmINFO fmINFO = null;

        /// <summary>
        /// Signature used by AppendRichbox_COM to re-invoke itself on the thread that owns
        /// richTextBoxCOM.
        /// </summary>
        public delegate void AppendRich_COM(object text);

        /// <summary>
        /// Started at the end of frmMain_Load and stopped in frmMain_FormClosing; it stays null
        /// until the form has loaded.
        /// </summary>
        Thread showDateTimethread = null;//显示背景时间线程

        public 从机参数 s单个从机 = new 从机参数();//用于保存从机信号,便于计算从机数量

        /// <summary>
        /// Counts consecutive failed status queries in OnTimer_ShowTime. A successful query or a
        /// new connection resets it to 0, and the automatic disconnect fires once it reaches 2.
        /// </summary>
        int i系统断开次数 = 0;//用于检测系统当前状态,如果6次都断开,则判定系统异常
        /// <summary>
        /// Read by the disconnect branch of btn连接主机_Click. OnTimer_ShowTime clears it before an
        /// automatic disconnect, and a successful connect sets it back to true.
        /// </summary>
        bool 断开连接是否提示 = true;//用于判断在断开连接时进行提示与否

        private object lockThis = new object();//锁
        /// <summary>
        /// Only the status tick and the write-to-host handler set it to true, and both run on the
        /// UI thread. Whichever finds it false claims it. A successful connect also clears it.
        /// </summary>
        bool b互斥 = false;//互斥标志从0变1时进入,从1变0时退出

        public frmMain()
        {
            this.InitializeComponent();
            MyMainForm = this;

            //可防止窗体闪屏
            this.SetStyle(
               ControlStyles.ResizeRedraw // 控件大小发生变化时，重绘
               | ControlStyles.AllPaintingInWmPaint // 忽略擦出 Win32 消息
               | ControlStyles.OptimizedDoubleBuffer, true);// 先在缓冲区重绘，再显示，防止闪烁
            this.UpdateStyles();

            // These empty handlers on all four grids swallow cell formatting and parsing errors,
            // so DataGridView does not show its default error dialog when a value does not fit a
            // column.
            dgv_系统参数.DataError += new DataGridViewDataErrorEventHandler(delegate(object sender, DataGridViewDataErrorEventArgs e) { });
            dgw预览.DataError += new DataGridViewDataErrorEventHandler(delegate(object sender, DataGridViewDataErrorEventArgs e) { });
            dgv_从机.DataError += new DataGridViewDataErrorEventHandler(delegate(object sender, DataGridViewDataErrorEventArgs e) { });
            dgv_从机参数.DataError += new DataGridViewDataErrorEventHandler(delegate(object sender, DataGridViewDataErrorEventArgs e) { });

            //混合表格增加双缓冲性能,防止界面反复刷新
            DoubleBufferDataGridView.DoubleBufferedDataGirdView(dgv_从机参数, true);
            DoubleBufferDataGridView.DoubleBufferedDataGirdView(dgv_从机, true);
            DoubleBufferDataGridView.DoubleBufferedDataGirdView(dgw预览, true);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            //定义静态全局
            cls_ConvertToByte.fmMain = this;
            // Each helper class receives this form and the log box through static fields. They are
            // assigned here, before 初始化系统参数 runs and before the clock thread starts.
            cls_ConvertToByte.RT = richTextBoxCOM;

            cls_JSS.fmMain = this;
            cls_JSS.RT = richTextBoxCOM;

            cls_SetCOM.fmMain = this;
            // cls_SetCOM is handed the same SerialPort whose DataReceived handler below fills its
            // receive buffer.
            cls_SetCOM.serialPort_设置串口 = serialPort_主机;
            cls_SetCOM.RT = richTextBoxCOM;

            #region 【读取表格信息】
            dgv_从机.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_从机参数.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgw预览.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Both splitters are pinned: Panel1 keeps its size when the window is resized, and the
            // user cannot drag the divider.
            splitContainer1.SplitterDistance = 320;//固定主控件大小
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.IsSplitterFixed = true;
            splitContainer2.SplitterDistance = 218;//固定主控件大小
            splitContainer2.FixedPanel = FixedPanel.Panel1;
            splitContainer2.IsSplitterFixed = true;

           //注意此处的不同
            dgw预览.Font = new Font("新宋体", 9);
            
            // The sequence and function-code columns are display-only; the user can still edit the
            // other columns.
            dgv_从机.Columns["dgv_序号"].ReadOnly = true;
            dgv_从机.Columns["dgv_功能码"].ReadOnly = true;
            dgv_从机.Font = new Font("新宋体", 9);

            dgv_从机参数.Columns["dgv_序号_从机参数"].ReadOnly = true;
            dgv_从机参数.Columns["dgv_起始地址_从机参数"].ReadOnly = true;
            dgv_从机参数.Font = new Font("新宋体", 9);
            // Sorting is turned off on all three grids, so clicking a header never reorders rows
            // and they stay in the order they were added.
            for (int i = 0; i < dgv_从机.Columns.Count; i++)
            {
                dgv_从机.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            for (int i = 0; i < dgv_从机参数.Columns.Count; i++)
            {
                dgv_从机参数.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            for (int i = 0; i < dgv_系统参数.Columns.Count; i++)
            {
                dgv_系统参数.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

            }
            
            lbl提示_预览.Text = "提示: 此为预览界面,数据随机生成,非SD卡数据,不支持读取SD卡!";
            this.Text = "数据记录仪配置工具 V" + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "   (" + "calmelio" + ")" + "  ---> " + "2020-07-30 09:36 ";
            #endregion

            // Model under csInit.CurrentDir is the starting folder for both the open and the save
            // dialog for .jm342dat files, so it is created before either can point at it.
            if (!Directory.Exists(csInit.CurrentDir + "Model"))
            {
                Directory.CreateDirectory(csInit.CurrentDir + "Model");
            }
            
            // Called after the Model folder exists and after the grid columns have been
            // configured.
            初始化系统参数();

            // Set once here so the status bar shows a time before the background thread's first
            // tick.
            status时间.Text = "时间: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");//显示当前时间

            //启用显示当前日期时间线程
            showDateTimethread = new Thread(new ThreadStart(showDateTimeMethod));
            // As a background thread it does not keep the process alive after the UI thread ends.
            showDateTimethread.IsBackground = true;
            showDateTimethread.Start();
        }

        //加载程序后首次最大化窗口程序
        private void fristRun_Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is disabled first, so the window is maximized only on the first tick
                // after loading.
                fristRun_Timer.Enabled = false;
                this.WindowState = FormWindowState.Maximized;
            }
            catch (Exception)
            {
            }
        }

        #region 【主机操作】

        private void serialPort_主机_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // SerialPort raises DataReceived on a secondary thread. The handler reads only the
                // bytes already buffered, so one message from the host can arrive split over
                // several calls.
                byte[] data = new Byte[serialPort_主机.BytesToRead];
                serialPort_主机.Read(data, 0, data.Length);

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    // Each byte becomes two uppercase hex digits followed by a space; the bytes
                    // 0x01 and 0xA3 give "01 A3 ".
                    sb.AppendFormat("{0:X2} ", data[i]);
                }
                // No control is touched here, so no marshalling to the UI thread is needed. Any
                // exception while reading is ignored and the data is lost.
                cls_SetCOM.tmpserialPort_设置串口_DataReceived += sb;//添加到全局变量中统一处理缓冲区数据
            }
            catch (Exception)
            {
            }
            return;
        }
        #endregion




        #region 【界面操作】
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 让关闭窗口时出现对话框来确认是否关闭.
            var result = MessageBox.Show("确实要关闭么?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            // Any answer other than OK cancels the close and leaves the port and the clock thread
            // running.
            if (result != DialogResult.OK)
            {
                e.Cancel = true;
                return;
            }
            else//显式关闭串口
            {
                try
                {
                    // Devices are closed first, then the clock thread is stopped, and finally the
                    // message loop is ended.
                    关闭各设备();//关闭各设备,最好加上关闭 机台 接口,防止有信息缓冲区有数据,在程序关闭过程中传导
                    //会造成:关闭底层串口时异常: 未将对象引用设置到对象的实例。
                    showDateTimethread.Abort();//关闭后台线程
                    showDateTimethread.DisableComObjectEagerCleanup();
                  
                    Application.ExitThread();
                }
                catch (Exception)
                {
                }
            }

        }

        private void frmMain_ResizeEnd(object sender, EventArgs e)
        {
            // The minimum size of 1024 by 768 is enforced only when a resize drag ends; a drag to
            // 900 by 700 snaps back to 1024 by 768.
            if (this.Height < 768)
            {
                this.Height = 768;
            }
            if (this.Width < 1024)
            {
                this.Width = 1024;
            }
        }

        //发现多个线程时调用这个方法做窗口退出处理
        private void exitProgram()
        {
            // Three exit attempts are made in order, each in its own try. Application.Exit returns
            // after asking the forms to close, so Environment.Exit with the current exit code
            // normally runs next and ends the process. The last call runs only if that one throws.
            try
            {
                Application.Exit();
            }
            catch (Exception)
            {
            }
            try
            {
                Environment.Exit(Environment.ExitCode);
            }
            catch (Exception)
            {
            }
            try
            {
                Environment.Exit(0);
            }
            catch (Exception)
            {
            }
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                exitProgram();
            }
            catch (Exception)
            {
            }
        }

        string 返回当前日期时间()
        {
            // Suffix for log lines in the form " ---> yyyy-MM-dd HH:mm:ss.fff", with milliseconds,
            // unlike the status-bar clock.
            return " ---> " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");//显示当前时间
        }

        private void 关于程序ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A form shown with ShowDialog is hidden rather than disposed when it closes, so
                // the same instance can be shown again on the next click.
                fmAbout.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void 查看更新记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                fmINFO = new frmINFO();
                fmINFO.fmMain = this;
                fmINFO.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void 小算盘ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts the Windows tool by its file name. Start failures are shown in a message
                // box instead of escaping the handler; the two handlers below work the same way.
                Process.Start("calc.exe");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void 小画家ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("mspaint.exe");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void 设备管理员ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("devmgmt.msc");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //关闭源程序
        private void 退出程序ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing goes through frmMain_FormClosing, so the user is still asked to confirm.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool _checkPower(string _Power)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }


        private void 查看记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                MessageBox.Show("此功能暂未完成.", "提示", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Loops until the given number of seconds has passed, pumping messages with
        /// Application.DoEvents. The UI stays responsive, and clock-thread invokes can run during
        /// the wait. The method returns true in every case.
        /// </summary>
        public bool 通过循环等待时间(float 需要等待的时间)
        {
            string s;
            DateTime d = DateTime.Now;
            d = d.AddSeconds(需要等待的时间);
            // The deadline is kept as text at millisecond precision; waiting 0.1 seconds from
            // 10:00:00.250 gives a deadline of 10:00:00.350.
            s = d.ToString("yyyy-MM-dd HH:mm:ss.fff");
            while (true)
            {
                d = DateTime.Now;

                // The current time is formatted and parsed the same way as the deadline, so the
                // two compare at millisecond resolution. The loop ends on the first pass where now
                // is strictly later than the deadline.
                if (Convert.ToDateTime(d.ToString("yyyy-MM-dd HH:mm:ss.fff")) > Convert.ToDateTime(s))
                {
                    break;
                }
                // DoEvents processes pending messages in the middle of the caller's handler, so
                // other event handlers can run before the wait ends.
                Application.DoEvents();
            }

            return true;
        }


        /// <summary>
        /// 用于显示系统实时时间线程
        /// </summary>
        void showDateTimeMethod()
        {
            try
            {
                MethodInvoker method = null;
                while (true)
                {
                    method = delegate
                    {
                        // This runs on the UI thread through Invoke. When b互斥 is already true the
                        // whole tick is skipped, so neither the clock nor the host status is
                        // refreshed that second.
                        lock (lockThis)//锁,防止多线程访问
                        {
                            if (!b互斥)//防止多线程访问
                            {
                                b互斥 = true;//防止多线程访问

                                OnTimer_ShowTime();

                                b互斥 = false;//防止多线程访问

                            }
                        }
                    };


                    // Invoke blocks this thread until the UI thread has run the delegate, so ticks
                    // never overlap. The period is therefore one second plus the time the status
                    // query takes.
                    this.Invoke(method);
                    Thread.Sleep(1000);
                }


            }
            catch (Exception)
            {
                // Exceptions thrown inside the invoked delegate come back through Invoke and end
                // the loop for good, stopping the clock. The flag is cleared here because a throw
                // inside OnTimer_ShowTime leaves it set.
                b互斥 = false;//防止多线程访问
            }
        }

        #region 【OnTimer_ShowTime 显示时间 + 系统状态】
        void OnTimer_ShowTime()
        {
            status时间.Text = "时间: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");//显示当前时间
            
            //自动同步当前主机时间到界面上
            Datetime_年月日.Value = System.DateTime.Now;
            Datetime_时分秒.Value = System.DateTime.Now;

            // Status is polled only while the button shows "断开连接". btn连接主机_Click sets that caption
            // after a successful connect, so the caption acts as the connection state.
            if (btn连接主机.Text == "断开连接")
            {
                string s系统状态, sSD卡状态;
                // The two status texts are used only when the query returns true; a false result
                // counts as one failure.
                bool b查询结果 = cls_SetCOM.取得系统状态(out s系统状态, out sSD卡状态);
                if (b查询结果)
                {
                    i系统断开次数 = 0;
                    // Only the exact text "正常" turns the field green. The write handler checks for
                    // this green before it will talk to the host.
                    if (s系统状态 == "正常")
                    {
                        status系统状态.BackColor = Color.LightGreen;
                        status系统状态.Text = "系统状态: " + s系统状态;
                    }
                    else
                    {
                        status系统状态.BackColor = Color.Red;
                        status系统状态.Text = "系统状态: " + s系统状态;
                    }

                    // For the SD card, "正常" shows green, "格式化中" shows yellow, and any other text
                    // shows red.
                    if (sSD卡状态 == "正常")
                    {
                        statusSD卡状态.BackColor = Color.LightGreen;
                        statusSD卡状态.Text = "SD卡状态: " + sSD卡状态;
                    }
                    else if (sSD卡状态 == "格式化中")
                    {
                        statusSD卡状态.BackColor = Color.Yellow;
                        statusSD卡状态.Text = "SD卡状态: " + sSD卡状态;
                    }
                    else
                    {
                        statusSD卡状态.BackColor = Color.Red;
                        statusSD卡状态.Text = "SD卡状态: " + sSD卡状态;
                    }
                }
                else
                {
                    // Two failures in a row trigger the disconnect: the first leaves the count at
                    // 1 and the second makes it 2. A success in between resets it to 0.
                    i系统断开次数++;
                    if (i系统断开次数 >= 2)
                    {
                        // The prompt flag is cleared so the simulated click closes the port and
                        // resets the status bar without its own confirmation box. The click takes
                        // the disconnect branch because the caption is "断开连接". While this error
                        // box is open b互斥 is still true, so later ticks are skipped.
                        断开连接是否提示 = false;
                        btn连接主机_Click(null, null);
                        MessageBox.Show("检测到设备已经断开,请检查重新连接.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        AppendRichbox_COM("Error ---> 检测到设备已经断开,请检查重新连接." + Environment.NewLine);
                        return;
                    }
                }
            }
        }

        private void lbl通讯记录_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // When the log is empty, nothing is written or opened.
            if (richTextBoxCOM.Text != "")
            {
                if (File.Exists(csInit.CurrentDir + "temp.txt"))
                {
                    // An existing temp.txt is deleted and followed by a 0.1-second pause before
                    // the log is saved as plain text under the same name.
                    File.Delete(csInit.CurrentDir + "temp.txt");
                    通过循环等待时间(0.1f);
                }
                richTextBoxCOM.SaveFile(csInit.CurrentDir + "temp.txt", RichTextBoxStreamType.PlainText);

                if (File.Exists(csInit.CurrentDir + "temp.txt"))
                {
                    // Opens the saved log with the program Windows associates with .txt files.
                    System.Diagnostics.Process.Start(csInit.CurrentDir + "temp.txt");
                }
            }

        }

        #endregion

        #region 【主流程】
        private void btn开始测试_Click(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception)
            {
            }
        }
        #endregion

        //把要使用的设备通道打开起来
        bool 初始化打开各设备()
        {
            try
            {


                return true;
            }
            catch (Exception ex)
            {
                AppendRichbox_COM("INFO ---> 治具ID输入为空,没有更换治具ID." + 返回当前日期时间() + Environment.NewLine);
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        bool 关闭各设备()
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                AppendRichbox_COM("INFO ---> 关闭各设备发生异常:" + ex.Message + Environment.NewLine);
                return false;
            }
        }
        #region 【动态添加列】
        public bool 动态添加列()
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                AppendRichbox_COM("INFO ---> 取得每个板的LotNO_Bincode发生异常:" + ex.Message + Environment.NewLine);
                return false;
            }
        }


        #endregion
        private void dgw预览_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Only a right-button release clears the grid; left clicks keep the normal
                // selection.
                dgw预览.CurrentCell = null;//清除选中后,点击右键不会选中单元格
                dgw预览.ClearSelection();//清除选中
            }
        }

        private void dgw预览_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView dgw = sender as DataGridView;
            // GetClickedRow receives the pointer's Y coordinate. When it returns null the
            // selection is cleared. The handlers below repeat this on MouseDown and MouseClick for
            // the other grids.
            var dataGridViewRow = GetClickedRow(dgw, e.Y);
            if (dataGridViewRow == null)
            {
                dgw.ClearSelection();
            }
        }

        private void dgw预览_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView dgw = sender as DataGridView;
            var dataGridViewRow = GetClickedRow(dgw, e.Y);
            if (dataGridViewRow == null)
            {
                dgw.ClearSelection();
            }
        }



        private void dgw条码流水号_MouseDown(object sender, MouseEventArgs e)
        {

            DataGridView dgw = sender as DataGridView;
            var dataGridViewRow = GetClickedRow(dgw, e.Y);
            if (dataGridViewRow == null)
            {
                dgw.ClearSelection();
            }
        }

        private void dgw条码流水号_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView dgw = sender as DataGridView;
            var dataGridViewRow = GetClickedRow(dgw, e.Y);
            if (dataGridViewRow == null)
            {
                dgw.ClearSelection();
            }
        }

        private void dgw测试参数_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView dgw = sender as DataGridView;
            var dataGridViewRow = GetClickedRow(dgw, e.Y);
            if (dataGridViewRow == null)
            {
                dgw.ClearSelection();
            }

        }

        private void dgw测试参数_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView dgw = sender as DataGridView;
            var dataGridViewRow = GetClickedRow(dgw, e.Y);
            if (dataGridViewRow == null)
            {
                dgw.ClearSelection();
            }

        }

        private void dgw测试状态_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView dgw = sender as DataGridView;
            var dataGridViewRow = GetClickedRow(dgw, e.Y);
            if (dataGridViewRow == null)
            {
                dgw.ClearSelection();
            }
        }

        private void dgw测试状态_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView dgw = sender as DataGridView;
            var dataGridViewRow = GetClickedRow(dgw, e.Y);
            if (dataGridViewRow == null)
            {
                dgw.ClearSelection();
            }
        }




        private void button1_Click(object sender, EventArgs e)
        {
            // Insert needs index 3 to lie within the collection, so grids with fewer than 3 rows
            // are left unchanged. The new row gets "x" and "xx" in its first two cells.
            if (dgv_从机参数.Rows.Count < 3) return;
            dgv_从机参数.Rows.Insert(3, new object[] { "x", "xx" });//测试用
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the fixed web address in the default browser through shell execution.
            System.Diagnostics.Process.Start("https://shop.example/index.htm");//打开浏览器并进入指定网站
        }

        private void btn连接主机_Click(object sender, EventArgs e)
        {
            try
            {
                // The caption "连接主机" means disconnected, and this branch connects; any other
                // caption takes the disconnect branch.
                if (btn连接主机.Text == "连接主机")
                {
                    // The button is disabled while connecting so a second click cannot start
                    // another attempt. It is enabled again on both failure and success.
                    btn连接主机.Enabled = false;

                    bool b是否弹出提示 = true;
                    // cls_SetCOM.连接主机 takes the prompt flag by reference; its value is not read
                    // after the call.
                    if (!cls_SetCOM.连接主机(ref b是否弹出提示))
                    {
                        MessageBox.Show("连接主机设备失败,请检查是否上电或接线正常.", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btn连接主机.Enabled = true;
                        return;
                    }

                    btn取得主机配置参数到界面_参数设置.Visible = true;
                    btn下载当前配置参数到主机_参数设置.Visible = true;
                    grp操作.Visible = true;
                    扫描串口ToolStripMenuItem.Enabled = false;

                    AppendRichbox_COM("INFO ---> 连接主机通讯成功." + Environment.NewLine);

                    显示当前日期时间();

                    MessageBox.Show("主机设备已连接.", "提示", MessageBoxButtons.OK, MessageBoxIcon.None);

                    btn连接主机.BackColor = Color.LightGreen;
                    // State is reset before the caption changes to "断开连接". After that change the
                    // next tick starts polling, so failures must count from 0 and b互斥 must not
                    // block it.
                    i系统断开次数 = 0;
                    b互斥 = false;//防止多线程访问,解锁
                    断开连接是否提示 = true;
                    btn连接主机.Text = "断开连接";
                    btn连接主机.Enabled = true;

                }
                else
                {
                    // Disconnect branch, also reached from OnTimer_ShowTime after two failed
                    // status queries. It closes the port first, then hides the host operations and
                    // blanks the status bar, including the green that the write handler checks.
                    cls_SetCOM.关闭串口();

                    btn取得主机配置参数到界面_参数设置.Visible = false;
                    btn下载当前配置参数到主机_参数设置.Visible = false;
                    grp操作.Visible = false;
                    扫描串口ToolStripMenuItem.Enabled = true;

                    statust通讯串口.Text = "通讯串口:";
                    status系统状态.Text = "系统状态:";
                    statusSD卡状态.Text = "SD卡状态:";
                    status设备型号.Text = "设备型号:";
                    status软件版本.Text = "软件版本:";

                    statust通讯串口.BackColor = SystemColors.Control;
                    status系统状态.BackColor = SystemColors.Control;
                    statusSD卡状态.BackColor = SystemColors.Control;
                    status设备型号.BackColor = SystemColors.Control;
                    status软件版本.BackColor = SystemColors.Control;

                    btn连接主机.Text = "连接主机";
                    btn连接主机.BackColor = Color.Transparent;

                    AppendRichbox_COM("INFO ---> 断开主机通讯完成." + Environment.NewLine);
                    // This flag is false only after an automatic disconnect, so the user sees one
                    // error box instead of two.
                    if (断开连接是否提示)
                    {
                        MessageBox.Show("主机设备已断开.", "提示", MessageBoxButtons.OK, MessageBoxIcon.None);
                    }
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn写入当前载入的文件配置参数到主机_主机操作_Click(object sender, EventArgs e)
        {
            try
            {
                // The button stays disabled for the whole write; every return path and the catch
                // enable it again.
                btn写入当前载入的文件配置参数到主机_主机操作.Enabled = false;

                // The status field is green only when the last query returned "正常", so the write
                // is refused while disconnected or while the host reports a fault. This check
                // comes before b互斥 is claimed, so this return needs no unlock.
                if (status系统状态.BackColor != Color.LightGreen)
                {
                    btn写入当前载入的文件配置参数到主机_主机操作.Enabled = true;
                    AppendRichbox_COM("Error ---> 当前主机系统状态异常,禁止操作此功能." + Environment.NewLine);
                    MessageBox.Show("当前主机系统状态异常,禁止操作此功能.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Polls b互斥 and claims it once it is false, so the status tick skips while
                // configuration is being sent. From here on, every return and the catch clear the
                // flag.
                while (true)
                {
                    csInit.Pause(0.001f);
                    if (b互斥 == false)
                    {
                        b互斥 = true;
                        break;
                    }
                }

                // An empty path or an empty preview grid means no file has been loaded through the
                // preview button, which fills both.
                if (txt配置参数文件路径_主机操作.Text == "" || dgw预览.Rows.Count < 1)
                {
                    btn写入当前载入的文件配置参数到主机_主机操作.Enabled = true;
                    MessageBox.Show("当前配置参数内容为空,请点击'下载当前配置参数到主机'后再执行此动作.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    AppendRichbox_COM("Error ---> 当前配置参数内容为空,请点击'下载当前配置参数到主机'后再执行此动作." + Environment.NewLine);

                    b互斥 = false;//防止多线程操作,解锁处理
                    return;
                }
                // The file may have been moved or deleted since it was previewed, so its existence
                // is checked again.
                if (System.IO.File.Exists(txt配置参数文件路径_主机操作.Text) == false)
                {
                    btn写入当前载入的文件配置参数到主机_主机操作.Enabled = true;
                    MessageBox.Show("当前配置参数内容的文件不存在,请从新点击'下载当前配置参数到主机'后再执行此动作." + Environment.NewLine + txt配置参数文件路径_主机操作.Text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    AppendRichbox_COM("Error ---> 当前配置参数内容的文件不存在,请从新点击'下载当前配置参数到主机'后再执行此动作,参数路径: " + txt配置参数文件路径_主机操作.Text + Environment.NewLine);
                    b互斥 = false;//防止多线程操作,解锁处理
                    return;
                }

                系统参数 配置参数 = new 系统参数();
                // The parameters are cleared and then filled from the file. A read failure returns
                // here without a message of its own.
                cls_JSS.清空参数变量(ref 配置参数);
                bool b查询结果 = cls_JSS.读取设置从dat文件(ref 配置参数, txt配置参数文件路径_主机操作.Text);
                if (b查询结果 == false)
                {

                    btn写入当前载入的文件配置参数到主机_主机操作.Enabled = true;
                    b互斥 = false;//防止多线程操作,解锁处理
                    return;
                }

                // Sends the parsed parameters to the host through cls_SetCOM. On failure the log
                // and the message box report the file path and point to wiring and power.
                b查询结果 = cls_SetCOM.写入配置信息到主机(ref 配置参数);
                if (b查询结果 == false)
                {
                    btn写入当前载入的文件配置参数到主机_主机操作.Enabled = true;
                    AppendRichbox_COM("Error ---> 写入当前配置信息到主机失败,请检查设备接线或上电是否正常? 配置文件路径: " + txt配置参数文件路径_主机操作.Text + Environment.NewLine);
                    MessageBox.Show("写入当前配置信息到主机失败,请检查设备接线或上电是否正常!" + Environment.NewLine + "参数文件路径: " + txt配置参数文件路径_主机操作.Text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    b互斥 = false;//防止多线程操作,解锁处理
                    return;
                }

                btn写入当前载入的文件配置参数到主机_主机操作.Enabled = true;
                AppendRichbox_COM("INFO ---> 写入当前配置信息到主机成功,配置文件路径: " + txt配置参数文件路径_主机操作.Text + Environment.NewLine);
                MessageBox.Show("写入当前配置信息到主机成功." + Environment.NewLine + "参数文件路径: " + txt配置参数文件路径_主机操作.Text, "Success", MessageBoxButtons.OK, MessageBoxIcon.None);
                b互斥 = false;//防止多线程操作,解锁处理

            }
            catch (Exception ex)
            {
                btn写入当前载入的文件配置参数到主机_主机操作.Enabled = true;
                MessageBox.Show("读取设备时间发生异常: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                AppendRichbox_COM("Error ---> 读取设备时间发生异常: " + ex.Message + Environment.NewLine);
                b互斥 = false;//防止多线程操作,解锁处理
                return;
            }
        }


        public void AppendRichbox_COM(object text)
        {
            //判断是否是创建richTextBox的线程相同，不同则进入if语句
            if (richTextBoxCOM.InvokeRequired)
            {
                // Called off the UI thread, the method re-invokes itself through
                // richTextBoxCOM.Invoke, which blocks until the UI thread has appended the text.
                AppendRich_COM appendDelegate = new AppendRich_COM(AppendRichbox_COM);
                richTextBoxCOM.Invoke(appendDelegate, new object[] { text });

            }
            else
            {

                // Empty text is dropped. Otherwise the text is appended as is, so callers add
                // their own line breaks, and the view scrolls to the end.
                if (string.IsNullOrEmpty(text.ToString()) == false)
                {
                    richTextBoxCOM.AppendText(text.ToString());
                    richTextBoxCOM.ScrollToCaret();
                }

            }
        }

        private void btn载入配置参数文件并预览_下载配置参数_Click(object sender, EventArgs e)
        {
            try
            {
                btn载入配置参数文件并预览_下载配置参数.Enabled = false;
                // The dialog is disposed by the using block whether or not a file is chosen.
                // Cancelling leaves the preview and the stored path unchanged.
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Multiselect = false;
                    openFileDialog.Title = "请选择配置文件";
                    openFileDialog.Filter = "配置文件文件(*.jm342dat)|*.jm342dat";
                    openFileDialog.InitialDirectory = csInit.CurrentDir + "Model";
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string s配置文件 = openFileDialog.FileName;
                        // All display check boxes are set before the file is loaded into the
                        // preview.
                        chk显示全部.Checked = true;
                        chk_1.Checked = true;
                        chk_2.Checked = true;
                        chk_3.Checked = true;
                        chk_4.Checked = true;
                        chk_5.Checked = true;
                        chk_6.Checked = true;
                        chk_7.Checked = true;
                        chk_8.Checked = true;
                        chk_9.Checked = true;
                        chk_10.Checked = true;

                        bool b查询结果 = cls_JSS.读取参数文件到预览界面_主机操作(s配置文件);
                        if (b查询结果)
                        {
                            dgw预览.ClearSelection();//清除选中
                            dgw预览.ClearSelection();
                            // Column 0 is skipped. Each width is 8 pixels per byte of the header
                            // in the default ANSI encoding, and columns only grow: a 14-byte
                            // header gives 112 and widens the column, while a 12-byte header gives
                            // 96 and keeps its width.
                            for (int i = 1; i < dgw预览.Columns.Count; i++)
                            {
                                var byteStr = System.Text.Encoding.Default.GetBytes(dgw预览.Columns[i].HeaderText);
                                if (byteStr.Length * 8 > 100)
                                {
                                    dgw预览.Columns[i].Width = byteStr.Length * 8;//规定字符列宽度
                                }
                            }

                            // The path is kept in the text box; the write-to-host handler checks
                            // it and reads the file again from there.
                            txt配置参数文件路径_主机操作.Text = s配置文件;
                            AppendRichbox_COM("INFO ---> 载入预览的配置文件名为: " + Path.GetFileName(openFileDialog.FileName) + Environment.NewLine);
                        }
                        else
                        {
                            // On failure the path is blanked, which makes the write handler refuse
                            // to run, and the preview grid is emptied. Errors while clearing are
                            // ignored.
                            txt配置参数文件路径_主机操作.Text = "";

                            try
                            {
                                txt配置参数文件路径_主机操作.Text = "";

                                //多个table和datasource不能在一起使用
                                dgw预览.Columns.Clear();
                                dgw预览.Rows.Clear();
                                dgw预览.DataSource = null;
                            }
                            catch (Exception)
                            {
                            }

                        }
                    }
                }
                btn载入配置参数文件并预览_下载配置参数.Enabled = true;
            }
            catch (Exception ex)
            {
                btn载入配置参数文件并预览_下载配置参数.Enabled = true;
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        private void btn保存当前配置参数到文件_参数设置_Click(object sender, EventArgs e)
        {
            try
            {
                btn保存当前配置参数到文件_参数设置.Enabled = false;
                // 检查存档的参数是否符合规则 runs before the dialog opens. If it returns false, the save is
                // abandoned and the button is enabled again.
                bool b查询结果 = 检查存档的参数是否符合规则();
                if (!b查询结果)
                {
                    btn保存当前配置参数到文件_参数设置.Enabled = true;
                    return;
                }

                // The dialog starts in the Model folder under csInit.CurrentDir. cls_JSS.存储界面参数到文件
                // writes the file only when the user confirms with OK.
                System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                sfd.Filter = "配置文件(*.jm342dat）|*.jm342dat";
                sfd.FilterIndex = 1;
                sfd.RestoreDirectory = false;//保存对话框是否记忆上次打开的目录 ,默认初始目录为Demo目录
                sfd.InitialDirectory = csInit.CurrentDir + "Model";//设置上来的默认路径为Application.StartupPath
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    cls_JSS.存储界面参数到文件(sfd.FileName);
                }
                sfd.Dispose();

                btn保存当前配置参数到文件_参数设置.Enabled = true;
            }
            catch (Exception ex)
            {
                btn保存当前配置参数到文件_参数设置.Enabled = true;
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

    }
}
