/*
 * Manages the main form's two grids of slave entries: dgv_从机 holds at most 10 entries, each with a
 * 序号, and dgv_从机参数 holds at most 128 parameter rows. In dgv_从机参数, each 序号 owns a block: one row
 * whose dgv_序号_从机参数 cell carries that 序号, then the following rows whose cell is blank. The add and
 * modify handlers reset the shared s单个从机 fields, open frmConfig modally, and apply changes only
 * when s单个从机.是否取消 reads false afterwards. Both 取得序号的起始中止行 and 变更颜色_根据序号 find a block by scanning
 * the grid, and the latter paints it LightBlue. Mouse, key and context-menu handlers use
 * GetClickedRow to tell row clicks from empty space, or forward to the button handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using System.IO;


namespace 数据记录仪配置工具
{
    public partial class frmMain : Form
    {
        #region  1_MainForm里面的GroupBox,参数信息的操作
        /// <summary>
        /// 载入参数文件到界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn载入配置参数文件到界面_参数设置_Click(object sender, EventArgs e)
        {
            try
            {
                // The button is disabled while the dialog and the load run, and it is re-enabled
                // on both the normal path and the exception path.
                btn载入配置参数文件到界面_参数设置.Enabled = false;
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Multiselect = false;
                    ofd.Title = "请选择配置文件";
                    ofd.Filter = "配置文件文件(*.jm342dat)|*.jm342dat";
                    // The directory is built by plain concatenation, so CurrentDir must already
                    // end with a directory separator for this to point at the Model subfolder.
                    ofd.InitialDirectory = csInit.CurrentDir + "Model";

                 
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        string fname = ofd.FileName;
                        // Only a true result from cls_JSS.读取参数文件到界面 clears both selections, resets
                        // the highlight and logs the file name. A false result ends the handler
                        // with no message shown here.
                        bool ok = cls_JSS.读取参数文件到界面(fname);
                        if (ok == true)
                        {
                            dgv_从机参数.ClearSelection();
                            dgv_从机.ClearSelection();

                            // Resets every parameter row to the Window colour, which removes any
                            // LightBlue block highlight left from earlier selections.
                            for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                            {
                                dgv_从机参数.Rows[i].DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
                            }

                            AppendRichbox_COM("INFO ---> 载入的配置文件名为: " + Path.GetFileName(ofd.FileName) + Environment.NewLine);
                        }
                    }
                }
                btn载入配置参数文件到界面_参数设置.Enabled = true;
            }
            catch (Exception ee)
            {
                btn载入配置参数文件到界面_参数设置.Enabled = true;
                MessageBox.Show(ee.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion

        #region  3_MainForm里面备用的菜单和工具条的操作

        //--------------- 菜单功能 ---------------------

        #region 1-文件菜单操作
       
        /// <summary>
        /// 扫描串口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 扫描串口ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The whole form stays disabled while cls_SetCOM.扫描串口 runs, so no other input is
                // taken until it returns or throws. Both paths enable the form again.
                this.Enabled = false;

                cls_SetCOM.扫描串口();

                this.Enabled = true;
            }
            catch (Exception ee)
            {
                this.Enabled = true;
                MessageBox.Show(ee.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion
        #endregion

        #region X_dgv_从机 右键菜单

        /// <summary>
        /// 取得当前点击的行
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="mouseY"></param>
        /// <returns></returns>
        public DataGridViewRow GetClickedRow(DataGridView dgv, int mouseY)
        {
            // Returns the visible row whose display rectangle contains mouseY. It returns null
            // when no row is displayed, when the point is on the column header, when the point is
            // below the last displayed row, or when anything throws.
            try
            {
                if (dgv.FirstDisplayedScrollingRowIndex < 0)
                {
                    return null;
                }

                if (dgv.ColumnHeadersVisible && mouseY <= dgv.ColumnHeadersHeight)
                {
                    return null;
                }

                int firstVisibleRowIndex = dgv.FirstDisplayedScrollingRowIndex;
                // DisplayedRowCount counts shown rows, including a partly shown one.
                int displayedRowCount = dgv.DisplayedRowCount(true);

                // i counts only the visible rows that have been examined, while
                // firstVisibleRowIndex also steps over hidden rows. Example: first displayed row
                // 5, row 6 hidden, displayedRowCount 3: the rows tested are 5, 7 and 8.
                for (int i = 1; i <= displayedRowCount; )
                {
                    if (dgv.Rows[firstVisibleRowIndex].Visible)
                    {
                        Rectangle rect = dgv.GetRowDisplayRectangle(firstVisibleRowIndex, true);

                        // The top edge is inclusive and the bottom edge exclusive, so a Y exactly
                        // on a border belongs to the lower row.
                        if ((rect.Top <= mouseY) && (mouseY < rect.Bottom))
                        {
                            return dgv.Rows[firstVisibleRowIndex];
                        }
                        else
                        {
                            i++;
                        }
                    }
                    firstVisibleRowIndex++;
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region  不同的窗口的菜单项目

        //------从机列表------------------------
        #region

        /// <summary>
        /// 从机参数的新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn新增从机_Click(object sender, EventArgs e)
        {
            // Two limits are checked before anything changes: at most 10 entries in dgv_从机 and at
            // most 128 rows in dgv_从机参数. A full grid shows a message and returns.
            try
            {
                if (dgv_从机.Rows.Count >= 10)
                {
                    MessageBox.Show("从机数量不能超过10个!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }                
                if (dgv_从机参数.Rows.Count >= 128)
                {
                    MessageBox.Show("当前从机的寄存器总数量已经达到128个,禁止新增!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // Preset to true. The list row and the parameter rows are added further down only
                // if the dialog leaves this false.
                s单个从机.是否取消 = true;

                // An empty string from 产生序号 counts as failure and stops the add before any dialog
                // opens.
                s单个从机.序号 = 产生序号();
                s单个从机.从机地址 = "";
                s单个从机.起始地址 = "";
                s单个从机.寄存器数量 = "";
                s单个从机.功能码 = "";
                s单个从机.读取设备超时时间 = "";
                s单个从机.all从机参数.Clear();
                
                //------------- 检查序号
                if (s单个从机.序号 == "")
                {
                    MessageBox.Show("产生序号失败,请联系厂商!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // A false result means the lookup threw or the 序号 exceeded 10, and a message was
                // already shown. On true, the out values land in the shared fields and are passed
                // to 新增序号的详细参数 at the end.
                if (!取得序号的起始中止行(s单个从机.序号, out s单个从机.序号是否存在, out s单个从机.序号所在起始行, out s单个从机.序号所在终止行))
                {
                    return;
                }

                // If the new 序号 already has a block, that block is highlighted and the user must
                // answer Yes to go on. No is the default button.
                if (s单个从机.序号是否存在 && s单个从机.序号所在起始行 >= 0 && s单个从机.序号所在终止行 >= 0)
                {
                    变更颜色(s单个从机.序号所在起始行, s单个从机.序号所在终止行);

                    if (MessageBox.Show("新增的此序号: "+s单个从机.序号+",已经存在详细参数,继续新增操作将删除已经存在的详细参数后再新增,是否继续!", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                   //-------------开始新增
                   frmConfig frmConfig = new frmConfig();
                   // The start position is manual because Location is computed below to centre the
                   // dialog over MyMainForm.
                   frmConfig.StartPosition = FormStartPosition.Manual;
                    frmConfig.fmMain = this;
                    frmConfig.Text = "新增从机 ---> 序号: " + s单个从机.序号;                    

                    // The address box is pre-filled from the 序号, padded to two digits, for example
                    // "3" becomes "03".
                    frmConfig.cmb从机地址.Text = s单个从机.序号.PadLeft(2, '0');


                    // Default register count: "3" while the grid has at most 125 rows, otherwise
                    // whatever fills the grid to 128. The earlier check leaves at most 127 rows
                    // here, so the value is at least 1; for example, 127 rows gives "1".
                    frmConfig.i已经存在的寄存器数量 = dgv_从机参数.Rows.Count;
                    if (dgv_从机参数.Rows.Count <= 125)
                    {
                        frmConfig.cmb寄存器数量.Text = "3";
                    }
                    else
                    {
                        frmConfig.cmb寄存器数量.Text = (128 - dgv_从机参数.Rows.Count).ToString();
                    }

                    frmConfig.txt起始地址.Text = "3000";
                    frmConfig.cmb功能码.Text = "03";

                frmConfig.cmb读取设备超时时间.Text = "1000";

                frmConfig.grp从机公共参数.Text = "序号: " + s单个从机.序号;


                // Parses the count text set just above, so the value is a number from 1 to 3.
                frmConfig.新增从机详细参数(s单个从机.序号, frmConfig.txt起始地址.Text, int.Parse(frmConfig.cmb寄存器数量.Text));

                // Centring example: main form at X 100, width 800, dialog width 400 gives X = 100
                // + 400 - 200 = 300; Y is computed the same way.
                frmConfig.Location = new Point(MyMainForm.Location.X + MyMainForm.Width / 2 - frmConfig.Width / 2, MyMainForm.Location.Y + MyMainForm.Height / 2 - frmConfig.Height / 2);

                    // An exception from ShowDialog is only logged to the COM text box. The dialog
                    // is disposed and nothing is added.
                    try
                    {
                        frmConfig.ShowDialog();
                    }
                    catch (Exception ee1)
                    {
                        AppendRichbox_COM("Error ---> 新增从机发生异常: " + ee1.Message + Environment.NewLine);
                        frmConfig.Dispose();
                        frmConfig = null;
                        return;
                    }

                // Both branches dispose the dialog. Only the non-cancelled branch writes to the
                // grids, using the values left in s单个从机.
                if (s单个从机.是否取消)
                    {
                      frmConfig.Dispose();
                        frmConfig = null;
                        return;
                    }
                    else
                    {
                       frmConfig.Dispose();
                        frmConfig = null;

                        // The new entry is appended at the end of dgv_从机. The address is padded to
                        // 2 digits and the start address to 4, so "3000" stays "3000" and "10"
                        // becomes "0010".
                        int index = dgv_从机.Rows.Add();
                        dgv_从机.Rows[index].Cells["dgv_序号"].Value = s单个从机.序号;
                        dgv_从机.Rows[index].Cells["dgv_从机地址"].Value = s单个从机.从机地址.PadLeft(2, '0');
                        dgv_从机.Rows[index].Cells["dgv_起始地址"].Value = s单个从机.起始地址.PadLeft(4, '0');
                        dgv_从机.Rows[index].Cells["dgv_寄存器数量"].Value = s单个从机.寄存器数量;
                        dgv_从机.Rows[index].Cells["dgv_功能码"].Value = s单个从机.功能码;
                        dgv_从机.Rows[index].Cells["dgv_读取设备超时时间"].Value = s单个从机.读取设备超时时间;
                        dgv_从机.ClearSelection();

                        // The parameter rows collected in s单个从机.all从机参数 are passed along with the
                        // block location found before the dialog opened.
                        新增序号的详细参数(s单个从机.序号是否存在, s单个从机.序号所在起始行, s单个从机.序号所在终止行, s单个从机.序号, s单个从机.all从机参数);
                    }

             
            }
            catch (Exception ee)
            {
                MessageBox.Show("新增从机发生异常: "+ee.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// dgv从机参数的删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn删除从机_Click(object sender, EventArgs e)
        {
            // An empty list returns silently. Otherwise the first selected row, the one with the
            // lowest index, is the one deleted.
            try
            {
                if (dgv_从机.Rows.Count < 1)
                {
                    return;
                }

                int 删除的行索引 = -1;
                for (int i = 0; i < dgv_从机.Rows.Count; i++)
                {
                    if (dgv_从机.Rows[i].Selected == true)
                    {
                        删除的行索引 = i;
                        break;
                    }
                }

                if (删除的行索引 < 0)
                {
                    dgv_从机.ClearSelection();
                    MessageBox.Show("没有选择要删除的从机!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                string 序号, 从机地址;

                // Reading Value.ToString() on an empty cell throws, which ends in the catch and
                // its message box.
                序号 = dgv_从机.Rows[删除的行索引].Cells["dgv_序号"].Value.ToString().Trim();
                从机地址 = dgv_从机.Rows[删除的行索引].Cells["dgv_从机地址"].Value.ToString().Trim();

             


                // Nothing changes unless the user answers Yes. No is the default, and choosing it
                // returns without touching the button's Enabled state.
                if (MessageBox.Show(this, "您确实要删除此从机的所有参数数据?" + Environment.NewLine + "序号: " + 序号 + Environment.NewLine + "从机地址: " + 从机地址, "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {                    
                    // The button stays disabled until renumbering finishes or an exception or
                    // mismatch re-enables it.
                    btn删除从机.Enabled = false;

                    //--------删除此序号的详细参数.------------
                    删除序号的详细参数(序号);

                    //--------删除此从机的信息.-----------------
                    if (删除的行索引 >= 0)
                    {
                        dgv_从机.Rows.RemoveAt(删除的行索引);
                    }
                    dgv_从机.ClearSelection();
                    dgv_从机参数.ClearSelection();



                    MessageBox.Show("删除此从机的所有参数数据完成." + Environment.NewLine + "序号: " + 序号 + Environment.NewLine + "从机地址: " + 从机地址, "Success", MessageBoxButtons.OK, MessageBoxIcon.None);

                    // Checks that both grids agree by building comma lists of the 序号 values, in
                    // row order, from each grid. Example: the list gives "1,3," and the parameters
                    // give "1,3,", so renumbering goes ahead.
                    string str序号_从机列表 = "", str序号_从机参数 = "";
                    for (int i = 0; i < dgv_从机.Rows.Count; i++)
                    {
                        str序号_从机列表 = str序号_从机列表 + dgv_从机.Rows[i].Cells["dgv_序号"].Value.ToString().Trim() + ",";
                    }

                    for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                    {
                        string s= dgv_从机参数.Rows[i].Cells["dgv_序号_从机参数"].Value.ToString().Trim();
                        if (s != "")
                        {
                            str序号_从机参数 = str序号_从机参数 + s + ",";
                        }
                    }


                    // On a mismatch the deletion already made stays in place, and neither grid is
                    // renumbered.
                    if (str序号_从机列表 != str序号_从机参数)
                    {
                        btn删除从机.Enabled = true;
                        MessageBox.Show("从机和从机详细参数的序号不对应!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }


                    //------重新 调整从机列表 的序号.     
                    for(int i=0; i<dgv_从机.Rows.Count; i++)
                    {                      
                        // Renumbers the list as 1..n in row order; for example, deleting 2 from
                        // 1,2,3 leaves 1,2.
                        dgv_从机.Rows[i].Cells["dgv_序号"].Value=(i+1).ToString();                      
                    }

                    //------重新 调整从机详细参数列表 的序号.                    
                    int t=0;
                    // Only non-blank 序号 cells are renumbered, so blank continuation rows stay with
                    // the row that starts their block. After the check above, the nth list row and
                    // the nth block get the same number.
                    for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                    {
                        string s = dgv_从机参数.Rows[i].Cells["dgv_序号_从机参数"].Value.ToString().Trim();
                        if (s != "")
                        {
                            dgv_从机参数.Rows[i].Cells["dgv_序号_从机参数"].Value = (t+1).ToString();
                            t++;
                        }
                    }
                }
                else
                {
                    return;
                }
                btn删除从机.Enabled = true;
                dgv_从机.ClearSelection();
                dgv_从机参数.ClearSelection(); 
            }
            catch (Exception ee)
            {
                btn删除从机.Enabled = true;
                MessageBox.Show(ee.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void dgv_从机_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }


        /// <summary>
        /// 上下键切换行时,根据序号转变颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_从机_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyData includes modifier keys, so only a plain Up or Down key moves the
                // highlight. Shift+Down, for example, does not match.
                if ((e.KeyData == System.Windows.Forms.Keys.Down) || (e.KeyData == System.Windows.Forms.Keys.Up))
                {
                    DataGridView dgv = sender as DataGridView;
                    if (dgv.Rows.Count > 0)
                    {
                        if (dgv.CurrentRow != null && dgv.SelectedRows.Count > 0)
                        {
                            int i = dgv.CurrentRow.Index; //按下时光标指向的Index
                            // The highlight follows the row the arrow key moved to. Any exception,
                            // such as an empty 序号 cell, is swallowed.
                            string 序号 = dgv.Rows[i].Cells["dgv_序号"].Value.ToString();

                            变更颜色_根据序号(序号);
                        }
                    } 
                }               
            }
            catch (Exception)
            { }
        }
        
        private void dgv_从机_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
        }


        private void dgv_从机_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
        }

        private void Cells_KeyPress(object sender, KeyPressEventArgs e)
        {            
        }

        public void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        public void combox_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 鼠标点击dgv从机列表,根据序号转变颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_从机_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on empty space clears the selection and the parameter highlight. The code
            // below then finds no selected row and changes nothing more.
            try
            {
                DataGridView dgv = sender as DataGridView;
                DataGridViewRow clickedRow = GetClickedRow(dgv, e.Y);

                if (clickedRow == null)
                {
                    for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                    {
                        dgv_从机参数.Rows[i].DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
                    }

                    dgv.CurrentCell = null;
                    dgv.ClearSelection();
                    dgv.EndEdit();
                }

                if (dgv.Rows.Count > 0)
                {
                    if (dgv.CurrentRow != null && dgv.SelectedRows.Count > 0)
                    {
                        int i = dgv.CurrentRow.Index; //按下时光标指向的Index
                        string 序号 = dgv.Rows[i].Cells["dgv_序号"].Value.ToString();

                        变更颜色_根据序号(序号);
                    }
                }

                // A right click opens the context menu. The single-entry items are enabled only
                // when a row is selected.
                if (e.Button == MouseButtons.Right)
                {
                    if (dgv.CurrentRow != null && dgv.SelectedRows.Count > 0)
                    {
                        删除从机ToolStripMenuItem.Enabled = true;
                        修改从机ToolStripMenuItem.Enabled = true;
                        预览从机ToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        删除从机ToolStripMenuItem.Enabled = false;
                        修改从机ToolStripMenuItem.Enabled = false;
                        预览从机ToolStripMenuItem.Enabled = false;

                        // The whole-list items are updated only when nothing is selected. With a
                        // selection they keep their previous state.
                        if (dgv.Rows.Count > 0)
                        {
                            全部删除ToolStripMenuItem.Enabled = true;
                            预览全部从机ToolStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            全部删除ToolStripMenuItem.Enabled = false;
                            预览全部从机ToolStripMenuItem.Enabled = false;                            
                        }
                    }

                    // MousePosition is in screen coordinates, so the menu opens at the pointer.
                    contextMenuStrip1.Show(MousePosition.X, MousePosition.Y);                
                } 
            }
            catch (Exception)
            { }
        }


        /// <summary>
        /// 双击修改从机信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_从机_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double click on empty space clears everything and returns. On a row it highlights
            // that row's block and opens the modify dialog, which reads the selected list row.
            try
            {
                DataGridView dgv = sender as DataGridView;
                DataGridViewRow clickedRow = GetClickedRow(dgv, e.Y);
                if (clickedRow == null)
                {
                    for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                    {
                        dgv_从机参数.Rows[i].DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
                    }

                    dgv.CurrentCell = null;
                    dgv.ClearSelection();
                    dgv.EndEdit();
                    return;
                }

                if (dgv.Rows.Count > 0)
                {
                    if (dgv.CurrentRow != null && dgv.SelectedRows.Count > 0)
                    {
                        int i = dgv.CurrentRow.Index; //按下时光标指向的Index
                        string 序号 = dgv.Rows[i].Cells["dgv_序号"].Value.ToString();

                        变更颜色_根据序号(序号);

                        btn修改从机_Click(null, null);
                    }
                }
            }
            catch (Exception)
            { }
        }



        /// <summary>
        /// 鼠标悬停的时候,显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_从机_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The tooltip shows the cell's own text, and a null value becomes an empty tooltip.
            // Header cells (index -1) are skipped.
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || dgv_从机.Rows.Count <= 0) return;
            dgv_从机.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = (dgv_从机.Rows[e.RowIndex].Cells[e.ColumnIndex].Value ?? string.Empty).ToString();
        }


        #endregion

        //----------从机列表里面的右键菜单--------------------------
        #region dgv_从机的右键菜单
        private void dgv_从机_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        /// <summary>
        /// 全部清空从机信息列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn全部删除_Click(object sender, EventArgs e)
        {
            // Runs only if either grid has rows. Both grids are cleared in full after a Yes, and
            // any exception is swallowed without a message.
            try
            {
                if ((dgv_从机.Rows.Count < 1) && (dgv_从机参数.Rows.Count < 1))
                {
                    return;
                }

                if (MessageBox.Show(this, "您确实要删除所有从机及参数数据?", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    dgv_从机.Rows.Clear();
                    dgv_从机参数.Rows.Clear();
                    dgv_从机.ClearSelection();
                    dgv_从机参数.ClearSelection();
                }
            }
            catch (Exception)
            { }
        } 
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 新增从机ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The button handlers ignore sender and e, so passing null is enough for the menu
                // items to reuse them.
                btn新增从机_Click(null, null);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 删除从机ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                btn删除从机_Click(null, null);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// 右键修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 修改从机ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                btn修改从机_Click(null, null);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// 全部删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 全部删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                btn全部删除_Click(null, null);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion

        //------从机参数------------------------
        #region
        private void dgv_从机参数_MouseClick(object sender, MouseEventArgs e)
        {
            // A click below the last row or on the header clears this grid's selection and every
            // block highlight. A click on a row leaves the default selection behaviour alone.
            try
            {
                DataGridView dgv = sender as DataGridView;
                DataGridViewRow clickedRow = GetClickedRow(dgv, e.Y);
                if (clickedRow == null)
                {
                    dgv.CurrentCell = null;
                    dgv.ClearSelection();
                    dgv.EndEdit();

                    for (int i = 0; i < dgv.Rows.Count; i++)
                    {
                        dgv.Rows[i].DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
                    }
                }
            }
            catch (Exception)
            { }
        }

        private void dgv_从机参数_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView dgv = sender as DataGridView;
                DataGridViewRow clickedRow = GetClickedRow(dgv, e.Y);
                if (clickedRow == null)
                {
                    dgv.CurrentCell = null;
                    dgv.ClearSelection();
                    dgv.EndEdit();
                    for (int i = 0; i < dgv.Rows.Count; i++)
                    {
                        dgv.Rows[i].DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
                    }

                    return;
                }
                // A double click on a parameter row finds its block, selects the matching list
                // entry and opens the modify dialog for it.
                if (dgv.Rows.Count > 0)
                {
                    if (dgv.CurrentRow != null && dgv.SelectedRows.Count > 0)
                    {
                        int i = dgv.CurrentRow.Index; //按下时光标指向的Index
                        string 当前行序号 = dgv.Rows[i].Cells["dgv_序号_从机参数"].Value.ToString();

                        // A blank 序号 marks a continuation row, so the search walks upward to the
                        // row that starts the block. Example: rows 0 "1", 1 "", 2 "":
                        // double-clicking row 2 finds "1" at row 0.
                        if (当前行序号 == "")
                        {
                            for (int j = i; j >= 0; j--)
                            {
                                当前行序号 = dgv.Rows[j].Cells["dgv_序号_从机参数"].Value.ToString();
                                if (当前行序号 != "")
                                {
                                    break;
                                }
                            }
                        }

                        if (当前行序号 != "")
                        {
                            for (int k = 0; k < dgv.Rows.Count; k++)
                            {
                                dgv.Rows[k].DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
                            }

                            dgv.ClearSelection();
                            dgv_从机.ClearSelection();

                            bool b找到对应从机 = false;
                            for (int k = 0; k < dgv_从机.Rows.Count; k++)
                            {
                                // The comparison uses the untrimmed cell text. If no list entry
                                // matches, no highlight is drawn and the dialog does not open.
                                if (当前行序号 == dgv_从机.Rows[k].Cells["dgv_序号"].Value.ToString())
                                {
                                    dgv_从机.Rows[k].Selected = true;
                                    b找到对应从机 = true;
                                    break;
                                }
                            }

                            if (b找到对应从机)
                            {
                                变更颜色_根据序号(当前行序号);

                                btn修改从机_Click(null, null);
                            }

                        }

                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 鼠标悬停的时候,显示提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_从机参数_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || dgv_从机参数.Rows.Count <= 0) return;
            dgv_从机参数.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = (dgv_从机参数.Rows[e.RowIndex].Cells[e.ColumnIndex].Value ?? string.Empty).ToString();
        }

        private void dgv_从机参数_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
        }

        private void Cells_KeyPress_从机参数(object sender, KeyPressEventArgs e)
        {
        }

        public void ComboBox_从机参数_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        public void combox_Leave_从机参数(object sender, EventArgs e)
        {
        }




        /// <summary>
        /// 从机详细参数的修改,包括此序号详细参数的删除和增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn修改从机_Click(object sender, EventArgs e)
        {
            // Modify needs a selected list entry and an existing block. It reloads that block into
            // frmConfig and, after confirmation, rewrites it in place.
            try
            {
                if (dgv_从机.Rows.Count < 1)
                {

                    return;
                }

                int 修改的行索引 = -1;
                for (int i = 0; i < dgv_从机.Rows.Count; i++)
                {
                    if (dgv_从机.Rows[i].Selected == true)
                    {
                        修改的行索引 = i;
                        break;
                    }
                }

                if (修改的行索引 < 0)
                {
                    dgv_从机.ClearSelection();
                    MessageBox.Show("没有选择要删除的从机!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }


                string 序号, 从机地址;

                序号 = dgv_从机.Rows[修改的行索引].Cells["dgv_序号"].Value.ToString().Trim();
                从机地址 = dgv_从机.Rows[修改的行索引].Cells["dgv_从机地址"].Value.ToString().Trim();

                // The shared fields are reset, but 序号 is kept, so the loader and the later rewrite
                // work on the selected entry.
                s单个从机.是否取消 = true;
                s单个从机.序号 = 序号;
                s单个从机.从机地址 = "";
                s单个从机.起始地址 = "";
                s单个从机.寄存器数量 = "";

                s单个从机.功能码 = "";
                s单个从机.读取设备超时时间 = "";

                s单个从机.all从机参数.Clear();

                //------------- 检查修改的序号
                if (!取得序号的起始中止行(s单个从机.序号, out s单个从机.序号是否存在, out s单个从机.序号所在起始行, out s单个从机.序号所在终止行))
                {
                    return;
                }


                // An entry without a parameter block cannot be modified. The user is asked to
                // delete it and add it again.
                if (!s单个从机.序号是否存在 || s单个从机.序号所在起始行 < 0 || s单个从机.序号所在终止行 < 0)
                {
                    MessageBox.Show("此从机的不存在详细参数数据,请删除此项后新增." + Environment.NewLine + "序号: " + 序号 + Environment.NewLine + "从机地址: " + 从机地址, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                frmConfig frmConfig = new frmConfig();
                // The loader fills the dialog passed by ref. A false result disposes the dialog
                // and stops.
                if (!载入修改的序号所有内容到修改界面(s单个从机.序号, 修改的行索引, s单个从机.序号所在起始行, s单个从机.序号所在终止行, ref frmConfig))
                {
                    frmConfig.Dispose();
                    frmConfig = null;
                    return;
                }

                try
                {
                    frmConfig.ShowDialog();
                }
                catch (Exception ee1)
                {                    
                    AppendRichbox_COM("Error ---> 修改从机发生异常: " + ee1.Message + Environment.NewLine);
                    frmConfig.Dispose();
                    frmConfig = null;
                    return;
                }

                if (s单个从机.是否取消)
                {
                   frmConfig.Dispose();
                    frmConfig = null;
                    return;
                }
                else
                {
                    frmConfig.Dispose();
                    frmConfig = null;

                    // The rewrite gets the list row index and the block bounds measured before the
                    // dialog opened.
                    修改序号的详细参数(修改的行索引, s单个从机.序号, s单个从机.序号所在起始行, s单个从机.序号所在终止行);

                    dgv_从机参数.ClearSelection();
                    dgv_从机.ClearSelection();
                    // The edited entry is selected again, and its 序号 is read back from the grid to
                    // refresh the highlight.
                    dgv_从机.Rows[修改的行索引].Selected = true;

                    序号 = dgv_从机.Rows[修改的行索引].Cells["dgv_序号"].Value.ToString();
                    变更颜色_根据序号(序号);
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show("新增从机发生异常: " + ee.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }


        #region 从机详细参数的操作


        #region 通用函数
        /// <summary>
        /// 通过序号,取得此序号的所有从机参数的起始终止行
        /// </summary>
        /// <param name="序号"></param>
        /// <param name="序号是否存在"></param>
        /// <param name="序号所在起始行"></param>
        /// <param name="序号所在终止行"></param>
        /// <returns></returns>
        public bool 取得序号的起始中止行(string 序号, out bool 序号是否存在, out int 序号所在起始行, out int 序号所在终止行)
        {
            // The out values start as "not found" so every return path, including the catch, hands
            // back -1 rows.
            序号是否存在 = false;
            序号所在起始行 = -1;
            序号所在终止行 = -1;

            try
            {
                // An empty grid is not an error. It logs and returns true with 序号是否存在 false.
                if (dgv_从机参数.Rows.Count < 1)
                {
                    AppendRichbox_COM("INFO ---> 此序号:" + 序号 + "的参数信息为0." + Environment.NewLine);
                    return true;
                }



                // int.Parse throws on non-numeric text, which leads to the catch and a false
                // result.
                if (int.Parse(序号) > 10)
                {
                    AppendRichbox_COM("INFO ---> 当前:" + 序号 + "大于10,禁止操作." + Environment.NewLine);
                    MessageBox.Show("当前:" + 序号 + "大于10,禁止操作.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }



                // Becomes true once a non-blank row other than the block's start has been seen.
                // After that, blank rows no longer extend the end. It is reset when the block's
                // start row is found.
                bool a_是否检查到其后有更多的序号 = false;
                for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                {
                    // Rows with a null cell are skipped: they neither extend nor end a block.
                    if (dgv_从机参数.Rows[i].Cells["dgv_序号_从机参数"].Value == null)
                    {
                        continue;
                    }

                    if (dgv_从机参数.Rows[i].Cells["dgv_序号_从机参数"].Value.ToString().Trim() == 序号)
                    {
                        if (序号所在起始行 == -1)
                        {
                            序号是否存在 = true;
                            序号所在起始行 = i;


                            // The block is at least this row; blank rows right after it extend the
                            // end. Without a later blank row (the last row, or another 序号 next)
                            // it is a one-row block, so the end is set here, or it would stay -1.
                            序号所在终止行 = i;
                            a_是否检查到其后有更多的序号 = false;
                            continue;
                        }
                    }

                    // Worked example: the cells are "1", "", "", "2", "". Searching "1" gives rows
                    // 0 to 2, and row 4 is not included because "2" set the flag. Searching "2"
                    // gives rows 3 to 4. A later row with the same 序号 counts as non-blank and ends
                    // the block.
                    if (dgv_从机参数.Rows[i].Cells["dgv_序号_从机参数"].Value.ToString().Trim() == "")
                    {
                        if (序号是否存在)
                        {
                            if (a_是否检查到其后有更多的序号 == false)
                            {
                                序号所在终止行 = i;
                            }
                        }
                    }
                    else
                    {
                        a_是否检查到其后有更多的序号 = true;
                    }
                }

                // A found 序号 always has an end row: its own row, or its last blank row. Callers
                // check both rows are >= 0 before using them.
                return true;
            }
            catch (Exception ee)
            {
                // Failures are reported in both a message box and the COM log, and the result is
                // false.
                MessageBox.Show("取得序号:" + 序号 + "的起始终止信息发生异常", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                AppendRichbox_COM("Error ---> 取得序号:" + 序号 + "的起始终止信息发生异常: " + ee.Message + Environment.NewLine);
                return false;
            }
        }



        #endregion


        #region 从机参数的背景配色

        /// <summary>
        /// 根据起始终止行,变更从机参数的背景颜色
        /// </summary>
        /// <param name="起始"></param>
        /// <param name="中止"></param>
        private void 变更颜色(int 起始, int 中止)
        {
            // Rows from 起始 to 中止, both inclusive, become LightBlue and every other row becomes
            // Window. For example, 2 and 4 colour rows 2, 3 and 4.
            try
            {
                if (dgv_从机参数.Rows.Count < 1)
                {
                    return;
                }

                dgv_从机参数.ClearSelection();
                for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                {
                    if (i >= 起始 && i <= 中止)
                    {
                        dgv_从机参数.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                    }
                    else
                    {
                        dgv_从机参数.Rows[i].DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 输入详细参数的序号,找到其起始终止行,并变更背景颜色.
        /// </summary>
        /// <param name="序号"></param>
        private void 变更颜色_根据序号(string 序号)
        {
            // Runs the same block scan as 取得序号的起始中止行, resetting row colours as it goes, then
            // paints the block and scrolls to it.
            try
            {
                dgv_从机参数.ClearSelection();
                if (dgv_从机参数.Rows.Count < 1)
                {
                    return;
                }


                // The over-10 message box appears here as well, including when this is reached
                // from key or mouse handlers.
                if (int.Parse(序号) > 10)
                {
                    AppendRichbox_COM("INFO ---> 当前:" + 序号 + "大于10,禁止操作." + Environment.NewLine);
                    MessageBox.Show("当前:" + 序号 + "大于10,禁止操作.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                int 起始行序号 = -1;
                int 终止行序号 = -1;
                bool 序号存在 = false;
                bool a_是否检查到其后有更多的序号 = false;
                for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                {
                    if (dgv_从机参数.Rows[i].Cells["dgv_序号_从机参数"].Value == null)
                    {
                        continue;
                    }

                    // Only rows with a non-null cell are reset during the scan. The repaint below,
                    // when the 序号 is found, covers every row.
                    dgv_从机参数.Rows[i].DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
                    if (dgv_从机参数.Rows[i].Cells["dgv_序号_从机参数"].Value.ToString().Trim() == 序号)
                    {
                        if (起始行序号 == -1)
                        {
                            序号存在 = true;
                            起始行序号 = i;


                            终止行序号 = i;
                            a_是否检查到其后有更多的序号 = false;
                            continue;
                        }
                    }

                    if (dgv_从机参数.Rows[i].Cells["dgv_序号_从机参数"].Value.ToString().Trim() == "")
                    {
                        if (序号存在)
                        {
                            if (a_是否检查到其后有更多的序号 == false)
                            {
                                终止行序号 = i;
                            }
                        }
                    }
                    else
                    {
                        a_是否检查到其后有更多的序号 = true;
                    }
                }

                // If the 序号 has no block, the earlier reset leaves all scanned rows uncoloured and
                // no scrolling happens.
                if (序号存在)
                {
                    for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                    {
                        if (i >= 起始行序号 && i <= 终止行序号)
                        {
                            dgv_从机参数.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                        }
                        else
                        {
                            dgv_从机参数.Rows[i].DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
                        }
                    }

                    // Scrolls the grid so the block's first row is at the top of the view.
                    dgv_从机参数.FirstDisplayedScrollingRowIndex = 起始行序号;
                }
            }
            catch (Exception ee)
            {
                // Errors here go only to the COM log, with no message box.
                AppendRichbox_COM("Error ---> 取得序号:" + 序号 + "的起始终止信息发生异常: " + ee.Message + Environment.NewLine);
                return;
            }
        }



        #endregion
        #endregion


        #endregion  






        #endregion
    }
}
