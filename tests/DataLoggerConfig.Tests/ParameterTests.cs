/*
 * Exercises the system-parameter grid of frmMain: what typed values each row's combo cell accepts,
 * that every offered choice passes f.判断数据源, that one file-mode choice clears its cell and raises a
 * dialog, and that the context menu clears the selection and blanks values. Each test builds a
 * MainWindow, takes its Form and runs the grid work inside Ui.Run. Cell and Kept reach the value
 * column by its name, "dgv_值_系统参数", rather than by index.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace 数据记录仪配置工具.Tests
{
    public class ParameterTests
    {
        /// <summary>
        /// Casts the value cell of the given row to a combo cell, so callers can read its Items
        /// list as well as its Value.
        /// </summary>
        static DataGridViewComboBoxCell Cell(frmMain f, int row)
        {
            return (DataGridViewComboBoxCell)f.dgv_系统参数.Rows[row].Cells["dgv_值_系统参数"];
        }

        /// <summary>A typed value stays when the cell's rules take it into its choices.</summary>
        static bool Kept(frmMain f, int row, string typed)
        {
            Cell(f, row).Value = typed;
            object shown = Cell(f, row).FormattedValue;
            // The answer depends only on whether the typed text ended up among the cell's Items
            // after being assigned as Value, not on what Value holds afterwards.
            return Cell(f, row).Items.Contains(typed);
        }

        [Fact]
        public void Typed_values_are_kept_by_the_rules_of_their_row()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    // Row 0 takes "250000" but not "1000000", nor "96OO", which has letters O
                    // where digits would be.
                    Assert.True(Kept(f, 0, "250000"));
                    Assert.False(Kept(f, 0, "1000000"));
                    Assert.False(Kept(f, 0, "96OO"));
                    // Row 4 takes "500" but not the non-digit "五百". Row 5 takes "Log_A-1" but not
                    // "log 1". Row 6 takes "1500" but not "999". Row 1 refuses "3".
                    Assert.True(Kept(f, 4, "500"));
                    Assert.False(Kept(f, 4, "五百"));
                    Assert.True(Kept(f, 5, "Log_A-1"));
                    Assert.False(Kept(f, 5, "log 1"));
                    Assert.True(Kept(f, 6, "1500"));
                    Assert.False(Kept(f, 6, "999"));
                    Assert.False(Kept(f, 1, "3"));
                });
            }
        }

        [Fact]
        public void Every_offered_choice_passes_the_save_rules()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    // Column 0 of each row holds the text passed to 判断数据源 as its first argument.
                    // The failing choice is given as the assertion message, so a failure names it.
                    foreach (int row in new[] { 1, 2, 3, 4, 7, 8 })
                        foreach (string choice in Cell(f, row).Items)
                            Assert.True(f.判断数据源(f.dgv_系统参数.Rows[row].Cells[0].Value.ToString(), choice), choice);
                });
            }
        }

        [Fact]
        public void Choosing_a_record_count_file_mode_clears_the_cell_and_asks_for_the_count()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    f.dgv_系统参数.Focus();
                    f.dgv_系统参数.CurrentCell = Cell(f, 4);
                    // Focus and CurrentCell must be set before BeginEdit, or there is no
                    // EditingControl to cast to ComboBox.
                    Assert.True(f.dgv_系统参数.BeginEdit(true));
                    var box = (ComboBox)f.dgv_系统参数.EditingControl;
                    using (var d = new Dialogs())
                    {
                        // The selection is made inside the Dialogs scope, so the dialog it raises
                        // is recorded there and not left open.
                        box.SelectedItem = "指定条数自动新建文件";
                        Assert.Equal(new[] { "提示" }, d.Captions);
                    }
                    // After the dialog, the cell holds an empty string, not the chosen mode.
                    Assert.Equal("", Cell(f, 4).Value);
                });
            }
        }

        [Fact]
        public void Context_menu_blanks_every_value_and_clears_the_selection()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    f.dgv_系统参数.Rows[2].Selected = true;
                    // Selecting row 2 first gives 取消选择 something to clear.
                    Ui.Click(f, "取消选择ToolStripMenuItem_Click");
                    Assert.Empty(f.dgv_系统参数.SelectedRows);
                    Ui.Click(f, "删除系统参数值ToolStripMenuItem_Click");
                    // Every row's column 1 must end up as "", the same blank the record-count test
                    // expects.
                    Assert.All(f.dgv_系统参数.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("", r.Cells[1].Value));
                });
            }
        }
    }
}
