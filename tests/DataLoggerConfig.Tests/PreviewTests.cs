/*
 * Checks the preview grid in two places: the frmPreview dialog opened from the slave menus, and
 * f.dgw预览 filled from a saved parameter file. Both tests start from FileTests.TwoSlaves, then
 * compare column headers, row counts and sample cell formats. The second test saves with 存储界面参数到文件
 * and reads the file back with 读取参数文件到预览界面_主机操作, which must happen in that order. It then toggles
 * the slave checkboxes to drive which columns are visible.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace 数据记录仪配置工具.Tests
{
    public class PreviewTests
    {
        /// <summary>
        /// Reads headers in Columns index order, which is the order the assertions list them in.
        /// </summary>
        static string[] Headers(DataGridView g)
        {
            return g.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray();
        }

        [Fact]
        public void Preview_of_one_slave_and_of_all_shows_a_time_column_and_one_per_named_register()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    FileTests.TwoSlaves(f);
                    string[] one = null, all = null; string sample = null, suffixed = null; int rows = 0;
                    Slaves.Select(f, 0);
                    // The handler runs while the frmPreview dialog is shown, so every value read
                    // from its grid is copied into locals before the dialog goes away.
                    using (new Dialogs().On<frmPreview>(p =>
                    {
                        one = Headers(p.dgw预览); rows = p.dgw预览.Rows.Count;
                        sample = p.dgw预览.Rows[5].Cells[1].Value.ToString(); suffixed = p.dgw预览.Rows[5].Cells[2].Value.ToString();
                    })) Ui.Click(f, "预览从机ToolStripMenuItem_Click");
                    // One slave gives a time column plus two more; the preview has 22 rows.
                    Assert.Equal(new[] { "时间", "温度", "数据3" }, one);
                    Assert.Equal(22, rows);
                    // Row 5 is sampled: column 1 reads like "T=23.45" and column 2 like "230V" or
                    // "12.5V", with two or three whole digits.
                    Assert.Matches(new Regex(@"^T=\d{2}\.\d{2}$"), sample);
                    Assert.Matches(new Regex(@"^\d{2,3}(\.\d+)?V$"), suffixed);

                    using (new Dialogs().On<frmPreview>(p => all = Headers(p.dgw预览))) Ui.Click(f, "预览全部从机ToolStripMenuItem_Click");
                    // The all-slaves preview keeps the first slave's columns in front, followed by
                    // the second slave's.
                    Assert.Equal(new[] { "时间", "温度", "数据3", "数据1", "数据2" }, all);

                    f.dgv_从机.ClearSelection();
                    // With no slave selected, the same menu item raises a dialog captioned "Error"
                    // and not a preview.
                    using (var d = new Dialogs()) { Ui.Click(f, "预览从机ToolStripMenuItem_Click"); Assert.Equal(new[] { "Error" }, d.Captions); }
                });
            }
        }

        [Fact]
        public void Loaded_file_preview_hides_and_shows_each_slave_and_clears()
        {
            string file = Files.Temp("preview.jm342dat");
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    FileTests.TwoSlaves(f);
                    // The save runs inside a Dialogs scope, so any dialog it raises is handled
                    // there and does not stop the test.
                    using (new Dialogs()) Assert.True(cls_JSS.存储界面参数到文件(file));
                    // Checks every checkbox that shares chk_1's parent, so the load starts with
                    // all slaves visible.
                    foreach (CheckBox c in f.chk_1.Parent.Controls.OfType<CheckBox>()) c.Checked = true;
                    Assert.True(cls_JSS.读取参数文件到预览界面_主机操作(file));
                    Assert.Equal(new[] { "时间", "温度", "数据3", "数据1", "数据2" }, Headers(f.dgw预览));
                    Assert.Equal(22, f.dgw预览.Rows.Count);

                    f.chk_2.Checked = false;
                    // Unchecking chk_2 hides the last two columns, the second slave's, and leaves
                    // the time column and the first slave's columns shown.
                    Assert.Equal(new[] { true, true, true, false, false }, f.dgw预览.Columns.Cast<DataGridViewColumn>().Select(c => c.Visible));
                    f.chk显示全部.Checked = false;
                    // With chk显示全部 off, only the time column stays visible, even though chk_1 is
                    // still checked.
                    Assert.Equal(new[] { true, false, false, false, false }, f.dgw预览.Columns.Cast<DataGridViewColumn>().Select(c => c.Visible));
                    f.chk显示全部.Checked = true;
                    Assert.All(f.dgw预览.Columns.Cast<DataGridViewColumn>(), c => Assert.True(c.Visible));

                    Ui.Click(f, "btn清空_下载配置参数_Click");
                    // Clearing removes every preview column and also unchecks chk_1.
                    Assert.Empty(f.dgw预览.Columns);
                    Assert.False(f.chk_1.Checked);
                });
            }
        }
    }
}
