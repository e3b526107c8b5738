/*
 * Drives the slave dialog through Slaves.Add on a main form that already holds three 40-register
 * slaves, so only 8 of the 128 parameter rows are left. Inside the dialog it checks that a
 * register count that would pass the limit is refused, that wide data types take over the rows
 * they span and give them back, and that confirming with bad values is refused. Afterwards it
 * checks what reached the main parameter grid.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace 数据记录仪配置工具.Tests
{
    public class ConfigDialogTests
    {
        /// <summary>
        /// Reads the data-type column of the dialog's own parameter grid, one string per row.
        /// </summary>
        static string[] Types(frmConfig c)
        {
            return Slaves.Column(c.dgv_从机参数, "dgv_数据类型_从机参数");
        }

        [Fact]
        public void Dialog_keeps_wide_types_in_their_rows_the_128_limit_and_checks_before_confirming()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    for (int i = 0; i < 3; i++) Slaves.Add(f, c => c.cmb寄存器数量.Text = "40");
                    bool covered = false; string[] types = null, restored = null; int rows = 0;
                    var d = Slaves.Add(f, c =>
                    {
                        // 120 rows are already taken, so 9 more would pass 128 and the grid is
                        // expected to stay at 3 rows.
                        c.cmb寄存器数量.Text = "9";
                        rows = c.dgv_从机参数.Rows.Count;
                        c.cmb寄存器数量.Text = "8";
                        // A 64-bit type on row 1 spans four registers, rows 1 to 4, so rows 2 to 4
                        // are expected to show "---" and row 4 to turn read-only.
                        c.dgv_从机参数.Rows[1].Cells["dgv_数据类型_从机参数"].Value = "64位双精度";
                        types = Types(c);
                        covered = c.dgv_从机参数.Rows[4].ReadOnly && (string)c.dgv_从机参数.Rows[4].Cells["dgv_数据后缀_从机参数"].Value == "---";
                        // Going back to a 16-bit type frees rows 2 to 4, which return to 16位无符号.
                        c.dgv_从机参数.Rows[1].Cells["dgv_数据类型_从机参数"].Value = "16位有符号";
                        restored = Types(c);
                        // Row 6 of 8 cannot hold a 64-bit type, which would need rows 6 to 9; the
                        // hex-style function code and the "1s" timeout below are refused as well.
                        c.dgv_从机参数.Rows[6].Cells["dgv_数据类型_从机参数"].Value = "64位无符号";
                        c.btn新增修改从机.PerformClick();
                        c.dgv_从机参数.Rows[6].Cells["dgv_数据类型_从机参数"].Value = "32位有符号";
                        c.cmb功能码.Text = "0x3";
                        c.btn新增修改从机.PerformClick();
                        c.cmb功能码.Text = "03";
                        c.cmb读取设备超时时间.Text = "1s";
                        c.btn新增修改从机.PerformClick();
                        c.cmb读取设备超时时间.Text = "1000";
                    });
                    Assert.Equal(3, rows);
                    Assert.Equal(new[] { "16位无符号", "64位双精度", "---", "---", "---", "16位无符号", "16位无符号", "16位无符号" }, types);
                    Assert.True(covered);
                    Assert.Equal(Enumerable.Repeat("16位无符号", 8).Select((x, i) => i == 1 ? "16位有符号" : x), restored);
                    Assert.Equal(new[] { "Error", "Error", "Error", "Error" }, d.Captions);
                    // 120 + 8 = 128, and rows 126 and 127 are the new slave's rows 6 and 7, where
                    // the 32-bit type covers the last row.
                    Assert.Equal(128, f.dgv_从机参数.Rows.Count);
                    Assert.Equal(new[] { "32位有符号", "---" }, Slaves.Column(f.dgv_从机参数, "dgv_数据类型_从机参数").Skip(126));
                });
            }
        }
    }
}
