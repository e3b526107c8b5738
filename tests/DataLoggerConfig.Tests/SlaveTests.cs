/*
 * Drives the slave list (f.dgv_从机) and its register list (f.dgv_从机参数) through the frmConfig
 * dialog. Slaves.Add and Slaves.Select set up the state, Dialogs.On handles the dialog as it
 * opens, and Slaves.Column reads one column as strings. In the register grid, each slave takes as
 * many consecutive rows as it has registers. Its serial number appears only on the first of those
 * rows, and the start addresses count up by one from the slave's start address. Edits, deletes and
 * selection highlighting must keep these blocks in step with the slave rows.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace 数据记录仪配置工具.Tests
{
    public class SlaveTests
    {
        [Fact]
        public void Add_opens_the_dialog_with_the_next_number_and_defaults_and_adds_the_rows()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    Slaves.Add(f);
                    string[] seen = null;
                    // The second Add captures the dialog's defaults: the next address "02", start
                    // 3000, 3 registers, function "03", timeout 1000, and three register rows
                    // already present.
                    Slaves.Add(f, c => seen = new[] { c.cmb从机地址.Text, c.txt起始地址.Text, c.cmb寄存器数量.Text, c.cmb功能码.Text, c.cmb读取设备超时时间.Text, c.dgv_从机参数.Rows.Count.ToString() });
                    Assert.Equal(new[] { "02", "3000", "3", "03", "1000", "3" }, seen);
                    Assert.Equal(new[] { "1", "2" }, Slaves.Column(f.dgv_从机, "dgv_序号"));
                    Assert.Equal(new[] { "01", "02" }, Slaves.Column(f.dgv_从机, "dgv_从机地址"));
                    Assert.Equal(new[] { "3000", "3000" }, Slaves.Column(f.dgv_从机, "dgv_起始地址"));
                    // Two slaves of 3 registers give 6 register rows, with serials "1" and "2" at
                    // rows 0 and 3 and blanks elsewhere.
                    Assert.Equal(new[] { "1", "", "", "2", "", "" }, Slaves.Column(f.dgv_从机参数, "dgv_序号_从机参数"));
                    Assert.Equal(new[] { "3000", "3001", "3002", "3000", "3001", "3002" }, Slaves.Column(f.dgv_从机参数, "dgv_起始地址_从机参数"));
                    Assert.Equal("16位无符号", f.dgv_从机参数.Rows[0].Cells["dgv_数据类型_从机参数"].Value);
                });
            }
        }

        [Fact]
        public void Add_is_refused_past_ten_slaves_and_a_closed_dialog_adds_nothing()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    // Closing the dialog without confirming leaves the slave grid empty.
                    using (new Dialogs().On<frmConfig>(c => c.Close())) Ui.Click(f, "btn新增从机_Click");
                    Assert.Equal(0, f.dgv_从机.Rows.Count);
                    // Ten one-register slaves fill the list; the last one is numbered "10".
                    for (int i = 0; i < 10; i++) Slaves.Add(f, c => c.cmb寄存器数量.Text = "1");
                    Assert.Equal("10", f.dgv_从机.Rows[9].Cells["dgv_序号"].Value);
                    // Slaves.Add returns its Dialogs, so an eleventh add can be seen to raise
                    // "Error" and leave 10 rows.
                    var d = Slaves.Add(f);
                    Assert.Equal(new[] { "Error" }, d.Captions);
                    Assert.Equal(10, f.dgv_从机.Rows.Count);
                });
            }
        }

        [Fact]
        public void Edit_rewrites_the_slave_and_its_registers_with_more_or_fewer_rows()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    Slaves.Add(f);
                    Slaves.Add(f, c => c.cmb从机地址.Text = "07");
                    Slaves.Select(f, 0);
                    string button = null;
                    using (new Dialogs().On<frmConfig>(c =>
                    {
                        // The dialog's confirm button reads "确认" when it is opened for an edit.
                        button = c.btn新增修改从机.Text;
                        c.cmb寄存器数量.Text = "5";
                        c.dgv_从机参数.Rows[0].Cells["dgv_数据类型_从机参数"].Value = "32位浮点数";
                        c.txt起始地址.Text = "100";
                        c.btn新增修改从机.PerformClick();
                    })) Ui.Click(f, "btn修改从机_Click");
                    Assert.Equal("确认", button);
                    Assert.Equal(new[] { "5", "3" }, Slaves.Column(f.dgv_从机, "dgv_寄存器数量"));
                    // Growing slave 1 from 3 to 5 registers inserts rows ahead of slave 2's block:
                    // 5 + 3 = 8 rows, with serial "2" moving to row 5.
                    Assert.Equal(new[] { "1", "", "", "", "", "2", "", "" }, Slaves.Column(f.dgv_从机参数, "dgv_序号_从机参数"));
                    // The new start address 100 renumbers only the edited block (100–104); slave 2
                    // keeps 3000–3002.
                    Assert.Equal(new[] { "100", "101", "102", "103", "104", "3000", "3001", "3002" }, Slaves.Column(f.dgv_从机参数, "dgv_起始地址_从机参数"));
                    // A 32-bit float in row 0 shows "---" in the row after it; row 2 keeps the
                    // default type.
                    Assert.Equal(new[] { "32位浮点数", "---", "16位无符号" }, Slaves.Column(f.dgv_从机参数, "dgv_数据类型_从机参数").Take(3));

                    Slaves.Select(f, 1);
                    using (new Dialogs().On<frmConfig>(c => { c.cmb寄存器数量.Text = "1"; c.btn新增修改从机.PerformClick(); })) Ui.Click(f, "btn修改从机_Click");
                    // Shrinking slave 2 from 3 registers to 1 leaves 5 + 1 = 6 rows, and its
                    // address "07" survives the edit.
                    Assert.Equal(6, f.dgv_从机参数.Rows.Count);
                    Assert.Equal("07", f.dgv_从机.Rows[1].Cells["dgv_从机地址"].Value);
                });
            }
        }

        [Fact]
        public void A_one_register_slave_followed_by_another_is_found_and_edited()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    Slaves.Add(f, c => c.cmb寄存器数量.Text = "1");
                    Slaves.Add(f);
                    Slaves.Select(f, 0);
                    using (var d = new Dialogs().On<frmConfig>(c => { c.cmb寄存器数量.Text = "2"; c.btn新增修改从机.PerformClick(); }))
                    {
                        Ui.Click(f, "btn修改从机_Click");
                        // A slave with one register, directly followed by another slave, must be
                        // found and edited without any dialog appearing.
                        Assert.Empty(d.Captions);
                    }
                    // After the edit the blocks are 2 and 3 rows long, with serials at rows 0 and
                    // 2.
                    Assert.Equal(new[] { "1", "", "2", "", "" }, Slaves.Column(f.dgv_从机参数, "dgv_序号_从机参数"));
                });
            }
        }

        [Fact]
        public void Delete_renumbers_the_rest_and_delete_all_empties_both_grids()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    Slaves.Add(f);
                    Slaves.Add(f, c => c.cmb寄存器数量.Text = "2");
                    Slaves.Add(f);
                    Slaves.Select(f, 0);
                    // "Yes" answers the 询问 confirmation and "OK" dismisses the Success notice that
                    // follows.
                    using (var d = new Dialogs("Yes", "OK")) { Ui.Click(f, "btn删除从机_Click"); Assert.Equal(new[] { "询问", "Success" }, d.Captions); }
                    Assert.Equal(new[] { "1", "2" }, Slaves.Column(f.dgv_从机, "dgv_序号"));
                    // Removing the first slave renumbers the rest but keeps their addresses.
                    Assert.Equal(new[] { "02", "03" }, Slaves.Column(f.dgv_从机, "dgv_从机地址"));
                    // Only the deleted slave's 3 register rows go; the 2- and 3-row blocks remain.
                    Assert.Equal(new[] { "1", "", "2", "", "" }, Slaves.Column(f.dgv_从机参数, "dgv_序号_从机参数"));

                    // Answering "No" to the menu's delete-all leaves both slaves in place.
                    using (new Dialogs("No")) Ui.Click(f, "全部删除ToolStripMenuItem_Click");
                    Assert.Equal(2, f.dgv_从机.Rows.Count);
                    using (new Dialogs("Yes")) Ui.Click(f, "btn全部删除_Click");
                    Assert.Equal(0, f.dgv_从机.Rows.Count + f.dgv_从机参数.Rows.Count);
                });
            }
        }

        [Fact]
        public void Clicking_a_slave_paints_its_registers_and_cancel_selection_clears_them()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    Slaves.Add(f);
                    Slaves.Add(f, c => c.cmb寄存器数量.Text = "2");
                    Slaves.Select(f, 1);
                    Rectangle r = f.dgv_从机.GetRowDisplayRectangle(1, true);
                    // The click lands 5 and 3 pixels inside row 1's displayed rectangle, so it
                    // hits that row rather than an edge.
                    Ui.Call(f, "dgv_从机_MouseClick", f.dgv_从机, new MouseEventArgs(MouseButtons.Left, 1, r.X + 5, r.Y + 3, 0));
                    // Slave 2 owns register rows 3 and 4 (after slave 1's three), and only those
                    // turn LightBlue.
                    Assert.Equal(new[] { false, false, false, true, true }, f.dgv_从机参数.Rows.Cast<DataGridViewRow>().Select(x => x.DefaultCellStyle.BackColor == Color.LightBlue));
                    Slaves.Select(f, 0);
                    // A KeyUp after changing the selection moves the highlight to slave 1's block.
                    Ui.Call(f, "dgv_从机_KeyUp", f.dgv_从机, new KeyEventArgs(Keys.Up));
                    Assert.Equal(new[] { true, true, true, false, false }, f.dgv_从机参数.Rows.Cast<DataGridViewRow>().Select(x => x.DefaultCellStyle.BackColor == Color.LightBlue));
                    Ui.Click(f, "取消选择ToolStripMenuItem1_Click");
                    Assert.DoesNotContain(f.dgv_从机参数.Rows.Cast<DataGridViewRow>(), x => x.DefaultCellStyle.BackColor == Color.LightBlue);
                });
            }
        }
    }
}
