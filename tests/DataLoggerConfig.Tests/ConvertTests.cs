/*
 * Builds a two-slave 系统参数 by hand, runs cls_ConvertToByte.转换结构体到数组 and parses its space-separated
 * hex back into bytes. One test pins fields of the resulting layout at fixed offsets. The other
 * changes one value at a time on a fresh configuration and expects refusal with exactly one Error
 * caption. cls_ConvertToByte.RT gets a new RichTextBox before any conversion runs.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace 数据记录仪配置工具.Tests
{
    public class ConvertTests
    {
        static 单个从机详细参数 Row(string type, string name, string prefix = "", string suffix = "", string width = "0")
        {
            // Only type, name, width, prefix and suffix vary; every other setting is the same for
            // each row.
            return new 单个从机详细参数("", type, name, "小端", "要交换", "16进制", "3", width, prefix, suffix);
        }

        static 系统参数 Config()
        {
            var c = new 系统参数 { 波特率 = "115200", 停止位 = "2", 校验方式 = "奇校验", 文件格式 = "CSV", 文件新建方式 = "每天0点自动新建文件", 文件名的前缀 = "LOG",
                记录频率间隔_ms = "1000", 是否使能蜂鸣器 = "使能", 配置信息版本号 = "V1.0.0", 设备数量 = "2" };
            var a = new 从机参数 { 从机地址 = "1", 功能码 = "03", 起始地址 = "3000", 寄存器数量 = "3", 读取设备超时时间 = "1000", 读取数量 = "2" };
            // The float takes two registers, so the "---" row is its second half, and 读取数量 is 2
            // while 寄存器数量 is 3.
            a.all从机参数.AddRange(new[] { Row("32位浮点数", "温度"), Row("---", "---"), Row("16位无符号", "湿度") });
            var b = new 从机参数 { 从机地址 = "12", 功能码 = "10", 起始地址 = "40", 寄存器数量 = "1", 读取设备超时时间 = "500", 读取数量 = "1" };
            b.all从机参数.Add(Row("16位有符号", "P", "P=", "kPa"));
            c.all单个从机.AddRange(new[] { a, b });
            return c;
        }

        static bool Convert(系统参数 c, out byte[] bytes, Dialogs d)
        {
            string hex; int length;
            bool ok;
            // The Dialogs instance is disposed as soon as the conversion returns, before the hex
            // is parsed.
            using (d) ok = cls_ConvertToByte.转换结构体到数组(c, out hex, out length);
            bytes = hex.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(x => System.Convert.ToByte(x, 16)).ToArray();
            // The length reported by the conversion must equal the number of parsed bytes.
            Assert.Equal(length, bytes.Length);
            return ok;
        }

        static uint U32(byte[] b, int at) { return BitConverter.ToUInt32(b, at); }

        [Fact]
        public void Configuration_becomes_the_loggers_byte_layout()
        {
            byte[] b = null;
            Ui.Run(() => { cls_ConvertToByte.RT = new RichTextBox(); Assert.True(Convert(Config(), out b, new Dialogs())); });

            // A 104-byte header, two 48-byte read blocks and three 92-byte data blocks, because
            // the "---" row yields none: 476 bytes.
            Assert.Equal(104 + 2 * 48 + 3 * 92, b.Length);
            // Baud and stop bits as numbers, then 奇校验, CSV and the daily file mode expected as 1,
            // 1 and 0.
            Assert.Equal(new uint[] { 115200, 2, 1, 1, 0 }, Enumerable.Range(0, 5).Select(i => U32(b, 20 + 4 * i)));
            Assert.Equal("LOG", Encoding.ASCII.GetString(b, 40, 32).TrimEnd('\0'));
            Assert.Equal(new uint[] { 1000, 1 }, new[] { U32(b, 72), U32(b, 76) });
            Assert.Equal("V1.0.0", Encoding.ASCII.GetString(b, 80, 16).TrimEnd('\0'));
            // Read count at offset 96, and at 100 the offset of the first read block.
            Assert.Equal(new uint[] { 2, 104 }, new[] { U32(b, 96), U32(b, 100) });
            // Fields start 20 bytes into each read block; the data offset 200 is 104 + 2 × 48, and
            // function code "10" in the next block becomes 16.
            Assert.Equal(new uint[] { 1, 3, 3000, 3, 1000, 2, 200 }, Enumerable.Range(0, 7).Select(i => U32(b, 124 + 4 * i)));
            // 384 = 200 + 2 × 92, because the first slave owns two data blocks.
            Assert.Equal(new uint[] { 12, 16, 40, 1, 500, 1, 384 }, Enumerable.Range(0, 7).Select(i => U32(b, 172 + 4 * i)));
            // Data blocks start at 200, 292 and 384; their type codes sit 20 bytes in and names 24
            // bytes in, encoded with Encoding.Default.
            Assert.Equal(new uint[] { 6, 1, 0 }, new[] { U32(b, 220), U32(b, 312), U32(b, 404) });
            Assert.Equal(Encoding.Default.GetBytes("温度"), b.Skip(224).Take(Encoding.Default.GetByteCount("温度")));
            // The fixed settings from Row ('小端', '要交换', '16进制', decimals "3", width "0") are
            // expected as 1, 1, 1, 3, 0, 56 bytes into the first data block.
            Assert.Equal(new uint[] { 1, 1, 1, 3, 0 }, Enumerable.Range(0, 5).Select(i => U32(b, 256 + 4 * i)));
            // Prefix and suffix take 8 bytes each, 76 and 84 bytes into the last data block.
            Assert.Equal("P=", Encoding.ASCII.GetString(b, 460, 8).TrimEnd('\0'));
            Assert.Equal("kPa", Encoding.ASCII.GetString(b, 468, 8).TrimEnd('\0'));
        }

        [Fact]
        public void Values_the_logger_cannot_take_are_refused_with_a_message()
        {
            // Each case breaks a single rule; anything else stays as Config builds it.
            var cases = new Action<系统参数>[]
            {
                c => c.停止位 = "3",
                c => c.校验方式 = "标记",
                c => c.文件名的前缀 = "log file",
                c => c.设备数量 = "11",
                c => c.all单个从机[1].功能码 = "G1",
                c => c.all单个从机[0].all从机参数[2].数据格式化宽度 = "51",
                c => c.all单个从机[0].all从机参数[2].小数位数 = "7",
                c => c.all单个从机[1].all从机参数[0].数据前缀 = "a,b",
                c => c.all单个从机[1].all从机参数[0].数据后缀 = "123456789",
                c => c.all单个从机[0].all从机参数[0].数据列名称 = new string('温', 20),
            };
            Ui.Run(() =>
            {
                cls_ConvertToByte.RT = new RichTextBox();
                foreach (var change in cases)
                {
                    var c = Config();
                    change(c);
                    var d = new Dialogs();
                    byte[] b;
                    Assert.False(Convert(c, out b, d));
                    Assert.Equal(new[] { "Error" }, d.Captions);
                }
                // A comma in a prefix, refused above under CSV, is accepted once the file format
                // is TXT.
                var txt = Config();
                txt.文件格式 = "TXT";
                txt.all单个从机[1].all从机参数[0].数据前缀 = "a,b";
                byte[] ok;
                Assert.True(Convert(txt, out ok, new Dialogs()));
            });
        }
    }
}
