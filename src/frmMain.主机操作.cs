/*
 * Handles the main form's actions on the host device: reading and setting the device clock,
 * querying and formatting the SD card, downloading the configuration edited in the grids to the
 * device, and reading it back into the editor or a preview grid, plus log and grid housekeeping.
 * Each device action follows the same sequence. It disables its button and refuses to run unless
 * status系统状态 is LightGreen. It then spins on the shared b互斥 flag until it can claim it, calls a
 * cls_SetCOM method, and reports through AppendRichbox_COM and a message box. Every exit after the
 * claim, including the catch blocks, clears b互斥 and re-enables the button, so any new return path
 * must do the same or later actions will keep waiting.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace 数据记录仪配置工具
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// When attached to a grid's DataError event, this empty handler stops the DataGridView
        /// from showing its default error dialog for a bad cell value.
        /// </summary>
        private void dgv_系统参数_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Runs when a cell editor appears. For the value column (index 1) it hooks the combo box's
        /// selection handler, so a chosen file-creation mode is checked at once.
        /// </summary>
        private void dgv_系统参数_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            int X = dgv.CurrentCellAddress.X;
            //第2列combox
            if (X == 1)
            {
                // The editor is hooked only when the current cell's runtime type name is exactly
                // DataGridViewComboEditBoxCell and the row index is not -1. Other cells in the
                // column get no handler.
                if (dgv.CurrentCell.GetType().Name == "DataGridViewComboEditBoxCell" && dgv.CurrentCell.RowIndex != -1)
                {
                    (e.Control as ComboBox).SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged_系统参数);
                }
            }
        }
        /// <summary>
        /// Reacts to a choice in the value-column combo box. Only row 4, the file-creation-mode
        /// row, is checked. Choosing the fixed-count option wipes the cell and the combo box and
        /// asks the user to type a count greater than zero in its place.
        /// </summary>
        public void ComboBox_SelectedIndexChanged_系统参数(object sender, EventArgs e)
        {
            ComboBox cbx = sender as ComboBox;
            // The Leave subscription is made once (removed first, so selection changes do not
            // stack it). Leave then removes this selection handler, so it does not stay attached
            // to the reused editing control.
            cbx.Leave -= new EventHandler(combox_Leave_系统参数);
            cbx.Leave += new EventHandler(combox_Leave_系统参数);
            // Any exception here, such as there being no current cell, is swallowed, so a
            // selection change never raises an error.
            try
            {
                if (cbx.SelectedItem != null)
                {
                    int X = dgv_系统参数.CurrentCell.ColumnIndex;
                    int index = dgv_系统参数.CurrentRow.Index;
                    // Row 4 is the same row that btn下载当前配置参数到主机_参数设置_Click reads into 文件新建方式.
                    if (X == 1 && index == 4)
                    {
                        if (cbx.Text.Contains("每天0点自动新建文件"))
                        {
                        }
                        if (cbx.Text.Contains("指定条数自动新建文件"))
                        {
                            // Clearing the cell, the combo text and SelectedIndex leaves the cell
                            // blank for a typed count. If the option text stayed, the download
                            // step would store "0" for it because that text is not a number.
                            dgv_系统参数.CurrentRow.Cells[X].Value = "";
                            cbx.Text = "";
                            cbx.SelectedIndex = -1;
                            MessageBox.Show("文件创建方式为: '指定条数自动新建文件'时,需在当前空白输入指定条数的数量(大于0的数字)!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
            catch (Exception)
            { }

        }
        /// <summary>
        /// Detaches the selection handler when the editor loses focus. Together with the Leave
        /// handling above, this keeps at most one subscription per editing session.
        /// </summary>
        public void combox_Leave_系统参数(object sender, EventArgs e)
        {
            ComboBox ck = sender as ComboBox;
            ck.SelectedIndexChanged -= new EventHandler(ComboBox_SelectedIndexChanged_系统参数);
        }


        private void btnDebug_Click(object sender, EventArgs e)
        {

        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Sends the date and time chosen in the two pickers to the device.
        /// </summary>
        private void btn设置设备时间_Click(object sender, EventArgs e)
        {
            try
            {
                btn同步系统时间.Enabled = false;
                // The green status color is the gate for every device command in this form. The
                // button is re-enabled before returning because it was disabled just above.
                if (status系统状态.BackColor != Color.LightGreen)
                {
                    btn同步系统时间.Enabled = true;
                    AppendRichbox_COM("Error ---> 当前主机系统状态异常或SD卡非正常状态,禁止操作此功能." + Environment.NewLine);
                    MessageBox.Show("当前主机系统状态异常或SD卡非正常状态,禁止操作此功能.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Busy-waits in 1 ms pauses until no other handler holds b互斥, then claims it. The
                // flag is cleared on every later exit from this method.
                while (true)
                {
                    csInit.Pause(0.001f);
                    if (b互斥 == false)
                    {
                        b互斥 = true;
                        break;
                    }
                }
                //组合时间
                string S年月日 = this.Datetime_年月日.Value.ToString("yyyy-MM-dd");
                string S时分秒 = this.Datetime_时分秒.Value.ToString("HH:mm:ss");
                string S时间 = S年月日 + " " + S时分秒;
                // The first four characters are the year. Years below 2020 are rejected before
                // anything is sent, while 2020 itself passes.
                if (int.Parse(S年月日.Substring(0, 4)) < 2020)
                {
                    btn同步系统时间.Enabled = true;
                    AppendRichbox_COM("Error ---> 当前系统时间不对,时间必须大于2020年: " + S时间 + Environment.NewLine);
                    MessageBox.Show("当前系统时间不对,时间必须大于2020年: " + S时间, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    b互斥 = false;
                    return;
                }
                if (cls_SetCOM.设置设备时间(S时间, true) == false)
                {
                    btn同步系统时间.Enabled = true;
                    AppendRichbox_COM("Error ---> 设置设备时间为: " + S时间 + "失败,请检查设备接线或上电是否正常!" + Environment.NewLine);
                    MessageBox.Show("设置设备时间为: " + S时间 + "失败,请检查设备接线或上电是否正常!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    b互斥 = false; return;
                }
                btn同步系统时间.Enabled = true;
                AppendRichbox_COM("INFO ---> 设置设备时间为: " + S时间 + "成功." + Environment.NewLine);
                MessageBox.Show("设置设备时间为: " + S时间 + "成功.", "Success", MessageBoxButtons.OK, MessageBoxIcon.None);
                b互斥 = false; return;
            }
            catch (Exception ex)
            {
                btn同步系统时间.Enabled = true;
                MessageBox.Show("设置设备时间发生异常: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                AppendRichbox_COM("Error ---> 设置设备时间发生异常: " + ex.Message + Environment.NewLine);
                b互斥 = false;
            }
        }

        /// <summary>
        /// Fills both pickers with the current PC time. An exception, for example a value outside a
        /// picker's MinDate/MaxDate range, is ignored and leaves the pickers unchanged.
        /// </summary>
        private void 显示当前日期时间()
        {
            try
            {
                this.Datetime_年月日.Value = System.DateTime.Now;
                this.Datetime_时分秒.Value = System.DateTime.Now;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Reads the device clock into txt读取设备时间, shown in green on success and red on failure.
        /// </summary>
        private void btn读取设备时间_Click(object sender, EventArgs e)
        {
            try
            {
                btn读取设备时间.Enabled = false;
                if (status系统状态.BackColor != Color.LightGreen)
                {
                    btn读取设备时间.Enabled = true;
                    AppendRichbox_COM("Error ---> 当前主机系统状态异常或SD卡非正常状态,禁止操作此功能." + Environment.NewLine);
                    MessageBox.Show("当前主机系统状态异常或SD卡非正常状态,禁止操作此功能.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                while (true)
                {
                    csInit.Pause(0.001f);
                    if (b互斥 == false)
                    {
                        b互斥 = true;
                        break;
                    }
                }
                string time = "";
                // The text box is cleared before the call so an earlier time is not left on
                // screen. On failure, the text returned through time is still appended to the log.
                txt读取设备时间.Text = "";
                if (cls_SetCOM.获取设备时间(out time, true) == false)
                {
                    AppendRichbox_COM("Error ---> 读取设备当前时间失败. " + time + Environment.NewLine);
                    txt读取设备时间.Text = "读取时间失败.";
                    txt读取设备时间.ForeColor = Color.Red;
                }
                else
                {
                    AppendRichbox_COM("INFO ---> 设备当前时间为: " + time + Environment.NewLine);
                    txt读取设备时间.Text = time;
                    txt读取设备时间.ForeColor = Color.LightGreen;
                }
                btn读取设备时间.Enabled = true;
                b互斥 = false;
            }
            catch (Exception ex)
            {
                btn读取设备时间.Enabled = true;
                MessageBox.Show("读取设备时间发生异常: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                AppendRichbox_COM("Error ---> 读取设备时间发生异常: " + ex.Message + Environment.NewLine);
                txt读取设备时间.Text = "读取时间失败.";
                txt读取设备时间.ForeColor = Color.Red;
                b互斥 = false;
            }

        }

        /// <summary>
        /// Only shows a notice. No command is sent, and neither the status gate nor b互斥 is used.
        /// </summary>
        private void btn复位并进入BootLoader_Click(object sender, EventArgs e)
        {
            try
            {
                MessageBox.Show("此功能暂未完成.", "提示", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            catch (Exception ex)
            {
                btn复位并进入BootLoader.Enabled = true;
                MessageBox.Show("复位并进入BootLoader发生异常: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                AppendRichbox_COM("Error ---> 复位并进入BootLoader失败发生异常: " + ex.Message + Environment.NewLine);
            }
        }

        /// <summary>
        /// Queries the SD card state and capacity and shows them in the status bar and txtSD卡容量信息.
        /// </summary>
        private void btn获取SD卡信息_Click(object sender, EventArgs e)
        {
            try
            {
                string SD卡状态 = "";
                string SD卡容量信息 = "";
                txtSD卡容量信息.Text = "";
                btn获取SD卡信息.Enabled = false;
                if (status系统状态.BackColor != Color.LightGreen)
                {
                    btn获取SD卡信息.Enabled = true;
                    AppendRichbox_COM("Error ---> 当前主机系统状态异常或SD卡非正常状态,禁止操作此功能." + Environment.NewLine);
                    MessageBox.Show("当前主机系统状态异常或SD卡非正常状态,禁止操作此功能.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                while (true)
                {
                    csInit.Pause(0.001f);
                    if (b互斥 == false)
                    {
                        b互斥 = true;
                        break;
                    }
                }
                if (cls_SetCOM.获取SD卡信息(out SD卡状态, out SD卡容量信息, true))
                {
                    this.statusSD卡状态.Text = "SD卡状态: " + SD卡状态;
                    // Both "正常" and "格式化中" count as a working card here, so a card that is still
                    // formatting shows green with its capacity. Any other state text is shown in
                    // red in place of the capacity.
                    if (SD卡状态 == "正常" || SD卡状态 == "格式化中")
                    {
                        this.statusSD卡状态.BackColor = Color.LightGreen;
                        AppendRichbox_COM("INFO ---> SD卡状态: " + SD卡状态 + Environment.NewLine);
                        AppendRichbox_COM("INFO ---> SD卡容量: " + SD卡容量信息 + Environment.NewLine);
                        txtSD卡容量信息.Text = SD卡容量信息;
                        txtSD卡容量信息.ForeColor = Color.LightGreen;
                    }
                    else
                    {
                        this.statusSD卡状态.BackColor = Color.Red;
                        AppendRichbox_COM("Error ---> SD卡非正常工作状态: " + SD卡状态 + Environment.NewLine);
                        txtSD卡容量信息.Text = SD卡状态;
                        txtSD卡容量信息.ForeColor = Color.Red;
                    }
                }
                else
                {
                    // Failure does not return early. Flow falls through to the button re-enable
                    // and lock release below.
                    txtSD卡容量信息.Text = "获取SD卡信息失败.";
                    txtSD卡容量信息.ForeColor = Color.Red;
                    this.statusSD卡状态.BackColor = Color.Red;
                    AppendRichbox_COM("Error ---> 获取SD卡信息设备." + Environment.NewLine);
                    MessageBox.Show("获取SD卡信息失败,请检查设备接线或上电是否正常!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btn获取SD卡信息.Enabled = true;
                b互斥 = false;
            }
            catch (Exception ex)
            {
                btn获取SD卡信息.Enabled = true;
                MessageBox.Show("获取SD卡信息发生异常: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                AppendRichbox_COM("Error ---> 获取SD卡信息发生异常: " + ex.Message + Environment.NewLine);
                txtSD卡容量信息.Text = "获取SD卡信息失败.";
                txtSD卡容量信息.ForeColor = Color.Red;
                b互斥 = false;
            }
        }

        /// <summary>
        /// Formats the SD card after a confirmation, a fresh status check and a warning. It then
        /// polls the device once per second for about a minute until the device answers again.
        /// </summary>
        private void btn格式化SD卡_Click(object sender, EventArgs e)
        {
            try
            {
                btn格式化SD卡.Enabled = false;
                this.lbl格式化中_倒计时.Text = "";
                if (status系统状态.BackColor != Color.LightGreen)
                {
                    btn格式化SD卡.Enabled = true;
                    AppendRichbox_COM("Error ---> 当前主机系统状态异常或SD卡非正常状态,禁止操作此功能." + Environment.NewLine);
                    MessageBox.Show("当前主机系统状态异常或SD卡非正常状态,禁止操作此功能.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The dialog defaults to No (Button2). It is shown before b互斥 is claimed, so no
                // lock is held while the user decides.
                if (DialogResult.Yes != MessageBox.Show("您确实要格式化SD卡么,格式化后里面的数据将全部删除?", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
                {
                    btn格式化SD卡.Enabled = true;
                    AppendRichbox_COM("INFO ---> 格式化SD卡被取消." + Environment.NewLine);
                    return;
                }
                while (true)
                {
                    csInit.Pause(0.001f);
                    if (b互斥 == false)
                    {
                        b互斥 = true;
                        break;
                    }
                }
                string SD卡状态 = "";
                string SD卡容量信息 = "";
                // The card is queried again inside the lock. Unlike the info button, only "正常"
                // allows formatting, so a card already reporting "格式化中" is refused.
                if (cls_SetCOM.获取SD卡信息(out SD卡状态, out SD卡容量信息, true))
                {
                    this.statusSD卡状态.Text = "SD卡状态: " + SD卡状态;
                    if (SD卡状态 == "正常")
                    {
                        this.statusSD卡状态.BackColor = Color.LightGreen;
                        AppendRichbox_COM("INFO ---> SD卡状态: " + SD卡状态 + Environment.NewLine);
                        AppendRichbox_COM("INFO ---> SD卡容量: " + SD卡容量信息 + Environment.NewLine);
                        txtSD卡容量信息.Text = SD卡容量信息;
                        txtSD卡容量信息.ForeColor = Color.LightGreen;
                    }
                    else
                    {
                        btn格式化SD卡.Enabled = true;
                        this.statusSD卡状态.BackColor = Color.Red;
                        AppendRichbox_COM("Error ---> SD卡非正常工作状态: " + SD卡状态 + Environment.NewLine);
                        txtSD卡容量信息.Text = SD卡状态;
                        txtSD卡容量信息.ForeColor = Color.Red;
                        MessageBox.Show("SD卡非正常工作状态: " + SD卡状态, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        b互斥 = false;
                        return;
                    }
                }
                else
                {
                    btn格式化SD卡.Enabled = true;
                    txtSD卡容量信息.Text = "获取SD卡信息失败.";
                    txtSD卡容量信息.ForeColor = Color.Red;
                    this.statusSD卡状态.BackColor = Color.Red;
                    AppendRichbox_COM("Error ---> 获取SD卡信息设备." + Environment.NewLine);
                    MessageBox.Show("获取SD卡信息失败,请检查设备接线或上电是否正常!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    b互斥 = false;
                    return;
                }
                MessageBox.Show("警告,格式化SD卡过程切勿断电或操作软件其他功能,否则将损坏SD卡.", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.lbl格式化中_倒计时.Text = "格式化中... 60 秒";
                if (cls_SetCOM.格式化SD卡(true) == false)
                {
                    btn格式化SD卡.Enabled = true;
                    MessageBox.Show("发送格式化SD卡指令失败,请检查设备接线或上电是否正常!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    b互斥 = false; return;
                }
                lbl格式化中.Visible = true;
                csInit.Pause(1f);
                int count = 0;
                string 系统状态 = "";
                // Each pass counts one second and updates the countdown; for example, count 1
                // shows 59 seconds. The loop ends as soon as 取得系统状态 returns true, without looking
                // at the states it returns. If the call keeps failing, the timeout fires on the
                // 61st pass, when count exceeds 60. That makes about 61 polls spaced by one-second
                // pauses, counting the pause before the loop.
                while (true)
                {
                    count++;
                    this.lbl格式化中_倒计时.Text = "格式化中... " + (60 - count).ToString() + " 秒";
                    if (cls_SetCOM.取得系统状态(out 系统状态, out SD卡状态))
                    {
                        break;
                    }
                    else if (count > 60)
                    {
                        this.lbl格式化中_倒计时.Text = "格式化超时>60秒.";
                        this.lbl格式化中.Visible = false;
                        btn格式化SD卡.Enabled = true;
                        MessageBox.Show("格式化超时大于60秒,格式化SD卡失败,请更换SD卡试试!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        b互斥 = false; return;
                    }
                    csInit.Pause(1f);
                }
                this.lbl格式化中_倒计时.Text = "格式化完成.";
                this.lbl格式化中.Visible = false;
                btn格式化SD卡.Enabled = true;
                MessageBox.Show("提示: 格式化完成!", "Success", MessageBoxButtons.OK, MessageBoxIcon.None);
                b互斥 = false;
            }
            catch (Exception ex)
            {
                this.lbl格式化中_倒计时.Text = "格式化异常.";
                btn格式化SD卡.Enabled = true;
                this.lbl格式化中.Visible = false;
                MessageBox.Show("格式化SD卡发生异常: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                AppendRichbox_COM("Error ---> 格式化SD卡发生异常: " + ex.Message + Environment.NewLine);
                b互斥 = false;
            }
        }

        /// <summary>
        /// Builds a 系统参数 from the two editor grids and writes it to the device.
        /// </summary>
        private void btn下载当前配置参数到主机_参数设置_Click(object sender, EventArgs e)
        {
            try
            {
                btn下载当前配置参数到主机_参数设置.Enabled = false;
                if (status系统状态.BackColor != Color.LightGreen)
                {
                    btn下载当前配置参数到主机_参数设置.Enabled = true;
                    AppendRichbox_COM("Error ---> 当前主机系统状态异常,禁止操作此功能." + Environment.NewLine);
                    MessageBox.Show("当前主机系统状态异常,禁止操作此功能.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                while (true)
                {
                    csInit.Pause(0.001f);
                    if (b互斥 == false)
                    {
                        b互斥 = true;
                        break;
                    }
                }
                // Validation runs after b互斥 is claimed, so its failure path must release the flag
                // and the button, as it does here.
                if (检查存档的参数是否符合规则() == false)
                {
                    btn下载当前配置参数到主机_参数设置.Enabled = true;
                    b互斥 = false;
                    return;
                }
                系统参数 存档参数 = new 系统参数();
                cls_JSS.清空参数变量(ref 存档参数);
                // Keep1 to Keep5 are set to empty strings here and again for each slave before the
                // write.
                存档参数.Keep1 = "";
                存档参数.Keep2 = "";
                存档参数.Keep3 = "";
                存档参数.Keep4 = "";
                存档参数.Keep5 = "";
                // System rows are read by fixed position: 0 baud rate, 1 stop bits, 2 parity, 3
                // file format, 4 file creation mode, 5 file-name prefix, 6 record interval in ms,
                // 7 buzzer enable, 8 config version. Reordering the grid rows would shift these
                // fields. A null cell value makes ToString throw a NullReferenceException, which
                // the catch below reports.
                存档参数.波特率 = dgv_系统参数.Rows[0].Cells["dgv_值_系统参数"].Value.ToString();
                存档参数.停止位 = dgv_系统参数.Rows[1].Cells["dgv_值_系统参数"].Value.ToString();
                存档参数.校验方式 = dgv_系统参数.Rows[2].Cells["dgv_值_系统参数"].Value.ToString();
                存档参数.文件格式 = dgv_系统参数.Rows[3].Cells["dgv_值_系统参数"].Value.ToString();
                // The daily option becomes "0". A value that csInit.IsDigital accepts, such as
                // "500", is kept as the count. Anything else, including an empty cell, also
                // becomes "0", the same as the daily option.
                if (dgv_系统参数.Rows[4].Cells["dgv_值_系统参数"].Value.ToString() == "每天0点自动新建文件")
                {
                    存档参数.文件新建方式 = "0";
                }
                else
                {
                    if (csInit.IsDigital(dgv_系统参数.Rows[4].Cells["dgv_值_系统参数"].Value.ToString()))
                    {
                        存档参数.文件新建方式 = dgv_系统参数.Rows[4].Cells["dgv_值_系统参数"].Value.ToString();
                    }
                    else
                    {
                        存档参数.文件新建方式 = "0";
                    }
                }
                存档参数.文件名的前缀 = dgv_系统参数.Rows[5].Cells["dgv_值_系统参数"].Value.ToString();
                存档参数.记录频率间隔_ms = dgv_系统参数.Rows[6].Cells["dgv_值_系统参数"].Value.ToString();
                存档参数.是否使能蜂鸣器 = dgv_系统参数.Rows[7].Cells["dgv_值_系统参数"].Value.ToString();
                存档参数.配置信息版本号 = dgv_系统参数.Rows[8].Cells["dgv_值_系统参数"].Value.ToString();
                // The device count sent is the number of rows in dgv_从机, and each of those rows
                // becomes one slave entry below.
                存档参数.设备数量 = dgv_从机.Rows.Count.ToString();
                if (dgv_从机.Rows.Count > 0)
                {
                    for (int i = 0; i < dgv_从机.Rows.Count; i++)
                    {
                        // Indexing all单个从机[i] right after Add relies on the list being empty
                        // before the loop, so entry i matches grid row i.
                        存档参数.all单个从机.Add(new 从机参数());
                        存档参数.all单个从机[i].是否取消 = false;
                        存档参数.all单个从机[i].序号 = dgv_从机.Rows[i].Cells["dgv_序号"].Value.ToString();
                        // A false return aborts the whole download with no message from this
                        // method. The lock and the button are still released.
                        if (取得序号的起始中止行(存档参数.all单个从机[i].序号, out 存档参数.all单个从机[i].序号是否存在, out 存档参数.all单个从机[i].序号所在起始行, out 存档参数.all单个从机[i].序号所在终止行) == false)
                        {
                            btn下载当前配置参数到主机_参数设置.Enabled = true;
                            b互斥 = false;
                            return;
                        }
                        // A serial number with no detail rows, or with a negative start or end
                        // row, stops the whole download. The message shows the three values that
                        // were looked up.
                        if (存档参数.all单个从机[i].序号是否存在 == false || 存档参数.all单个从机[i].序号所在起始行 < 0 || 存档参数.all单个从机[i].序号所在终止行 < 0)
                        {
                            MessageBox.Show("此从机序号:" + 存档参数.all单个从机[i].序号 + "的详细参数不存在或起始中止行数小于0." + Environment.NewLine +
                "详细参数是否存在: " + (存档参数.all单个从机[i].序号是否存在 == false ? "不存在" : "存在") + Environment.NewLine +
                "序号所在起始行: " + 存档参数.all单个从机[i].序号所在起始行 + Environment.NewLine +
                "序号所在终止行: " + 存档参数.all单个从机[i].序号所在终止行, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            btn下载当前配置参数到主机_参数设置.Enabled = true;
                            b互斥 = false; return;
                        }

                        存档参数.all单个从机[i].Keep1 = "";
                        存档参数.all单个从机[i].Keep2 = "";
                        存档参数.all单个从机[i].Keep3 = "";
                        存档参数.all单个从机[i].Keep4 = "";
                        存档参数.all单个从机[i].Keep5 = "";
                        存档参数.all单个从机[i].从机地址 = dgv_从机.Rows[i].Cells["dgv_从机地址"].Value.ToString();
                        存档参数.all单个从机[i].功能码 = dgv_从机.Rows[i].Cells["dgv_功能码"].Value.ToString();
                        存档参数.all单个从机[i].起始地址 = dgv_从机.Rows[i].Cells["dgv_起始地址"].Value.ToString();
                        存档参数.all单个从机[i].寄存器数量 = dgv_从机.Rows[i].Cells["dgv_寄存器数量"].Value.ToString();
                        存档参数.all单个从机[i].读取设备超时时间 = dgv_从机.Rows[i].Cells["dgv_读取设备超时时间"].Value.ToString();
                        // The detail rows between the start and end rows found above become this
                        // slave's parameter list, and their count comes back through 读取数量.
                        存档参数.all单个从机[i].all从机参数 = cls_JSS.所有详细参数(存档参数.all单个从机[i].序号所在起始行, 存档参数.all单个从机[i].序号所在终止行, out 存档参数.all单个从机[i].读取数量);
                    }
                }
                if (cls_SetCOM.写入配置信息到主机(ref 存档参数) == false)
                {
                    btn下载当前配置参数到主机_参数设置.Enabled = true;
                    AppendRichbox_COM("Error ---> 写入当前配置信息到主机失败,请检查设备接线或上电是否正常!" + Environment.NewLine);
                    MessageBox.Show("写入当前配置信息到主机失败,请检查设备接线或上电是否正常!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    b互斥 = false; return;
                }
                btn下载当前配置参数到主机_参数设置.Enabled = true;
                AppendRichbox_COM("INFO ---> 写入当前配置信息到主机成功." + Environment.NewLine);
                MessageBox.Show("写入当前配置信息到主机成功.", "Success", MessageBoxButtons.OK, MessageBoxIcon.None);
                b互斥 = false; return;
            }
            catch (Exception ex)
            {
                btn下载当前配置参数到主机_参数设置.Enabled = true;
                MessageBox.Show("写入当前配置信息到主机发生异常: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                AppendRichbox_COM("Error ---> 写入当前配置信息到主机发生异常: " + ex.Message + Environment.NewLine);
                b互斥 = false;
            }
        }

        /// <summary>
        /// Reads the device configuration into dgw预览 and widens columns whose headers are long.
        /// </summary>
        private void btn取得主机配置参数并预览_主机操作_Click(object sender, EventArgs e)
        {
            try
            {
                btn取得主机配置参数并预览_主机操作.Enabled = false;
                if (status系统状态.BackColor != Color.LightGreen)
                {
                    btn取得主机配置参数并预览_主机操作.Enabled = true;
                    AppendRichbox_COM("Error ---> 当前主机系统状态异常,禁止操作此功能." + Environment.NewLine);
                    MessageBox.Show("当前主机系统状态异常,禁止操作此功能.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                while (true)
                {
                    csInit.Pause(0.001f);
                    if (b互斥 == false)
                    {
                        b互斥 = true;
                        break;
                    }
                }
                // No result is taken from this call. The widening below works on whatever columns
                // dgw预览 now has.
                cls_SetCOM.读取主机配置参数到界面_预览();
                if (dgw预览.Columns.Count > 0)
                {
                    dgw预览.ClearSelection();
                    dgw预览.ClearSelection();
                    // Column 0 is skipped. Width is 8 pixels per byte of the header in
                    // Encoding.Default and is applied only when above 100. Under a double-byte
                    // code page such as GB2312, a 7-character Chinese header is 14 bytes, or 112
                    // px, and is widened. A 6-character header gives 96 px, so that column keeps
                    // its width, and no column is ever narrowed.
                    for (int i = 1; i < dgw预览.Columns.Count; i++)
                    {
                        byte[] byteGB2312 = Encoding.Default.GetBytes(dgw预览.Columns[i].HeaderText);
                        if (byteGB2312.Length * 8 > 100)
                        {
                            dgw预览.Columns[i].Width = byteGB2312.Length * 8;
                        }

                    }
                }
                btn取得主机配置参数并预览_主机操作.Enabled = true;
                b互斥 = false;
            }
            catch (Exception ex)
            {
                btn取得主机配置参数并预览_主机操作.Enabled = true;
                AppendRichbox_COM("Error ---> 取得主机配置参数发生异常: " + ex.Message + Environment.NewLine);
                MessageBox.Show("取得主机配置参数发生异常: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                b互斥 = false;
            }
        }

        private void 清空ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            richTextBoxCOM.Text = "";
        }

        /// <summary>
        /// Saves the log as plain text to temp.txt in csInit.CurrentDir and opens it with the
        /// program associated with .txt files. Nothing happens when the log is empty.
        /// </summary>
        private void 文本方式查看ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.richTextBoxCOM.Text != "")
            {
                // Any existing temp.txt is deleted first, with a short pause. The path is built by
                // plain concatenation, so CurrentDir must end with a path separator for the file
                // to land inside it.
                if (System.IO.File.Exists(csInit.CurrentDir + "temp.txt"))
                {
                    File.Delete(csInit.CurrentDir + "temp.txt");
                    csInit.Pause(0.1f);
                }
                this.richTextBoxCOM.SaveFile(csInit.CurrentDir + "temp.txt", RichTextBoxStreamType.PlainText);
                if (System.IO.File.Exists(csInit.CurrentDir + "temp.txt"))
                {
                    System.Diagnostics.Process.Start(csInit.CurrentDir + "temp.txt");
                }
            }
        }

        /// <summary>
        /// Blanks the value column of every system-parameter row. EndEdit is then called to close
        /// any cell still in edit mode.
        /// </summary>
        private void 删除系统参数值ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                dgv_系统参数.ClearSelection();
                if (dgv_系统参数.Rows.Count < 1)
                {
                    return;
                }
                for (int i = 0; i < dgv_系统参数.Rows.Count; i++)
                {
                    dgv_系统参数.Rows[i].Cells["dgv_值_系统参数"].Value = "";
                }
                dgv_系统参数.ClearSelection();
                dgv_系统参数.EndEdit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void 取消选择ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                dgv_系统参数.ClearSelection();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Clears the selection in both slave grids and restores the window background on every
        /// detail row, removing any row coloring applied there.
        /// </summary>
        private void 取消选择ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                dgv_从机参数.ClearSelection();
                dgv_从机.ClearSelection();
                for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                {
                    dgv_从机参数.Rows[i].DefaultCellStyle.BackColor = SystemColors.Window;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Does the same for the detail grid only; dgv_从机 keeps its selection.
        /// </summary>
        private void 取消选择ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            try
            {
                dgv_从机参数.ClearSelection();
                for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                {
                    dgv_从机参数.Rows[i].DefaultCellStyle.BackColor = SystemColors.Window;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Loads the device configuration into the editor grids through cls_SetCOM and reports the
        /// result in the log and a message box.
        /// </summary>
        private void btn取得主机配置参数到界面_参数设置_Click(object sender, EventArgs e)
        {
            try
            {
                btn取得主机配置参数到界面_参数设置.Enabled = false;
                if (status系统状态.BackColor != Color.LightGreen)
                {
                    btn取得主机配置参数到界面_参数设置.Enabled = true;
                    AppendRichbox_COM("Error ---> 当前主机系统状态异常,禁止操作此功能." + Environment.NewLine);
                    MessageBox.Show("当前主机系统状态异常,禁止操作此功能.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                while (true)
                {
                    csInit.Pause(0.001f);
                    if (b互斥 == false)
                    {
                        b互斥 = true;
                        break;
                    }
                }
                if (cls_SetCOM.读取主机配置参数到界面() == false)
                {
                    btn取得主机配置参数到界面_参数设置.Enabled = true;
                    AppendRichbox_COM("Error ---> 取得主机配置参数失败,请检查设备接线或上电是否正常!" + Environment.NewLine);
                    MessageBox.Show("取得主机配置参数失败,请检查设备接线或上电是否正常!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    b互斥 = false;
                    return;
                }
                btn取得主机配置参数到界面_参数设置.Enabled = true;
                AppendRichbox_COM("INFO ---> 取得主机配置参数成功." + Environment.NewLine);
                MessageBox.Show("取得主机配置参数成功.", "Success", MessageBoxButtons.OK, MessageBoxIcon.None);
                b互斥 = false;
            }
            catch (Exception ex)
            {
                btn取得主机配置参数到界面_参数设置.Enabled = true;
                MessageBox.Show("取得主机配置参数发生异常: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                AppendRichbox_COM("Error ---> 取得主机配置参数发生异常: " + ex.Message + Environment.NewLine);
                b互斥 = false;
            }
        }

        /// <summary>
        /// Resets the preview: it removes dgw预览's columns, rows and data source, unchecks chk显示全部
        /// and chk_1 to chk_10, and clears the config file path. Exceptions are ignored.
        /// </summary>
        private void btn清空_下载配置参数_Click(object sender, EventArgs e)
        {
            try
            {
                this.dgw预览.Columns.Clear();
                this.dgw预览.Rows.Clear();
                dgw预览.DataSource = null;
                dgw预览.ClearSelection();
                dgw预览.Rows.Clear();

                chk显示全部.Checked = false;
                chk_1.Checked = false;
                chk_2.Checked = false;
                chk_3.Checked = false;
                chk_4.Checked = false;
                chk_5.Checked = false;
                chk_6.Checked = false;
                chk_7.Checked = false;
                chk_8.Checked = false;
                chk_9.Checked = false;
                chk_10.Checked = false;
                txt配置参数文件路径_主机操作.Text = "";
            }
            catch (Exception)
            { }
        }
    }
}
