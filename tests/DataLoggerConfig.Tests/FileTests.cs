/*
 * Saves and loads configuration files through cls_JSS and calls the form's private rule check
 * 检查存档的参数是否符合规则 by name. TwoSlaves builds the fixture these tests share with DeviceTests. The
 * tests cover a full round trip, each save rule in turn, a save that stops before writing, and
 * loads of a missing or an empty file. Every failure is expected to show a single Error caption.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace 数据记录仪配置工具.Tests
{
    public class FileTests
    {
        /// <summary>Two slaves: the first with a float over two rows and a prefix, the second named per row.</summary>
        internal static void TwoSlaves(frmMain f)
        {
            // The float on row 0 spans rows 0 and 1, so the suffix goes on row 2, past the float.
            Slaves.Add(f, c =>
            {
                c.dgv_从机参数.Rows[0].Cells["dgv_数据类型_从机参数"].Value = "32位浮点数";
                Slaves.SetCell(c, 0, "dgv_数据列名称_从机参数", "温度");
                Slaves.SetCell(c, 0, "dgv_小数位数_从机参数", "2");
                Slaves.SetCell(c, 0, "dgv_数据前缀_从机参数", "T=");
                Slaves.SetCell(c, 2, "dgv_数据后缀_从机参数", "V");
            });
            // Second slave: address 12, start address 40, two registers, function code 04.
            Slaves.Add(f, c => { c.cmb从机地址.Text = "12"; c.txt起始地址.Text = "40"; c.cmb寄存器数量.Text = "2"; c.cmb功能码.Text = "04"; });
        }

        static bool Check(frmMain f, Dialogs d)
        {
            // The Dialogs instance is disposed when the check returns, pass or fail.
            using (d) return (bool)Ui.Call(f, "检查存档的参数是否符合规则");
        }

        [Fact]
        public void Save_then_load_gives_back_the_same_grids()
        {
            string file = Files.Temp("roundtrip.jm342dat");
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    TwoSlaves(f);
                    f.dgv_系统参数.Rows[2].Cells[1].Value = "奇校验";
                    f.dgv_系统参数.Rows[5].Cells[1].Value = "LOG";
                    var d = new Dialogs();
                    // The check passes first, so the save below runs on valid grids.
                    Assert.True(Check(f, d));
                    string[][] before = Slaves.Grids(f);
                    using (d = new Dialogs()) Assert.True(cls_JSS.存储界面参数到文件(file));
                    Assert.Equal(new[] { "Success" }, d.Captions);
                    // The saved text holds each value under its key in JSON form.
                    Assert.Contains("\"校验方式\":\"奇校验\"", File.ReadAllText(file));

                    // Emptying the grids means the comparison sees only what the load restored.
                    using (new Dialogs("Yes")) Ui.Click(f, "btn全部删除_Click");
                    Ui.Click(f, "删除系统参数值ToolStripMenuItem_Click");
                    Assert.True(cls_JSS.读取参数文件到界面(file));
                    Assert.Equal(before, Slaves.Grids(f));
                });
            }
        }

        [Fact]
        public void Save_rules_refuse_no_slave_a_number_gap_a_short_interval_and_a_bad_baud_rate()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    var d = new Dialogs();
                    // An empty form has no slave and is refused.
                    Assert.False(Check(f, d));
                    Assert.Equal(new[] { "Error" }, d.Captions);

                    TwoSlaves(f);
                    // Slave numbers must run without gaps: 1 followed by 3 is refused.
                    f.dgv_从机.Rows[1].Cells["dgv_序号"].Value = "3";
                    Assert.False(Check(f, new Dialogs()));
                    f.dgv_从机.Rows[1].Cells["dgv_序号"].Value = "2";
                    // Row 3 must carry 2, as restored on the next line; 3 is refused.
                    f.dgv_从机参数.Rows[3].Cells["dgv_序号_从机参数"].Value = "3";
                    Assert.False(Check(f, new Dialogs()));
                    f.dgv_从机参数.Rows[3].Cells["dgv_序号_从机参数"].Value = "2";
                    // Register rows of a slave need consecutive start addresses: row 1 must hold
                    // 3001, so 3005 is refused.
                    f.dgv_从机参数.Rows[1].Cells["dgv_起始地址_从机参数"].Value = "3005";
                    Assert.False(Check(f, new Dialogs()));
                    f.dgv_从机参数.Rows[1].Cells["dgv_起始地址_从机参数"].Value = "3001";
                    Assert.True(Check(f, new Dialogs()));

                    // Interval row 6: 900 is refused, while "01500" passes and is written back as
                    // "1500".
                    f.dgv_系统参数.Rows[6].Cells[1].Value = "900";
                    Assert.False(Check(f, new Dialogs()));
                    f.dgv_系统参数.Rows[6].Cells[1].Value = "01500";
                    Assert.True(Check(f, new Dialogs()));
                    Assert.Equal("1500", f.dgv_系统参数.Rows[6].Cells[1].Value);
                    // 1200 is not an accepted baud rate.
                    f.dgv_系统参数.Rows[0].Cells[1].Value = "1200";
                    Assert.False(Check(f, new Dialogs()));
                });
            }
        }

        [Fact]
        public void Save_with_an_empty_register_cell_fails_and_writes_no_file()
        {
            string file = Files.Temp("emptycell.jm342dat");
            // Deleting the file first makes the final File.Exists check meaningful.
            File.Delete(file);
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    TwoSlaves(f);
                    // A null suffix on row 1 makes the save fail before any file is written.
                    f.dgv_从机参数.Rows[1].Cells["dgv_数据后缀_从机参数"].Value = null;
                    using (var d = new Dialogs())
                    {
                        Assert.False(cls_JSS.存储界面参数到文件(file));
                        Assert.Equal(new[] { "Error" }, d.Captions);
                    }
                    Assert.False(File.Exists(file));
                });
            }
        }

        [Fact]
        public void Load_of_a_missing_or_empty_file_fails_with_a_message()
        {
            string empty = Files.Temp("empty.jm342dat");
            File.WriteAllText(empty, "");
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    using (var d = new Dialogs())
                    {
                        // A missing file into the main grids and an empty file into the preview
                        // each fail with one Error.
                        Assert.False(cls_JSS.读取参数文件到界面(Files.Temp("missing.jm342dat")));
                        Assert.False(cls_JSS.读取参数文件到预览界面_主机操作(empty));
                        Assert.Equal(new[] { "Error", "Error" }, d.Captions);
                    }
                });
            }
        }
    }
}
