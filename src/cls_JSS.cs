/*
 * Moves data-logger settings between three grids on the main form, a 系统参数 object and a JSON .dat
 * file, and builds preview tables filled with random sample values. Saving reads the grids into a
 * new 系统参数, with 所有详细参数 converting each slave's block of detail rows, and then 写入设置到dat文件
 * serializes it with JavaScriptSerializer. Loading clears the grids, lets 读取设置从dat文件 deserialize
 * the file, and writes the values back into the same fixed rows. The three preview methods each
 * build a time column plus one column per named detail entry, and a parallel list whose index
 * matches the column index, then fill 22 rows from it. The static fmMain and RT are shared by all
 * of these and must be assigned before any method that touches the grids or the log is called.
 */
#region   外部引用
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Web.Script.Serialization;
using System.Drawing;
#endregion

namespace 数据记录仪配置工具
{
    class cls_JSS
    {
        #region   定义变量
        /// <summary>
        /// Main form whose grids every save, load and preview method reads or writes. It is static
        /// and shared, so it must be assigned before those methods run; otherwise they throw
        /// NullReferenceException inside their try blocks.
        /// </summary>
        public static frmMain fmMain;
        /// <summary>
        /// Log box used by AppendRichbox_COM. The catch handlers also log through it, so it must be
        /// set before any method that can fail is called.
        /// </summary>
        public static RichTextBox RT ;

        /// <summary>
        /// A single instance is shared by every GetRandomNumber call, so one sequence continues
        /// across all preview cells and does not restart for each value.
        /// </summary>
        private static readonly Random random = new Random();

        #endregion

        #region   写入系统参数文件--->存储为文件与参数界面一致

