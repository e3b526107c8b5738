/*
 * Handles three jobs on the main configuration form: previewing the parameter file for one slave
 * or for all slaves, showing or hiding preview columns through ten numbered check boxes, and
 * checking the system, slave and slave-detail grids before saving. The preview handlers check the
 * grids, find the selected slave's block of detail rows with 取得序号的起始中止行, and then pass the work to
 * cls_JSS. The check walks the system parameters by row position, then the slave rows, then the
 * detail rows, and stops at the first problem with a message box. As it goes it also writes
 * trimmed or re-parsed values back into the grid cells, so passing the check changes the data. The
 * grids and check boxes declared at the end are the state all of these handlers share.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace 数据记录仪配置工具
{
    public partial class frmMain : Form
    {
        #region 显示文本
        /// <summary>
        /// Static handle to a main form instance; it starts as null, so any code that reads it must
        /// expect null until something assigns it.
        /// </summary>
        public static frmMain MyMainForm = null;

        #endregion

        #region "預覽參數檔"
        /// <summary>
        /// 預覽指定筆數的設定檔
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 预览从机ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any exception, such as a null 序号 cell failing on ToString, ends up in the catch
            // below and is shown as a message box.
            try
            {
                // With no slave rows there is nothing to preview, so the method returns without a
                // message.
                if (dgv_从机.Rows.Count < 1) { return; }
                int i = -1;
                // Only the first selected row, counted from the top, is used; if several rows are
                // selected, the later ones are ignored.
                for (int j = 0; j < dgv_从机.Rows.Count; j++)
                {
                    if (dgv_从机.Rows[j].Selected) { i = j; break; }
                }

                if (i == -1)
                {
                    MessageBox.Show("没有选择要预览的从机序号,无法预览.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Clears the selection before returning so the grid is left with nothing
                    // partly selected.
                    dgv_从机.ClearSelection(); return;
                }

                if (dgv_从机参数.Rows.Count < 1)
                {
                    MessageBox.Show("此从机的所有参数数据数量为0,无法预览.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                bool 是否包含从机详细参数 = false;
                int 起始从机行 = -1;
                int 中止从机行 = -1;
                // The slave's 序号 value is the key for finding its block of rows in dgv_从机参数.
                string str阅读序号 = dgv_从机.Rows[i].Cells["dgv_序号"].Value.ToString().Trim();
                // When the lookup fails, this method returns without showing its own message.
                if (!取得序号的起始中止行(str阅读序号, out 是否包含从机详细参数, out 起始从机行, out 中止从机行)) { return; }
                // The empty branch is the success path; the preview goes ahead only if detail rows
                // exist and both row indexes are 0 or more.
                if (是否包含从机详细参数 && 起始从机行 >= 0 && 中止从机行 >= 0) { }
                else
                {
                    MessageBox.Show("此从机的所有参数数据数量为0,无法预览.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Passes the grid row index, the sequence number and the inclusive range of detail
                // rows to the preview builder.
                cls_JSS.读取参数文件到预览界面_单个从机_参数设置(i, str阅读序号, 起始从机行, 中止从机行);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 預覽全部的設定檔
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 预览全部从机ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The all-slaves preview uses the same two empty-grid guards as the single-slave
                // preview, but it does not need a selected row.
                if (dgv_从机.Rows.Count < 1) { return; }

                if (dgv_从机参数.Rows.Count < 1)
                {
                    MessageBox.Show("此从机的所有参数数据数量为0,无法预览.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                cls_JSS.读取参数文件到预览界面_全部从机_参数设置();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region "顯示/隱藏" "顯示/隱藏"
        /// <summary>
        /// 顯示/隱藏的chk按鈕事件,是顯示全部時,全部的chk要勾選,隱藏時,全部的chk要取消勾選
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk显示全部_CheckedChanged(object sender, EventArgs e)
        {
            // Setting each chk_N.Checked raises that box's CheckedChanged handler, which shows or
            // hides its columns, so this one toggle reaches every numbered column group; a box
            // already in the target state raises no event.
            try
            {
                // When the preview has no columns, the numbered boxes keep their current state
                // even though the master box changes.
                if (dgw预览.Columns.Count < 1) { return; }
                if (chk显示全部.Checked)
                {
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
                }
                else
                {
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
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 獨立的chk按鈕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_1_CheckedChanged(object sender, EventArgs e) { 显示隐藏列_预览(chk_1, "0"); }

        /// <summary>
        /// Each numbered box maps to the column suffix one lower than its number, for example chk_1
        /// to "0" and chk_10 to "9".
        /// </summary>
        private void chk_2_CheckedChanged(object sender, EventArgs e) { 显示隐藏列_预览(chk_2, "1"); }

        private void chk_3_CheckedChanged(object sender, EventArgs e) { 显示隐藏列_预览(chk_3, "2"); }

        private void chk_4_CheckedChanged(object sender, EventArgs e) { 显示隐藏列_预览(chk_4, "3"); }

        private void chk_5_CheckedChanged(object sender, EventArgs e) { 显示隐藏列_预览(chk_5, "4"); }

        private void chk_6_CheckedChanged(object sender, EventArgs e) { 显示隐藏列_预览(chk_6, "5"); }

        private void chk_7_CheckedChanged(object sender, EventArgs e) { 显示隐藏列_预览(chk_7, "6"); }

        private void chk_8_CheckedChanged(object sender, EventArgs e) { 显示隐藏列_预览(chk_8, "7"); }

        private void chk_9_CheckedChanged(object sender, EventArgs e) { 显示隐藏列_预览(chk_9, "8"); }

        private void chk_10_CheckedChanged(object sender, EventArgs e) { 显示隐藏列_预览(chk_10, "9"); }

        /// <summary>
        /// 依chk的勾選狀態,顯示或隱藏預覽中列名以該序號結尾的列(第一列除外)
        /// </summary>
        /// <param name="chk"></param>
        /// <param name="序号"></param>
        private void 显示隐藏列_预览(CheckBox chk, string 序号)
        {
            try
            {
                // Column 0 is never hidden, because both loops start at index 1; with fewer than
                // two columns there is nothing to toggle.
                if (dgw预览.Columns.Count < 2) { return; }
                if (chk.Checked)
                {
                    for (int i = 1; i < dgw预览.Columns.Count; i++)
                    {
                        // The suffix is the text after the last underscore, so "值_3" gives "3".
                        // The exact string comparison keeps "_10" from matching "1", and a name
                        // with no underscore gives LastIndexOf -1, so the whole name is compared.
                        string str列序号 = dgw预览.Columns[i].Name.Substring(dgw预览.Columns[i].Name.LastIndexOf("_") + 1);
                        if (str列序号 == 序号) { dgw预览.Columns[i].Visible = true; }
                    }
                }
                else
                {
                    for (int i = 1; i < dgw预览.Columns.Count; i++)
                    {
                        string str列序号 = dgw预览.Columns[i].Name.Substring(dgw预览.Columns[i].Name.LastIndexOf("_") + 1);
                        if (str列序号 == 序号) { dgw预览.Columns[i].Visible = false; }
                    }
                }
            }
            catch (Exception) { }
        }

        #endregion

        #region "檢查/清理" "檢查/清理"
        /// <summary>
        /// 檢查 存檔的參數是否符合規則
        /// </summary>
        /// <returns></returns>
        private bool 检查存档的参数是否符合规则()
        {
            // Returns false at the first broken rule after showing a message and moving focus to
            // the bad cell or row. It returns true only after the system, slave and detail
            // sections all pass, and it writes normalized values back into cells along the way.
            try
            {
                /* ---------------------------------------------- 系統參數檢查 ---------------------------------------------- */
                if (dgv_系统参数.Rows.Count < 1) { MessageBox.Show("系统参数不能为空!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); return false; }
                // Each rule is tied to the row's position rather than its name, so reordering the
                // system parameter rows would apply the wrong checks.
                for (int i = 0; i < dgv_系统参数.Rows.Count; i++)
                {
                    string str参数名称 = dgv_系统参数.Rows[i].Cells["dgv_参数名称_系统参数"].Value.ToString();
                    // The value cell is checked for null before ToString, but the name cell on the
                    // line above is not; a null name goes to the outer catch instead.
                    if (dgv_系统参数.Rows[i].Cells["dgv_值_系统参数"].Value == null)
                    {
                        MessageBox.Show("当前系统参数的值不能为null.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dgv_系统参数.CurrentCell = dgv_系统参数.Rows[i].Cells["dgv_值_系统参数"];
                        // CurrentCell followed by BeginEdit(false) puts the user straight into
                        // editing the bad value without selecting its text.
                        dgv_系统参数.BeginEdit(false);
                        return false;
                    }
                    string str参数值 = dgv_系统参数.Rows[i].Cells["dgv_值_系统参数"].Value.ToString();
                    // Row 0 gets a numeric range check; rows 1, 2, 3, 7 and 8 must match an entry
                    // accepted by 判断数据源.
                    if (i == 0 || i == 1 || i == 2 || i == 3 || i == 7 || i == 8)
                    {
                        if (i == 0)
                        {
                            // The OR stops early, so int.Parse runs only after IsDigital accepts
                            // the text. For example, "9600" passes and "2400" fails. A digit
                            // string too large for int would make int.Parse throw
                            // OverflowException, which the outer catch handles.
                            if (!csInit.IsDigital(str参数值) || int.Parse(str参数值) < 4800 || int.Parse(str参数值) > 921600)
                            {
                                MessageBox.Show("波特率范围必须为4800~921600之间的数字." + Environment.NewLine + "系统参数名称: " + str参数名称 + Environment.NewLine + "系统参数值: " + str参数值, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                dgv_系统参数.CurrentCell = dgv_系统参数.Rows[i].Cells["dgv_值_系统参数"];
                                dgv_系统参数.BeginEdit(false);
                                return false;
                            }
                        }
                        else
                        {
                            // As its message says, a false result here means the value was typed
                            // freely instead of being picked from the allowed choices.
                            if (!判断数据源(str参数名称,str参数值))
                            {
                                MessageBox.Show("当前系统参数的值必须选择,不能随意输入." + Environment.NewLine + "系统参数名称: " + str参数名称 + Environment.NewLine + "系统参数值: " + str参数值, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                dgv_系统参数.CurrentCell = dgv_系统参数.Rows[i].Cells["dgv_值_系统参数"];
                                dgv_系统参数.BeginEdit(false);
                                return false;
                            }
                        }                        
                    }
                    else if (i == 4)
                    {
                        // A numeric 0 is rewritten to the daily-rollover text in the cell, but
                        // str参数值 still holds "0" and passes the next test as a digit string. Any
                        // other integer is kept as a record count.
                        if (csInit.IsDigital(str参数值) && int.Parse(str参数值) == 0)
                        {
                            dgv_系统参数.Rows[i].Cells["dgv_值_系统参数"].Value = "每天0点自动新建文件";
                        }
                        // Passes either the literal daily-rollover text or a digit string used as
                        // a record count; for example, "500" passes and "abc" fails.
                        if (str参数值 != "每天0点自动新建文件" && !csInit.IsDigital(str参数值))
                        {
                            MessageBox.Show("当前系统参数的值不能为空,必须为'每天0点自动新建文件'或'指定条数自动新建文件'的整数,不能随意输入." + Environment.NewLine + "系统参数名称: " + str参数名称 + Environment.NewLine + "系统参数值: " + str参数值, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            dgv_系统参数.CurrentCell = dgv_系统参数.Rows[i].Cells["dgv_值_系统参数"];
                            dgv_系统参数.BeginEdit(false);
                            return false;
                        }
                    }
                    else if (i == 6)
                    {
                        // The lowest accepted value is 1000 itself; for example, "999" fails and
                        // "01500" passes and is stored back as "1500" by the next statement.
                        if (str参数值 == "" || !csInit.IsDigital(str参数值) || int.Parse(str参数值) < 1000)
                        {
                            MessageBox.Show("当前系统参数的值不能为空,必须为大于1000(1000毫秒),不能随意输入." + Environment.NewLine + "系统参数名称: " + str参数名称 + Environment.NewLine + "系统参数值: " + str参数值, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            dgv_系统参数.CurrentCell = dgv_系统参数.Rows[i].Cells["dgv_值_系统参数"];
                            dgv_系统参数.BeginEdit(false);
                            return false;
                        }
                        // Re-parsing the value drops leading zeros and any formatting, so the
                        // saved cell holds a plain integer string.
                        dgv_系统参数.Rows[i].Cells["dgv_值_系统参数"].Value = int.Parse(str参数值).ToString();
                    }
                    else if (i == 5)
                    {
                        // Row 5 may be empty. A non-empty value is trimmed in place first, so a
                        // value made only of spaces turns into an empty string and is not
                        // measured.
                        if (dgv_系统参数.Rows[i].Cells["dgv_值_系统参数"].Value.ToString() != "")
                        {
                            dgv_系统参数.Rows[i].Cells["dgv_值_系统参数"].Value = dgv_系统参数.Rows[i].Cells["dgv_值_系统参数"].Value.ToString().Trim();
                            if (dgv_系统参数.Rows[i].Cells["dgv_值_系统参数"].Value.ToString() != "")
                            {
                                // Encoding.Default uses the system ANSI code page; with a
                                // double-byte code page each Chinese character counts as 2 bytes,
                                // so 16 characters (32 bytes) pass and 17 fail.
                                int int字节数 = Encoding.Default.GetBytes(dgv_系统参数.Rows[i].Cells["dgv_值_系统参数"].Value.ToString()).Length;
                                if (int字节数 > 32)
                                {
                                    // Unlike the other system rows, this one selects the whole row
                                    // instead of opening the cell for editing.
                                    dgv_系统参数.Focus();
                                    dgv_系统参数.Rows[i].Selected = true;
                                    MessageBox.Show("此行参数的'文件名前缀'不能超出32个字节(汉字算2个字节).", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                    }
                }

                /* ----------------------------  從機參數中存檔的參數是否符合規則  ---------------------------- */
                //從機數量不能超過10個
                if (dgv_从机.Rows.Count < 1 || dgv_从机.Rows.Count > 10)
                {
                    // The slave grid must hold between 1 and 10 rows inclusive.
                    MessageBox.Show("从机数量不能为空,从机数量不能大于10个!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //檢查
                for (int i = 0; i < dgv_从机.Rows.Count; i++)
                {
                    // Only 序号 is checked for null; a null in any other slave cell makes ToString
                    // throw, and the outer catch shows the exception message.
                    if (dgv_从机.Rows[i].Cells["dgv_序号"].Value == null) { MessageBox.Show("当前从机参数的值不能为null.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); dgv_从机.Rows[i].Selected = true; return false; }

                    string str序号 = dgv_从机.Rows[i].Cells["dgv_序号"].Value.ToString();
                    string str从机地址 = dgv_从机.Rows[i].Cells["dgv_从机地址"].Value.ToString();
                    string str起始地址 = dgv_从机.Rows[i].Cells["dgv_起始地址"].Value.ToString();
                    string str寄存器数量 = dgv_从机.Rows[i].Cells["dgv_寄存器数量"].Value.ToString();
                    string str功能码 = dgv_从机.Rows[i].Cells["dgv_功能码"].Value.ToString();
                    string str读取设备超时时间 = dgv_从机.Rows[i].Cells["dgv_读取设备超时时间"].Value.ToString();

                    // A slave's sequence number must equal its row index plus one, so the rows
                    // read 1, 2, 3… in order; non-numeric text makes int.Parse throw and falls to
                    // the outer catch.
                    if (str序号 == "" || int.Parse(str序号) - 1 != i)
                    {
                        MessageBox.Show("当前从机参数的序号不能为空或不是连续的序号." + Environment.NewLine + "序号:" + str序号, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dgv_从机.Rows[i].Selected = true;
                        return false;
                    }
                    if (str从机地址 == "" || !csInit.IsDigital(str从机地址))
                    {
                        MessageBox.Show("从机地址不能为空,必须为整数,不能随意输入." + Environment.NewLine + "序号: " + str序号 + Environment.NewLine + "从机地址: " + str从机地址, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dgv_从机.Rows[i].Selected = true;
                        return false;
                    }
                    if (str寄存器数量 == "" || !csInit.IsDigital(str寄存器数量))
                    {
                        MessageBox.Show("寄存器数量不能为空,必须为整数,不能随意输入." + Environment.NewLine + "序号: " + str序号 + Environment.NewLine + "寄存器数量: " + str寄存器数量, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dgv_从机.Rows[i].Selected = true;
                        return false;
                    }
                    if (str起始地址 == "" || !csInit.IsDigital(str起始地址))
                    {
                        MessageBox.Show("起始地址不能为空,必须为整数,不能随意输入." + Environment.NewLine + "序号: " + str序号 + Environment.NewLine + "起始地址: " + str起始地址, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dgv_从机.Rows[i].Selected = true;
                        return false;
                    }
                    // The function code is checked as hexadecimal instead of decimal, and unlike
                    // the numeric fields it is stored back unchanged.
                    if (str功能码 == "" || !csInit.IsHex(str功能码))
                    {
                        MessageBox.Show("功能码不能为空,必须为16进制,不能随意输入." + Environment.NewLine + "序号: " + str序号 + Environment.NewLine + "功能码: " + str功能码, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dgv_从机.Rows[i].Selected = true;
                        return false;
                    }
                    if (str读取设备超时时间 == "" || !csInit.IsDigital(str读取设备超时时间))
                    {
                        MessageBox.Show("读取设备超时时间不能为空,必须为整数,不能随意输入." + Environment.NewLine + "序号: " + str序号 + Environment.NewLine + "读取设备超时时间: " + str读取设备超时时间, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dgv_从机.Rows[i].Selected = true;
                        return false;
                    }
                    // Numeric fields are stored back as re-parsed integers, so "007" becomes "7".
                    dgv_从机.Rows[i].Cells["dgv_从机地址"].Value = int.Parse(str从机地址).ToString();
                    dgv_从机.Rows[i].Cells["dgv_起始地址"].Value = int.Parse(str起始地址).ToString();
                    dgv_从机.Rows[i].Cells["dgv_寄存器数量"].Value = int.Parse(str寄存器数量).ToString();
                    dgv_从机.Rows[i].Cells["dgv_功能码"].Value = str功能码;
                    dgv_从机.Rows[i].Cells["dgv_读取设备超时时间"].Value = int.Parse(str读取设备超时时间).ToString();

                    bool b是否包含从机详细参数 = false;
                    int int起始从机行 = -1;
                    int int中止从机行 = -1;
                    // Each slave must have at least one matching block of rows in dgv_从机参数, found
                    // by its sequence number.
                    if (!取得序号的起始中止行(str序号, out b是否包含从机详细参数, out int起始从机行, out int中止从机行))
                    {
                        MessageBox.Show("当前序号不存在详细参数." + Environment.NewLine + "序号: " + str序号 + Environment.NewLine + "详细参数数量: 0", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dgv_从机.Rows[i].Selected = true;
                        return false;
                    }
                    if (!b是否包含从机详细参数 || int起始从机行 < 0 || int中止从机行 < 0)
                    {
                        MessageBox.Show("当前序号不存在详细参数." + Environment.NewLine + "序号: " + str序号 + Environment.NewLine + "详细参数数量: 0", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dgv_从机.Rows[i].Selected = true;
                        return false;

                    }
                }
                //從機參數
                if (dgv_从机参数.Rows.Count < 1 || dgv_从机参数.Rows.Count > 128)
                {
                    // Allows from 1 to 128 detail rows inclusive.
                    MessageBox.Show("从机详细参数数量不能为0,必须小于128(寄存器数量不能超出128个)!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Track the last sequence number seen and the start address of the row just
                // checked, for the continuity checks below.
                string str跳号前序号 = ""; string str跳号前起始地址 = "";
                for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                {
                    // A row with a non-empty sequence starts a slave's block; rows with a blank
                    // sequence continue the block above them.
                    string str阅读序号 = dgv_从机参数.Rows[i].Cells["dgv_序号_从机参数"].Value.ToString().Trim();
                    if (str阅读序号 != "")
                    {
                        if (str跳号前序号 == "")
                        {
                            str跳号前序号 = str阅读序号;
                        }
                        else
                        {
                            // Sequence numbers of block heads must go up by exactly 1, for example
                            // 1, 2, 3. The first one seen is only recorded, so this loop does not
                            // require it to be 1.
                            if (int.Parse(str跳号前序号) + 1 != int.Parse(str阅读序号))
                            {
                                MessageBox.Show("从机详细参数的序号不是连续!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                dgv_从机参数.Rows[i].Selected = true;
                                return false;
                            }
                            str跳号前序号 = str阅读序号;
                        }
                    }
                    // Every detail row needs a start address, whether it heads a block or
                    // continues one.
                    if (dgv_从机参数.Rows[i].Cells["dgv_起始地址_从机参数"].Value.ToString().Trim() == "")
                    {
                        dgv_从机参数.Focus();
                        dgv_从机参数.Rows[i].Selected = true;
                        MessageBox.Show("此行参数的起始地址不能为空!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    if (str阅读序号 != "")
                    {
                        // A block head sets the base address for its continuation rows.
                        str跳号前起始地址 = dgv_从机参数.Rows[i].Cells["dgv_起始地址_从机参数"].Value.ToString().Trim();
                    }
                    else
                    {
                        // Each continuation row's address must be exactly one more than the row
                        // before it, for example 100, 101, 102. If the first row has a blank
                        // sequence, the tracker is still "" and int.Parse throws, which the outer
                        // catch handles.
                        if (int.Parse(dgv_从机参数.Rows[i].Cells["dgv_起始地址_从机参数"].Value.ToString().Trim()) - 1 != int.Parse(str跳号前起始地址))
                        {
                            dgv_从机参数.Focus();
                            dgv_从机参数.Rows[i].Selected = true;
                            MessageBox.Show("此行参数的起始地址不是连续!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        str跳号前起始地址 = dgv_从机参数.Rows[i].Cells["dgv_起始地址_从机参数"].Value.ToString().Trim();
                    }
                }
                return true;
            }
            catch (Exception msg)
            {
                // Any exception becomes a message box and a false result, so the caller treats it
                // as a failed check.
                MessageBox.Show(msg.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }


        #endregion


        #region 倒周期
        private void tabPage2_Click(object sender, EventArgs e)
        {
            // Clicking the tab page clears the countdown label text.
            lbl格式化中_倒计时.Text = "";
        }




        #endregion

        /// <summary>
        /// 系统参数：名称 从机参数：序号列
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_参数名称_系统参数;
        /// <summary>
        /// Value column of the system parameter grid, read by name throughout the checks.
        /// </summary>
        private DataGridViewComboEditBoxColumn dgv_值_系统参数;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_序号;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_从机地址;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_起始地址;
        /// <summary>
        /// Declared as a combo box column, but the check still requires its value to be a digit
        /// string.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn dgv_寄存器数量;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_功能码;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_读取设备超时时间;

        private System.Windows.Forms.Label lbl格式化中_倒计时;

        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_序号_从机参数;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_起始地址_从机参数;

        /// <summary>
        /// Preview grid; its column names end in "_N", and the numbered check boxes use that suffix
        /// to pick columns.
        /// </summary>
        public System.Windows.Forms.DataGridView dgw预览;
        public System.Windows.Forms.DataGridView dgv_从机;
        public System.Windows.Forms.DataGridView dgv_从机参数;
        public System.Windows.Forms.DataGridView dgv_系统参数;
        public System.Windows.Forms.CheckBox chk_10;
        public System.Windows.Forms.CheckBox chk_9;
        public System.Windows.Forms.CheckBox chk_8;
        public System.Windows.Forms.CheckBox chk_7;
        public System.Windows.Forms.CheckBox chk_6;
        public System.Windows.Forms.CheckBox chk_5;
        public System.Windows.Forms.CheckBox chk_4;
        public System.Windows.Forms.CheckBox chk_3;
        public System.Windows.Forms.CheckBox chk_2;
        /// <summary>
        /// chk_1 through chk_10 control the preview column suffixes "0" through "9".
        /// </summary>
        public System.Windows.Forms.CheckBox chk_1;

        /// <summary>
        /// Master box that sets all ten numbered boxes at once.
        /// </summary>
        public System.Windows.Forms.CheckBox chk显示全部;
    }
}
