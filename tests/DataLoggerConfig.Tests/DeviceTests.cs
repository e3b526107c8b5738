/*
 * Runs the main form against a Logger for connecting, scanning ports, the clock, the SD card,
 * configuration transfer and a lost connection, with prompts answered through Dialogs. Connect
 * clicks the one handler that also disconnects when already connected, so two calls toggle the
 * connection. Logger arguments change how it answers: a format duration, a failing format, another
 * model, no answer at all, or Stop in mid-test. The captions collected by Dialogs show which
 * messages appeared and in what order.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace 数据记录仪配置工具.Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// The five status-bar labels in display order, so texts and colors are compared together.
        /// </summary>
        static ToolStripStatusLabel[] Bar(frmMain f)
        {
            return new[] { f.statust通讯串口, f.status系统状态, f.statusSD卡状态, f.status设备型号, f.status软件版本 };
        }

        /// <summary>
        /// Answers go to Dialogs in the order the prompts appear; it is disposed before its
        /// captions are returned.
        /// </summary>
        static Dialogs Connect(frmMain f, params string[] answers)
        {
            var d = new Dialogs(answers);
            using (d) Ui.Click(f, "btn连接主机_Click");
            return d;
        }

        [Fact]
        public void Connect_fills_the_status_bar_and_disconnect_resets_it()
        {
            using (var logger = new Logger())
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    Ui.Get<TabControl>(f, "tabControl1").SelectedIndex = 1;
                    Assert.Equal(new[] { "提示" }, Connect(f).Captions);
                    // A successful connect fills every label after its prefix.
                    Assert.Equal(new[] { "通讯串口: COM9", "系统状态: 正常", "SD卡状态: 正常", "设备型号: JM342", "软件版本: V1.0.0" }, Bar(f).Select(x => x.Text));
                    Assert.All(Bar(f), x => Assert.Equal(Color.LightGreen, x.BackColor));
                    Assert.Equal("7.948 G", f.txtSD卡容量信息.Text);
                    Assert.Equal("断开连接", Ui.Get<Button>(f, "btn连接主机").Text);
                    Assert.True(Ui.Get<GroupBox>(f, "grp操作").Visible);
                    // The second click disconnects: labels fall back to their bare prefixes and
                    // grp操作 is hidden again.
                    Assert.Equal(new[] { "提示" }, Connect(f).Captions);
                    Assert.Equal(new[] { "通讯串口:", "系统状态:", "SD卡状态:", "设备型号:", "软件版本:" }, Bar(f).Select(x => x.Text));
                    Assert.False(Ui.Get<GroupBox>(f, "grp操作").Visible);
                });
            }
        }

        [Fact]
        public void Scan_finds_the_logger_on_the_port_Set_ini_names()
        {
            using (var logger = new Logger())
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    // Scanning needs no prior connection; it only has to find the port.
                    Ui.Click(f, "扫描串口ToolStripMenuItem_Click");
                    Assert.Equal("通讯串口: COM9", f.statust通讯串口.Text);
                    Assert.Equal(Color.LightGreen, f.statust通讯串口.BackColor);
                });
            }
        }

        [Fact]
        public void Clock_is_read_and_set_from_the_two_pickers()
        {
            using (var logger = new Logger())
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    Connect(f);
                    // Emptying the box first means the check below sees only what the read wrote.
                    f.txt读取设备时间.Text = "";
                    Ui.Click(f, "btn读取设备时间_Click");
                    // The time read must be within 5 seconds of the PC clock in either direction.
                    Assert.True((System.DateTime.Now - System.DateTime.Parse(f.txt读取设备时间.Text)).Duration().TotalSeconds < 5, f.txt读取设备时间.Text);

                    // The date comes from one picker and the time of day from the other.
                    Ui.Get<DateTimePicker>(f, "Datetime_年月日").Value = new System.DateTime(2031, 5, 6);
                    Ui.Get<DateTimePicker>(f, "Datetime_时分秒").Value = new System.DateTime(2031, 5, 6, 7, 8, 9);
                    using (var d = new Dialogs()) { Ui.Click(f, "btn设置设备时间_Click"); Assert.Equal(new[] { "Success" }, d.Captions); }
                    Ui.Click(f, "btn读取设备时间_Click");
                    // Seconds are left out because the device clock keeps running after it is set.
                    Assert.StartsWith("2031-05-06 07:08:", f.txt读取设备时间.Text);
                });
            }
        }

        [Fact]
        public void SD_card_state_and_size_are_read_and_a_format_counts_down_to_its_end()
        {
            // "--format-seconds 2" keeps the countdown short enough for the test.
            using (var logger = new Logger("--format-seconds 2"))
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    Connect(f);
                    // Emptied first so the check below sees only what the read wrote.
                    f.txtSD卡容量信息.Text = "";
                    Ui.Click(f, "btn获取SD卡信息_Click");
                    Assert.Equal("7.948 G", f.txtSD卡容量信息.Text);
                    Assert.Equal("SD卡状态: 正常", f.statusSD卡状态.Text);

                    // Answering No to the question stops the format before anything is sent.
                    using (var d = new Dialogs("No")) Ui.Click(f, "btn格式化SD卡_Click");
                    // Yes answers the question, and the two OK answer the warning and the final
                    // message.
                    using (var d = new Dialogs("Yes", "OK", "OK"))
                    {
                        Ui.Click(f, "btn格式化SD卡_Click");
                        Assert.Equal(new[] { "询问", "警告", "Success" }, d.Captions);
                    }
                    // When the countdown ends its label reads completion and the in-progress label
                    // is hidden.
                    Assert.Equal("格式化完成.", Ui.Get<Label>(f, "lbl格式化中_倒计时").Text);
                    Assert.False(Ui.Get<Label>(f, "lbl格式化中").Visible);
                });
            }
        }

        [Fact]
        public void A_format_the_logger_refuses_is_reported_as_failed()
        {
            // With "--format-fails" the same sequence ends in Error instead of Success.
            using (var logger = new Logger("--format-fails"))
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    Connect(f);
                    using (var d = new Dialogs("Yes", "OK", "OK"))
                    {
                        Ui.Click(f, "btn格式化SD卡_Click");
                        Assert.Equal(new[] { "询问", "警告", "Error" }, d.Captions);
                    }
                });
            }
        }

        [Fact]
        public void Grids_written_to_the_logger_read_back_equal()
        {
            using (var logger = new Logger())
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    FileTests.TwoSlaves(f);
                    // Values for system-parameter rows 0 to 8, in grid order.
                    var values = new[] { "115200", "2", "奇校验", "TXT", "500", "LOG_1", "2000", "使能", "V1.0.0" };
                    for (int i = 0; i < values.Length; i++) f.dgv_系统参数.Rows[i].Cells[1].Value = values[i];
                    Connect(f);
                    using (var d = new Dialogs()) { Ui.Click(f, "btn下载当前配置参数到主机_参数设置_Click"); Assert.Equal(new[] { "Success" }, d.Captions); }
                    // Snapshot of the grids as written, compared after reading back.
                    string[][] written = Slaves.Grids(f);

                    // Both slave grids and the system values are emptied, so only the device read
                    // can fill them again.
                    using (new Dialogs("Yes")) Ui.Click(f, "btn全部删除_Click");
                    Ui.Click(f, "删除系统参数值ToolStripMenuItem_Click");
                    using (var d = new Dialogs()) { Ui.Click(f, "btn取得主机配置参数到界面_参数设置_Click"); Assert.Equal(new[] { "Success" }, d.Captions); }
                    Assert.Equal(written, Slaves.Grids(f));
                    // Row 2 shows that system values came back too, not only slave rows.
                    Assert.Equal("奇校验", f.dgv_系统参数.Rows[2].Cells[1].Value);
                });
            }
        }

        [Fact]
        public void Loaded_file_written_to_the_logger_previews_back_with_the_same_columns()
        {
            string file = Files.Temp("device.jm342dat");
            using (var logger = new Logger())
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    FileTests.TwoSlaves(f);
                    // The file is saved and loaded into the preview grid only to capture the
                    // column names it produces.
                    using (new Dialogs()) Assert.True(cls_JSS.存储界面参数到文件(file));
                    Assert.True(cls_JSS.读取参数文件到预览界面_主机操作(file));
                    f.txt配置参数文件路径_主机操作.Text = file;
                    var columns = f.dgw预览.Columns.Cast<DataGridViewColumn>().Select(c => c.Name).ToArray();
                    Connect(f);
                    using (var d = new Dialogs()) { Ui.Click(f, "btn写入当前载入的文件配置参数到主机_主机操作_Click"); Assert.Equal(new[] { "Success" }, d.Captions); }
                    // Emptying the preview means the columns and rows checked below come only from
                    // the device read.
                    Ui.Click(f, "btn清空_下载配置参数_Click");
                    Ui.Click(f, "btn取得主机配置参数并预览_主机操作_Click");
                    Assert.Equal(columns, f.dgw预览.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
                    Assert.Equal(22, f.dgw预览.Rows.Count);
                });
            }
        }

        [Fact]
        public void Without_an_answer_or_with_an_unknown_model_the_connection_fails()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                // With no answer the connect fails once with 错误.
                using (new Logger(answering: false))
                    Ui.Run(() => Assert.Equal(new[] { "错误" }, Connect(f).Captions));
                // An unknown model gives two 错误 messages.
                using (new Logger("--model XYZ"))
                    Ui.Run(() => Assert.Equal(new[] { "错误", "错误" }, Connect(f).Captions));
                // After either failure the button still offers to connect.
                Ui.Run(() => Assert.Equal("连接主机", Ui.Get<Button>(f, "btn连接主机").Text));
            }
        }

        [Fact]
        public void A_logger_that_stops_answering_is_dropped_after_two_polls()
        {
            using (var logger = new Logger())
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() => Connect(f));
                // Dialogs is created before the logger stops, so it records the message raised
                // when polling fails.
                var d = Ui.Run(() => new Dialogs());
                logger.Stop();
                // WaitFor gives up after its limit of 10, and the test then fails here.
                Assert.True(Ui.WaitFor(() => d.Captions.Count > 0, 10));
                // Exactly one Error is expected, and the button offers to connect again.
                Ui.Run(() => { d.Dispose(); Assert.Equal(new[] { "Error" }, d.Captions); Assert.Equal("连接主机", Ui.Get<Button>(f, "btn连接主机").Text); });
            }
        }

        [Fact]
        public void Reading_before_anything_was_written_is_refused()
        {
            using (var logger = new Logger())
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    Connect(f);
                    // Reading with nothing written is refused with Error and leaves dgv_从机 empty.
                    using (var d = new Dialogs()) { Ui.Click(f, "btn取得主机配置参数到界面_参数设置_Click"); Assert.Equal(new[] { "Error" }, d.Captions); }
                    Assert.Empty(f.dgv_从机.Rows);
                });
            }
        }
    }
}
