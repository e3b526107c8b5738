/*
 * Opens the about and change-log windows, clicks items that only show a message, answers the exit
 * prompt, starts a Windows tool that cannot run, and exercises the communication log. Dialogs.On
 * takes a callback per form type, which reads that form's controls into locals checked afterwards.
 * The log tests save the log to temp.txt under csInit.CurrentDir and compare that file with the
 * log box.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace 数据记录仪配置工具.Tests
{
    public class MenuTests
    {
        [Fact]
        public void About_and_change_log_windows_open_and_unfinished_items_say_so()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    string version = null, log = null; bool icon = false;
                    // The version label of frmAbout is read through the callback.
                    using (new Dialogs().On<frmAbout>(a => version = Ui.Get<Label>(a, "lbl版本").Text)) Ui.Click(f, "关于程序ToolStripMenuItem_Click");
                    Assert.Equal("版本: V1.0.0.6", version);
                    // Reads frmINFO's change-log text and whether it has an icon.
                    using (new Dialogs().On<frmINFO>(i => { log = Ui.Get<RichTextBox>(i, "richTextBox1").Text; icon = i.Icon != null; })) Ui.Click(f, "查看更新记录ToolStripMenuItem_Click");
                    Assert.Contains("V1.0.0.6 (2020-07-29)", log);
                    Assert.True(icon);
                    using (var d = new Dialogs())
                    {
                        // 查看记录 and the bootloader button are each expected to show only a 提示
                        // message.
                        Ui.Click(f, "查看记录ToolStripMenuItem_Click");
                        Ui.Click(f, "btn复位并进入BootLoader_Click");
                        Assert.Equal(new[] { "提示", "提示" }, d.Captions);
                    }
                });
            }
        }

        [Fact]
        public void Exit_asks_first_and_cancel_keeps_the_window()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    // Answering Cancel shows one 提示, and the window stays open and undisposed.
                    using (var d = new Dialogs("Cancel")) { Ui.Click(f, "退出程序ToolStripMenuItem_Click"); Assert.Equal(new[] { "提示" }, d.Captions); }
                    Assert.True(f.Visible);
                    Assert.False(f.IsDisposed);
                });
            }
        }

        [Fact]
        public void Windows_tools_that_cannot_start_show_the_caught_error()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    // The handler catches the start failure and shows it under an Error caption.
                    using (var d = new Dialogs()) { Ui.Click(f, "设备管理员ToolStripMenuItem_Click"); Assert.Equal(new[] { "Error" }, d.Captions); }
                });
            }
        }

        /// <summary>
        /// Opening temp.txt with the desktop's viewer is the last step; where Mono finds none it
        /// throws Win32Exception, which the handler does not catch.
        /// </summary>
        static void Opened(System.Action open)
        {
            var e = Record.Exception(open);
            // On failure the assertion message carries the whole exception text.
            Assert.True(e == null || e is System.ComponentModel.Win32Exception, e == null ? "" : e.ToString());
        }

        [Fact]
        public void Log_collects_each_step_and_can_be_cleared_or_saved_as_text()
        {
            using (var w = new MainWindow())
            {
                var f = w.Form;
                Ui.Run(() =>
                {
                    var log = Ui.Get<RichTextBox>(f, "richTextBoxCOM");
                    Slaves.Add(f);
                    // Adding a slave writes an INFO line to the log box.
                    Assert.Contains("INFO ---> 新增序号: 1 的详细参数完成", log.Text);
                    Opened(() => Ui.Click(f, "文本方式查看ToolStripMenuItem_Click"));
                    // Mono's RichTextBox writes plain text as ASCII, '?' for each Chinese character.
                    Assert.Equal(Regex.Replace(log.Text, "[^\\x00-\\x7F]", "?").Trim(), File.ReadAllText(csInit.CurrentDir + "temp.txt").Replace("\r", "").Trim());
                    // Appending text lets the next saved file be told apart from the first.
                    log.AppendText("second line");
                    // A left double-click on lbl通讯记录 saves temp.txt again.
                    Opened(() => Ui.Call(f, "lbl通讯记录_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0)));
                    Assert.EndsWith("second line", File.ReadAllText(csInit.CurrentDir + "temp.txt").Trim());
                    // 清空 leaves the log box empty.
                    Ui.Click(f, "清空ToolStripMenuItem_Click");
                    Assert.Equal("", log.Text);
                });
            }
        }
    }
}
