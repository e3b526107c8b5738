/*
 * Keeps the main form's grids in step: the detail grid dgv_从机参数 stores each 序号 as a contiguous
 * block of rows, and dgv_从机 holds one header row per 序号. In each block the first row carries the
 * 序号 name and the following rows leave that column blank. The add, modify and delete methods get
 * or find a block's first and last row index, then rewrite, insert or remove rows in that span;
 * the load method copies a block into a frmConfig dialog for editing. 产生序号 picks the lowest of the
 * ten names "1".."10" not yet used in dgv_从机. The system-parameter grid gets one combo-box row per
 * setting with its item list and default, a separate acceptance check per setting, and custom
 * painting and tooltips.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;//添加串口
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Security.Permissions;

namespace 数据记录仪配置工具
{
    public partial class frmMain : Form
    {
        #region 添加、修改或删除 序号下的详细参数

        #region 添加序号的详细参数

        /// <summary>
        /// 添加序号的详细参数
        /// </summary>
        /// <returns></returns>
        private bool 新增序号的详细参数(bool 是否存在此序号, int 此序号的起始, int 此序号的中止, string 序号名, List<单个从机详细参数> all从机参数)
        {
            // Returns true once the rows are appended. Any exception is logged, shown in a message
            // box and turned into false, and rows already removed or added before the exception
            // stay as they are.
            try
            {
                // The empty-list check runs before the removal step, so an empty list leaves any
                // existing block of this 序号 untouched. This early return logs the error but shows
                // no message box.
                if (all从机参数.Count < 1)
                {
                    AppendRichbox_COM("Error ---> 没有需要新增的从机参数数量: " + all从机参数.Count + "个." + Environment.NewLine);
                    return false;
                }

                // Replacing an existing 序号 first drops its old inclusive span 此序号的起始..此序号的中止; if
                // either bound is negative, the removal is skipped even when the flag is set.
                if (是否存在此序号 && 此序号的起始 >= 0 && 此序号的中止 >= 0)
                {
                    //先删除原来的数据
                    for (int i = dgv_从机参数.Rows.Count - 1; i >= 0; i--)
                    {
                        // Walking from the last row down means each RemoveAt shifts only rows
                        // above index i, so the lower indexes still to be visited keep pointing at
                        // the original rows. Example: span 2..4 in six rows removes 4, then 3,
                        // then 2, and rows 0 and 1 keep their indexes.
                        if (i>=此序号的起始 && i<=此序号的中止)
                        {
                            dgv_从机参数.Rows.RemoveAt(i);
                        }
                    }
                }

                //此方法不去除选中操作出错
                dgv_从机参数.ClearSelection();
                // Every existing row is reset to the window color so that only the rows appended
                // below stay highlighted in light blue.
                for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                {
                    dgv_从机参数.Rows[i].DefaultCellStyle.BackColor = SystemColors.Window;
                }
                                
                // New rows are appended at the bottom with Rows.Add, not at the old span, so a
                // replaced 序号 moves to the end of the grid. Only list index 0 gets the name, which
                // is what 删除序号的详细参数 relies on to find where a block starts and ends.
                for (int i = 0; i < all从机参数.Count; i++)
                {
                    //给界面dgv_从机参数添加新增的寄存器数据
                    int crow = dgv_从机参数.Rows.Add();
                    if (i == 0)//第一行的序号是和基本参数是对应的
                    {
                        dgv_从机参数.Rows[crow].Cells["dgv_序号_从机参数"].Value = 序号名;
                    }
                    else
                    {
                        dgv_从机参数.Rows[crow].Cells["dgv_序号_从机参数"].Value = "";
                    }
                    // Cells are filled by column name from each 单个从机详细参数 entry, with the values
                    // stored as given and no trimming or conversion.
                    dgv_从机参数.Rows[crow].Cells["dgv_起始地址_从机参数"].Value = all从机参数[i].起始地址;
                    dgv_从机参数.Rows[crow].Cells["dgv_数据类型_从机参数"].Value = all从机参数[i].数据类型;
                    dgv_从机参数.Rows[crow].Cells["dgv_数据列名称_从机参数"].Value = all从机参数[i].数据列名称;
                    dgv_从机参数.Rows[crow].Cells["dgv_数据大小端_从机参数"].Value = all从机参数[i].数据大小端选择;
                    dgv_从机参数.Rows[crow].Cells["dgv_高低字节交换_从机参数"].Value = all从机参数[i].高低字节交换;
                    dgv_从机参数.Rows[crow].Cells["dgv_记录格式_从机参数"].Value = all从机参数[i].记录格式;
                    dgv_从机参数.Rows[crow].Cells["dgv_小数位数_从机参数"].Value = all从机参数[i].小数位数;
                    dgv_从机参数.Rows[crow].Cells["dgv_数据格式化宽度_从机参数"].Value = all从机参数[i].数据格式化宽度;
                    dgv_从机参数.Rows[crow].Cells["dgv_数据前缀_从机参数"].Value = all从机参数[i].数据前缀;
                    dgv_从机参数.Rows[crow].Cells["dgv_数据后缀_从机参数"].Value = all从机参数[i].数据后缀;
                    dgv_从机参数.Rows[crow].DefaultCellStyle.BackColor = Color.LightBlue;//让新添加的行颜色变亮显示
                }
                // After at least one row has been appended the grid is never empty here, so the
                // view always scrolls to the newly added last row.
                if (dgv_从机参数.Rows.Count > 0)
                {
                    dgv_从机参数.FirstDisplayedScrollingRowIndex = dgv_从机参数.Rows.Count - 1;//让datagridview滚动条滚动到最下方
                    dgv_从机参数.Rows[0].Selected = false;//小蓝色栏定位到第一行,但是由于放在第一个,因此并不起作用,目前待研究,采用的方式是最后统一去除设置此处
                    dgv_从机参数.ClearSelection();//清除整个DataGridView选择状态,由于IDE的BUG,此命令不起作用,目前研究解决方法是利用Rows[0].Selected=false强制指向到第一行,达到去除效果.因此两行代码缺一不可
                }

                AppendRichbox_COM("INFO ---> 新增序号: " + 序号名 + " 的详细参数完成,详细参数数量: " + all从机参数.Count + "个." + Environment.NewLine);

                return true;
            }
            catch (Exception ex)
            {
                AppendRichbox_COM("Error ---> 新增序号的详细参数发生异常: " + ex.Message + Environment.NewLine);

                MessageBox.Show("新增序号的详细参数发生异常: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
        }
        #endregion

        #region 修改序号的详细参数

        /// <summary>
        /// 修改序号的详细参数
        /// </summary>
        /// <returns></returns>
        private bool 修改序号的详细参数(int i_序号位置, string 序号名, int 起始_详细参数, int 中止_详细参数)
        {
            // Reads the shared s单个从机 field, which must already hold the edited header values and
            // detail list. 起始_详细参数 and 中止_详细参数 are the current first and last row of this 序号's
            // block in dgv_从机参数, and i_序号位置 is its header row in dgv_从机.
            try
            {
                //把基本参数先修改
                dgv_从机.Rows[i_序号位置].Cells["dgv_从机地址"].Value = s单个从机.从机地址.PadLeft(2, '0');
                // Addresses are left-padded with '0': a slave address "1" becomes "01" and a start
                // address "10" becomes "0010". Strings already at or over the width are kept
                // unchanged.
                dgv_从机.Rows[i_序号位置].Cells["dgv_起始地址"].Value = s单个从机.起始地址.PadLeft(4, '0');
                dgv_从机.Rows[i_序号位置].Cells["dgv_寄存器数量"].Value = s单个从机.寄存器数量;
                dgv_从机.Rows[i_序号位置].Cells["dgv_功能码"].Value = s单个从机.功能码;
                dgv_从机.Rows[i_序号位置].Cells["dgv_读取设备超时时间"].Value = s单个从机.读取设备超时时间;



                //此方法不去除选中操作出错
                dgv_从机.ClearSelection();

                //先将所有内容都放进去,然后根据条数进行删除和新增内容


                int i_修改前的条数 = (中止_详细参数 - 起始_详细参数) + 1;//+1是因为数据的索引从0开始
                /*
                 * 假设条数是10条，加入起始寄存器从0开始，则进行相减最终得到的是9
                 * 加入起始中止从0开始，则进行相减后的最终可以得到10个数据
                 * 然而编号是从0开始，比如从0-9就是10个编号
                 */

                int itotal = 0;
                // The new entry count is compared with the old block size. If equal, rows are
                // overwritten in place; if fewer, rows are overwritten and the surplus tail is
                // deleted; if more, rows are overwritten and extra rows are inserted right after
                // the block. The block therefore keeps its position and the order of the other
                // blocks is kept.
                if (s单个从机.all从机参数.Count == i_修改前的条数)////此修改的序号的条数 新增修改界面内的条数
                {
                    for (int i = 0; i < i_修改前的条数; i++)
                    {
                        // Only the block's first row carries the name; the rest are set empty so
                        // the block boundaries found by 删除序号的详细参数 stay correct.
                        if (i == 0)
                        {
                            dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_序号_从机参数"].Value = 序号名;
                        }
                        else
                        {
                            dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_序号_从机参数"].Value = "";
                        }
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_起始地址_从机参数"].Value = s单个从机.all从机参数[i].起始地址;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据类型_从机参数"].Value = s单个从机.all从机参数[i].数据类型;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据列名称_从机参数"].Value = s单个从机.all从机参数[i].数据列名称;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据大小端_从机参数"].Value = s单个从机.all从机参数[i].数据大小端选择;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_高低字节交换_从机参数"].Value = s单个从机.all从机参数[i].高低字节交换;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_记录格式_从机参数"].Value = s单个从机.all从机参数[i].记录格式;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_小数位数_从机参数"].Value = s单个从机.all从机参数[i].小数位数;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据格式化宽度_从机参数"].Value = s单个从机.all从机参数[i].数据格式化宽度;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据前缀_从机参数"].Value = s单个从机.all从机参数[i].数据前缀;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据后缀_从机参数"].Value = s单个从机.all从机参数[i].数据后缀;
                    }
                    // itotal only feeds the log message at the end.
                    itotal = i_修改前的条数;
                }
                else if (s单个从机.all从机参数.Count < i_修改前的条数)//删除
                {
                    // Example: a block at rows 3..5 edited down to one entry overwrites row 3,
                    // then removes rows 4 and 5. With zero entries nothing is overwritten and the
                    // whole span 3..5, including the named row, is removed.
                    for (int i = 0; i < s单个从机.all从机参数.Count; i++)
                    {
                        if (i == 0)
                        {
                            dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_序号_从机参数"].Value = 序号名;
                        }
                        else
                        {
                            dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_序号_从机参数"].Value = "";
                        }
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_起始地址_从机参数"].Value = s单个从机.all从机参数[i].起始地址;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据类型_从机参数"].Value = s单个从机.all从机参数[i].数据类型;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据列名称_从机参数"].Value = s单个从机.all从机参数[i].数据列名称;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据大小端_从机参数"].Value = s单个从机.all从机参数[i].数据大小端选择;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_高低字节交换_从机参数"].Value = s单个从机.all从机参数[i].高低字节交换;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_记录格式_从机参数"].Value = s单个从机.all从机参数[i].记录格式;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_小数位数_从机参数"].Value = s单个从机.all从机参数[i].小数位数;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据格式化宽度_从机参数"].Value = s单个从机.all从机参数[i].数据格式化宽度;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据前缀_从机参数"].Value = s单个从机.all从机参数[i].数据前缀;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据后缀_从机参数"].Value = s单个从机.all从机参数[i].数据后缀;
                    }
                    //执行删除操作
                    int ibegin删除 = 起始_详细参数 + s单个从机.all从机参数.Count;
                    // The surplus span runs from just past the last overwritten row, 起始 plus the
                    // new count, to the old last row; removal goes bottom-up so the remaining
                    // indexes stay valid.
                    int iend删除 = 中止_详细参数;
                    for (int i = dgv_从机参数.Rows.Count - 1; i >= 0; i--)
                    {
                        if (i >= ibegin删除 && i <= iend删除)
                        {
                            dgv_从机参数.Rows.RemoveAt(i);
                        }
                    }
                    itotal = s单个从机.all从机参数.Count;
                }
                else//新增
                {
                    // Here the new list is longer, so every old row is overwritten first and the
                    // remaining entries go into freshly inserted rows.
                    for (int i = 0; i < i_修改前的条数; i++)
                    {
                        if (i == 0)
                        {
                            dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_序号_从机参数"].Value = 序号名;
                        }
                        else
                        {
                            dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_序号_从机参数"].Value = "";
                        }
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_起始地址_从机参数"].Value = s单个从机.all从机参数[i].起始地址;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据类型_从机参数"].Value = s单个从机.all从机参数[i].数据类型;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据列名称_从机参数"].Value = s单个从机.all从机参数[i].数据列名称;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据大小端_从机参数"].Value = s单个从机.all从机参数[i].数据大小端选择;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_高低字节交换_从机参数"].Value = s单个从机.all从机参数[i].高低字节交换;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_记录格式_从机参数"].Value = s单个从机.all从机参数[i].记录格式;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_小数位数_从机参数"].Value = s单个从机.all从机参数[i].小数位数;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据格式化宽度_从机参数"].Value = s单个从机.all从机参数[i].数据格式化宽度;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据前缀_从机参数"].Value = s单个从机.all从机参数[i].数据前缀;
                        dgv_从机参数.Rows[起始_详细参数 + i].Cells["dgv_数据后缀_从机参数"].Value = s单个从机.all从机参数[i].数据后缀;
                    }

                    // Example: block 3..5 edited to five entries overwrites rows 3, 4 and 5,
                    // inserts two empty rows at index 6, and fills them from list entries 3 and 4;
                    // rows that were at index 6 or later move down by two.
                    int iStart插入下行 = 中止_详细参数 + 1;
                    int iCount = s单个从机.all从机参数.Count - i_修改前的条数;
                    dgv_从机参数.Rows.Insert(iStart插入下行, iCount);
                    //插入新行后,再根据索引进行修改设置
                    for (int i = 0; i < iCount; i++)
                    {
                        // Inserted rows continue the block, so their 序号 cell is blank, and list
                        // entries are read from offset i_修改前的条数 onward.
                        dgv_从机参数.Rows[iStart插入下行 + i].Cells["dgv_序号_从机参数"].Value = "";
                        dgv_从机参数.Rows[iStart插入下行 + i].Cells["dgv_起始地址_从机参数"].Value = s单个从机.all从机参数[i_修改前的条数 + i].起始地址;
                        dgv_从机参数.Rows[iStart插入下行 + i].Cells["dgv_数据类型_从机参数"].Value = s单个从机.all从机参数[i_修改前的条数 + i].数据类型;
                        dgv_从机参数.Rows[iStart插入下行 + i].Cells["dgv_数据列名称_从机参数"].Value = s单个从机.all从机参数[i_修改前的条数 + i].数据列名称;
                        dgv_从机参数.Rows[iStart插入下行 + i].Cells["dgv_数据大小端_从机参数"].Value = s单个从机.all从机参数[i_修改前的条数 + i].数据大小端选择;
                        dgv_从机参数.Rows[iStart插入下行 + i].Cells["dgv_高低字节交换_从机参数"].Value = s单个从机.all从机参数[i_修改前的条数 + i].高低字节交换;
                        dgv_从机参数.Rows[iStart插入下行 + i].Cells["dgv_记录格式_从机参数"].Value = s单个从机.all从机参数[i_修改前的条数 + i].记录格式;
                        dgv_从机参数.Rows[iStart插入下行 + i].Cells["dgv_小数位数_从机参数"].Value = s单个从机.all从机参数[i_修改前的条数 + i].小数位数;
                        dgv_从机参数.Rows[iStart插入下行 + i].Cells["dgv_数据格式化宽度_从机参数"].Value = s单个从机.all从机参数[i_修改前的条数 + i].数据格式化宽度;
                        dgv_从机参数.Rows[iStart插入下行 + i].Cells["dgv_数据前缀_从机参数"].Value = s单个从机.all从机参数[i_修改前的条数 + i].数据前缀;
                        dgv_从机参数.Rows[iStart插入下行 + i].Cells["dgv_数据后缀_从机参数"].Value = s单个从机.all从机参数[i_修改前的条数 + i].数据后缀;
                    }

                    itotal = s单个从机.all从机参数.Count;
                }

                // Scrolls to the grid's last row, not to the edited block, even when the block
                // sits higher up.
                if (dgv_从机参数.Rows.Count > 0)
                {
                    dgv_从机参数.FirstDisplayedScrollingRowIndex = dgv_从机参数.Rows.Count - 1;//让datagridview滚动条滚动到最下方
                    dgv_从机参数.Rows[0].Selected = false;//小蓝色栏定位到第一行,但是由于放在第一个,因此并不起作用,目前待研究,采用的方式是最后统一去除设置此处
                    dgv_从机参数.ClearSelection();//清除整个DataGridView选择状态,由于IDE的BUG,此命令不起作用,目前研究解决方法是利用Rows[0].Selected=false强制指向到第一行,达到去除效果.因此两行代码缺一不可

                    //修改成功后,因为第一次新增添加数据的时候已经把背景颜色调换了,因此修改成功后把背景再调回默认设置
                    for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                    {
                        dgv_从机参数.Rows[i].DefaultCellStyle.BackColor = SystemColors.Window;
                    }
                }

                AppendRichbox_COM("INFO ---> 修改序号: " + 序号名 + " 的详细参数完成,修改详细参数数量: " + itotal + "个." + Environment.NewLine);

                return true;
            }
            catch (Exception ex)
            {
                AppendRichbox_COM("Error ---> 修改序号的详细参数发生异常: " + ex.Message + Environment.NewLine);

                MessageBox.Show("修改序号的详细参数发生异常: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
        }
        #endregion

        #region 删除序号的详细参数

        /// <summary>
        /// 删除序号的详细参数
        /// </summary>
        /// <param name="序号"></param>
        /// <returns></returns>
        private bool 删除序号的详细参数(string 序号)
        {
            // Finds the block of 序号 by scanning the grid rather than taking indexes from the
            // caller, then removes it. Returns true when the block is removed, when the grid is
            // empty or when no row carries that 序号; returns false only when an exception occurs.
            try
            {
                if (dgv_从机参数.Rows.Count < 1)
                {
                    return true;
                }

                // Start and End stay -1 until the name is found. End then moves forward over each
                // blank row that follows, until the next named row.
                int Start = -1;
                int End = -1;
                bool bFind = false;

                bool b读取到有序号的位置 = false;//当读到有序号的地方就不算寄存器数量的行数了

                // Example: rows "1", "", "", "2", "" searched for "1" give Start 0 and End 2. Row
                // 3 is named, so it sets the flag, and the blank row 4, which belongs to "2", does
                // not extend End.
                for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                {
                    // Rows whose 序号 cell is null are skipped entirely: they neither extend nor end
                    // the span and keep their background color.
                    if (dgv_从机参数.Rows[i].Cells["dgv_序号_从机参数"].Value == null)
                    {
                        continue;
                    }

                    // The reset runs on every non-null row before matching, so earlier
                    // highlighting is cleared even when nothing is found. The argument 序号 is
                    // compared untrimmed against the trimmed cell text.
                    dgv_从机参数.Rows[i].DefaultCellStyle.BackColor = SystemColors.Window;//先将所有颜色设置成默认无色

                    //查询到要查询的信息1
                    if (dgv_从机参数.Rows[i].Cells["dgv_序号_从机参数"].Value.ToString().Trim() == 序号)
                    {
                        if (Start == -1)//只进入一次此处,然后开始了bFind为true的条件
                        {
                            bFind = true;
                            Start = i;
                            End = i;//此序号只有一行时,也有结束位置

                            b读取到有序号的位置 = false;//false表示还没读到下一个数据.起始地址下面的行如果有序号的,说明已经读到了下一个序号了,如果没有序号的,说明还是在此读写数据范围
                            continue;
                        }
                    }

                    // A repeated occurrence of the same name after Start falls through to here
                    // and, being non-blank, ends the span like any other named row.
                    if (dgv_从机参数.Rows[i].Cells["dgv_序号_从机参数"].Value.ToString().Trim() == "")
                    {

                        if (bFind && (!b读取到有序号的位置))//当时最后一行的时候
                        {
                            End = i;
                        }
                    }
                    else//如果在这一行查找到了序号,说明已经寻找下一个序号的位置了,此时读取到的"序号"就是下一个序号,
                    {
                        b读取到有序号的位置 = true;//true表示已经读取到下一个序号的位置了.
                    }
                }

                if (!bFind)
                {
                    return true;
                }


                if (bFind && Start >= 0 && End >= 0)
                {
                    //先删除原来的数据
                    for (int i = dgv_从机参数.Rows.Count - 1; i >= 0; i--)
                    {
                        if (i >= Start && i <= End)
                        {
                            dgv_从机参数.Rows.RemoveAt(i);
                        }
                    }
                }

                //此方法不去除选中操作出错
                dgv_从机参数.ClearSelection();
                for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                {
                    dgv_从机参数.Rows[i].DefaultCellStyle.BackColor = SystemColors.Window;
                }

                return true;
            }
            catch (Exception ex)
            {
                AppendRichbox_COM("Error ---> 新增序号的详细参数发生异常: " + ex.Message + Environment.NewLine);

                MessageBox.Show("新增序号的详细参数发生异常: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
        }

        #endregion

        #region 产生序号
        /// <summary>
        /// 产生序号
        /// </summary>
        /// <returns></returns>
        public string 产生序号()
        {
            // Returns the first of the fixed names "1" to "10" that no dgv_从机 row uses; for
            // example, rows named "1" and "3" give "2". When all ten are in use, list剩余序号[0]
            // throws and the catch returns an empty string, as it also does when a row's 序号 cell
            // is null.
            try
            {
                string[] str全部十个序号 = new string[10] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", };

                List<string> list剩余序号 = new List<string>();

                list剩余序号.Clear();//点击查询按钮的时候把十个序号全部添加进去
                list剩余序号.AddRange(str全部十个序号);

                for (int i = 0; i < dgv_从机.Rows.Count; i++)
                {
                    // Names are trimmed before matching. A name outside "1".."10", or one
                    // repeated, changes nothing because Contains fails or the name was already
                    // removed.
                    string str临时序号 = dgv_从机.Rows[i].Cells["dgv_序号"].Value.ToString().Trim();
                    if (str临时序号 != "")
                    {
                        if (list剩余序号.Contains(str临时序号))
                        {
                            list剩余序号.Remove(str临时序号);
                        }
                    }
                }// List<string> strList先去除已经存在的序号

                return list剩余序号[0];
            }
            catch(Exception ex)
            {
                return "";
            }
        }
        #endregion

        #region 载入修改的所有详细内容到修改从机界面
        /// <summary>
        /// 载入修改的所有详细内容到修改从机界面
        /// </summary>
        /// <param name="序号名"></param>
        /// <param name="i_index"></param>
        /// <param name="起始"></param>
        /// <param name="结束"></param>
        /// <param name="fmConfig"></param>
        /// <returns></returns>
        public bool 载入修改的序号所有内容到修改界面(string 序号名, int i_index, int 起始, int 结束, ref frmConfig fmConfig)
        {
            // Fills an already created frmConfig with header row i_index of dgv_从机 and copies rows
            // 起始..结束 of dgv_从机参数 into the dialog's own grid. A null cell in those rows makes
            // ToString throw, which is logged, shown and returned as false.
            try
            {
                // A manual start position lets the Location computed at the end take effect
                // instead of the default placement.
                fmConfig.StartPosition = FormStartPosition.Manual;

                fmConfig.fmMain = this;
                fmConfig.Text = "修改从机 ---> " + "序号: " + 序号名;
                fmConfig.grp从机公共参数.Text = "序号: " + 序号名;
                fmConfig.btn新增修改从机.Text = "确认";

                fmConfig.cmb从机地址.Text = dgv_从机.Rows[i_index].Cells["dgv_从机地址"].Value.ToString().Trim();
                fmConfig.txt起始地址.Text = dgv_从机.Rows[i_index].Cells["dgv_起始地址"].Value.ToString().Trim();
                fmConfig.cmb寄存器数量.Text = dgv_从机.Rows[i_index].Cells["dgv_寄存器数量"].Value.ToString().Trim();
                fmConfig.cmb功能码.Text = dgv_从机.Rows[i_index].Cells["dgv_功能码"].Value.ToString().Trim();
                fmConfig.cmb读取设备超时时间.Text = dgv_从机.Rows[i_index].Cells["dgv_读取设备超时时间"].Value.ToString().Trim();


                fmConfig.dgv_从机参数.Rows.Clear();//先清除数据,不然打开修改界面后,还是会一直叠加原来的数据
                // Block size is inclusive: 起始 2 and 结束 4 give three rows. With ten detail rows in
                // total, the dialog is then told that seven rows belong to other 序号.
                int i_行数 = 结束 - 起始 + 1;
                fmConfig.i已经存在的寄存器数量 = dgv_从机参数.Rows.Count - i_行数;//存储的行有三种情况,1,查询完毕修改完毕,实际替换的行没有修改的行总共i_行数,存储的最终行数减去实际修改的行数就是上一次修改完剩余的行数;2,上次修改了很多,现在修改的少,等于空;如果是新添加的,i_index是当前板块读写从机的数量,取剩余行数等于0
                for (int i = 0; i < i_行数; i++)
                {
                    //给修改界面的内容赋值赋上初值
                    int row = fmConfig.dgv_从机参数.Rows.Add();
                    // Each copied value becomes a trimmed string, whatever type the main grid cell
                    // held, and the copied rows are highlighted light blue in the dialog.
                    fmConfig.dgv_从机参数.Rows[row].Cells["dgv_序号_从机参数"].Value = dgv_从机参数.Rows[起始 + i].Cells["dgv_序号_从机参数"].Value.ToString().Trim();
                    fmConfig.dgv_从机参数.Rows[row].Cells["dgv_起始地址_从机参数"].Value = dgv_从机参数.Rows[起始 + i].Cells["dgv_起始地址_从机参数"].Value.ToString().Trim();
                    fmConfig.dgv_从机参数.Rows[row].Cells["dgv_数据类型_从机参数"].Value = dgv_从机参数.Rows[起始 + i].Cells["dgv_数据类型_从机参数"].Value.ToString().Trim();
                    fmConfig.dgv_从机参数.Rows[row].Cells["dgv_数据列名称_从机参数"].Value = dgv_从机参数.Rows[起始 + i].Cells["dgv_数据列名称_从机参数"].Value.ToString().Trim();
                    fmConfig.dgv_从机参数.Rows[row].Cells["dgv_数据大小端_从机参数"].Value = dgv_从机参数.Rows[起始 + i].Cells["dgv_数据大小端_从机参数"].Value.ToString().Trim();
                    fmConfig.dgv_从机参数.Rows[row].Cells["dgv_高低字节交换_从机参数"].Value = dgv_从机参数.Rows[起始 + i].Cells["dgv_高低字节交换_从机参数"].Value.ToString().Trim();
                    fmConfig.dgv_从机参数.Rows[row].Cells["dgv_记录格式_从机参数"].Value = dgv_从机参数.Rows[起始 + i].Cells["dgv_记录格式_从机参数"].Value.ToString().Trim();
                    fmConfig.dgv_从机参数.Rows[row].Cells["dgv_小数位数_从机参数"].Value = dgv_从机参数.Rows[起始 + i].Cells["dgv_小数位数_从机参数"].Value.ToString().Trim();
                    fmConfig.dgv_从机参数.Rows[row].Cells["dgv_数据格式化宽度_从机参数"].Value = dgv_从机参数.Rows[起始 + i].Cells["dgv_数据格式化宽度_从机参数"].Value.ToString().Trim();
                    fmConfig.dgv_从机参数.Rows[row].Cells["dgv_数据前缀_从机参数"].Value = dgv_从机参数.Rows[起始 + i].Cells["dgv_数据前缀_从机参数"].Value.ToString().Trim();
                    fmConfig.dgv_从机参数.Rows[row].Cells["dgv_数据后缀_从机参数"].Value = dgv_从机参数.Rows[起始 + i].Cells["dgv_数据后缀_从机参数"].Value.ToString().Trim();
                    fmConfig.dgv_从机参数.Rows[row].DefaultCellStyle.BackColor = Color.LightBlue;
                }
                if (fmConfig.dgv_从机参数.Rows.Count > 0)
                {
                    fmConfig.dgv_从机参数.FirstDisplayedScrollingRowIndex = fmConfig.dgv_从机参数.Rows.Count - 1;//让datagridview滚动条滚动到最下方
                    fmConfig.dgv_从机参数.Rows[0].Selected = false;//小蓝色栏定位到第一行,但是由于放在第一个,因此并不起作用,目前待研究,采用的方式是最后统一去除设置此处
                    fmConfig.dgv_从机参数.ClearSelection();//清除整个DataGridView选择状态,由于IDE的BUG,此命令不起作用,目前研究解决方法是利用Rows[0].Selected=false强制指向到第一行,达到去除效果.因此两行代码缺一不可
                }

                // Centers the dialog on MyMainForm: for a main form at X 100 with width 800 and a
                // dialog 400 wide, X is 100 + 400 - 200 = 300. Y is computed the same way from the
                // heights.
                fmConfig.Location = new Point(MyMainForm.Location.X + MyMainForm.Width / 2 - fmConfig.Width / 2, MyMainForm.Location.Y + MyMainForm.Height / 2 - fmConfig.Height / 2);

                return true;
            }
            catch (Exception ex)
            {
                AppendRichbox_COM("Error ---> 载入修改的序号所有内容到修改界面发生异常: " + ex.Message + Environment.NewLine);

                MessageBox.Show("载入修改的序号所有内容到修改界面发生异常: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
        }

        #endregion

        #endregion

        #region 绑定系统参数的数据源列表

        #region 初始化系统参数
        /// <summary>
        /// 初始化系统参数
        /// </summary>
        public void 初始化系统参数()
        {
            // Rebuilds the system grid from scratch. Each label's position in the list becomes its
            // row index, which 绑定数据源 uses to find the combo cell and which CellPainting compares
            // with Table_Rows values. Errors from one binding are swallowed so the remaining rows
            // are still created, and any other error is swallowed silently too.
            try
            {

                //添加组合框的项目
                List<string> listStr系统参数 = new List<string>();
                listStr系统参数.Clear();//先清除在添加
                listStr系统参数.Add("波特率:");
                listStr系统参数.Add("停止位:");
                listStr系统参数.Add("校验方式:");
                listStr系统参数.Add("文件格式:");
                listStr系统参数.Add("文件新建方式:");
                listStr系统参数.Add("文件名的前缀:");
                listStr系统参数.Add("记录频率间隔(毫秒):");
                listStr系统参数.Add("是否使能蜂鸣器:");
                listStr系统参数.Add("配置信息版本号:");

                // Clearing first gives every row fresh combo cells, so calling this again does not
                // pile up item lists.
                dgv_系统参数.Rows.Clear();
                //给保存数据配置部分列表增加内容
                for (int i = 0; i < listStr系统参数.Count; i++)
                {
                    int row = dgv_系统参数.Rows.Add();
                    dgv_系统参数.Rows[row].Cells["dgv_参数名称_系统参数"].Value = listStr系统参数[i];
                    // The value starts empty and is replaced by the default from 绑定数据源 when
                    // binding succeeds.
                    dgv_系统参数.Rows[row].Cells["dgv_值_系统参数"].Value = "";
                    try
                    {
                        绑定数据源(listStr系统参数[i], i);
                    }
                    catch (Exception ex)
                    {

                    }
                }

                dgv_系统参数.Columns["dgv_参数名称_系统参数"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv_系统参数.Columns["dgv_值_系统参数"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                dgv_系统参数.ClearSelection();
            }
            catch (Exception ex)
            {

            }
        }
        #endregion

        #region 绑定从机读取方式的选择
        /// <summary>
        /// 绑定从机读取方式的选择
        /// </summary>
        /// <param name="名称"></param>
        /// <param name="i_行"></param>
        /// <returns></returns>
        public bool 绑定数据源(string 名称, int i_行)
        {
            // Picks the item list and default for a label, which must match the label text
            // exactly, including the trailing colon. It loads them into the combo-box cell in
            // column 1 of row i_行. Returns false for an unknown label, or when that cell is not a
            // DataGridViewComboBoxCell, because the as-cast then yields null and the exception is
            // caught.
            try
            {
                ArrayList list数据源 = new ArrayList();
                list数据源.Clear();
                string str默认值 = "";
                switch (名称)
                {
                    case "波特率:":
                        list数据源.Add("4800");
                        list数据源.Add("9600");
                        list数据源.Add("14400");
                        list数据源.Add("19200");
                        list数据源.Add("38400");
                        list数据源.Add("56000");
                        list数据源.Add("57600");
                        list数据源.Add("115200");
                        list数据源.Add("230400");
                        list数据源.Add("460800");
                        list数据源.Add("921600");

                        str默认值 = "9600";
                        break;

                    case "停止位:":
                        list数据源.Add("1");
                        list数据源.Add("0.5");
                        list数据源.Add("2");
                        list数据源.Add("1.5");

                        str默认值 = "1";
                        break;

                    case "校验方式:":
                        list数据源.Add("无校验");
                        list数据源.Add("奇校验");
                        list数据源.Add("偶校验");

                        str默认值 = "无校验";
                        break;

                    case "文件格式:":
                        list数据源.Add("CSV");
                        list数据源.Add("TXT");

                        str默认值 = "CSV";
                        break;

                    case "文件新建方式:":
                        list数据源.Add("每天0点自动新建文件");
                        list数据源.Add("指定条数自动新建文件");

                        str默认值 = "每天0点自动新建文件";
                        break;

                    // The prefix row gets no items, only an empty default value.
                    case "文件名的前缀:":
                        str默认值 = "";
                        break;


                    case "记录频率间隔(毫秒):":

                        // Offers ten intervals, 1000 to 10000 ms in steps of 1000; the default
                        // 5000 is one of them.
                        for (int k = 1000; k <= 10000; k += 1000)
                        {
                            list数据源.Add(k.ToString());
                        }

                        str默认值 = "5000";
                        break;

                    case "是否使能蜂鸣器:":
                        list数据源.Add("不使能");
                        list数据源.Add("使能");

                        str默认值 = "不使能";
                        break;

                    case "配置信息版本号:":
                        list数据源.Add("V1.0.0");

                        str默认值 = "V1.0.0";
                        break;

                    default:
                        return false;
                }

                // ArrayList.ToArray(typeof(string)) yields a string[], which Items.AddRange
                // accepts as an object array.
                string[] 数据源 = ((string[])(list数据源.ToArray(typeof(string))));

                //先实例化一个comboboxcell控件
                DataGridViewComboBoxCell cell = dgv_系统参数.Rows[i_行].Cells[1] as DataGridViewComboBoxCell;
                // Items are appended to the cell's existing list, so the row clear in 初始化系统参数 is
                // what keeps a repeated binding from listing every option twice.
                cell.Items.AddRange(数据源);
                // The default is set after the items are added, so it matches one of them; for the
                // prefix row it stays empty.
                cell.Value = str默认值;

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion

        #region 判断当前显示的值是否在dataGridView1中存在。
        /// <summary>
        /// 判断当前显示的值是否在dataGridView1中存在。
        /// </summary>
        /// <param name="名称"></param>
        /// <param name="值"></param>
        /// <returns></returns>
        public bool 判断数据源(string 名称, string 值)
        {
            // Reports whether 值 is an accepted value for setting 名称. The accepted sets are not
            // always the ones offered by 绑定数据源: 文件新建方式 also accepts "0".."100", and the
            // interval accepts 100..20000 in steps of 100 (200 values).
            try
            {
                // Builds the accepted list afresh on every call. The value must match an entry
                // exactly, including case, with no surrounding spaces.
                ArrayList list数据源 = new ArrayList();
                list数据源.Clear();
                switch (名称)
                {
                    case "波特率:":
                        list数据源.Add("4800");
                        list数据源.Add("9600");
                        list数据源.Add("14400");
                        list数据源.Add("19200");
                        list数据源.Add("38400");
                        list数据源.Add("56000");
                        list数据源.Add("57600");
                        list数据源.Add("115200");
                        list数据源.Add("230400");
                        list数据源.Add("460800");
                        list数据源.Add("921600");

                        break;

                    case "停止位:":
                        list数据源.Add("1");
                        list数据源.Add("0.5");
                        list数据源.Add("2");
                        list数据源.Add("1.5");

                        break;

                    case "校验方式:":
                        list数据源.Add("无校验");
                        list数据源.Add("奇校验");
                        list数据源.Add("偶校验");

                        break;

                    case "文件格式:":
                        list数据源.Add("CSV");
                        list数据源.Add("TXT");

                        break;

                    case "文件新建方式:":
                        list数据源.Add("每天0点自动新建文件");
                        list数据源.Add("指定条数自动新建文件");
                        for (int k = 0; k <= 100; k++)
                        {
                            list数据源.Add(k.ToString());
                        }

                        break;

                    // No values are listed for the prefix, so every prefix value is reported as
                    // not accepted.
                    case "文件名的前缀:":
                        break;


                    case "记录频率间隔(毫秒):":

                        for (int k = 100; k <= 20000; k += 100)
                        {
                            list数据源.Add(k.ToString());
                        }

                        break;

                    case "是否使能蜂鸣器:":
                        list数据源.Add("不使能");
                        list数据源.Add("使能");

                        break;

                    case "配置信息版本号:":
                        list数据源.Add("V1.0.0");

                        break;

                    default:
                        return false;
                }

                // ArrayList.Contains compares with Equals, so a null value or a differently spaced
                // string does not match.
                if (!list数据源.Contains(值))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion

        #endregion

        #region 系统参数

        private void dgv_系统参数_MouseClick(object sender, MouseEventArgs e)
        {
            // A click at a Y position for which GetClickedRow returns null drops the current cell,
            // clears the selection and ends editing. Errors here are ignored.
            try
            {
                DataGridView dgv = (sender as DataGridView);
                DataGridViewRow dgvr = GetClickedRow(dgv, e.Y);
                if (dgvr == null)
                {
                    dgv.CurrentCell = null;
                    dgv.ClearSelection();
                    dgv.EndEdit();
                }
            }
            catch (Exception er)
            {
            }
        }

        private void dgv_系统参数_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index -1 and are skipped. For data cells, the tooltip shows the
            // cell's value as text, or nothing when the value is null.
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || dgv_系统参数.Rows.Count <= 0)
                return;
            dgv_系统参数.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText =
                (dgv_系统参数.Rows[e.RowIndex].Cells[e.ColumnIndex].Value ?? string.Empty).ToString();
        }

        private void dgv_系统参数_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgv_系统参数_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only value cells in column 1 of three rows are painted here: those whose indexes
            // equal Table_Rows.波特率, 保存文件前缀 and 记录频率间隔_ms. Header cells (-1) and all other cells
            // keep the grid's default painting.
            if (e.ColumnIndex == -1)
                return;

            if (e.ColumnIndex != 1)
                return;

            if (e.RowIndex == -1)
                return;

            if (!(e.RowIndex == (int)Table_Rows.波特率 || e.RowIndex == (int)Table_Rows.保存文件前缀 || e.RowIndex == (int)Table_Rows.记录频率间隔_ms))
                return;

            using (Brush gridBrush = new SolidBrush(this.dgv_系统参数.GridColor))
            using (Pen gridLinePen = new Pen(gridBrush))
            {
                // Fills the cell light steel blue, draws its four edges in light sky blue, and
                // writes the value in black 2 pixels right of and 5 pixels below the cell corner.
                e.Graphics.FillRectangle(Brushes.LightSteelBlue, e.CellBounds);
                e.Graphics.DrawLine(Pens.LightSkyBlue, e.CellBounds.Left, e.CellBounds.Bottom, e.CellBounds.Left, e.CellBounds.Top);
                e.Graphics.DrawLine(Pens.LightSkyBlue, e.CellBounds.Left, e.CellBounds.Bottom, e.CellBounds.Right, e.CellBounds.Bottom);
                e.Graphics.DrawLine(Pens.LightSkyBlue, e.CellBounds.Right, e.CellBounds.Top, e.CellBounds.Right, e.CellBounds.Bottom);
                e.Graphics.DrawLine(Pens.LightSkyBlue, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Right, e.CellBounds.Top);
                if (e.Value != null)
                {
                    e.Graphics.DrawString(e.Value.ToString(), e.CellStyle.Font, Brushes.Black, e.CellBounds.X + 2, e.CellBounds.Y + 5, StringFormat.GenericDefault);
                }
            }
            // Handled tells the grid to skip its own painting of this cell, so only what was drawn
            // above is shown.
            e.Handled = true;
        }

        #endregion
    }
}