        /// <summary>
        /// Serializes the whole object to JSON and writes it to 参数完整路径, overwriting any existing
        /// file. The ref argument is only read here, never reassigned. Any exception shows a
        /// message box and returns false, so callers only need to check the bool.
        /// </summary>
        public static bool 写入设置到dat文件(ref 系统参数 配置参数, string 参数完整路径)
        {
            try
            {
                // The folder created is always CurrentDir plus "Model", whatever 参数完整路径 points to.
                // A target in another folder that does not exist makes WriteAllText throw, which
                // the catch reports.
                if (!Directory.Exists(csInit.CurrentDir + "Model"))
                    Directory.CreateDirectory(csInit.CurrentDir + "Model");

                StringBuilder sb = new StringBuilder();
                new JavaScriptSerializer().Serialize(配置参数, sb);
                // Uses the system default encoding. 读取设置从dat文件 reads with the same encoding, so
                // both sides must change together.
                File.WriteAllText(参数完整路径, sb.ToString(), Encoding.Default);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("写入配置参数到dat文件发生异常:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }


        #endregion

        #region   读取系统参数文件

        /// <summary>
        /// Clears the caller's object, checks that the file exists and is not empty, then
        /// deserializes and replaces the caller's reference through ref. Every failure path shows a
        /// message box and returns false. After a failure the caller holds the cleared object, not
        /// its earlier values.
        /// </summary>
        public static bool 读取设置从dat文件(ref 系统参数 配置参数, string 参数完整路径)
        {
            try
            {
                // Clearing comes before the existence check, so a missing or empty file still
                // leaves the caller's object emptied.
                if (!清空参数变量(ref 配置参数))
                {
                    return false;
                }

                if (!File.Exists(参数完整路径))
                {
                    MessageBox.Show("下列配置参数文件不存在:" + Environment.NewLine + 参数完整路径, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                string 配置文件内容 = File.ReadAllText(参数完整路径, Encoding.Default);

                // A zero-length file is rejected here with its own message rather than passed to
                // the deserializer.
                if (配置文件内容 == null || string.IsNullOrEmpty(配置文件内容))
                {
                    MessageBox.Show("下列配置参数文件内容为空:" + Environment.NewLine + 参数完整路径, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Deserialize builds a new 系统参数, and the ref assignment swaps it in, so the object
                // cleared above is discarded. A malformed JSON text throws and is reported by the
                // catch.
                配置参数 = new JavaScriptSerializer().Deserialize<系统参数>(配置文件内容);

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取配置参数文件发生异常:" + ex.Message + Environment.NewLine + 参数完整路径, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        #endregion

        #region   清空各变量

        /// <summary>
        /// Sets every string field to "" and empties the slave list. If 配置参数 or its list is null,
        /// the exception is caught, a message is shown and false is returned.
        /// </summary>
        public static bool 清空参数变量(ref 系统参数 配置参数)
        {
            try
            {
                配置参数.Keep1 = "";
                配置参数.Keep2 = "";
                配置参数.Keep3 = "";
                配置参数.Keep4 = "";
                配置参数.Keep5 = "";
                配置参数.波特率 = "";
                配置参数.停止位 = "";
                配置参数.校验方式 = "";
                配置参数.文件格式 = "";
                配置参数.文件新建方式 = "";
                配置参数.文件名的前缀 = "";
                配置参数.记录频率间隔_ms = "";
                配置参数.是否使能蜂鸣器 = "";
                配置参数.配置信息版本号 = "";
                配置参数.设备数量 = "";
                配置参数.结构体偏移地址 = "";
                // Clear empties the existing list in place, so any other holder of the same list
                // sees it emptied too.
                配置参数.all单个从机.Clear();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("清空参数变量发生异常:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        #endregion

        #region   存储界面参数到文件

        /// <summary>
        /// Builds a new 系统参数 from the grids and saves it. The positions of the system rows are the
        /// contract: rows 0 to 8 map to fixed fields here, and 读取参数文件到界面 writes them back in the
        /// same order. For each slave row, fmMain.取得序号的起始中止行 finds that slave's block of detail
        /// rows, and 所有详细参数 converts the block. A null cell makes ToString throw, the catch reports
        /// it, and no file is written.
        /// </summary>
        public static bool 存储界面参数到文件(string dat文件路径)
        {
            try
            {
                系统参数 配置参数 = new 系统参数();

                清空参数变量(ref 配置参数);

                // The Keep fields are always saved empty.
                配置参数.Keep1 = "";
                配置参数.Keep2 = "";
                配置参数.Keep3 = "";
                配置参数.Keep4 = "";
                配置参数.Keep5 = "";
                // Rows 0 to 8 hold baud rate, stop bits, parity, file format, file creation mode,
                // file name prefix, record interval, buzzer switch and config version. A grid with
                // fewer than nine rows throws ArgumentOutOfRangeException.
                配置参数.波特率 = fmMain.dgv_系统参数.Rows[0].Cells["dgv_值_系统参数"].Value.ToString();
                配置参数.停止位 = fmMain.dgv_系统参数.Rows[1].Cells["dgv_值_系统参数"].Value.ToString();
                配置参数.校验方式 = fmMain.dgv_系统参数.Rows[2].Cells["dgv_值_系统参数"].Value.ToString();
                配置参数.文件格式 = fmMain.dgv_系统参数.Rows[3].Cells["dgv_值_系统参数"].Value.ToString();
                配置参数.文件新建方式 = fmMain.dgv_系统参数.Rows[4].Cells["dgv_值_系统参数"].Value.ToString();
                配置参数.文件名的前缀 = fmMain.dgv_系统参数.Rows[5].Cells["dgv_值_系统参数"].Value.ToString();
                配置参数.记录频率间隔_ms = fmMain.dgv_系统参数.Rows[6].Cells["dgv_值_系统参数"].Value.ToString();
                配置参数.是否使能蜂鸣器 = fmMain.dgv_系统参数.Rows[7].Cells["dgv_值_系统参数"].Value.ToString();
                配置参数.配置信息版本号 = fmMain.dgv_系统参数.Rows[8].Cells["dgv_值_系统参数"].Value.ToString();
                // The slave count is saved as the text of the grid's row count; for example, three
                // slave rows give "3".
                配置参数.设备数量 = fmMain.dgv_从机.Rows.Count.ToString();
                int i;

                if (fmMain.dgv_从机.Rows.Count > 0)
                {
                    for (i = 0; i < fmMain.dgv_从机.Rows.Count; i++)
                    {
                        // The entry is appended before it is filled, so index i of all单个从机 always
                        // matches row i of dgv_从机.
                        配置参数.all单个从机.Add(new 从机参数());
                        配置参数.all单个从机[i].是否取消 = false;
                        配置参数.all单个从机[i].序号 = fmMain.dgv_从机.Rows[i].Cells["dgv_序号"].Value.ToString();


                        //检查详细参数界面是否存在此序号,不存在就弹框提示,存在则转换到 从机参数 这个类
                        if (!fmMain.取得序号的起始中止行(配置参数.all单个从机[i].序号, out 配置参数.all单个从机[i].序号是否存在, out 配置参数.all单个从机[i].序号所在起始行, out 配置参数.all单个从机[i].序号所在终止行))
                        {
                            // If the lookup call itself fails, the save stops before anything is
                            // written; this method shows no message in this case.
                            return false;
                        }

                        // Even after a successful lookup, the serial must exist and both row
                        // numbers must be at least 0. Otherwise the message lists all three values
                        // and the save stops with the file untouched.
                        if (!配置参数.all单个从机[i].序号是否存在 || 配置参数.all单个从机[i].序号所在起始行 < 0 || 配置参数.all单个从机[i].序号所在终止行 < 0)
                        {
                            MessageBox.Show("此从机序号:" + 配置参数.all单个从机[i].序号 + "的详细参数不存在或起始中止行数小于0." + Environment.NewLine + "详细参数是否存在: " + (配置参数.all单个从机[i].序号是否存在 ? "存在" : "不存在") + Environment.NewLine + "序号所在起始行: " + 配置参数.all单个从机[i].序号所在起始行 + Environment.NewLine + "序号所在终止行: " + 配置参数.all单个从机[i].序号所在终止行,
                                                                         "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }


                        // The slave-level Keep fields are always saved empty.
                        配置参数.all单个从机[i].Keep1 = "";
                        配置参数.all单个从机[i].Keep2 = "";
                        配置参数.all单个从机[i].Keep3 = "";
                        配置参数.all单个从机[i].Keep4 = "";
                        配置参数.all单个从机[i].Keep5 = "";
                        配置参数.all单个从机[i].从机地址 = fmMain.dgv_从机.Rows[i].Cells["dgv_从机地址"].Value.ToString();
                        配置参数.all单个从机[i].功能码 = fmMain.dgv_从机.Rows[i].Cells["dgv_功能码"].Value.ToString();
                        配置参数.all单个从机[i].起始地址 = fmMain.dgv_从机.Rows[i].Cells["dgv_起始地址"].Value.ToString();
                        配置参数.all单个从机[i].寄存器数量 = fmMain.dgv_从机.Rows[i].Cells["dgv_寄存器数量"].Value.ToString();
                        配置参数.all单个从机[i].读取设备超时时间 = fmMain.dgv_从机.Rows[i].Cells["dgv_读取设备超时时间"].Value.ToString();
                        // Converts detail rows from start to end inclusive and fills 读取数量 through
                        // the out parameter with the number of those rows that have a real data
                        // type. For example, rows 4 to 7 give four entries.
                        配置参数.all单个从机[i].all从机参数 = 所有详细参数(配置参数.all单个从机[i].序号所在起始行, 配置参数.all单个从机[i].序号所在终止行, out 配置参数.all单个从机[i].读取数量);
                    }
                }


                // The file is written only after every slave has converted, so an early return
                // anywhere above leaves the old file untouched.
                if (!写入设置到dat文件(ref 配置参数, dat文件路径))
                {
                    return false;
                }

                // 返回当前日期时间 returns "", so this log line ends straight after the path.
                AppendRichbox_COM("INFO ---> 存储界面参数到文件成功: " + dat文件路径 + 返回当前日期时间() + Environment.NewLine);

                MessageBox.Show("存储界面参数到文件成功" + Environment.NewLine + dat文件路径, "Success", MessageBoxButtons.OK, MessageBoxIcon.None);
                return true;
            }
            catch (Exception ex)
            {
                AppendRichbox_COM("Error ---> 存储界面参数到文件发生异常: " + ex.Message + 返回当前日期时间() + Environment.NewLine);
                MessageBox.Show("存储界面参数到文件发生异常:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        #endregion

        #region   详细参数界面对应的第三级结构体 单个从机详细参数

        /// <summary>
        /// Turns the rows of dgv_从机参数 from 起始行 to 中止行 inclusive into entries, trimming each of the
        /// ten cells. The list keeps every row, but the out count covers only rows whose data type
        /// is neither empty nor "---", so the two can differ. For example, rows 10 to 13 where row
        /// 12 has type "---" give four entries and the count "3". If 中止行 is below 起始行, the loop
        /// does not run and the method returns an empty list with "0".
        /// </summary>
        public static List<单个从机详细参数> 所有详细参数(int 起始行, int 中止行, out string 三级结构体的数量)
        {
            // Set before the try so the out value is "0" even when the method fails.
            三级结构体的数量 = "0";

            try
            {
                List<单个从机详细参数> 详细参数组 = new List<单个从机详细参数>();
                详细参数组.Clear();

                int 需要转换的行数 = 中止行 - 起始行 + 1;
                int 数据类型计数 = 0;
                for (int i = 0; i < 需要转换的行数; i++)
                {
                    // Rows are addressed relative to 起始行, so grid row 起始行+i becomes list entry i.
                    详细参数组.Add(new 单个从机详细参数(fmMain.dgv_从机参数.Rows[起始行 + i].Cells["dgv_起始地址_从机参数"].Value.ToString().Trim(), //起始地址
                                                         fmMain.dgv_从机参数.Rows[起始行 + i].Cells["dgv_数据类型_从机参数"].Value.ToString().Trim(),  //数据类型
                                                         fmMain.dgv_从机参数.Rows[起始行 + i].Cells["dgv_数据列名称_从机参数"].Value.ToString().Trim(), //数据列名称
                                                         fmMain.dgv_从机参数.Rows[起始行 + i].Cells["dgv_数据大小端_从机参数"].Value.ToString().Trim(), //大小端
                                                         fmMain.dgv_从机参数.Rows[起始行 + i].Cells["dgv_高低字节交换_从机参数"].Value.ToString().Trim(), //高低字节交换
                                                         fmMain.dgv_从机参数.Rows[起始行 + i].Cells["dgv_记录格式_从机参数"].Value.ToString().Trim(), //记录格式
                                                         fmMain.dgv_从机参数.Rows[起始行 + i].Cells["dgv_小数位数_从机参数"].Value.ToString().Trim(), //小数位数
                                                         fmMain.dgv_从机参数.Rows[起始行 + i].Cells["dgv_数据格式化宽度_从机参数"].Value.ToString().Trim(), //数据格式化宽度
                                                         fmMain.dgv_从机参数.Rows[起始行 + i].Cells["dgv_数据前缀_从机参数"].Value.ToString().Trim(), //数据前缀
                                                         fmMain.dgv_从机参数.Rows[起始行 + i].Cells["dgv_数据后缀_从机参数"].Value.ToString().Trim() //数据后缀
                                                        ));

                    // "---" counts as having no data type, the same as an empty cell; only other
                    // values raise the count.
                    if (fmMain.dgv_从机参数.Rows[起始行 + i].Cells["dgv_数据类型_从机参数"].Value != null &&
                        fmMain.dgv_从机参数.Rows[起始行 + i].Cells["dgv_数据类型_从机参数"].Value.ToString().Trim() != "" &&
                        fmMain.dgv_从机参数.Rows[起始行 + i].Cells["dgv_数据类型_从机参数"].Value.ToString().Trim() != "---")
                    {
                        数据类型计数++;
                    }
                }
                // Stored as text because 读取数量 is a string field.
                三级结构体的数量 = 数据类型计数.ToString();

                return 详细参数组;
            }
            catch (Exception)
            {
                // Any failure, such as an empty cell or a row out of range, goes to the caller,
                // whose catch reports it and stops the save or the write.
                throw;
            }
        }
        #endregion

        #region   读取参数文件到界面

        /// <summary>
        /// Loads a .dat file back into the three grids. It first removes every slave and detail row
        /// and blanks the value cells of the system rows, so if the read fails the grids stay
        /// cleared. System values go back into rows 0 to 8 in the order the save uses. Each slave
        /// adds one row to dgv_从机 and one row to dgv_从机参数 per detail entry. Only the first detail
        /// row of each block carries the serial, and the rest get an empty serial cell.
        /// </summary>
        public static Boolean 读取参数文件到界面(string dat文件路径)
        {
            try
            {
                系统参数 配置参数 = new 系统参数();

                清空参数变量(ref 配置参数);

                fmMain.dgv_系统参数.ClearSelection();
                fmMain.dgv_从机.ClearSelection();
                fmMain.dgv_从机参数.ClearSelection();

                fmMain.dgv_从机.Rows.Clear();   //清空列表
                fmMain.dgv_从机参数.Rows.Clear();   //清空列表

                // The system rows are blanked but not removed, so the nine fixed rows must already
                // exist for the writes below.
                for (int j = 0; j < fmMain.dgv_系统参数.Rows.Count; j++)
                {
                    fmMain.dgv_系统参数.Rows[j].Cells["dgv_值_系统参数"].Value = "";
                }

                if (!读取设置从dat文件(ref 配置参数, dat文件路径))
                {
                    return false;
                }


                fmMain.dgv_系统参数.Rows[0].Cells["dgv_值_系统参数"].Value = 配置参数.波特率;
                fmMain.dgv_系统参数.Rows[1].Cells["dgv_值_系统参数"].Value = 配置参数.停止位;
                fmMain.dgv_系统参数.Rows[2].Cells["dgv_值_系统参数"].Value = 配置参数.校验方式;
                fmMain.dgv_系统参数.Rows[3].Cells["dgv_值_系统参数"].Value = 配置参数.文件格式;
                // Normalizes the file creation mode. The daily text and any value that
                // csInit.IsDigital accepts are kept, except "0", which is shown as the daily text.
                // Any other value also becomes the daily text. For example, "0" and "abc" both
                // show the daily text, while a digit string that IsDigital accepts, other than
                // "0", is shown as it is.
                if (配置参数.文件新建方式 == "每天0点自动新建文件" || csInit.IsDigital(配置参数.文件新建方式))
                {
                    if (配置参数.文件新建方式 == "0")
                    {
                        fmMain.dgv_系统参数.Rows[4].Cells["dgv_值_系统参数"].Value = "每天0点自动新建文件";
                    }
                    else
                    {
                        fmMain.dgv_系统参数.Rows[4].Cells["dgv_值_系统参数"].Value = 配置参数.文件新建方式;
                    }
                }
                else
                {
                    fmMain.dgv_系统参数.Rows[4].Cells["dgv_值_系统参数"].Value = "每天0点自动新建文件";
                }


                fmMain.dgv_系统参数.Rows[5].Cells["dgv_值_系统参数"].Value = 配置参数.文件名的前缀;
                fmMain.dgv_系统参数.Rows[6].Cells["dgv_值_系统参数"].Value = 配置参数.记录频率间隔_ms;
                fmMain.dgv_系统参数.Rows[7].Cells["dgv_值_系统参数"].Value = 配置参数.是否使能蜂鸣器;
                fmMain.dgv_系统参数.Rows[8].Cells["dgv_值_系统参数"].Value = 配置参数.配置信息版本号;

                int i;

                // A file with no slaves skips this loop, and both slave grids stay empty.
                for (i = 0; i < 配置参数.all单个从机.Count; i++)
                {
                    // Rows.Add returns the index of the new row, and that index is used for the
                    // cell writes.
                    int 当前行 = fmMain.dgv_从机.Rows.Add();
                    fmMain.dgv_从机.Rows[当前行].Cells["dgv_序号"].Value = 配置参数.all单个从机[i].序号;
                    fmMain.dgv_从机.Rows[当前行].Cells["dgv_从机地址"].Value = 配置参数.all单个从机[i].从机地址;
                    fmMain.dgv_从机.Rows[当前行].Cells["dgv_起始地址"].Value = 配置参数.all单个从机[i].起始地址;
                    fmMain.dgv_从机.Rows[当前行].Cells["dgv_寄存器数量"].Value = 配置参数.all单个从机[i].寄存器数量;
                    fmMain.dgv_从机.Rows[当前行].Cells["dgv_功能码"].Value = 配置参数.all单个从机[i].功能码;
                    fmMain.dgv_从机.Rows[当前行].Cells["dgv_读取设备超时时间"].Value = 配置参数.all单个从机[i].读取设备超时时间;


                    for (int j = 0; j < 配置参数.all单个从机[i].all从机参数.Count; j++)
                    {
                        int 当前行详细参数 = fmMain.dgv_从机参数.Rows.Add();
                        // The serial on the first row only marks where the block starts; the
                        // following rows of the same slave get "".
                        if (j == 0)
                        {
                            fmMain.dgv_从机参数.Rows[当前行详细参数].Cells["dgv_序号_从机参数"].Value = 配置参数.all单个从机[i].序号;
                        }
                        else
                        {
                            fmMain.dgv_从机参数.Rows[当前行详细参数].Cells["dgv_序号_从机参数"].Value = "";
                        }

                        fmMain.dgv_从机参数.Rows[当前行详细参数].Cells["dgv_起始地址_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].起始地址;
                        fmMain.dgv_从机参数.Rows[当前行详细参数].Cells["dgv_数据类型_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].数据类型;
                        fmMain.dgv_从机参数.Rows[当前行详细参数].Cells["dgv_数据列名称_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].数据列名称;
                        fmMain.dgv_从机参数.Rows[当前行详细参数].Cells["dgv_数据大小端_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].数据大小端选择;
                        fmMain.dgv_从机参数.Rows[当前行详细参数].Cells["dgv_高低字节交换_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].高低字节交换;
                        fmMain.dgv_从机参数.Rows[当前行详细参数].Cells["dgv_记录格式_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].记录格式;
                        fmMain.dgv_从机参数.Rows[当前行详细参数].Cells["dgv_小数位数_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].小数位数;
                        fmMain.dgv_从机参数.Rows[当前行详细参数].Cells["dgv_数据格式化宽度_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].数据格式化宽度;
                        fmMain.dgv_从机参数.Rows[当前行详细参数].Cells["dgv_数据前缀_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].数据前缀;
                        fmMain.dgv_从机参数.Rows[当前行详细参数].Cells["dgv_数据后缀_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].数据后缀;
                    }
                }

                // Column resizing is switched on again for all three grids once loading is done.
                fmMain.dgv_系统参数.AllowUserToResizeColumns = true;
                fmMain.dgv_从机.AllowUserToResizeColumns = true;
                fmMain.dgv_从机参数.AllowUserToResizeColumns = true;


                AppendRichbox_COM("INFO ---> 读取参数文件到界面成功: " + dat文件路径 + 返回当前日期时间() + Environment.NewLine);
                return true;
            }
            catch (Exception ex)
            {
                AppendRichbox_COM("Error ---> 读取参数文件到界面发生异常: " + ex.Message + 返回当前日期时间() + Environment.NewLine);
                MessageBox.Show("读取参数文件到界面发生异常:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        #endregion

        #region   读取参数文件到预览界面 主机操作

        /// <summary>
        /// Fills the preview grid on the main form from a .dat file, not from the editing grids. It
        /// clears the grid and the path box, reads the file, logs each slave's settings to RT, adds
        /// one column per named detail entry after a frozen time column, and fills 22 sample rows.
        /// A failed read returns false and leaves the preview grid empty.
        /// </summary>
        public static Boolean 读取参数文件到预览界面_主机操作(string dat文件路径)
        {
            try
            {
                系统参数 配置参数 = new 系统参数();

                清空参数变量(ref 配置参数);

                // Any error while clearing is swallowed, so building continues with whatever is
                // left in the grid.
                try
                {
                    fmMain.txt配置参数文件路径_主机操作.Text = "";
                    fmMain.dgw预览.Columns.Clear();
                    fmMain.dgw预览.Rows.Clear();
                    fmMain.dgw预览.DataSource = null;
                }
                catch (Exception)
                {
                }


                // Entry k describes column k of dgw预览. The fill loop relies on this, so every
                // added column needs exactly one entry.
                List<详细参数_预览产生随机数用> 详细参数_预览产生随机数用 = new List<详细参数_预览产生随机数用>();
                详细参数_预览产生随机数用.Clear();



                if (!读取设置从dat文件(ref 配置参数, dat文件路径))
                {
                    return false;
                }


                //产生时间列 时间列
                DataGridViewTextBoxColumn 时间列1 = new DataGridViewTextBoxColumn();
                时间列1.HeaderText = "时间";
                时间列1.Name = "dgv_时间";
                时间列1.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                时间列1.SortMode = DataGridViewColumnSortMode.NotSortable;
                时间列1.Width = 170;
                时间列1.Frozen = true;
                fmMain.dgw预览.Columns.Add(时间列1);

                // The time column gets a placeholder entry with empty fields so that the data
                // columns start at index 1 in both the grid and the list.
                详细参数_预览产生随机数用.Add(new 详细参数_预览产生随机数用("", 时间列1.Name, "", "", ""));


                for (int i = 0; i < 配置参数.all单个从机.Count; i++)
                {
                    AppendRichbox_COM("序号: " + 配置参数.all单个从机[i].序号 + Environment.NewLine);
                    AppendRichbox_COM("    从机地址: " + 配置参数.all单个从机[i].从机地址 + Environment.NewLine);
                    AppendRichbox_COM("    起始地址: " + 配置参数.all单个从机[i].起始地址 + Environment.NewLine);
                    AppendRichbox_COM("    寄存器数量: " + 配置参数.all单个从机[i].寄存器数量 + Environment.NewLine);
                    AppendRichbox_COM("    功能码: " + 配置参数.all单个从机[i].功能码 + Environment.NewLine);
                    AppendRichbox_COM("    读取设备超时时间: " + 配置参数.all单个从机[i].读取设备超时时间 + Environment.NewLine);

                    int 数据列名称数量计数 = 0;
                    StringBuilder 数据列名称 = new StringBuilder();
                    数据列名称.Clear();

                    for (int j = 0; j < 配置参数.all单个从机[i].all从机参数.Count; j++)
                    {
                        // Only entries whose name is neither empty nor "---" get a column; the
                        // others are skipped and not counted.
                        if (配置参数.all单个从机[i].all从机参数[j].数据列名称.Trim() != "" && 配置参数.all单个从机[i].all从机参数[j].数据列名称.Trim() != "---")
                        {
                            DataGridViewTextBoxColumn Col = new DataGridViewTextBoxColumn();
                            Col.HeaderText = 配置参数.all单个从机[i].all从机参数[j].数据列名称.Trim();
                            // The name joins the detail index j, the header text and the slave
                            // index i, so two slaves with the same header still get distinct
                            // names. For example, j=2, header "温度" and i=1 give "dgv_2_温度序号_1".
                            Col.Name = "dgv_" + j.ToString() + "_" + 配置参数.all单个从机[i].all从机参数[j].数据列名称.Trim() + "序号_" + i.ToString();
                            Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            Col.SortMode = DataGridViewColumnSortMode.NotSortable;
                            数据列名称数量计数++;
                            数据列名称.Append(配置参数.all单个从机[i].all从机参数[j].数据列名称.Trim() + ",");

                            fmMain.dgw预览.Columns.Add(Col);

                            详细参数_预览产生随机数用.Add(new 详细参数_预览产生随机数用(配置参数.all单个从机[i].all从机参数[j].数据类型.Trim(), Col.Name,
                                                                     配置参数.all单个从机[i].all从机参数[j].小数位数.Trim(),
                                                                     配置参数.all单个从机[i].all从机参数[j].数据前缀,
                                                                     配置参数.all单个从机[i].all从机参数[j].数据后缀));

                        }
                    }
                    AppendRichbox_COM("    数据列名称数量: " + 数据列名称数量计数.ToString() + Environment.NewLine);
                    AppendRichbox_COM("    数据列名称: " + 数据列名称.ToString() + Environment.NewLine);
                }


                // Adds 22 rows. Column 0 gets the current time in brackets, and every other column
                // gets its prefix, a random value between 10 and 100, and its suffix.
                for (int i = 0; i < 22; i++)
                {
                    fmMain.dgw预览.Rows.Add();
                    for (int j = 0; j < fmMain.dgw预览.Columns.Count; j++)
                    {
                        if (j == 0)
                        {
                            fmMain.dgw预览.Rows[i].Cells[j].Value = "[" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss.fff") + "]";
                        }
                        else
                        {
                            string 小数位数 = 详细参数_预览产生随机数用[j].小数位数;
                            if (小数位数 != "")
                            {
                                // The decimals count sets the number of zeros after the point. For
                                // example, "2" gives "#0.00", so a value of 37.5 prints as
                                // "37.50". A decimals cell that is not an integer makes int.Parse
                                // throw, and the outer catch reports it.
                                string formatstring = "#0." + "".PadRight(int.Parse(小数位数), '0');
                                fmMain.dgw预览.Rows[i].Cells[j].Value = 详细参数_预览产生随机数用[j].数据前缀 + GetRandomNumber(10.0, 100, int.Parse(小数位数)).ToString(formatstring) + 详细参数_预览产生随机数用[j].数据后缀;

                            }
                            else
                            {
                                // With no decimals set, the value is rounded to a whole number and
                                // printed with the default ToString; for example, prefix "T=" and
                                // suffix "℃" with 57 give "T=57℃".
                                fmMain.dgw预览.Rows[i].Cells[j].Value = 详细参数_预览产生随机数用[j].数据前缀 + GetRandomNumber(10.0, 100, 0).ToString() + 详细参数_预览产生随机数用[j].数据后缀;
                            }
                        }
                    }
                }
                // Styling is applied after the rows are filled. Changing RowTemplate.Height
                // affects rows added later, not the 22 rows already added.
                fmMain.dgw预览.Font = new Font("新宋体", 9.0f);
                fmMain.dgw预览.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                fmMain.dgw预览.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                fmMain.dgw预览.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                fmMain.dgw预览.AllowUserToResizeColumns = true;
                fmMain.dgw预览.AllowUserToResizeRows = false;
                fmMain.dgw预览.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                fmMain.dgw预览.RowTemplate.Height = 25;
                fmMain.dgw预览.Update();
                fmMain.dgw预览.ClearSelection();
                AppendRichbox_COM("INFO ---> 读取参数文件到预览界面成功: " + dat文件路径 + 返回当前日期时间() + Environment.NewLine);

                return true;
            }
            catch (Exception ex)
            {
                AppendRichbox_COM("Error ---> 读取参数文件到预览界面发生异常: " + ex.Message + 返回当前日期时间() + Environment.NewLine);
                MessageBox.Show("读取参数文件到预览界面发生异常:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        #endregion

        #region   读取参数文件到预览界面 参数设置 能预览单个从机的参数表

        /// <summary>
        /// Previews one slave straight from the live grids in a new modal frmPreview window. index
        /// selects the slave row to log, and the caller passes the row range of that slave's detail
        /// block. 序号 is used only in the title and the log. The column and row building matches the
        /// host preview, and the dialog is disposed after it closes.
        /// </summary>
        public static Boolean 读取参数文件到预览界面_单个从机_参数设置(int index, string 序号, int 序号所在起始行, int 序号所在终止行)
        {
            try
            {
                frmPreview frm预览 = new frmPreview();
                frm预览.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                frm预览.fmMain = fmMain;
                frm预览.Text = "预览从机 ---> 序号: " + 序号;
                // Centres the window on the main form. For example, a main form at (100,50) sized
                // 800x600 and a 400x300 preview give (100+400-200, 50+300-150) = (300,200).
                frm预览.Location = new System.Drawing.Point((frmMain.MyMainForm.Location.X + 
                                                        (frmMain.MyMainForm.Width / 2)) - (frm预览.Width / 2),
                                                        (frmMain.MyMainForm.Location.Y + 
                                                        (frmMain.MyMainForm.Height / 2)) - (frm预览.Height / 2)) ;
                // Errors while clearing the new form's grid are ignored, and building continues.
                try
                {
                    frm预览.dgw预览.Columns.Clear();
                    frm预览.dgw预览.Rows.Clear();
                    frm预览.dgw预览.DataSource = null;
                }
                catch (Exception)
                {
                }

                List<详细参数_预览产生随机数用> 详细参数_预览产生随机数用 = new List<详细参数_预览产生随机数用>();
                详细参数_预览产生随机数用.Clear();

                //产生时间列 时间列
                DataGridViewTextBoxColumn 时间列1 = new DataGridViewTextBoxColumn();
                时间列1.HeaderText = "时间";
                时间列1.Name = "dgv_时间";
                时间列1.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                时间列1.SortMode = DataGridViewColumnSortMode.NotSortable;
                时间列1.Width = 170;
                时间列1.Frozen = true;
                frm预览.dgw预览.Columns.Add(时间列1);
                详细参数_预览产生随机数用.Add(new 详细参数_预览产生随机数用("", 时间列1.Name, "", "", ""));

                // --------------------依参数表上的内容-----------------------

                AppendRichbox_COM("序号: " + fmMain.dgv_从机.Rows[index].Cells["dgv_序号"].Value.ToString() + Environment.NewLine);
                AppendRichbox_COM("    从机地址: " + fmMain.dgv_从机.Rows[index].Cells["dgv_从机地址"].Value.ToString() + Environment.NewLine);
                AppendRichbox_COM("    起始地址: " + fmMain.dgv_从机.Rows[index].Cells["dgv_起始地址"].Value.ToString() + Environment.NewLine);
                AppendRichbox_COM("    寄存器数量: " + fmMain.dgv_从机.Rows[index].Cells["dgv_寄存器数量"].Value.ToString() + Environment.NewLine);
                AppendRichbox_COM("    功能码: " + fmMain.dgv_从机.Rows[index].Cells["dgv_功能码"].Value.ToString() + Environment.NewLine);
                AppendRichbox_COM("    读取设备超时时间: " + fmMain.dgv_从机.Rows[index].Cells["dgv_读取设备超时时间"].Value.ToString() + Environment.NewLine);

                int 数据列名称数量计数 = 0;
                StringBuilder 数据列名称 = new StringBuilder();
                数据列名称.Clear();

                // The range is inclusive, so rows 5 to 8 give four rows to check.
                int 需要转换的行数 = 序号所在终止行 - 序号所在起始行 + 1;
                for (int i = 0; i < 需要转换的行数; i++)
                {
                    if (fmMain.dgv_从机参数.Rows[序号所在起始行 + i].Cells["dgv_数据列名称_从机参数"].Value.ToString().Trim() != "" && 
                        fmMain.dgv_从机参数.Rows[序号所在起始行 + i].Cells["dgv_数据列名称_从机参数"].Value.ToString().Trim() != "---")
                    {
                        DataGridViewTextBoxColumn Col = new DataGridViewTextBoxColumn();
                        Col.HeaderText = fmMain.dgv_从机参数.Rows[序号所在起始行 + i].Cells["dgv_数据列名称_从机参数"].Value.ToString().Trim();
                        // The name uses the offset i inside the block and the slave row index,
                        // which keeps names distinct within this grid.
                        Col.Name = "dgv_" + i.ToString() + "_" + Col.HeaderText + "序号_" + index.ToString();
                        Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        Col.SortMode = DataGridViewColumnSortMode.NotSortable;
                        数据列名称数量计数++;
                        数据列名称.Append(Col.HeaderText + ",");
                        frm预览.dgw预览.Columns.Add(Col);

                        // The values are read from the same grid row as the header, so the entry
                        // at this list position matches the column just added.
                        详细参数_预览产生随机数用.Add(new 详细参数_预览产生随机数用(fmMain.dgv_从机参数.Rows[序号所在起始行 + i].Cells["dgv_数据类型_从机参数"].Value.ToString().Trim(), Col.Name,
                                                                                    fmMain.dgv_从机参数.Rows[序号所在起始行 + i].Cells["dgv_小数位数_从机参数"].Value.ToString().Trim(),
                                                                                    fmMain.dgv_从机参数.Rows[序号所在起始行 + i].Cells["dgv_数据前缀_从机参数"].Value.ToString().Trim(),
                                                                                    fmMain.dgv_从机参数.Rows[序号所在起始行 + i].Cells["dgv_数据后缀_从机参数"].Value.ToString().Trim()));
                    }
                }

                AppendRichbox_COM("    数据列名称数量: " + 数据列名称数量计数.ToString() + Environment.NewLine);
                AppendRichbox_COM("    数据列名称: " + 数据列名称.ToString() + Environment.NewLine);


                // Fills 22 sample rows using the same layout and formatting rules as the host
                // preview.
                for (int i = 0; i < 22; i++)
                {
                    frm预览.dgw预览.Rows.Add();
                    for (int j = 0; j < frm预览.dgw预览.Columns.Count; j++)
                    {
                        if (j == 0)
                        {
                            frm预览.dgw预览.Rows[i].Cells[j].Value = "[" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss.fff") + "]";
                        }
                        else
                        {
                            string 小数位数 = 详细参数_预览产生随机数用[j].小数位数;
                            if (小数位数 != "")
                            {
                                string formatstring = "#0." + "".PadRight(int.Parse(小数位数), '0');
                                frm预览.dgw预览.Rows[i].Cells[j].Value = 详细参数_预览产生随机数用[j].数据前缀 + GetRandomNumber(10.0, 100, int.Parse(小数位数)).ToString(formatstring) + 详细参数_预览产生随机数用[j].数据后缀;

                            }
                            else
                            {
                                frm预览.dgw预览.Rows[i].Cells[j].Value = 详细参数_预览产生随机数用[j].数据前缀 + GetRandomNumber(10.0, 100, 0).ToString() + 详细参数_预览产生随机数用[j].数据后缀;
                            }
                        }
                    }
                }

                // Columns.Count is at least 1 because of the time column. From column 1 on, the
                // width becomes 8 times the byte length of the header in the default encoding, but
                // only when that exceeds 100. For example, 14 bytes give 112 px, while 12 bytes
                // give 96 and keep the default width.
                if (frm预览.dgw预览.Columns.Count > 0 )
                {
                    for (int i = 1; i < frm预览.dgw预览.Columns.Count; i++)
                    {
                        Byte[] 标题字节 = Encoding.Default.GetBytes(frm预览.dgw预览.Columns[i].HeaderText);
                        if (标题字节.Length * 8 > 100)
                        {
                            frm预览.dgw预览.Columns[i].Width = (标题字节.Length * 8);
                        }
                    }
                }

                frm预览.dgw预览.Font = new Font("新宋体", 9.0f);
                frm预览.dgw预览.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                frm预览.dgw预览.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                frm预览.dgw预览.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                frm预览.dgw预览.AllowUserToResizeColumns = true;
                frm预览.dgw预览.AllowUserToResizeRows = false;
                frm预览.dgw预览.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                frm预览.dgw预览.RowTemplate.Height = 25;

                frm预览.dgw预览.Update();
                frm预览.dgw预览.ClearSelection();
                // ShowDialog blocks until the user closes the preview, so the success log line is
                // written only after the window is closed and disposed.
                frm预览.ShowDialog();
                frm预览.Dispose();

                AppendRichbox_COM("INFO ---> 预览从机: " + 序号 + ",到界面成功." + 返回当前日期时间() + Environment.NewLine);

                return true;
            }
            catch (Exception ex)
            {
                AppendRichbox_COM("Error ---> 预览从机: " + 序号 + ",到界面发生异常: " + ex.Message + 返回当前日期时间() + Environment.NewLine);
                MessageBox.Show("预览从机: " + 序号 + ",到界面发生异常:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }


        #endregion

        #region   读取参数文件到预览界面 参数设置 预览所有从机的参数表

        /// <summary>
        /// Previews every slave from the live grids in one modal window. For each row of dgv_从机, it
        /// logs the slave's settings, finds its detail block through fmMain.取得序号的起始中止行, and adds
        /// one column per named detail row. The first slave whose block cannot be found stops the
        /// whole preview with a message, and the form is disposed before it is ever shown.
        /// </summary>
        public  static Boolean 读取参数文件到预览界面_全部从机_参数设置()
        {
            try
            {
                frmPreview frm预览 = new frmPreview();
                frm预览.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                frm预览.fmMain = fmMain;
                frm预览.Text = "预览从机 ---> 全部从机";
                frm预览.Location = new System.Drawing.Point((frmMain.MyMainForm.Location.X +
                                                        (frmMain.MyMainForm.Width / 2)) - (frm预览.Width / 2),
                                                        (frmMain.MyMainForm.Location.Y +
                                                        (frmMain.MyMainForm.Height / 2)) - (frm预览.Height / 2));
                try
                {
                    frm预览.dgw预览.Columns.Clear();
                    frm预览.dgw预览.Rows.Clear();
                    frm预览.dgw预览.DataSource = null;
                }
                catch (Exception)
                {
                }

                List<详细参数_预览产生随机数用> 详细参数_预览产生随机数用 = new List<详细参数_预览产生随机数用>();
                详细参数_预览产生随机数用.Clear();
                

                //产生时间列 时间列
                DataGridViewTextBoxColumn 时间列1 = new DataGridViewTextBoxColumn();
                时间列1.HeaderText = "时间";
                时间列1.Name = "dgv_时间";
                时间列1.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                时间列1.SortMode = DataGridViewColumnSortMode.NotSortable;
                时间列1.Width = 170;
                时间列1.Frozen = true;
                frm预览.dgw预览.Columns.Add(时间列1);

                详细参数_预览产生随机数用.Add(new 详细参数_预览产生随机数用("", 时间列1.Name, "", "", ""));

                // --------------------全部从机的列产生-----------------------
                for (int i = 0; i < fmMain.dgv_从机.Rows.Count; i++)
                {
                    AppendRichbox_COM("序号: " + fmMain.dgv_从机.Rows[i].Cells["dgv_序号"].Value.ToString() + Environment.NewLine);
                    AppendRichbox_COM("    从机地址: " + fmMain.dgv_从机.Rows[i].Cells["dgv_从机地址"].Value.ToString() + Environment.NewLine);
                    AppendRichbox_COM("    起始地址: " + fmMain.dgv_从机.Rows[i].Cells["dgv_起始地址"].Value.ToString() + Environment.NewLine);
                    AppendRichbox_COM("    寄存器数量: " + fmMain.dgv_从机.Rows[i].Cells["dgv_寄存器数量"].Value.ToString() + Environment.NewLine);
                    AppendRichbox_COM("    功能码: " + fmMain.dgv_从机.Rows[i].Cells["dgv_功能码"].Value.ToString() + Environment.NewLine);
                    AppendRichbox_COM("    读取设备超时时间: " + fmMain.dgv_从机.Rows[i].Cells["dgv_读取设备超时时间"].Value.ToString() + Environment.NewLine);
                    
                    int 数据列名称数量计数 = 0;
                    StringBuilder 数据列名称 = new StringBuilder();
                    数据列名称.Clear();


                    #region   获取起始行号和中止行号

                    // Start from "not found" with rows at -1, so nothing from a previous slave
                    // carries over into this lookup.
                    Boolean 此序号是否存在 = false;
                    int 序号所在起始行 = -1;
                    int 序号所在中止行 = -1;
                    // The serial is trimmed before the lookup, so surrounding spaces in the cell
                    // do not affect the match.
                    string 待比较的序号 = fmMain.dgv_从机.Rows[i].Cells["dgv_序号"].Value.ToString().Trim();
                    // Both failure branches show the same message, dispose the unshown form and
                    // return false.
                    if (!fmMain.取得序号的起始中止行(待比较的序号, out 此序号是否存在, out 序号所在起始行, out 序号所在中止行))
                    {
                        MessageBox.Show("当前从机序号: " + 待比较的序号 + " 的参数不存在无法预览.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        frm预览.Dispose();
                        frm预览 = null;
                        return false;
                    }

                    if (!此序号是否存在 || 序号所在起始行 < 0 || 序号所在中止行 < 0)
                    {
                        MessageBox.Show("当前从机序号: " + 待比较的序号 + " 的参数不存在无法预览.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        frm预览.Dispose();
                        frm预览 = null;
                        return false;
                    }


                    // The range is inclusive; a block with the same start and end row gives one
                    // row to check.
                    int 需要转换的行数 = 序号所在中止行 - 序号所在起始行 + 1;
                    for (int j = 0; j < 需要转换的行数; j++)
                    {
                        if (fmMain.dgv_从机参数.Rows[序号所在起始行 + j].Cells["dgv_数据列名称_从机参数"].Value.ToString().Trim() != "" 
                            && fmMain.dgv_从机参数.Rows[序号所在起始行 + j].Cells["dgv_数据列名称_从机参数"].Value.ToString().Trim() != "---")
                        {
                            DataGridViewTextBoxColumn Col = new DataGridViewTextBoxColumn();
                            Col.HeaderText = fmMain.dgv_从机参数.Rows[序号所在起始行 + j].Cells["dgv_数据列名称_从机参数"].Value.ToString().Trim();
                            // The name joins the row offset j and the slave index i, so equal
                            // headers from different slaves do not share a name.
                            Col.Name = "dgv_" + j.ToString() + "_" + Col.HeaderText + "序号_" + i.ToString();
                            Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            Col.SortMode = DataGridViewColumnSortMode.NotSortable;
                            数据列名称数量计数++;
                            数据列名称.Append(Col.HeaderText + ",");
                            frm预览.dgw预览.Columns.Add(Col);

                            详细参数_预览产生随机数用.Add(new 详细参数_预览产生随机数用(fmMain.dgv_从机参数.Rows[序号所在起始行 + j].Cells["dgv_数据类型_从机参数"].Value.ToString().Trim(), Col.Name,
                                                                                                   fmMain.dgv_从机参数.Rows[序号所在起始行 + j].Cells["dgv_小数位数_从机参数"].Value.ToString().Trim(),
                                                                                                   fmMain.dgv_从机参数.Rows[序号所在起始行 + j].Cells["dgv_数据前缀_从机参数"].Value.ToString().Trim(),
                                                                                                   fmMain.dgv_从机参数.Rows[序号所在起始行 + j].Cells["dgv_数据后缀_从机参数"].Value.ToString().Trim())
                                                           );
                        }
                    }
                    #endregion




                    AppendRichbox_COM("    数据列名称数量: " + 数据列名称数量计数.ToString() + Environment.NewLine);
                    AppendRichbox_COM("    数据列名称: " + 数据列名称.ToString() + Environment.NewLine);
                }

                // Every slave's columns are now in one grid and one parallel list, so a single
                // fill pass covers them all.
                for (int i = 0; i < 22; i++)
                {
                    frm预览.dgw预览.Rows.Add();
                    for (int j = 0; j < frm预览.dgw预览.Columns.Count; j++)
                    {
                        if (j == 0)
                        {
                            frm预览.dgw预览.Rows[i].Cells[j].Value = "[" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss.fff") + "]";
                        }
                        else
                        {
                            string 小数位数 = 详细参数_预览产生随机数用[j].小数位数;
                            if (小数位数 != "")
                            {
                                string formatstring = "#0." + "".PadRight(int.Parse(小数位数), '0');
                                frm预览.dgw预览.Rows[i].Cells[j].Value = 详细参数_预览产生随机数用[j].数据前缀 + GetRandomNumber(10.0, 100, int.Parse(小数位数)).ToString(formatstring) + 详细参数_预览产生随机数用[j].数据后缀;

                            }
                            else
                            {
                                frm预览.dgw预览.Rows[i].Cells[j].Value = 详细参数_预览产生随机数用[j].数据前缀 + GetRandomNumber(10.0, 100, 0).ToString() + 详细参数_预览产生随机数用[j].数据后缀;
                            }
                        }
                    }
                }

                // Same width rule as the single-slave preview: only headers longer than 100 px'
                // worth of bytes widen their column.
                if (frm预览.dgw预览.Columns.Count > 0)
                {
                    for (int i = 1; i < frm预览.dgw预览.Columns.Count; i++)
                    {
                        Byte[] 标题字节 = Encoding.Default.GetBytes(frm预览.dgw预览.Columns[i].HeaderText);
                        if (标题字节.Length * 8 > 100)
                        {
                            frm预览.dgw预览.Columns[i].Width = (标题字节.Length * 8);
                        }
                    }
                }

                frm预览.dgw预览.Font = new Font("新宋体", 9.0f);
                frm预览.dgw预览.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                frm预览.dgw预览.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                frm预览.dgw预览.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                frm预览.dgw预览.AllowUserToResizeColumns = true;
                frm预览.dgw预览.AllowUserToResizeRows = false;
                frm预览.dgw预览.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                frm预览.dgw预览.RowTemplate.Height = 25;

                frm预览.dgw预览.Update();
                frm预览.dgw预览.ClearSelection();
                // The dialog blocks here, and the success log line follows only after it is
                // closed.
                frm预览.ShowDialog();
                frm预览.Dispose();

                AppendRichbox_COM("INFO ---> 预览所有从机到界面成功." + 返回当前日期时间() + Environment.NewLine);

                return true;
            }
            catch (Exception ex)
            {
                AppendRichbox_COM("Error ---> 预览所有从机到界面发生异常: " + ex.Message + 返回当前日期时间() + Environment.NewLine);
                MessageBox.Show("预览所有从机到界面发生异常:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        #region   函数-取数值
        /// <summary>
        /// Scales NextDouble, which lies in [0,1), into the range from minimum to maximum, then
        /// rounds to Len decimal places with Math.Round's default to-even rule. For example, a draw
        /// of 0.5 in the range 10 to 100 gives 55. Rounding can reach maximum itself: 99.996 with
        /// Len 2 gives 100. A Len outside 0 to 15 makes Math.Round throw.
        /// </summary>
        public static double GetRandomNumber(double minimum, double maximum, int Len)
        {
            return Math.Round(random.NextDouble() * (maximum - minimum) + minimum, Len);
        }
        #endregion

        #region   线程-写入到信息框
        /// <summary>
        /// Delegate with the same signature as AppendRichbox_COM, so the method can hand itself to
        /// Control.Invoke.
        /// </summary>
        public delegate void AppendRich(object text);
        /// <summary>
        /// Appends text to RT from any thread. When called off RT's UI thread, it runs itself again
        /// through Invoke, which blocks the caller until the UI thread has taken the else branch.
        /// Empty text is ignored, and a null argument throws when ToString is called on it.
        /// </summary>
        public static void AppendRichbox_COM(Object text)
        {
            if (RT.InvokeRequired)
            {
                AppendRich asyncWork = new AppendRich(AppendRichbox_COM);
                RT.Invoke(asyncWork, new Object[] { text });
            }
            else
            {
                if (string.IsNullOrEmpty(text.ToString()))
                    return;
                RT.AppendText(text.ToString());
                // Scrolls the box to the caret after appending new text.
                RT.ScrollToCaret();
            }
        }
        #endregion


        /// <summary>
        /// Always returns "", so every log line that appends it gets nothing added.
        /// </summary>
        private static string 返回当前日期时间()
        {
            return "";
        }
    }
}
