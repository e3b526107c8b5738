/*
 * Checks the state of a freshly opened main form: the version in the title, the Model folder, the
 * nine default system-parameter values and the 11 choices in row 0. It also checks that the
 * status-bar clock keeps changing. The clock text is read inside Ui.Run and returned from it, and
 * the wait for a new value happens only after Ui.Run has returned.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace 数据记录仪配置工具.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_shows_version_nine_default_parameters_model_folder_and_a_ticking_clock()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                string first = Ui.Run(() =>
                {
                    Assert.Contains("V1.0.0.6", f.Text);
                    // csInit.CurrentDir is joined to "Model" with no separator added, so the path
                    // is correct only when CurrentDir already ends with one.
                    Assert.True(Directory.Exists(csInit.CurrentDir + "Model"));
                    // The values are read in row order from the value column; row 5 starts blank.
                    Assert.Equal(new[] { "9600", "1", "无校验", "CSV", "每天0点自动新建文件", "", "5000", "不使能", "V1.0.0" },
                        f.dgv_系统参数.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["dgv_值_系统参数"].Value.ToString()).ToArray());
                    Assert.Equal(11, ((DataGridViewComboBoxCell)f.dgv_系统参数.Rows[0].Cells[1]).Items.Count);
                    return Ui.Get<ToolStripStatusLabel>(f, "status时间").Text;
                });
                Assert.StartsWith("时间: ", first);
                // Ui.WaitFor is given a limit of 3 for the status text to differ from the first
                // reading.
                Assert.True(Ui.WaitFor(() => Ui.Get<ToolStripStatusLabel>(f, "status时间").Text != first, 3));
            }
        }
    }
}
