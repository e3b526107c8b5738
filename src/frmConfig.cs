/*
 * Edits one slave as a grid with one row per register, holding that register's address and format
 * settings. A 32- or 64-bit type in one row also covers the rows after it. 整理占用行 marks those rows
 * "---" and read-only whenever a data type changes or the row count changes. Edits to the start
 * address and register count change the grid only after the form is visible. Filling the controls
 * before Show therefore does not trigger them. 确认 validates the values, copies every row into
 * fmMain.s单个从机 and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace 数据记录仪配置工具
{
    /// <summary>
    /// 新增/修改从机: one slave's common values and one row per register. frmMain fills it and
    /// reads fmMain.s单个从机 after it closes; 是否取消 stays true unless 确认/新增 accepted it.
    /// </summary>
    public partial class frmConfig : Form
    {
        /// <summary>
        /// Must be set before 确认 is clicked; if it is null, the resulting exception is caught and
        /// shown as a message.
        /// </summary>
        public frmMain fmMain;//调用父窗口的参数
        /// <summary>
        /// 其他从机已经占用的寄存器数量; together with this slave's rows at most 128.
        /// </summary>
        public int i已经存在的寄存器数量 = 0;

        /// <summary>
        /// Guards against re-entry: 整理占用行 writes cells, and a write to the data type column raises
        /// CellValueChanged, which calls it again.
        /// </summary>
        bool b整理中 = false;

        public frmConfig()
        {
            InitializeComponent();
            // The empty handler stops the grid's default error dialog, for example when a combo
            // cell holds a value not in its Items.
            dgv_从机参数.DataError += new DataGridViewDataErrorEventHandler(delegate(object sender, DataGridViewDataErrorEventArgs e) { });
            for (int i = 1; i <= 247; i++)
            {
                // Gives "01" to "09", then "10" to "247"; PadLeft leaves three-digit values
                // unchanged.
                cmb从机地址.Items.Add(i.ToString().PadLeft(2, '0'));
            }
            for (int i = 1; i <= 128; i++)
            {
                cmb寄存器数量.Items.Add(i.ToString());
            }
        }

        private void frmConfig_Load(object sender, EventArgs e)
        {
            // Marks covered rows for whatever rows the caller filled in before the form was shown.
            整理占用行();
        }

        /// <summary>
        /// 新增从机: one row per register, 序号 in the first row only, addresses counting up.
        /// </summary>
        public void 新增从机详细参数(string 序号, string 起始地址, int 寄存器数量)
        {
            // Row i gets 起始地址 + i, so "100" with 3 registers gives 100, 101, 102. int.Parse throws
            // if 起始地址 is not a number.
            dgv_从机参数.Rows.Clear();
            for (int i = 0; i < 寄存器数量; i++)
            {
                int row = dgv_从机参数.Rows.Add();
                dgv_从机参数.Rows[row].Cells["dgv_序号_从机参数"].Value = (i == 0) ? 序号 : "";
                dgv_从机参数.Rows[row].Cells["dgv_起始地址_从机参数"].Value = (int.Parse(起始地址) + i).ToString();
                设为默认行(row);
            }
        }

        void 设为默认行(int row)
        {
            dgv_从机参数.Rows[row].Cells["dgv_数据类型_从机参数"].Value = "16位无符号";
            dgv_从机参数.Rows[row].Cells["dgv_数据列名称_从机参数"].Value = "数据" + (row + 1).ToString();
            dgv_从机参数.Rows[row].Cells["dgv_数据大小端_从机参数"].Value = "大端";
            dgv_从机参数.Rows[row].Cells["dgv_高低字节交换_从机参数"].Value = "不交换";
            dgv_从机参数.Rows[row].Cells["dgv_记录格式_从机参数"].Value = "10进制";
            dgv_从机参数.Rows[row].Cells["dgv_小数位数_从机参数"].Value = "0";
            dgv_从机参数.Rows[row].Cells["dgv_数据格式化宽度_从机参数"].Value = "0";
            dgv_从机参数.Rows[row].Cells["dgv_数据前缀_从机参数"].Value = "";
            dgv_从机参数.Rows[row].Cells["dgv_数据后缀_从机参数"].Value = "";
            // Clears ReadOnly because a row that was covered earlier was left read-only.
            dgv_从机参数.Rows[row].ReadOnly = false;
        }

        /// <summary>
        /// A 32-bit type takes its row and the next one, a 64-bit type its row and the next three.
        /// </summary>
        static int 占用行数(string 数据类型)
        {
            // Matches on the prefix only: "32位浮点数" gives 2, "64位双精度" gives 4, and 16-bit types or
            // "---" give 1.
            if (数据类型.StartsWith("32位")) return 2;
            if (数据类型.StartsWith("64位")) return 4;
            return 1;
        }

        string 单元格(int row, string 列名)
        {
            // An empty (null) cell reads as "".
            return (dgv_从机参数.Rows[row].Cells[列名].Value ?? "").ToString().Trim();
        }

        /// <summary>
        /// The rows a wide type covers read "---" in every column but 序号 and 起始地址; rows no longer
        /// covered get the defaults back.
        /// </summary>
        void 整理占用行()
        {
            if (b整理中) return;
            b整理中 = true;
            try
            {
                int 占用 = 0;
                for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                {
                    if (占用 > 0)
                    {
                        // Starts at column 2 so 序号 and 起始地址 keep their values.
                        for (int j = 2; j < dgv_从机参数.Columns.Count; j++)
                        {
                            dgv_从机参数.Rows[i].Cells[j].Value = "---";
                        }
                        dgv_从机参数.Rows[i].ReadOnly = true;
                        占用--;
                        continue;
                    }
                    // A row still showing "---" that is no longer covered gets the defaults back,
                    // including a new name taken from its row index.
                    if (单元格(i, "dgv_数据类型_从机参数") == "---")
                    {
                        设为默认行(i);
                    }
                    dgv_从机参数.Rows[i].ReadOnly = false;
                    // Example: row 0 set to "32位无符号" gives 占用 = 1, so row 1 is marked. Switching
                    // row 0 back to a 16-bit type frees row 1, which is then reset. Covering stops
                    // at the last row; 确认 reports a type that runs past the end.
                    占用 = 占用行数(单元格(i, "dgv_数据类型_从机参数")) - 1;
                }
            }
            finally
            {
                b整理中 = false;
            }
        }

        private void dgv_从机参数_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a combo choice at once so CellValueChanged fires on selection rather than
            // when the cell is left.
            if (dgv_从机参数.IsCurrentCellDirty && dgv_从机参数.CurrentCell is DataGridViewComboBoxCell)
            {
                dgv_从机参数.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dgv_从机参数_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 means the header; only data type changes need the rows re-marked.
            if (e.RowIndex >= 0 && dgv_从机参数.Columns[e.ColumnIndex].Name == "dgv_数据类型_从机参数")
            {
                整理占用行();
            }
        }

        /// <summary>
        /// 变更起始地址后重新编排每行的起始地址.
        /// </summary>
        private void txt起始地址_TextChanged(object sender, EventArgs e)
        {
            // Acts only when csInit.IsDigital accepts the trimmed text; for example, 200 renumbers
            // the rows 200, 201, 202.
            if (!this.Visible || !csInit.IsDigital(txt起始地址.Text.Trim())) return;
            for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
            {
                dgv_从机参数.Rows[i].Cells["dgv_起始地址_从机参数"].Value = (int.Parse(txt起始地址.Text.Trim()) + i).ToString();
            }
        }

        /// <summary>
        /// 变更寄存器数量后在末尾增加或删除行, 所有从机合计不能超过128个寄存器.
        /// </summary>
        private void cmb寄存器数量_TextChanged(object sender, EventArgs e)
        {
            if (!this.Visible || !csInit.IsDigital(cmb寄存器数量.Text.Trim())) return;
            int 数量 = int.Parse(cmb寄存器数量.Text.Trim());
            if (数量 < 1 || 数量 == dgv_从机参数.Rows.Count) return;
            // Example: other slaves use 120 and the user asks for 10, giving 130 > 128. The text
            // is reset to the current row count, which re-enters this handler and stops at the
            // equal-count check.
            if (数量 + i已经存在的寄存器数量 > 128)
            {
                MessageBox.Show("所有从机的寄存器总数量不能超过128个,其他从机已经占用: " + i已经存在的寄存器数量 + "个.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                cmb寄存器数量.Text = dgv_从机参数.Rows.Count.ToString();
                return;
            }
            while (dgv_从机参数.Rows.Count > 数量)
            {
                // Rows are removed from the end, so the last registers' settings are dropped.
                dgv_从机参数.Rows.RemoveAt(dgv_从机参数.Rows.Count - 1);
            }
            while (dgv_从机参数.Rows.Count < 数量)
            {
                int row = dgv_从机参数.Rows.Add();
                dgv_从机参数.Rows[row].Cells["dgv_序号_从机参数"].Value = "";
                // Each added row's address is one more than the row above it.
                dgv_从机参数.Rows[row].Cells["dgv_起始地址_从机参数"].Value = (int.Parse(单元格(row - 1, "dgv_起始地址_从机参数")) + 1).ToString();
                设为默认行(row);
            }
            // Re-marks the rows so that rows added after a wide type become covered.
            整理占用行();
        }

        /// <summary>
        /// 确认: checks the values, then hands them to fmMain.s单个从机.
        /// </summary>
        private void btn新增修改从机_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a text cell that is still being edited so its value is read below.
                dgv_从机参数.EndEdit();
                string 错误 = "";
                if (!csInit.IsDigital(cmb从机地址.Text.Trim())) 错误 = "从机地址必须为整数: " + cmb从机地址.Text;
                else if (!csInit.IsDigital(txt起始地址.Text.Trim())) 错误 = "起始地址必须为整数: " + txt起始地址.Text;
                else if (!csInit.IsDigital(cmb寄存器数量.Text.Trim()) || dgv_从机参数.Rows.Count < 1) 错误 = "寄存器数量必须为大于0的整数: " + cmb寄存器数量.Text;
                else if (!csInit.IsHex(cmb功能码.Text.Trim())) 错误 = "功能码必须为16进制: " + cmb功能码.Text;
                else if (!csInit.IsDigital(cmb读取设备超时时间.Text.Trim())) 错误 = "读取设备超时时间必须为整数: " + cmb读取设备超时时间.Text;
                // Only a row that starts a type is checked; rows it covers are skipped. With 3
                // rows and "64位有符号" in row index 1, 1 + 3 >= 3 reports that it needs 4 registers.
                // The loop stops at the first error.
                for (int i = 0, 占用 = 0; 错误 == "" && i < dgv_从机参数.Rows.Count; i++)
                {
                    if (占用 > 0) { 占用--; continue; }
                    string 数据类型 = 单元格(i, "dgv_数据类型_从机参数");
                    占用 = 占用行数(数据类型) - 1;
                    if (数据类型 == "" || 数据类型 == "---") 错误 = "第" + (i + 1) + "行的数据类型不能为空.";
                    else if (i + 占用 >= dgv_从机参数.Rows.Count) 错误 = "第" + (i + 1) + "行的数据类型: " + 数据类型 + ",需要占用" + (占用 + 1) + "个寄存器,超出寄存器数量.";
                }
                if (错误 != "")
                {
                    MessageBox.Show(错误, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                fmMain.s单个从机.从机地址 = cmb从机地址.Text.Trim();
                fmMain.s单个从机.起始地址 = txt起始地址.Text.Trim();
                // Taken from the grid's row count, which can differ from the combo text.
                fmMain.s单个从机.寄存器数量 = dgv_从机参数.Rows.Count.ToString();
                fmMain.s单个从机.功能码 = cmb功能码.Text.Trim();
                fmMain.s单个从机.读取设备超时时间 = cmb读取设备超时时间.Text.Trim();
                // Every grid row is copied, including covered rows whose cells read "---".
                fmMain.s单个从机.all从机参数.Clear();
                for (int i = 0; i < dgv_从机参数.Rows.Count; i++)
                {
                    fmMain.s单个从机.all从机参数.Add(new 单个从机详细参数(单元格(i, "dgv_起始地址_从机参数"), 单元格(i, "dgv_数据类型_从机参数"),
                        单元格(i, "dgv_数据列名称_从机参数"), 单元格(i, "dgv_数据大小端_从机参数"), 单元格(i, "dgv_高低字节交换_从机参数"),
                        单元格(i, "dgv_记录格式_从机参数"), 单元格(i, "dgv_小数位数_从机参数"), 单元格(i, "dgv_数据格式化宽度_从机参数"),
                        单元格(i, "dgv_数据前缀_从机参数"), 单元格(i, "dgv_数据后缀_从机参数")));
                }
                // Set only after every value has been copied.
                fmMain.s单个从机.是否取消 = false;
                this.Close();
            }
            catch (Exception ex)
            {
                // Exceptions such as int.Parse failures are shown as a message, and the form stays
                // open.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
