/*
 * Talks to a data logger over one shared SerialPort. Each request clears the shared reply string,
 * writes a hex frame through 发送数据, then polls that string in short pauses until a reply with the
 * expected prefix and length arrives or a pass limit runs out. Connection methods try the port
 * remembered in Set.ini first, then the other ports, and save whichever answers. Configuration
 * moves to and from the device in 1024-byte blocks and is parsed by fixed byte offsets into
 * system, slave and detail records shown on the main form. The static fields must be set first,
 * and only one request may run at a time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;

namespace 数据记录仪配置工具
{
    class cls_SetCOM
    {

        /// <summary>
        /// Main form whose status labels, text boxes and grids the connection and read-back methods
        /// write directly. It must be assigned before 连接主机, 扫描串口 or either 读取主机配置参数 method runs,
        /// since none of them checks it for null.
        /// </summary>
        public static frmMain fmMain;
        /// <summary>
        /// The one port that every method opens, reconfigures, writes to and discards buffers on,
        /// so it must be assigned before any call. SerialPort refuses a PortName change while the
        /// port is open, which is why each open path closes it first.
        /// </summary>
        public static SerialPort serialPort_设置串口;
        /// <summary>
        /// Reply accumulator shared by all request methods. The polling loops read it as hex bytes
        /// separated by single spaces, such as "5A A5 01 ...", so byte n starts at character 3n and
        /// a length of 36 characters means at least 12 bytes. Each request clears it just before
        /// sending, so text left from an earlier command is dropped before the next length and
        /// prefix check.
        /// </summary>
        public static string tmpserialPort_设置串口_DataReceived = "";

        /// <summary>
        /// Log target for AppendRichbox_COM. The INFO and Error lines of the methods below all end
        /// up here, so it must be set before the first call that logs.
        /// </summary>
        public static RichTextBox RT;
        /// <summary>
        /// Delegate with the same shape as AppendRichbox_COM, so that the call can be re-posted to
        /// the RichTextBox's own thread through Control.Invoke.
        /// </summary>
        public delegate void AppendRich(object text);

        /// <summary>
        /// Fixed request frames that 发送数据 writes byte for byte after stripping the spaces. They
        /// carry no variable data, so they are sent exactly as stored, and replies to them are
        /// recognised by the same "5A A5 " start that the polling loops test for.
        /// </summary>
        public struct 指令
        {
            /// <summary>
            /// Also serves as the probe in 连接主机 (through 取得系统状态) and in 检查通讯. A CRC-valid answer of
            /// at least 12 bytes to this frame is what marks a port as the logger's port.
            /// </summary>
            public const string cmd_获取系统状态_JM34X = "5A A5 01 01 00 00 10 C4"; // 获取系统状态
            /// <summary>
            /// The reply carries the model text in bytes 6 to 21, which 查询设备型号 cuts out and
            /// converts.
            /// </summary>
            public const string cmd_查询设备型号_JM34X = "5A A5 01 04 00 00 00 C5"; // 查询设备型号
            /// <summary>
            /// The reply is decoded from the same 16-byte window as the model reply; see 查询软件版本.
            /// </summary>
            public const string cmd_查询软件版本_JM34X = "5A A5 01 05 00 00 51 05"; // 查询软件版本
            /// <summary>
            /// Reply bytes 6 to 11 hold the device clock fields decoded by 获取设备时间.
            /// </summary>
            public const string cmd_获取设备时间_JM34X = "5A A5 01 06 00 00 A1 05"; // 获取设备时间
            /// <summary>
            /// Reply byte 6 is the SD state and bytes 7 to 14 the capacity, both decoded in
            /// 获取SD卡信息.
            /// </summary>
            public const string cmd_获取SD卡信息_JM34X = "5A A5 01 08 00 00 C0 C6"; // 获取SD卡信息
            public const string cmd_取得主机配置信息_JM34X = "5A A5 01 02 00 04 00 00 00 00 87 FD"; // 取得主机配置信息
            /// <summary>
            /// Sent by 复位并进入BootLoader, which accepts only a reply that begins "5A A5 01 0A 00 02
            /// ".
            /// </summary>
            public const string cmd_复位并进入BootLoader_JM34X = "5A A5 01 0A 00 00 61 06"; // 复位并进入BootLoader
            /// <summary>
            /// Sent by 格式化SD卡. Progress of the format is seen later through the SD info command,
            /// whose state 03 maps to 格式化中.
            /// </summary>
            public const string cmd_格式化SD卡_JM34X = "5A A5 01 09 00 00 91 06"; // 格式化SD卡
        }
        #region 连接主机 系列：初始化打开串口(),关闭串口(),发送数据()
        /// <summary>
        /// 初始化打开串口(),
        /// </summary>   
        /// <returns>返回true成功,反之失败</returns>
        public static bool 初始化打开串口(string 串口, string 波特率 = "115200")
        {
            // Returns false in two cases: when configuration fails, which 初始化串口 has already
            // logged, and when Open or the buffer discards throw. In the second case the port is
            // closed again so it is not left open after a failed setup.
            try
            {
                // An open SerialPort rejects a new PortName, so any earlier session is closed
                // before 初始化串口 reassigns it.
                if (serialPort_设置串口.IsOpen) { serialPort_设置串口.Close(); csInit.Pause(0.01f); }

                // 初始化串口 logs its own error, so this path returns without writing a second message.
                if (!初始化串口(串口, 波特率)) { return false; }

                // Open throws when the named port does not exist or is held by another process.
                // The catch below logs the exception text and returns false.
                serialPort_设置串口.Open();
                // The shared reply string and both driver buffers are cleared after opening, so
                // the first request sees only bytes that arrive from now on.
                tmpserialPort_设置串口_DataReceived = "";
                serialPort_设置串口.DiscardOutBuffer();
                serialPort_设置串口.DiscardInBuffer();
                AppendRichbox_COM("INFO ---> 初始化打开设置串口:" + serialPort_设置串口.PortName + "完成." + System.Environment.NewLine);
                return true;
            }
            catch (Exception e)
            {
                // The port is closed here only when Open succeeded but a later step threw. If Open
                // itself failed, IsOpen is false and nothing is closed.
                if (serialPort_设置串口.IsOpen) { serialPort_设置串口.Close(); }
                AppendRichbox_COM("Error ---> 初始化打开:" + serialPort_设置串口.PortName + ",发生异常:" + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 关闭串口
        /// </summary>
        /// <returns>返回true成功,反之... 失败</returns>
        public static bool 关闭串口()
        {
            try
            {
                // The reply string is cleared even when the port is already closed, so a later
                // open starts from an empty buffer.
                tmpserialPort_设置串口_DataReceived = ""; 
                if (serialPort_设置串口.IsOpen)
                {             
                    // Bytes still queued in either direction are discarded first, so nothing
                    // pending is transmitted after the close is requested.
                    serialPort_设置串口.DiscardOutBuffer();
                    serialPort_设置串口.DiscardInBuffer();
                    // DTR is dropped before Close, and nothing in this class sets it back to true.
                    serialPort_设置串口.DtrEnable = false;
                    serialPort_设置串口.Close();
                    AppendRichbox_COM("INFO ---> 关闭串口:" + serialPort_设置串口.PortName + "完成." + System.Environment.NewLine);
                    return true;
                }
                // A port that is not open still counts as a successful close and returns true.
                AppendRichbox_COM("INFO ---> 关闭串口:" + serialPort_设置串口.PortName + ",串口没有打开无需关闭." + System.Environment.NewLine);
                return true;
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 关闭串口:" + serialPort_设置串口.PortName + "发生异常:" + e.Message + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="SendData">待发送的数据</param>
        /// <returns>发送成功true,失败返回false</returns>
        public static bool 发送数据(string SendData)
        {
            try
            {
                // Accepts hex text with or without spaces. All spaces are removed, and an odd
                // trailing digit is dropped so that the pairs line up: "5A A5 0" becomes "5AA50",
                // then "5AA5", and two bytes 0x5A 0xA5 are sent.
                SendData = SendData.Replace(" ", "");
                if ((SendData.Length % 2) == 1) { SendData = SendData.Remove(SendData.Length - 1, 1); }
                // Temp holds the two-character pairs, so "5AA501" becomes "5A", "A5", "01".
                List<string> Temp = new List<string>();
                for (int i = 0; i < SendData.Length; i += 2)
                {
                    Temp.Add(SendData.Substring(i, 2));
                }

                // Each pair is parsed base 16 before anything is written. A non-hex pair such as
                // "G1" throws, and the catch turns that into a logged false with no bytes sent.
                Byte[] Data = new byte[Temp.Count];
                for (int j = 0; j < Data.Length; j++)
                {
                    Data[j] = (byte)Convert.ToInt32(Temp[j], 16);
                }
                // The request methods below ignore this method's return value, so a failed write
                // shows up in them as a reply timeout.
                serialPort_设置串口.Write(Data, 0, Data.Length);
                return true;
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 发送指令到设备发生异常:" + e.Message + System.Environment.NewLine);
                return false;
            }
        }
        #endregion

        #region 基本函数系列222.222: 初始化串口,返回当前时间,十六进制转二进制,二进制转十六进制
        /// <summary>
        /// 串口初始化函数
        /// </summary>
        /// <param name="PortName">串口名</param>
        /// <param name="Baud_Rate">波特率,默认115200</param>
        /// <returns>返回true成功,否则false</returns>
        private static bool 初始化串口(string PortName, string Baud_Rate = "115200")
        {
            try
            {
                // Only sets properties and does not open the port. int.Parse throws on a
                // non-numeric baud rate, and SerialPort rejects an empty name, a renamed open port
                // or a non-positive baud rate. Each of these becomes a logged false.
                serialPort_设置串口.PortName = PortName;
                serialPort_设置串口.BaudRate = int.Parse(Baud_Rate);
                // The line format is fixed at 8 data bits, no parity and one stop bit for every
                // caller. Only the name and the baud rate vary.
                serialPort_设置串口.Parity = Parity.None;
                serialPort_设置串口.DataBits = 8;
                serialPort_设置串口.StopBits = StopBits.One;
                return true;
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 初始化串口:" + PortName + ",发生异常: " + e.Message + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 追加串口RichTextbox()显示信息
        /// </summary>
        /// <param name="text">追加的文本</param>
        public static void AppendRichbox_COM(object text)
        {
            // text must not be null, because ToString is called on it, and an empty string is
            // skipped. When called off the control's thread, the method re-posts itself through
            // Invoke and runs again on that thread, where the else branch appends the text and
            // scrolls.
            if (RT.InvokeRequired)
            {
                AppendRich appendRich = new AppendRich(AppendRichbox_COM);
                // Invoke blocks the caller until the append has run, so log lines from other
                // threads keep their order.
                RT.Invoke(appendRich, new object[] { text });
            }
            else{ if (!string.IsNullOrEmpty(text.ToString())) { RT.AppendText(text.ToString()); RT.ScrollToCaret(); }  }
        }
        /// <summary>
        /// 返回当前时间
        /// </summary>
        /// <returns></returns>
        private static string 返回当前日期时间()
        {
            // Always returns an empty string, so the date-time suffix added to many log lines adds
            // no text.
            return "";
        }
        /// <summary>
        /// 4个字节的数组数据,进行总和累加
        /// </summary>
        /// <param name="二进制_继电器状态_32位">继电器状态,32个数字表示,以字符串形式 1＝开0＝关</param>
        /// <param name="i累加和">返回:数据的累加和</param> 
        /// <param name="s十六进制">返回:16进制字符</param>
        /// <returns>返回转换是否成功</returns>
        private static bool 二进制转16进制(string 二进制_继电器状态_32位, out int i累加和, out string s十六进制)
        {
            // 说明: 1)调用此函数之前,自行检查二进制_继电器状态_32位是否为32个字符
            s十六进制 = "";
            i累加和 = 0;
            try
            {
                string Hex = "";
                // Walks the bit string eight characters at a time, converting each group base 2 to
                // two hex digits and adding the byte values. For
                // "00000001000000101111111100000000" the result is "01 02 FF 00" with i累加和 =
                // 1+2+255+0 = 258. A length that is not a multiple of eight, or a character other
                // than 0 or 1, throws and returns false, and the outputs keep what was built so
                // far.
                for (int i = 0; i < 二进制_继电器状态_32位.Length; i = i + 8)
                {
                    // PadLeft keeps values below 16 two characters wide, so 5 becomes "05" and not
                    // "5".
                    Hex = string.Format("{0:X}", Convert.ToInt32((二进制_继电器状态_32位.Substring(i, 8)), 2)).PadLeft(2, '0');
                    s十六进制 = s十六进制 + Hex + " ";
                    // The sum is a plain int and is not masked, so for a 32-character input it is
                    // at most 4 × 255 = 1020.
                    i累加和 = i累加和 + Convert.ToByte(Hex, 16);
                }
                // Trim removes the space left after the last group.
                s十六进制 = s十六进制.Trim();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 其它校验:计算校验值，把数组的每个字节进行累加,返回累加和的最后一个字节
        /// </summary>
        /// <param name="bs"></param>
        /// <returns></returns>
        private static byte SumCheck(byte[] bs)
        {
            // Adds every byte into an int and keeps only the low eight bits. For example, {0xFF,
            // 0x02} sums to 257 and returns 0x01, and an empty array returns 0.
            int sun = 0;
            for (int i = 0; i < bs.Length; i++)
            {
                sun += bs[i];
            }
            return (byte)(sun & 0xFF);
        }
        #endregion

        #region 封装各操作函数系列
        /// <summary>
        /// 从主机获取基本信息(通讯串口,系统状态,SD卡状态,设备型号,软件版本,读取设备时间,SD卡状态,SD卡容量)
        /// 1)连接ini配置文件读取上一次使用的通讯串口(Name),自动打开此通讯串口扫描相应信息,如果打开失败扫描主机串口
        /// 2)获取系统状态: 5A A5 010100 0010 C4
        ///          系统状态: 共1个字节
        ///          SD卡状态：共1个字节
        /// 3)查询设备型号: 5A A5 010400 00 00C5
        ///          设备型号(任意数): 共24个汉字48个字节
        /// 4)读取软件版本: 5A A5 010500 0051 05
        ///          软件版本(任意数): 共32个字节
        /// 5)获取设备时间: 5A A5 010600 00 A105
        ///          设备时间: 共6个字节
        /// 6)获取SD卡信息: 5A A5 010800 00 C0C6
        ///          SD卡状态: 共1个字节
        ///          SD卡容量: 共8个字节
        /// </summary>
        /// <param name="是否弹出提示">扫描通讯串口等失败时,弹出提示信息</param>
        /// <returns>返回bool类型</returns>
        public static bool 连接主机(ref bool 是否弹出提示)
        {
            // Set to true on entry and to false only on the unsupported-model path, which shows
            // its own MessageBox before returning false.
            是否弹出提示 = true;
            try
            {
                // The status labels return to their bare captions and the default colour first, so
                // a failed attempt leaves none of the earlier connection's results on them.
                fmMain.statust通讯串口.Text = "通讯串口:";
                fmMain.status系统状态.Text = "系统状态:";
                fmMain.statusSD卡状态.Text = "SD卡状态:";
                fmMain.status设备型号.Text = "设备型号:";
                fmMain.status软件版本.Text = "软件版本:";
                fmMain.statust通讯串口.BackColor = SystemColors.Control;
                fmMain.status系统状态.BackColor = SystemColors.Control;
                fmMain.statusSD卡状态.BackColor = SystemColors.Control;
                fmMain.status设备型号.BackColor = SystemColors.Control;
                fmMain.status软件版本.BackColor = SystemColors.Control;

                string 通讯串口 = "";
                string 系统状态 = "";
                string SD卡状态 = "";
                // csInit.CurrentDir is used directly as a prefix, so it must already end with a
                // path separator for Set.ini to sit inside that folder.
                string ConfigPath = csInit.CurrentDir + "Set.ini";
                // The remembered name is trimmed and upper-cased so it compares equal to the
                // upper-cased names from GetPortNames in the scan below.
                string 上次通讯串口 = IniFunc.GetString("SerialPort", "Name", "", ConfigPath).Trim().ToUpper();
                if (上次通讯串口 != "")
                {
                    // The previous session is closed first because 初始化串口 assigns PortName, which
                    // an open port rejects.
                    if (serialPort_设置串口.IsOpen) { serialPort_设置串口.Close(); csInit.Pause(0.01f); }
                    // If the remembered name cannot even be configured, the method returns false
                    // at once and does not scan the other ports.
                    if (!初始化串口(上次通讯串口, "115200")) { return false; }

                    try
                    {
                        // An open failure on the remembered port jumps to the full scan instead of
                        // ending the attempt.
                        serialPort_设置串口.Open();
                    }
                    catch (Exception)
                    {
                        goto 扫描主机串口;
                    }
                    // A port counts as the logger only if it answers the system-state request with
                    // a CRC-valid frame. That same answer supplies 系统状态 for the status bar, and
                    // rewriting the name keeps the stored value trimmed and upper-cased.
                    if (取得系统状态(out 系统状态, out SD卡状态, true))
                    {
                        通讯串口 = 上次通讯串口;
                        IniFunc.WriteString("SerialPort", "Name", 上次通讯串口, ConfigPath);
                        goto 扫描串口完成;
                    }
                    else { goto 扫描主机串口; }
                }
            // Reached when there is no remembered port, when it failed to open, or when it gave no
            // valid answer. Ports are tried in GetPortNames order and the first one that answers
            // is used, so with two loggers attached the one listed earlier wins.
            扫描主机串口:
                string[] ComList = SerialPort.GetPortNames();
                for (int i = 0; (i < ComList.Length); i++)
                {
                    // The remembered port was already tried above, so it is skipped. When no port
                    // is remembered, nothing is skipped.
                    if ((上次通讯串口 != "") && (ComList[i].ToString().ToUpper() == 上次通讯串口)) { continue; }

                    // A port opened on the previous pass that did not answer is closed here,
                    // before the next name is assigned.
                    if (serialPort_设置串口.IsOpen) { serialPort_设置串口.Close(); csInit.Pause(0.01f); }
                    if (!初始化串口(ComList[i].ToString().ToUpper(), "115200")) { continue; }
                    try
                    {
                        serialPort_设置串口.Open();
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    // On success the port stays open for the queries that follow, and its name is
                    // saved to Set.ini for the next run.
                    if (取得系统状态(out 系统状态, out SD卡状态, true))
                    {
                        通讯串口 = ComList[i].ToString().ToUpper();
                        IniFunc.WriteString("SerialPort", "Name", ComList[i].ToString().ToUpper(), ConfigPath);
                        break;
                    }
                }
            // 通讯串口 stays empty unless one probe succeeded, which makes it the single success test
            // for both the remembered-port path and the scan path.
            扫描串口完成:
                if (通讯串口 == "")
                {
                    AppendRichbox_COM("Error ---> 连接主机失败,请检查主机是否上电或接线是否正常." + 返回当前日期时间() + System.Environment.NewLine);
                    fmMain.statust通讯串口.BackColor = Color.Red;
                    return false;
                }
                // The success line and green port label are written before any further query, so
                // they remain even if the model check later rejects the device.
                AppendRichbox_COM("INFO ---> 连接主机串口:" + 通讯串口 + "成功." + 返回当前日期时间() + System.Environment.NewLine);
                fmMain.statust通讯串口.Text = "通讯串口: " + 通讯串口;
                fmMain.statust通讯串口.BackColor = Color.LightGreen;

                // Every value other than 正常, including 内部错误 and 未知错误, is shown in red.
                if (系统状态 == "正常")
                {
                    fmMain.status系统状态.BackColor = Color.LightGreen;
                    fmMain.status系统状态.Text = "系统状态: " + 系统状态;
                }
                else
                {
                    fmMain.status系统状态.BackColor = Color.Red;
                    fmMain.status系统状态.Text = "系统状态: " + 系统状态;
                }

                // From here each query runs on the found port in turn. Apart from an unsupported
                // model, a failed query only colours its own field red, and the method still
                // returns true.
                string 设备型号 = "";
                string 软件版本 = "";
                string 读取设备时间 = "";
                string SD卡容量 = "";
                // Called with checking on. A CRC failure or timeout leaves 设备型号 empty and only
                // turns the model label red.
                if (查询设备型号(out 设备型号, true))
                {
                    fmMain.status设备型号.Text = "设备型号: " + 设备型号;
                    // The model text must contain "JM34". Any other answer ends the connection
                    // with an error dialog and false.
                    if (设备型号.Contains("JM34"))
                    {
                        AppendRichbox_COM("INFO ---> 设备型号: " + 设备型号 + System.Environment.NewLine);
                        fmMain.status设备型号.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        是否弹出提示 = false;
                        MessageBox.Show("不支持此设备型号: " + 设备型号, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        AppendRichbox_COM("INFO ---> 不支持此设备型号: " + 设备型号 + System.Environment.NewLine);
                        fmMain.status设备型号.BackColor = Color.Red;
                        return false;
                    }
                }
                else{ fmMain.status设备型号.BackColor = Color.Red; }

                // A failed version query does not stop the connection; it only colours the version
                // label red.
                if (查询软件版本(out 软件版本, true))
                {
                    AppendRichbox_COM("INFO ---> 软件版本: " + 软件版本 + System.Environment.NewLine);
                    fmMain.status软件版本.Text = "软件版本: " + 软件版本;
                    fmMain.status软件版本.BackColor = Color.LightGreen;
                }
                else{ fmMain.status软件版本.BackColor = Color.Red; }

                // 读取设备时间 stays empty on failure, so the Error line ends without a time value.
                if (!获取设备时间(out 读取设备时间, true))
                {
                    AppendRichbox_COM("Error ---> 读取设备当前时间失败. " + 读取设备时间 + System.Environment.NewLine);
                    fmMain.txt读取设备时间.Text = "读取时间失败.";
                    fmMain.txt读取设备时间.ForeColor = Color.Red;
                }
                else
                {
                    AppendRichbox_COM("INFO ---> 设备当前时间为: " + 读取设备时间 + System.Environment.NewLine);
                    fmMain.txt读取设备时间.Text = 读取设备时间;
                    fmMain.txt读取设备时间.ForeColor = Color.LightGreen;
                }

                // This overwrites the SD卡状态 from the system-state probe with the mapping from the
                // SD info reply, which also knows 格式化中.
                if (获取SD卡信息(out SD卡状态, out SD卡容量,true))
                {
                    AppendRichbox_COM("INFO ---> SD卡状态: " + SD卡状态 + System.Environment.NewLine);
                    AppendRichbox_COM("INFO ---> SD卡容量: " + SD卡容量 + System.Environment.NewLine);
                    fmMain.statusSD卡状态.Text = "SD卡状态: " + SD卡状态;
                    // 正常 shows the capacity in green, and 格式化中 shows the state text in yellow. Any
                    // other state, including 未知错误, shows the state text in red in place of a
                    // capacity.
                    if (SD卡状态=="正常")
                    {
                        fmMain.statusSD卡状态.BackColor = Color.LightGreen;
                        fmMain.txtSD卡容量信息.Text = SD卡容量;
                        fmMain.txtSD卡容量信息.ForeColor = Color.LightGreen;
                    }
                    else if (SD卡状态 == "格式化中")
                    {
                        fmMain.txtSD卡容量信息.Text = SD卡状态;
                        fmMain.txtSD卡容量信息.ForeColor = Color.Yellow;
                        fmMain.statusSD卡状态.BackColor = Color.Yellow;
                    }
                    else 
                    {
                        fmMain.txtSD卡容量信息.Text=SD卡状态;
                        fmMain.statusSD卡状态.BackColor = Color.Red;
                        fmMain.txtSD卡容量信息.ForeColor = Color.Red;
                    }
                }
                else
                {
                    // When the SD query itself fails, the SD label keeps the bare caption set at
                    // the start, coloured red.
                    fmMain.statusSD卡状态.BackColor = Color.Red;
                    fmMain.txtSD卡容量信息.Text = "获取SD卡失败";
                    fmMain.txtSD卡容量信息.ForeColor = Color.Red;
                }
                // Reaching this point means a port answered and the model check passed. Failures
                // of the later queries show only on the form and in the log.
                return true;
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 连接主机发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 获取系统状态: 5A A5 01 01 00 00 10 C4
        /// 					0		10			10+4=14	 
        /// 系统状态: 			00=正常
        ///                     01=内部错误
        /// SD卡状态：          00=正常
        ///                     01=未检测到SD卡
        ///                     02＝文件系统错误
        /// </summary>
        /// <param name="系统状态">5A A5 010100 0010 C4中的0010={00正常,01=内部错误}</param>
        /// <param name="SD卡状态">5A A5 010100 0010 C4中的0010=0010</param>
        /// <returns></returns>
        public static bool 取得系统状态(out string 系统状态, out string SD卡状态,bool 是否校验=true)
        {
            // Outputs start empty, so the timeout and CRC-failure returns leave them as "".
            系统状态 = "";
            SD卡状态 = "";
            try
            {
                // The driver buffers and the shared reply string are cleared before sending, so
                // the wait below sees only the answer to this request.
                serialPort_设置串口.DiscardOutBuffer();
                serialPort_设置串口.DiscardInBuffer();
                tmpserialPort_设置串口_DataReceived = "";
                发送数据(指令.cmd_获取系统状态_JM34X);

                // Poll loop of up to about 500 passes with csInit.Pause(0.001f) between them,
                // which the timeout message reports as 0.5 s. A reply needs at least 36 characters
                // (12 bytes at three characters each) and must begin with "5A A5 ". A shorter or
                // differently prefixed buffer just keeps the loop waiting.
                int i = 0;
                while (true)
                {
                    i++;
                    if ((tmpserialPort_设置串口_DataReceived.Length >= 36) && (tmpserialPort_设置串口_DataReceived.Substring(0, 6) == "5A A5 "))
                    {
                        if (是否校验)
                        {
                            // With checking on, the first buffer of the right length and prefix
                            // decides the result. A CRC mismatch returns false at once instead of
                            // waiting for more bytes.
                            if (cls_CRC16.校验CRC16(tmpserialPort_设置串口_DataReceived.Trim()))
                            {
                                AppendRichbox_COM("INFO ---> 取得系统状态完成." + 返回当前日期时间() + System.Environment.NewLine);
                                break;
                            }
                            else
                            {
                                AppendRichbox_COM("Error ---> 取得系统状态失败." + 返回当前日期时间() + System.Environment.NewLine);
                                return false;
                            }
                        }
                        else
                        {
                            // With checking off, the first buffer of the right length and prefix
                            // is accepted without any integrity test.
                            AppendRichbox_COM("INFO ---> 取得系统状态完成." + 返回当前日期时间() + System.Environment.NewLine);
                            break;
                        }
                    }
                    if (i > 500)
                    {
                        AppendRichbox_COM("Error ---> 取得系统状态超时>0.5秒." + 返回当前日期时间() + System.Environment.NewLine);
                        return false;
                    }
                    // The pause between passes is what turns the pass count into a time limit.
                    // Without it the 500 passes would run almost instantly and most replies would
                    // be missed.
                    csInit.Pause(0.001f);
                }
                // Splitting with RemoveEmptyEntries gives one token per byte, so index 8 is the
                // ninth byte and index 9 the tenth. The 12-byte minimum above makes sure both
                // exist.
                string[] DataReceived = tmpserialPort_设置串口_DataReceived.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                // SD codes 00, 01 and 02 map to fixed texts. Any other code becomes 未知错误 rather
                // than an error, so the method still returns true.
                switch (DataReceived[8].ToString())
                {
                    case "00":
                        SD卡状态 = "正常";
                        break;
                    case "01":
                        SD卡状态 = "未检测到SD卡";
                        break;
                    case "02":
                        SD卡状态 = "文件系统错误";
                        break;
                    default:
                        SD卡状态 = "未知错误";
                        break;
                }
                // System codes 00 and 01 are mapped and every other code becomes 未知错误. 连接主机 treats
                // only 正常 as healthy.
                switch (DataReceived[9].ToString())
                {
                    case "00":
                        系统状态 = "正常";
                        break;
                    case "01":
                        系统状态 = "内部错误";
                        break;
                    default:
                        系统状态 = "未知错误";
                        break;
                }               
                return true;
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 取得系统状态发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 获取系统状态: 5A A5 01 01 00 00 10 C4
        /// 					0		10			10+4=14	 
        /// 系统状态: 			00=正常
        ///                     01＝内部错误
        /// SD卡状态：          00=正常
        ///                     01=未检测到SD卡
        ///                     02＝文件系统错误
        /// </summary>
        /// <param name="系统状态">5A A5 010100 0010 C4中的0010={00正常,01=内部错误}</param>
        /// <param name="SD卡状态">5A A5 010100 0010 C4中的0010=0010</param>
        /// <returns></returns>
        public static bool 取得系统状态(out string 系统状态, out string SD卡状态)
        {
            // Quiet variant: it always verifies the CRC and writes nothing to the log, even on
            // exceptions. A call with just the two out arguments binds here, because C# prefers
            // the overload that needs no default argument; passing the bool selects the logging
            // variant above.
            系统状态 = "";
            SD卡状态 = "";
            try
            {
                serialPort_设置串口.DiscardOutBuffer();
                serialPort_设置串口.DiscardInBuffer();
                tmpserialPort_设置串口_DataReceived = "";
                发送数据(指令.cmd_获取系统状态_JM34X);

                // Uses the same 36-character, "5A A5 "-prefixed wait and 500-pass limit as the
                // logging overload. A timeout, a CRC failure and an exception all return false
                // without a message.
                int i = 0;
                while (true)
                {
                    i++;
                    if ((tmpserialPort_设置串口_DataReceived.Length >= 36) && (tmpserialPort_设置串口_DataReceived.Substring(0, 6) == "5A A5 "))
                    {
                        if (cls_CRC16.校验CRC16(tmpserialPort_设置串口_DataReceived.Trim()))
                        {
                            break;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (i > 500)
                    {
                        return false;
                    }
                    csInit.Pause(0.001f);
                }
                // Bytes 9 and 10 of the reply (indices 8 and 9) carry the SD and system codes,
                // mapped exactly as in the logging overload.
                string[] DataReceived = tmpserialPort_设置串口_DataReceived.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                switch (DataReceived[8].ToString())
                {
                    case "00":
                        SD卡状态 = "正常";
                        break;
                    case "01":
                        SD卡状态 = "未检测到SD卡";
                        break;
                    case "02":
                        SD卡状态 = "文件系统错误";
                        break;
                    default:
                        SD卡状态 = "未知错误";
                        break;
                }
                switch (DataReceived[9].ToString())
                {
                    case "00":
                        系统状态 = "正常";
                        break;
                    case "01":
                        系统状态 = "内部错误";
                        break;
                    default:
                        系统状态 = "未知错误";
                        break;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 格式化SD卡
        /// a.发送格式化SD卡指令：5A A5 010900 0091 06     
        /// b.等待1000ms后，需要等待接收到5A A5 010900 0191 46才返回，而这16进制返回值就代表格式化是否成功
        /// 格式化成功指令:5A A5 010900 0191 46                     
        /// 格式化失败指令:5A A5 010900 0091 86
        /// 3.查询SD卡格式化是否完毕：5A A5 010800 00 C0 C6
        /// 返回15个字节:返回指令+1个字节SD卡状态+32个字节SD卡容量+校验值		
        /// SD卡状态: 00=正常
        ///           01=未检测到SD卡
        ///           02＝文件系统错误
        ///           03=格式化中
        /// </summary>
        /// <param name="是否校验">true=要校验,否则不校验</param>
        /// <returns>返回bool类型</returns>
        public static bool 格式化SD卡(bool 是否校验 = true)
        {
            // Sends the format command once and reads a single reply. The end of formatting is not
            // awaited here; 获取SD卡信息 reports it as 格式化中 while it runs.
            try
            {
                serialPort_设置串口.DiscardOutBuffer();
                serialPort_设置串口.DiscardInBuffer();
                tmpserialPort_设置串口_DataReceived = "";
                发送数据(指令.cmd_格式化SD卡_JM34X);

                int i = 0;
                while (true)
                {
                    i++;
                    // The reply needs at least 30 characters (10 bytes) and the "5A A5 " prefix.
                    // With checking off, the first such buffer is accepted.
                    if ((tmpserialPort_设置串口_DataReceived.Length >= 30) && (tmpserialPort_设置串口_DataReceived.Substring(0, 6) == "5A A5 "))
                    {
                        if (是否校验)
                        {
                            if (cls_CRC16.校验CRC16(tmpserialPort_设置串口_DataReceived.Trim()))
                            {
                                AppendRichbox_COM("INFO ---> 发送格式化SD卡指令完成." + 返回当前日期时间() + System.Environment.NewLine);
                                break;
                            }
                            // A bad CRC returns false without waiting for more data.
                            AppendRichbox_COM("Error ---> 发送格式化SD卡指令失败." + 返回当前日期时间() + System.Environment.NewLine);
                            return false;
                        }
                        AppendRichbox_COM("INFO ---> 发送格式化SD卡指令完成." + 返回当前日期时间() + System.Environment.NewLine);
                        break;
                    }
                    if (i > 500)
                    {
                        AppendRichbox_COM("Error ---> 发送格式化SD卡指令,返回超时>0.5秒." + 返回当前日期时间() + System.Environment.NewLine);
                        return false;
                    }
                    csInit.Pause(0.001f);
                }
                string[] DataReceived = tmpserialPort_设置串口_DataReceived.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // The result depends only on the eighth byte (index 7): "01" gives true and any
                // other value gives false. With fewer than eight tokens the index throws, and the
                // catch logs and returns false.
                return DataReceived[7] == "01";
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 发送格式化SD卡发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 查询设备型号: 5A A5 010400 00 00 C5
        ///                     0    18        18+48=66 
        /// </summary>
        /// <param name="设备型号">返回电源设备型号JM34X</param>
        /// <param name="是否校验">true=要校验,否则不校验</param>
        /// <returns>成功或失败True</returns>
        public static bool 查询设备型号(out string 设备型号,  bool 是否校验 = true)
        {
            // The output starts empty, so every failure path returns "" as the model.
            设备型号 = "";
            try
            {
                serialPort_设置串口.DiscardOutBuffer();
                serialPort_设置串口.DiscardInBuffer();
                tmpserialPort_设置串口_DataReceived = "";
                发送数据(指令.cmd_查询设备型号_JM34X);

                int i = 0;
                while (true)
                {
                    i++;
                    // Waits for at least 72 characters (24 bytes) that start with "5A A5 ", with
                    // the same 500-pass limit.
                    if ((tmpserialPort_设置串口_DataReceived.Length >= 72) && (tmpserialPort_设置串口_DataReceived.Substring(0, 6) == "5A A5 "))
                    {
                        if (是否校验)
                        {
                            if (cls_CRC16.校验CRC16(tmpserialPort_设置串口_DataReceived.Trim()))
                            {
                                AppendRichbox_COM("INFO ---> 查询设备型号完成." + 返回当前日期时间() + System.Environment.NewLine);
                                break;
                            }
                            else
                            {
                                AppendRichbox_COM("Error ---> 查询设备型号失败." + 返回当前日期时间() + System.Environment.NewLine);
                                return false;
                            }
                        }
                        else
                        {
                            AppendRichbox_COM("INFO ---> 查询设备型号完成." + 返回当前日期时间() + System.Environment.NewLine);
                            break;
                        }
                    }
                    if (i > 500)
                    {
                        AppendRichbox_COM("Error ---> 查询设备型号超时>0.5秒" + 返回当前日期时间() + System.Environment.NewLine);
                        return false;
                    }
                    csInit.Pause(0.001f);
                }
                // Trim only removes the trailing space. The payload below is then taken by
                // character position rather than by token.
                tmpserialPort_设置串口_DataReceived = tmpserialPort_设置串口_DataReceived.Trim();
                // Characters 18 to 65 are bytes 6 through 21: at three characters per byte that is
                // 16 bytes with their separating spaces, which cls_ConvertToByte.Hex2Ascii turns
                // into text. The 72-character minimum keeps this Substring in range.
                设备型号 = cls_ConvertToByte.Hex2Ascii(tmpserialPort_设置串口_DataReceived.Substring(18, 48));  
                return true;
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 查询设备型号发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 查询软件版本: 5A A5 010500 00 51 05
        ///                    0      18            18+32=50 
        /// </summary>
        /// <param name="软件版本">返回DVS:</param>
        /// <param name="是否校验">true=要校验,否则不校验</param>
        /// <returns>成功或失败True</returns>
        public static bool 查询软件版本(out string 软件版本, bool 是否校验 = true)
        {
            软件版本 = "";
            try
            {
                serialPort_设置串口.DiscardOutBuffer();
                serialPort_设置串口.DiscardInBuffer();
                tmpserialPort_设置串口_DataReceived = "";
                发送数据(指令.cmd_查询软件版本_JM34X);

                int i = 0;
                while (true)
                {
                    i++;
                    // Uses the same 72-character (24-byte) threshold as the model query.
                    if ((tmpserialPort_设置串口_DataReceived.Length >= 72) && (tmpserialPort_设置串口_DataReceived.Substring(0, 6) == "5A A5 "))
                    {
                        if (是否校验)
                        {
                            if (cls_CRC16.校验CRC16(tmpserialPort_设置串口_DataReceived.Trim()))
                            {
                                AppendRichbox_COM("INFO ---> 查询软件版本完成." + 返回当前日期时间() + System.Environment.NewLine);
                                break;
                            }
                            else
                            {
                                AppendRichbox_COM("Error ---> 查询软件版本失败." + 返回当前日期时间() + System.Environment.NewLine);
                                return false;
                            }
                        }
                        else
                        {
                            AppendRichbox_COM("INFO ---> 查询软件版本完成." + 返回当前日期时间() + System.Environment.NewLine);
                            break;
                        }
                    }
                    if (i > 500)
                    {
                        AppendRichbox_COM("Error ---> 查询软件版本超时>0.5秒." + 返回当前日期时间() + System.Environment.NewLine);
                        return false;
                    }
                    csInit.Pause(0.001f);
                }
                tmpserialPort_设置串口_DataReceived = tmpserialPort_设置串口_DataReceived.Trim();
                // Reads the same 16-byte window as the model query, bytes 6 to 21, so any version
                // text after byte 21 is not included.
                软件版本 = cls_ConvertToByte.Hex2Ascii(tmpserialPort_设置串口_DataReceived.Substring(18, 48));                
                return true;
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 查询软件版本发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 获取设备时间: 5A A5 010600 00 A1 05
        ///                   0       12         12+6=18 
        /// 设备时间:              20 12 12 18 23 58
        /// </summary>
        /// <param name="设备时间">返回电源设备时间</param>
        /// <param name="是否校验">true=要校验,否则不校验</param>
        /// <returns>成功或失败True</returns>
        public static bool 获取设备时间(out string 设备时间, bool 是否校验 = true)
        {
            设备时间 = "";
            try
            {
                serialPort_设置串口.DiscardOutBuffer();
                serialPort_设置串口.DiscardInBuffer();
                tmpserialPort_设置串口_DataReceived = "";
                发送数据(指令.cmd_获取设备时间_JM34X);

                int i = 0;
                while (true)
                {
                    i++;
                    // Needs at least 42 characters (14 bytes) with the "5A A5 " prefix, enough to
                    // cover bytes 6 to 11 read below.
                    if ((tmpserialPort_设置串口_DataReceived.Length >= 42) && (tmpserialPort_设置串口_DataReceived.Substring(0, 6) == "5A A5 "))
                    {
                        if (是否校验)
                        {
                            if (cls_CRC16.校验CRC16(tmpserialPort_设置串口_DataReceived.Trim()))
                            {
                                AppendRichbox_COM("INFO ---> 获取设备时间完成." + 返回当前日期时间() + System.Environment.NewLine);
                                break;
                            }
                            else
                            {
                                AppendRichbox_COM("Error ---> 获取设备时间失败." + 返回当前日期时间() + System.Environment.NewLine);
                                return false;
                            }
                        }
                        else
                        {
                            AppendRichbox_COM("INFO ---> 获取设备时间完成." + 返回当前日期时间() + System.Environment.NewLine);
                            break;
                        }
                    }
                    if (i > 500)
                    {
                        AppendRichbox_COM("Error ---> 获取设备时间超时>0.5秒." + 返回当前日期时间() + System.Environment.NewLine);
                        return false;
                    }
                    csInit.Pause(0.001f);
                }
                string[] DataReceived = tmpserialPort_设置串口_DataReceived.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Bytes 6 to 11 are read as hex numbers for year, month, day, hour, minute and
                // second. 2000 is added to the first one, so 0x0A gives 10 + 2000, and every other
                // field is padded to two digits, so 0x05 becomes "05". A non-hex token throws and
                // the method returns false.
                设备时间 = (Convert.ToInt32(DataReceived[6], 16) + 2000).ToString() + "-" + Convert.ToInt32(DataReceived[7], 16).ToString().PadLeft(2, '0') + "-" + Convert.ToInt32(DataReceived[8], 16).ToString().PadLeft(2, '0') + " " + Convert.ToInt32(DataReceived[9], 16).ToString().PadLeft(2, '0') + ":" + Convert.ToInt32(DataReceived[10], 16).ToString().PadLeft(2, '0') + ":" + Convert.ToInt32(DataReceived[11], 16).ToString().PadLeft(2, '0');
                return true;
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 获取设备时间发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 获取SD卡信息: 5A A5 010800 00 C0 C6
        ///                    0        8         8+15=23 
        /// SD卡状态: 1个字节
        ///           00=正常
        ///           01=未检测到SD卡
        ///           02＝文件系统错误
        ///           03=格式化中
        /// SD卡容量: 8个字节
        /// </summary>
        /// <param name="SD卡状态">1个字节</param>
        /// <param name="SD卡容量">8个字节</param>
        /// <param name="是否校验">true=要校验,否则不校验</param>
        /// <returns>成功或失败True</returns>
        public static bool 获取SD卡信息(out string SD卡状态, out string SD卡容量, bool 是否校验 = true)
        {
            SD卡状态 = "";
            SD卡容量 = "";
            try
            {
                serialPort_设置串口.DiscardOutBuffer();
                serialPort_设置串口.DiscardInBuffer();
                tmpserialPort_设置串口_DataReceived = "";
                发送数据(指令.cmd_获取SD卡信息_JM34X);

                int i = 0;
                while (true)
                {
                    i++;
                    // Needs 51 characters (17 bytes) before any check, which covers the status
                    // byte and the eight capacity bytes read below.
                    if ((tmpserialPort_设置串口_DataReceived.Length >= 51) && (tmpserialPort_设置串口_DataReceived.Substring(0, 6) == "5A A5 "))
                    {
                        if (是否校验)
                        {
                            if (cls_CRC16.校验CRC16(tmpserialPort_设置串口_DataReceived.Trim()))
                            {
                                AppendRichbox_COM("INFO ---> 获取SD卡信息完成." + 返回当前日期时间() + System.Environment.NewLine);
                                break;
                            }
                            AppendRichbox_COM("Error ---> 获取SD卡信息失败." + 返回当前日期时间() + System.Environment.NewLine);
                            return false;
                        }
                        AppendRichbox_COM("INFO ---> 获取SD卡信息完成." + 返回当前日期时间() + System.Environment.NewLine);
                        break;
                    }
                    if (i > 500)
                    {
                        AppendRichbox_COM("Error ---> 获取SD卡信息超时>0.5秒." + 返回当前日期时间() + System.Environment.NewLine);
                        return false;
                    }
                    csInit.Pause(0.001f);
                }
                string[] DataReceived = tmpserialPort_设置串口_DataReceived.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Status byte 6 accepts codes 00 to 03, with 03 mapped to 格式化中. Other codes become
                // 未知错误, and the method still returns true.
                switch (DataReceived[6].ToString())
                {
                    case "00":
                        SD卡状态 = "正常";
                        break;
                    case "01":
                        SD卡状态 = "未检测到SD卡";
                        break;
                    case "02":
                        SD卡状态 = "文件系统错误";
                        break;
                    case "03":
                        SD卡状态 = "格式化中";
                        break;
                    default:
                        SD卡状态 = "未知错误";
                        break;
                }
                // Bytes 7 to 14 are joined in order into one 16-digit hex number, first byte most
                // significant. For 00 00 00 01 DC D6 50 00 that is 0x1DCD65000 = 8,000,000,000.
                UInt64 u64SD = Convert.ToUInt64((DataReceived[7].ToString() + DataReceived[8].ToString() + DataReceived[9].ToString() + DataReceived[10].ToString() + DataReceived[11].ToString() + DataReceived[12].ToString() + DataReceived[13].ToString() + DataReceived[14].ToString()), 16);
                // The value is scaled by 1e-9 and shown with three decimals and " G", so
                // 8,000,000,000 becomes "8.000 G". The scale is 10^9, not 2^30.
                SD卡容量 = (u64SD * 0.000000001).ToString("0.000") + " G";
                return true;
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 获取SD卡信息发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 设置设备时间: 5A A5 010700 0006 yyyy MM dd   HH mm SS C
        /// 返回指令别格式:
        /// 设置成功: 5A A5 010700 01 45A1
        /// 设置++++: 5A A5 010700 00 85E0
        /// </summary>
        /// <param name="时间">时间格式:yyyy-MM-dd  HH:mm:SS</param>
        /// <param name="是否校验">true=要校验,否则不校验</param>
        /// <returns>成功或失败True</returns> 
        public static bool 设置设备时间(string 时间, bool 是否校验 = true)
        {
            try
            {
                // Fields are cut from fixed character positions 0, 5, 8, 11, 14 and 17, so 时间 must
                // be laid out like "yyyy-MM-dd HH:mm:ss" with single separators. A shorter string
                // or a non-numeric slice throws and returns false. The year is sent minus 2000, so
                // only years 2000 to 2255 fit in one byte, and each field is written as two hex
                // digits, so hour 14 becomes "0E".
                string str设备时间 = "5A A5 01 07 00 06 " +
                                     (int.Parse(时间.Substring(0, 4)) - 2000).ToString("X2") + " " +
                                     int.Parse(时间.Substring(5, 2)).ToString("X2") + " " +
                                     int.Parse(时间.Substring(8, 2)).ToString("X2") + " " +
                                     int.Parse(时间.Substring(11, 2)).ToString("X2") + " " +
                                     int.Parse(时间.Substring(14, 2)).ToString("X2") + " " +
                                     int.Parse(时间.Substring(17, 2)).ToString("X2");
                // The CRC is computed from the bytes of the frame built so far and appended as
                // text after one space.
                byte[] data = cls_CRC16.GetByteArray(str设备时间, ' ');
                string crc = cls_CRC16.CRC16_C(data, false);
                string str设置设备时间 = str设备时间 + " " + crc;

                serialPort_设置串口.DiscardOutBuffer();
                serialPort_设置串口.DiscardInBuffer();
                tmpserialPort_设置串口_DataReceived = "";
                // Buffers are cleared and the frame is sent only after it is fully built, so a
                // parse failure in 时间 never reaches the port.
                发送数据(str设置设备时间);

                int i = 0;
                while (true)
                {
                    i++;
                    // This loop needs the longer prefix "5A A5 01 07 00 " and at least 30
                    // characters (10 bytes), so a reply to any other command never ends the wait.
                    if ((tmpserialPort_设置串口_DataReceived.Length >= 30) && (tmpserialPort_设置串口_DataReceived.Substring(0, 15) == "5A A5 01 07 00 "))
                    {
                        if (是否校验)
                        {
                            if (cls_CRC16.校验CRC16(tmpserialPort_设置串口_DataReceived.Trim()))
                            {
                                AppendRichbox_COM("INFO ---> 设置设备时间完成." + 返回当前日期时间() + System.Environment.NewLine);
                                break;
                            }
                            AppendRichbox_COM("Error ---> 设置设备时间失败." + 返回当前日期时间() + System.Environment.NewLine);
                            return false;
                        }
                        AppendRichbox_COM("INFO ---> 设置设备时间完成." + 返回当前日期时间() + System.Environment.NewLine);
                        break;
                    }
                    if (i > 500)
                    {
                        AppendRichbox_COM("Error ---> 设置设备时间超时>0.5." + 返回当前日期时间() + System.Environment.NewLine);
                        return false;
                    }
                    csInit.Pause(0.001f);
                }
                string[] DataReceived = tmpserialPort_设置串口_DataReceived.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Success is decided by byte 7 being "01". Any other value returns false without a
                // further log line, even though 完成 was already logged when the frame arrived.
                switch (DataReceived[7].ToString())
                {
                    case "01":
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 设置设备时间发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 复位并进入BootLoader: 5A A5 010A 00 0061 06
        ///    					0          6        6+10=16
        /// 在复位并进入BootLoader之前应该先擦除 Flash (如果Flash 已擦除完成则不用再擦除了，没有擦除Flash 时启动速度慢，擦除Flash 后启动速度快)
        /// </summary>
        /// <param name="是否校验">true=要校验,否则不校验</param>
        /// <returns>成功或失败True</returns>
        public static bool 复位并进入BootLoader(bool 是否校验 = true)
        {
            try
            {
                serialPort_设置串口.DiscardOutBuffer();
                serialPort_设置串口.DiscardInBuffer();
                tmpserialPort_设置串口_DataReceived = "";
                发送数据(指令.cmd_复位并进入BootLoader_JM34X);

                int i = 0;
                while (true)
                {
                    i++;
                    // Accepts only a reply that begins "5A A5 01 0A 00 02 " (18 characters) and is
                    // at least 30 characters long. Other frames keep the loop waiting until the
                    // 500-pass limit.
                    if ((tmpserialPort_设置串口_DataReceived.Length >= 30) && (tmpserialPort_设置串口_DataReceived.Substring(0, 18) == "5A A5 01 0A 00 02 "))
                    {
                        if (是否校验)
                        {
                            if (cls_CRC16.校验CRC16(tmpserialPort_设置串口_DataReceived.Trim()))
                            {
                                AppendRichbox_COM("INFO ---> 复位并进入BootLoader完成." + 返回当前日期时间() + System.Environment.NewLine);
                                break;
                            }
                            AppendRichbox_COM("Error ---> 复位并进入BootLoader失败." + 返回当前日期时间() + System.Environment.NewLine);
                            return false;
                        }
                        else
                        {
                            AppendRichbox_COM("INFO ---> 复位并进入BootLoader完成." + 返回当前日期时间() + System.Environment.NewLine);
                            break;
                        }
                    }
                    if (i > 500)
                    {
                        AppendRichbox_COM("Error ---> 复位并进入BootLoader超时>0.5秒." + 返回当前日期时间() + System.Environment.NewLine);
                        return false;
                    }
                    csInit.Pause(0.001f);
                }
                string[] DataReceived = tmpserialPort_设置串口_DataReceived.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // As with the time command, byte 7 equal to "01" means success and any other value
                // returns false.
                switch (DataReceived[7].ToString())
                {
                    case "01":
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 复位并进入BootLoader发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 取得主机配置信息: 5A A5 0102 00 04 00 00 00 00 87 FD
        ///                    0           12             12+8=20
        ///                    返回所有的二进制数据
        /// </summary>
        /// <param name="配置信息">返回所有的二进制数据</param>
        /// <param name="是否校验">true=要校验,否则不校验</param>
        /// <returns>成功或失败True</returns>
        public static bool 取得主机配置信息(out string[] 配置信息, bool 是否校验 = true)
        {
            // Stays null on every failure path. On success it holds one string per reply byte.
            配置信息 = null;
            try
            {
                serialPort_设置串口.DiscardOutBuffer();
                serialPort_设置串口.DiscardInBuffer();
                tmpserialPort_设置串口_DataReceived = "";
                发送数据(指令.cmd_取得主机配置信息_JM34X);

                int i = 0;
                while (true)
                {
                    i++;
                    // Accepts a buffer of at least 20 characters that begins "5A A5 01 02 ". A CRC
                    // mismatch does not end the wait: polling goes on, so a partly received frame
                    // can still complete and pass on a later pass, until the limit.
                    if ((tmpserialPort_设置串口_DataReceived.Length >= 20) && (tmpserialPort_设置串口_DataReceived.Substring(0, 12) == "5A A5 01 02 "))
                    {
                        if (是否校验)
                        {
                            if (cls_CRC16.校验CRC16(tmpserialPort_设置串口_DataReceived.Trim()))
                            {
                                AppendRichbox_COM("INFO ---> 取得主机配置信息完成." + 返回当前日期时间() + System.Environment.NewLine);
                                break;
                            }
                        }
                        else
                        {
                            AppendRichbox_COM("INFO ---> 取得主机配置信息完成." + 返回当前日期时间() + System.Environment.NewLine);
                            break;
                        }
                    }
                    // This request allows 800 passes instead of 500.
                    if (i > 800)
                    {
                        AppendRichbox_COM("Error ---> 获取SD卡信息超时>0.8." + 返回当前日期时间() + System.Environment.NewLine);
                        return false;
                    }
                    csInit.Pause(0.001f);
                }
                // The whole reply, header included, is returned split into byte tokens. No field
                // is interpreted here.
                配置信息 = tmpserialPort_设置串口_DataReceived.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                return true;
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 取得主机配置信息发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 写入配置信息到主机: 5A A5 010300 005B 22 20 00000000 00000000 网关配置参数 87FD"
        /// 注释:1、如果配置参数的文件大小&lt;=1024个字节,直接组合配置参数的指令,发送到设备,发送和接收的指令见“联机配置参数文档.pdf“
        ///      2、如果配置参数的文件大小&gt;1024个字节小于65536个字节:         
        ///      a、55AA指令中的数据长度=256+8,后面的公式以此数为基础
        ///      b、计算文件大小除55AA指令中的数据长度=文件大小/256／－&gt;商为int[],余数＝文件大小%256
        ///      c、用商显示产生发送第一包数据,查看返回值是否当前数字与返回地址数字相等,当返回地址数字＝文件大小对应返回的地址数字结束
        ///      d、余数＝文件大小%256,如果余数大于0,55AA指令中的数据长度=余数+8，再次发送指令
        /// 小于64K的配置参数,一次性发给主机
        /// </summary>
        /// <param name="配置参数">结构体类型,小于或等于65528个字节的配置参数</param>
        /// <remarks>
        /// 参数必须是结构体类型,不能是别的类型
        /// 必须发送整个结构体的大小给下位机,不能只发送部分给下位机
        /// 结构体的大小限制65528个字节
        /// </remarks>
        /// <returns>成功或失败True</returns> 
        public static bool 写入配置信息到主机(ref 系统参数 配置参数)
        {
            try
            {
                List<string> 返回数据 = new List<string>(); 返回数据.Clear();
                int 结构体大小 = 0;
                string hex配置数据 = "";
                // The struct is serialized by cls_ConvertToByte.转换结构体到数组 into hex text plus its
                // size in bytes. The slicing below assumes three characters per byte ("XX "), so
                // byte n starts at character 3n.
                bool bOK = cls_ConvertToByte.转换结构体到数组(配置参数, out hex配置数据, out 结构体大小);
                // A failed conversion, empty text or a size below one byte stops the method before
                // anything is sent.
                if (!bOK || (hex配置数据 == "") || (结构体大小 < 1))
                {
                    AppendRichbox_COM("Error ---> 转换结构体到Byte数组失败." + 返回当前日期时间() + System.Environment.NewLine);
                    return false;
                }
                // Rejects structs larger than 65535 bytes, because size - 8 > 65527 is the same
                // test as size > 65535.
                if ((结构体大小 - 8) > 65527)
                {
                    AppendRichbox_COM("Error ---> 转换结构体到Byte数组大于65527,超出两个字节(FFFF)长度." + 返回当前日期时间() + System.Environment.NewLine);
                    return false;
                }
                // iCount numbers the packets for the failure message and is 1 for the first
                // packet.
                int iCount = 0;
                // Single-frame case. The frame is 5A A5 01 03, two length bytes holding data size
                // + 8, four bytes of total size, four offset bytes (zero here), the data, then the
                // CRC text. For a 300-byte struct the length is 308 = 0x0134, sent as "01 34", and
                // the size field is "00 00 01 2C".
                if (结构体大小 <= 1024) // 小于1024,一次性发给主机
                {
                    string str数据长度 = (结构体大小 + 8).ToString("X").PadLeft(4, '0');
                    // The total size is written as eight hex digits and split into four bytes,
                    // most significant first.
                    string str文件大小 = 结构体大小.ToString("X").PadLeft(8, '0');
                    string str偏移地址 = "00 00 00 00";
                    string HEX发送指令 = "5A A5 01 03 " + str数据长度.Substring(0, 2) + " " + str数据长度.Substring(2, 2) + " "
                                                      + str文件大小.Substring(0, 2) + " " + str文件大小.Substring(2, 2) + " " + str文件大小.Substring(4, 2) + " " + str文件大小.Substring(6, 2) + " "
                                                      + str偏移地址 + " " + hex配置数据;
                    // The CRC text is appended with no separator. 发送数据 removes every space before
                    // converting, so spacing does not change the bytes sent.
                    string str_CRC16_hex = cls_CRC16.Get_CRC16_string(HEX发送指令, false);
                    string hex发送指令 = HEX发送指令 + str_CRC16_hex;
                    iCount = iCount + 1;
                    string DUT返回数据 = "";
                    // A refusal or timeout for the single frame stops the method, and the log
                    // shows the attempt count.
                    if (!发送配置信息到主机(hex发送指令, out DUT返回数据, true))
                    {
                        AppendRichbox_COM("Error ---> 发送配置信息到主机失败,次数: " + iCount.ToString() + 返回当前日期时间() + System.Environment.NewLine);
                        return false;
                    }
                    返回数据.Add(DUT返回数据);
                }
                else // 大于1024且小于65536,分包发送
                {
                    // Multi-frame case: full 1024-byte packets first, then one shorter packet for
                    // the rest. For 2500 bytes the quotient is 2 and the remainder 452, so packets
                    // start at offsets 0x000, 0x400 and 0x800, and the last one carries length 452
                    // + 8 = 460 = 0x01CC. Every packet repeats the total size 2500 = 0x000009C4.
                    int iQuotient = 结构体大小 / 1024;
                    int iRemaider = 结构体大小 % 1024;
                    string str偏移地址 = "";
                    for (int i = 0; i < iQuotient; i++)
                    {
                        // Full packets always declare 1024 + 8 = 1032 = 0x0408 as their length.
                        string str数据长度 = (1024 + 8).ToString("X").PadLeft(4, '0');
                        string str文件大小 = 结构体大小.ToString("X").PadLeft(8, '0');
                        // The offset is the byte position of this packet within the struct,
                        // written as four bytes with the most significant first, so packet 1 gives
                        // "00 00 04 00".
                        str偏移地址 = (i * 1024).ToString("X").PadLeft(8, '0');
                        string str地址 = str偏移地址.Substring(0, 2) + " " + str偏移地址.Substring(2, 2) + " " + str偏移地址.Substring(4, 2) + " " + str偏移地址.Substring(6, 2);
                        // The data slice is characters i×3072 to i×3072+3071 of the hex text,
                        // which are bytes i×1024 to i×1024+1023 of the struct.
                        string HEX发送指令 = "5A A5 01 03 " + str数据长度.Substring(0, 2) + " " + str数据长度.Substring(2, 2) + " "
                                                          + str文件大小.Substring(0, 2) + " " + str文件大小.Substring(2, 2) + " " + str文件大小.Substring(4, 2) + " " + str文件大小.Substring(6, 2) + " "
                                                          + str地址 + " " + hex配置数据.Substring(i * 1024 * 3, 1024 * 3);
                        string str_CRC16 = cls_CRC16.Get_CRC16_string(HEX发送指令, false);
                        string hex发送指令 = HEX发送指令 + str_CRC16;

                        iCount = iCount + 1;
                        string DUT返回数据 = "";
                        // Packets go strictly in order, and each must be acknowledged before the
                        // next is built. The first failure returns false, and no later packet is
                        // sent.
                        if (!发送配置信息到主机(hex发送指令, out DUT返回数据, true))
                        {
                            AppendRichbox_COM("Error ---> 发送配置信息到主机失败,次数: " + iCount.ToString() + 返回当前日期时间() + System.Environment.NewLine);
                            return false;
                        }
                        返回数据.Add(DUT返回数据);
                    }
                    // A size that is an exact multiple of 1024 has no remainder packet, so 2048
                    // bytes go as two full packets.
                    if (iRemaider > 0)  
                    {
                        string str数据长度 = (iRemaider + 8).ToString("X").PadLeft(4, '0');
                        string str文件大小 = 结构体大小.ToString("X").PadLeft(8, '0');
                        // The remainder packet starts right after the last full one, at iQuotient
                        // × 1024.
                        str偏移地址 = (iQuotient * 1024).ToString("X").PadLeft(8, '0');
                        string str地址 = str偏移地址.Substring(0, 2) + " " + str偏移地址.Substring(2, 2) + " " + str偏移地址.Substring(4, 2) + " " + str偏移地址.Substring(6, 2);
                        // Its data is the last iRemaider bytes: characters from iQuotient × 3072,
                        // iRemaider × 3 long.
                        string HEX发送指令 = "5A A5 01 03 " + str数据长度.Substring(0, 2) + " " + str数据长度.Substring(2, 2) + " "
                                                          + str文件大小.Substring(0, 2) + " " + str文件大小.Substring(2, 2) + " " + str文件大小.Substring(4, 2) + " " + str文件大小.Substring(6, 2) + " "
                                                          + str地址 + " " + hex配置数据.Substring(iQuotient * 1024 * 3, iRemaider * 3);
                        string str_CRC16 = cls_CRC16.Get_CRC16_string(HEX发送指令, false);
                        string hex发送指令 = HEX发送指令 + str_CRC16;
                        iCount = iCount + 1;

                        string DUT返回数据 = "";
                        if (!发送配置信息到主机(hex发送指令, out DUT返回数据, true))
                        {
                            AppendRichbox_COM("Error ---> 发送配置信息到主机失败,次数: " + iCount.ToString() + 返回当前日期时间() + System.Environment.NewLine);
                            return false;
                        }
                        返回数据.Add(DUT返回数据);
                        return true;
                    }
                    return true;
                }                         
                return true;
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 取得主机配置信息发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 发送每一包的配置信息到主机: 55 AA 01 03 asdfadsfadf
        /// </summary>
        /// <param name="hex发送指令">55AA指令</param>
        /// <param name="DUT返回数据"></param>
        /// <param name="是否校验">true=要校验,否则不校验</param>
        /// <returns>成功或失败True</returns>
        private static bool 发送配置信息到主机(string hex发送指令, out string DUT返回数据, bool 是否校验 = true)
        {
            DUT返回数据 = "";
            try
            {
                serialPort_设置串口.DiscardOutBuffer();
                serialPort_设置串口.DiscardInBuffer();
                tmpserialPort_设置串口_DataReceived = "";
                发送数据(hex发送指令);

                int i = 0;
                while (true)
                {
                    i++;
                    // The acknowledgement must start "5A A5 01 03 00 02 " and be at least 20
                    // characters. A CRC mismatch keeps polling instead of failing, up to 800
                    // passes, and a timeout returns false with no log line here.
                    if ((tmpserialPort_设置串口_DataReceived.Length >= 20) && (tmpserialPort_设置串口_DataReceived.Substring(0, 18) == "5A A5 01 03 00 02 "))
                    {
                        if (是否校验)
                        {
                            if (cls_CRC16.校验CRC16(tmpserialPort_设置串口_DataReceived.Trim()))
                            {
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    // On timeout the caller logs the failing packet number.
                    if (i > 800) 
                    { 
                        return false; 
                    }
                    csInit.Pause(0.001f);
                }
                // The trimmed reply is handed back even when the status byte below means failure.
                DUT返回数据 = tmpserialPort_设置串口_DataReceived.Trim();
                string[] DataReceived = tmpserialPort_设置串口_DataReceived.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Byte 7 equal to "01" acknowledges the packet, and any other value returns false.
                // With fewer than eight tokens the index throws, and the catch logs and returns
                // false.
                switch (DataReceived[7].ToString())
                {
                    case "01":
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 发送配置信息到主机发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 读取主机配置参数到界面
        /// 1)获取设备时间
        /// 2)从主机读取配置信息
        /// </summary>
        /// <returns>成功或失败True</returns>
        public static bool 读取主机配置参数到界面()
        {
            try
            {
                // 初始化设置
                fmMain.dgv_系统参数.ClearSelection();
                fmMain.dgv_从机.ClearSelection();
                fmMain.dgv_从机参数.ClearSelection();
                // The slave and detail grids are emptied and every system value blanked before
                // reading, so a failed read leaves empty tables instead of stale values.
                fmMain.dgv_从机.Rows.Clear();
                fmMain.dgv_从机参数.Rows.Clear();
                // Values are addressed by the column name dgv_值_系统参数, so the grid must contain
                // that column.
                for (int i = 0; i < fmMain.dgv_系统参数.Rows.Count; i++) { fmMain.dgv_系统参数.Rows[i].Cells["dgv_值_系统参数"].Value = ""; }
                // 2.从主机读从机数据
                string strHEX配置参数 = "";
                // The device's whole configuration arrives as one space-separated hex string, and
                // an empty result counts as failure.
                bool bOK = 从主机读取配置信息(out strHEX配置参数); if ((bOK == false) || (strHEX配置参数 == "")) { return false; }
                // Splitting on spaces gives one token per byte, so every offset below is a byte
                // index into the configuration.
                string[] DUT配置参数 = strHEX配置参数.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // cls_JSS.清空参数变量 resets the struct before it is filled from the device.
                系统参数 配置参数 = new 系统参数(); cls_JSS.清空参数变量(ref 配置参数);
                // a.添加系统参数
                int iTimes = 0;
                int AddressDUT = 0;
                // The system block is 25 four-byte fields (i = 0, 4, …, 96), with iTimes as the
                // field index. Each numeric field is its four tokens joined in order and passed to
                // cls_ConvertToByte.sHex2Doc. Fields 10 and 20 are text spanning 32 and 16 bytes,
                // so indices 11–17 and 21–23 fall through to default. After the loop AddressDUT is
                // 100.
                for (int i = 0; i < 100; i += 4)
                {
                    switch (iTimes)
                    {
                        case 0:
                            // The Keep fields are read into the struct but are not placed in any
                            // grid row below.
                            配置参数.Keep1 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        case 1:
                            配置参数.Keep2 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        case 2:
                            配置参数.Keep3 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        case 3:
                            配置参数.Keep4 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        case 4:
                            配置参数.Keep5 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        case 5:
                            // The baud rate is kept exactly as sHex2Doc returns it, with no range
                            // check, unlike the enumerated fields that follow.
                            配置参数.波特率 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        case 6:
                            string str停止位 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            // Stop-bit codes map 0→"1", 1→"0.5", 2→"2" and 3→"1.5". Any other code
                            // aborts the whole read with false.
                            switch (str停止位)
                            {
                                case "0":
                                    配置参数.停止位 = "1";
                                    break;
                                case "1":
                                    配置参数.停止位 = "0.5";
                                    break;
                                case "2":
                                    配置参数.停止位 = "2";
                                    break;
                                case "3":
                                    配置参数.停止位 = "1.5";
                                    break;
                                default:
                                    AppendRichbox_COM("Error ---> 不支持此主机配置的'停止位'参数(0,1,2,3): " + str停止位 + 返回当前日期时间() + System.Environment.NewLine);
                                    return false;
                            }
                            break;
                        case 7:
                            string str校验位 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            // Parity codes 0, 1 and 2 map to 无校验, 奇校验 and 偶校验. Anything else
                            // aborts.
                            switch (str校验位)
                            {
                                case "0":
                                    配置参数.校验方式 = "无校验";
                                    break;
                                case "1":
                                    配置参数.校验方式 = "奇校验";
                                    break;
                                case "2":
                                    配置参数.校验方式 = "偶校验";
                                    break;
                                default:
                                    AppendRichbox_COM("Error ---> 不支持此主机配置的'校验方式'参数(0,1,2): " + str校验位 + 返回当前日期时间() + System.Environment.NewLine);
                                    return false;
                            }
                            break;
                        case 8:
                            string str文件格式 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            // File format 0 is TXT and 1 is CSV. Any other code aborts.
                            switch (str文件格式)
                            {
                                case "0":
                                    配置参数.文件格式 = "TXT";
                                    break;
                                case "1":
                                    配置参数.文件格式 = "CSV";
                                    break;
                                default:
                                    AppendRichbox_COM("Error ---> 不支持此主机配置的'文件格式'参数(0,1): " + str文件格式 + 返回当前日期时间() + System.Environment.NewLine);
                                    return false;
                            }                           
                            break;
                        case 9:
                            // Stored raw here; its display text is chosen when the grid rows are
                            // filled.
                            配置参数.文件新建方式 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        case 10:
                            string strASCII文件名的前缀 = "";
                            // Field 10 covers eight slots: bytes i to i+31 go to Hex2Ascii as
                            // space-separated hex to form the file-name prefix.
                            for (int j = i; j < (i + 32); j++)
                            {
                                strASCII文件名的前缀 = strASCII文件名的前缀 + DUT配置参数[j].ToString() + " ";
                            }
                            配置参数.文件名的前缀 = cls_ConvertToByte.Hex2Ascii(strASCII文件名的前缀);
                            break;
                        case 18:
                            配置参数.记录频率间隔_ms = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        case 19:
                            string str是否使能蜂鸣器 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            // Buzzer flag: only 0 and 1 are accepted, and anything else aborts.
                            switch (str是否使能蜂鸣器)
                            {
                                case "0":
                                    配置参数.是否使能蜂鸣器 = "不使能";
                                    break;
                                case "1":
                                    配置参数.是否使能蜂鸣器 = "使能";
                                    break;
                                default:
                                    AppendRichbox_COM("Error ---> 不支持此主机配置的'是否使能蜂鸣器'参数(0,1): " + str是否使能蜂鸣器 + 返回当前日期时间() + System.Environment.NewLine);
                                    return false;
                            }
                            break;
                        case 20:
                            string strASCII配置信息版本号 = "";
                            // Field 20 covers four slots, bytes 80 to 95, which are converted to
                            // the configuration version text.
                            for (int j = i; j < (i + 16); j++)
                            {
                                strASCII配置信息版本号 = strASCII配置信息版本号 + DUT配置参数[j].ToString() + " ";
                            }
                            配置参数.配置信息版本号 = cls_ConvertToByte.Hex2Ascii(strASCII配置信息版本号);
                            break;
                        case 24:
                            // Field 24, bytes 96 to 99, is the slave count that drives the header
                            // parsing below.
                            配置参数.设备数量 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        default:
                            break;
                    }
                    // iTimes and AddressDUT advance together, so AddressDUT always equals i + 4 at
                    // the end of a pass.
                    iTimes++;
                    AddressDUT = AddressDUT + 4;
                }
                // Bytes 100 to 103 hold 结构体偏移地址. AddressDUT then points at byte 104, where the
                // slave headers begin.
                配置参数.结构体偏移地址 = cls_ConvertToByte.sHex2Doc(DUT配置参数[AddressDUT].ToString() + DUT配置参数[AddressDUT + 1].ToString() + DUT配置参数[AddressDUT + 2].ToString() + DUT配置参数[AddressDUT + 3].ToString());
                AddressDUT = AddressDUT + 4;
                // b.添加不是第3级结构体的数据列名称
                if ((配置参数.设备数量!="") && (csInit.IsDigital(配置参数.设备数量)))
                {
                    // A missing or non-numeric slave count means no headers are read. Each header
                    // is 44 bytes and moves AddressDUT forward through the ref argument, so the
                    // headers for slaves 1 to N lie back to back from byte 104.
                    for (int ii = 0; (ii < int.Parse(配置参数.设备数量)); ii++)
                    {
                        // The detail records follow all the headers rather than each header. That
                        // is why headers are read here with 是否包含3级别结构体 left false and the details
                        // afterwards in one pass.
                        从机参数 从机参数1 = 取得单个从机内容((ii+1).ToString() , ref AddressDUT, DUT配置参数); if (从机参数1 == null) { AppendRichbox_COM("Error ---> 解析第" + ii.ToString() + "个从机参数失败." + 返回当前日期时间() + System.Environment.NewLine); return false; }
                        配置参数.all单个从机.Add(从机参数1);
                    }
                }
                // c.添加第3级结构体的数据到临时参数结构体
                if (!添加所有3级结构体(ref 配置参数, ref AddressDUT, DUT配置参数)) 
                { 
                    // Any malformed detail field (unknown type, byte order, swap flag, record
                    // format or decimal count) ends the read here. The system parameters have been
                    // parsed by then, but nothing has yet been written to the grids.
                    AppendRichbox_COM("Error ---> 读取主机配置参数的所有从机详细参数失败." + 返回当前日期时间() + System.Environment.NewLine); 
                    return false; 
                }
                // d.添加系统参数到界面
                fmMain.dgv_系统参数.Rows[0].Cells["dgv_值_系统参数"].Value = 配置参数.波特率;
                // These rows, like row 0 just above, are addressed by position 0 to 8, so this
                // order must match the rows of dgv_系统参数.
                fmMain.dgv_系统参数.Rows[1].Cells["dgv_值_系统参数"].Value = 配置参数.停止位;
                fmMain.dgv_系统参数.Rows[2].Cells["dgv_值_系统参数"].Value = 配置参数.校验方式;
                fmMain.dgv_系统参数.Rows[3].Cells["dgv_值_系统参数"].Value = 配置参数.文件格式;
                // 文件新建方式 "0" and any non-numeric value both display 每天0点自动新建文件. Other numbers are
                // shown as they are.
                if (配置参数.文件新建方式 == "0") { fmMain.dgv_系统参数.Rows[4].Cells["dgv_值_系统参数"].Value = "每天0点自动新建文件"; }
                else
                {
                    if (csInit.IsDigital(配置参数.文件新建方式)){ fmMain.dgv_系统参数.Rows[4].Cells["dgv_值_系统参数"].Value = 配置参数.文件新建方式; }
                    else{ fmMain.dgv_系统参数.Rows[4].Cells["dgv_值_系统参数"].Value = "每天0点自动新建文件"; }
                }
                fmMain.dgv_系统参数.Rows[5].Cells["dgv_值_系统参数"].Value = 配置参数.文件名的前缀;
                fmMain.dgv_系统参数.Rows[6].Cells["dgv_值_系统参数"].Value = 配置参数.记录频率间隔_ms;
                fmMain.dgv_系统参数.Rows[7].Cells["dgv_值_系统参数"].Value = 配置参数.是否使能蜂鸣器;
                fmMain.dgv_系统参数.Rows[8].Cells["dgv_值_系统参数"].Value = 配置参数.配置信息版本号;
                // e.添加从机到界面
                for (int i = 0; i < 配置参数.all单个从机.Count; i++)
                {
                    // Each slave adds one row to dgv_从机 and one row per detail record, filler rows
                    // included, to dgv_从机参数.
                    int addRow_dgv_从机 = fmMain.dgv_从机.Rows.Add();
                    fmMain.dgv_从机.Rows[addRow_dgv_从机].Cells["dgv_序号"].Value = 配置参数.all单个从机[i].序号;
                    fmMain.dgv_从机.Rows[addRow_dgv_从机].Cells["dgv_从机地址"].Value = 配置参数.all单个从机[i].从机地址;
                    fmMain.dgv_从机.Rows[addRow_dgv_从机].Cells["dgv_起始地址"].Value = 配置参数.all单个从机[i].起始地址;
                    fmMain.dgv_从机.Rows[addRow_dgv_从机].Cells["dgv_寄存器数量"].Value = 配置参数.all单个从机[i].寄存器数量;
                    fmMain.dgv_从机.Rows[addRow_dgv_从机].Cells["dgv_功能码"].Value = 配置参数.all单个从机[i].功能码;
                    fmMain.dgv_从机.Rows[addRow_dgv_从机].Cells["dgv_读取设备超时时间"].Value = 配置参数.all单个从机[i].读取设备超时时间;

                    for (int j = 0; j < 配置参数.all单个从机[i].all从机参数.Count; j++)
                    {
                        int addRow_dgv_从机参数 = fmMain.dgv_从机参数.Rows.Add();
                        // Only the first detail row of a slave carries its 序号 and the rest are
                        // left blank, so each slave's rows read as one block.
                        if (j == 0) { fmMain.dgv_从机参数.Rows[addRow_dgv_从机参数].Cells["dgv_序号_从机参数"].Value = 配置参数.all单个从机[i].序号; }
                        else { fmMain.dgv_从机参数.Rows[addRow_dgv_从机参数].Cells["dgv_序号_从机参数"].Value = ""; }
                        fmMain.dgv_从机参数.Rows[addRow_dgv_从机参数].Cells["dgv_起始地址_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].起始地址;
                        fmMain.dgv_从机参数.Rows[addRow_dgv_从机参数].Cells["dgv_数据类型_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].数据类型;
                        fmMain.dgv_从机参数.Rows[addRow_dgv_从机参数].Cells["dgv_数据列名称_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].数据列名称;
                        fmMain.dgv_从机参数.Rows[addRow_dgv_从机参数].Cells["dgv_数据大小端_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].数据大小端选择;
                        fmMain.dgv_从机参数.Rows[addRow_dgv_从机参数].Cells["dgv_高低字节交换_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].高低字节交换;
                        fmMain.dgv_从机参数.Rows[addRow_dgv_从机参数].Cells["dgv_记录格式_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].记录格式;
                        fmMain.dgv_从机参数.Rows[addRow_dgv_从机参数].Cells["dgv_小数位数_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].小数位数;
                        fmMain.dgv_从机参数.Rows[addRow_dgv_从机参数].Cells["dgv_数据格式化宽度_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].数据格式化宽度;
                        fmMain.dgv_从机参数.Rows[addRow_dgv_从机参数].Cells["dgv_数据前缀_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].数据前缀;
                        fmMain.dgv_从机参数.Rows[addRow_dgv_从机参数].Cells["dgv_数据后缀_从机参数"].Value = 配置参数.all单个从机[i].all从机参数[j].数据后缀;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 读取主机配置参数到界面发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 取得单个从机的内容
        /// </summary>
        /// <param name="序号">第几个从机</param>
        /// <param name="iAddr">返回当前指针位置</param>
        /// <param name="所有配置参数">所有配置字符串数组</param>
        /// <param name="是否包含3级别结构体">是否包含3级别结构体，如果false只解析前2级结构体</param>
        /// <returns>解析到的从机内容</returns>
        private static 从机参数 取得单个从机内容(string 序号, ref int iAddr, string[] 所有配置参数, bool 是否包含3级别结构体 = false)
        {
            try
            {
                // The new header starts with 是否取消 true, 序号是否存在 false and both row markers at -1;
                // only 序号 comes from the caller.
                从机参数  从机参数1 = new 从机参数();
                从机参数1.all从机参数.Clear();
                从机参数1.是否取消 = true;
                从机参数1.序号 = 序号;
                从机参数1.序号是否存在 = false; //是否已添加
                从机参数1.序号所在起始行 = -1;
                从机参数1.序号所在终止行 = -1;

                // Eleven four-byte fields are read in fixed order, each advancing iAddr by 4, so
                // one header takes 44 bytes of the token array.
                从机参数1.Keep1 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                从机参数1.Keep2 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                从机参数1.Keep3 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                从机参数1.Keep4 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                从机参数1.Keep5 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                从机参数1.从机地址 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                // The function code goes through sHex2Doc2Hex, unlike every other numeric field in
                // the header, which uses sHex2Doc.
                从机参数1.功能码 = cls_ConvertToByte.sHex2Doc2Hex(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                从机参数1.起始地址 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                从机参数1.寄存器数量 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                从机参数1.读取设备超时时间 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                // 读取数量 is the count of real detail records that belong to this slave, later used
                // as the loop bound in 添加所有3级结构体.
                从机参数1.读取数量 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                // After this field iAddr is exactly 44 past its starting value.
                从机参数1.结构体偏移地址 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                // Both callers in this class pass the default false, so this branch does not run
                // on their reads.
                if (是否包含3级别结构体)
                {
                    if ((从机参数1.读取数量 != "") && (csInit.IsDigital(从机参数1.读取数量)))
                    {
                        int 后面空行数量 = 0;
                        for (int i = 0; (i < int.Parse(从机参数1.读取数量)); i++)
                        {
                            string str起始地址 = (int.Parse(从机参数1.起始地址) + i).ToString();
                            单个从机详细参数 单个参数 = 取得单个从机详细参数(str起始地址, ref iAddr, 所有配置参数, out 后面空行数量);

                            if (单个参数 == null) { AppendRichbox_COM("Error ---> 解析第" + i.ToString() + "个从机的详细参数失败." + 返回当前日期时间() + System.Environment.NewLine); return null; }

                            从机参数1.all从机参数.Add(单个参数);

                            if (后面空行数量 > 0)
                            {
                                for (int k = 0; k < 后面空行数量; k++)
                                {
                                    string str起始地址2 = (int.Parse(str起始地址) + k+ 1).ToString();
                                    单个从机详细参数 单个参数2 = 取得单个从机详细参数_产生空行(str起始地址2); 
                                    if (单个参数2 == null) { AppendRichbox_COM("Error ---> 解析第" + i.ToString() + "个从机的详细参数,产生空行详细参数到界面失败." + 返回当前日期时间() + System.Environment.NewLine); return null; }
                                    从机参数1.all从机参数.Add(单个参数2);
                                }
                            }
                        }
                    }
                }
                return 从机参数1;
            }
            catch (Exception)
            {
                // Any exception, for example an index past the end of a short token array, returns
                // null. iAddr keeps whatever advance was already made.
                return null;
            }
        }
        /// <summary>
        /// 添加所有3级结构体
        /// </summary>
        /// <param name="配置参数">已存在的临时从机结构体</param>
        /// <param name="iAddr">返回当前iAddr指针位置</param>
        /// <param name="所有配置参数">所有配置参数字符串数组</param>
        /// <returns>成功或失败True</returns>
        private static bool 添加所有3级结构体(ref 系统参数 配置参数, ref int iAddr, string[] 所有配置参数)
        {
            try
            {
                // Slaves are handled in header order, and iAddr moves continuously through the
                // token array. The detail records for slave 1 must therefore be followed directly
                // by those for slave 2, and so on.
                for (int iMachN = 0; iMachN < (配置参数.all单个从机.Count); iMachN++)
                {
                    // A slave whose 读取数量 is empty or non-numeric gets no detail records and
                    // consumes no bytes.
                    if ((配置参数.all单个从机[iMachN].读取数量 != "") && (csInit.IsDigital(配置参数.all单个从机[iMachN].读取数量)))
                    {
                        int 后面空行数量 = 0;
                        // 偏移 counts register positions, not records: it grows by one for each real
                        // record and by one for each filler row. With 起始地址 100, a 32-bit record
                        // followed by a 16-bit record gives addresses 100, 101 (filler) and 102.
                        int 偏移 = 0;
                        // 读取数量 counts only real records. Filler rows are generated without reading
                        // any bytes.
                        for (int i = 0; (i < int.Parse(配置参数.all单个从机[iMachN].读取数量)); i++)
                        {
                            string str起始地址 = (int.Parse(配置参数.all单个从机[iMachN].起始地址) + 偏移).ToString();
                            单个从机详细参数 单个参数 = 取得单个从机详细参数(str起始地址, ref iAddr, 所有配置参数, out 后面空行数量);
                            if (单个参数 == null) { AppendRichbox_COM("Error ---> 解析第" + iMachN.ToString() + "个从机的详细参数失败." + 返回当前日期时间() + System.Environment.NewLine); return false; }
                            // Records are appended to the slave's own list, so list order equals
                            // the order in the device data.
                            配置参数.all单个从机[iMachN].all从机参数.Add(单个参数);
                            偏移 = 偏移 + 1;
                            if (后面空行数量 > 0) 
                            {  
                                for (int k=0;k<后面空行数量; k++)
                                {
                                    // Each filler takes the next register address after the record
                                    // before it. 偏移 then grows again, so the next real record
                                    // comes after all fillers.
                                    str起始地址 = (int.Parse(配置参数.all单个从机[iMachN].起始地址) + 偏移 ).ToString();
                                    单个从机详细参数 单个参数2 = 取得单个从机详细参数_产生空行(str起始地址);
                                    if (单个参数2 == null) { AppendRichbox_COM("Error ---> 解析第" + iMachN.ToString() + "个从机的详细参数,产生空行详细参数到界面失败." + 返回当前日期时间() + System.Environment.NewLine); return false; }
                                    配置参数.all单个从机[iMachN].all从机参数.Add(单个参数2);
                                    偏移 = 偏移 + 1;
                                }                                
                            }                            
                        }
                    }
                }                
                return true;
            }
            catch (Exception)
            {
                // An exception, such as running past the end of the data, returns false, and the
                // caller abandons the read.
                return false;
            }
        }
        /// <summary>
        /// 取得单个从机详细参数(返回实际配置文件读取到到料据的个数)
        /// 说明:此函数操作"数据类型"选项后,自动添加空行到从机详细参数
        /// </summary>
        /// <param name="起始地址">起始地址</param>
        /// <param name="iAddr">当前配置文件指针位置</param>
        /// <param name="所有配置参数">DUT返回所有配置参数</param>
        /// <param name="后面空行数量">此行内容为数据类型，若大于0处理DataGridView.增加多个空行</param>
        /// <returns>返回一个从机详细参数</returns>
        private static 单个从机详细参数 取得单个从机详细参数(string 起始地址, ref int iAddr, string[] 所有配置参数,out int 后面空行数量)
        {
            后面空行数量 = 0;
            try
            {
                // A detail record is 92 bytes, read in fixed order: five Keep fields (20), data
                // type (4), column name (32), byte order (4), word swap (4), record format (4),
                // decimal places (4), width (4), prefix (8) and suffix (8). iAddr moves through it
                // by ref.
                单个从机详细参数 单个从机参数1 = new 单个从机详细参数();
                单个从机参数1.Keep1 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                单个从机参数1.Keep2 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                单个从机参数1.Keep3 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                单个从机参数1.Keep4 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                单个从机参数1.Keep5 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;
                // 起始地址 comes from the caller, not from the data; the 92-byte record holds no
                // address field.
                单个从机参数1.起始地址 = 起始地址;
                string str数据类型 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                // Data type codes 0 to 7 are accepted. 后面空行数量 is the number of filler rows the
                // caller adds after this record: 0 for the two 16-bit types, 1 for the 32-bit
                // integers and the float, and 3 for the 64-bit integers and the double.
                switch (str数据类型)
                {
                    case "0":
                        单个从机参数1.数据类型 = "16位有符号";
                        后面空行数量 = 0;
                        break;
                    case "1":
                        单个从机参数1.数据类型 = "16位无符号";
                        后面空行数量 = 0;
                        break;
                    case "2":
                        单个从机参数1.数据类型 = "32位有符号";
                        后面空行数量 = 1;
                        break;
                    case "3":
                        单个从机参数1.数据类型 = "32位无符号";
                        后面空行数量 = 1;
                        break;
                    case "4":
                        单个从机参数1.数据类型 = "64位有符号";
                        后面空行数量 = 3;
                        break;
                    case "5":
                        单个从机参数1.数据类型 = "64位无符号";
                        后面空行数量 = 3;
                        break;
                    case "6":
                        单个从机参数1.数据类型 = "32位浮点数";
                        后面空行数量 = 1;
                        break;
                    case "7":
                        单个从机参数1.数据类型 = "64位双精度";
                        后面空行数量 = 3;
                        break;
                    default:
                        AppendRichbox_COM("Error ---> 不支持此主机配置的'数据类型'参数(0,1,2,3,4,5,6,7): " + str数据类型 + 返回当前日期时间() + System.Environment.NewLine);
                        // An unknown type returns null after logging, with iAddr already moved
                        // past the Keep fields but still on the type field. Every caller aborts
                        // the whole read on null, so that position is not reused.
                        return null;
                }
                iAddr = iAddr + 4;

                string strASCII数据列名称 = "";
                // The column name is the next 32 bytes, passed as space-separated hex to
                // Hex2Ascii.
                for (int i = iAddr; i < (iAddr + 32); i++)
                {
                    strASCII数据列名称 = strASCII数据列名称 + 所有配置参数[i].ToString() + " ";
                }
                单个从机参数1.数据列名称 = cls_ConvertToByte.Hex2Ascii(strASCII数据列名称);
                iAddr = iAddr + 32;

                string str数据大小端 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                // Byte order 0 is 大端 and 1 is 小端. Other values abort.
                switch (str数据大小端)
                {
                    case "0":
                        单个从机参数1.数据大小端选择 = "大端";
                        break;
                    case "1":
                        单个从机参数1.数据大小端选择 = "小端";
                        break;
                    default:
                        AppendRichbox_COM("Error ---> 不支持此主机配置的'数据大小端选择'参数(0,1): " + str数据大小端 + 返回当前日期时间() + System.Environment.NewLine);
                        return null;
                }
                iAddr = iAddr + 4;

                string str高低字节交换 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                // Word-swap flag: 0 is 不交换 and 1 is 要交换. Other values abort.
                switch (str高低字节交换)
                {
                    case "0":
                        单个从机参数1.高低字节交换 = "不交换";
                        break;
                    case "1":
                        单个从机参数1.高低字节交换 = "要交换";
                        break;
                    default:
                        AppendRichbox_COM("Error ---> 不支持此主机配置的'高低字节交换'参数(0,1): " + str高低字节交换 + 返回当前日期时间() + System.Environment.NewLine);
                        return null;
                }
                iAddr = iAddr + 4;

                string str记录格式 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                // Record format 0 is 10进制 and 1 is 16进制. Other values abort.
                switch (str记录格式)
                {
                    case "0":
                        单个从机参数1.记录格式 = "10进制";
                        break;
                    case "1":
                        单个从机参数1.记录格式 = "16进制";
                        break;
                    default:
                        AppendRichbox_COM("Error ---> 不支持此主机配置的'记录格式'参数(0,1): " + str记录格式 + 返回当前日期时间() + System.Environment.NewLine);
                        return null;
                }
                iAddr = iAddr + 4;

                string str小数位数 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                // Only 0 to 7 decimal places are accepted. The stored text is the digit itself,
                // which the preview later turns into a number format.
                switch (str小数位数)
                {
                    case "0":
                        单个从机参数1.小数位数 = "0";
                        break;
                    case "1":
                        单个从机参数1.小数位数 = "1";
                        break;
                    case "2":
                        单个从机参数1.小数位数 = "2";
                        break;
                    case "3":
                        单个从机参数1.小数位数 = "3";
                        break;
                    case "4":
                        单个从机参数1.小数位数 = "4";
                        break;
                    case "5":
                        单个从机参数1.小数位数 = "5";
                        break;
                    case "6":
                        单个从机参数1.小数位数 = "6";
                        break;
                    case "7":
                        单个从机参数1.小数位数 = "7";
                        break;
                    default:
                        AppendRichbox_COM("Error ---> 不支持此主机配置的'小数位数'参数(0,1,2,3,4,5,6,7): " + str小数位数 + 返回当前日期时间() + System.Environment.NewLine);
                        return null;
                }
                iAddr = iAddr + 4;

                // The format width is stored raw, without validation.
                单个从机参数1.数据格式化宽度 = cls_ConvertToByte.sHex2Doc(所有配置参数[iAddr].ToString() + 所有配置参数[iAddr + 1].ToString() + 所有配置参数[iAddr + 2].ToString() + 所有配置参数[iAddr + 3].ToString());
                iAddr = iAddr + 4;

                string strASCII前缀 = "";
                // Prefix and suffix are 8 bytes each and are converted the same way as the column
                // name.
                for (int i = iAddr; i < (iAddr + 8); i++)
                {
                    strASCII前缀 = strASCII前缀 + 所有配置参数[i].ToString() + " ";
                }
                单个从机参数1.数据前缀 = cls_ConvertToByte.Hex2Ascii(strASCII前缀);
                iAddr = iAddr + 8;

                string strASCII后缀 = "";
                for (int i = iAddr; i < (iAddr + 8); i++)
                {
                    strASCII后缀 = strASCII后缀 + 所有配置参数[i].ToString() + " ";
                }
                单个从机参数1.数据后缀 = cls_ConvertToByte.Hex2Ascii(strASCII后缀);
                iAddr = iAddr + 8;
                // On success iAddr is exactly 92 past its starting value.
                return 单个从机参数1;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 取得单个从机详细参数_产生空行(返回实际配置文件读取到到料据的个数)
        /// 说明:此函数在添加数据类型自动添加空行创建时调用此函数
        /// </summary>
        /// <param name="起始地址">起始地址</param>
        /// <returns>返回一个空行的从机详细参数</returns>
        private static 单个从机详细参数 取得单个从机详细参数_产生空行(string 起始地址)
        {
            try
            {
                // Filler record: every displayed field is "---" and the Keep fields are empty, so
                // only 起始地址 carries information. The preview skips columns named "---", so fillers
                // never become preview columns.
                单个从机详细参数 单个从机参数1 = new 单个从机详细参数();
                单个从机参数1.Keep1 ="";
                单个从机参数1.Keep2 = "";
                单个从机参数1.Keep3 = "";
                单个从机参数1.Keep4 = "";
                单个从机参数1.Keep5 = "";
                单个从机参数1.起始地址 = 起始地址;
                单个从机参数1.数据类型 = "---";
                单个从机参数1.数据列名称 = "---";
                单个从机参数1.数据大小端选择 = "---";
                单个从机参数1.高低字节交换 = "---";
                单个从机参数1.记录格式 = "---";
                单个从机参数1.小数位数 = "---";
                单个从机参数1.数据格式化宽度 = "---";
                单个从机参数1.数据前缀 = "---";
                单个从机参数1.数据后缀 = "---";
                return 单个从机参数1;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 从主机读取配置参数信息
        /// 注释:1)   此指令只能小于64K的文件配置信息,一次性发送到设备,如果大于64Kpc端发出去报错
        ///      2)   超过64K一次性不能全部发送,需要在此函数中进行分包操作
        /// 读取配置参数指令格式
        /// 发送指令:5AA5   0102   0004  00000000  8BFD
        ///          帧头  指令  长度    偏移地址  CRC16
        /// 返回指令:5AA5   0102   配置文件大小  起始偏移地址 指令数据区 CRC16
        ///          帧头  指令  长度             地址= 偏移地址*80      指令数据 CRC16
        ///              |&lt; 1024+8 &gt;|&lt;--1024+8--&gt;|
        /// 偏移地址0: 00+00 00 00   起始偏移地址 0
        /// 偏移地址1: 04+00 00 00   起始偏移地址 0+1024
        /// 偏移地址2: 08+00 00 00   起始偏移地址 0+1024*2
        /// 偏移地址3: 0c+00 00 00   起始偏移地址 0+1024*3
        /// </summary>
        /// <param name="sHEX_配置参数">DUT返回HEX数据留空</param>
        /// <returns>成功或失败True</returns>  
        private static bool 从主机读取配置信息(out string sHEX_配置参数)
        {
            sHEX_配置参数 = "";
            try
            {
                List<string> 返回数据 = new List<string>(); 返回数据.Clear();
                int Count = 0;
                uint u总配置文件大小 = 0;
                string hex总配置文件大小 = "";
                // The first request always asks for offset 0, and its reply also gives the size of
                // the whole configuration.
                string Hex_偏移地址 = (Count * 1024).ToString("X").PadLeft(8, '0');
                // The request frame is 5A A5 01 02 00 04, then the four offset bytes with the most
                // significant first, then the CRC text from cls_CRC16.Get_CRC16_string.
                string 发送给主机的配置需求 = "5A A5 01 02 00 04 " + Hex_偏移地址.Substring(0, 2) + " " + Hex_偏移地址.Substring(2, 2) + " " + Hex_偏移地址.Substring(4, 2) + " " + Hex_偏移地址.Substring(6, 2) + " ";
                string str_CRC16_hex = cls_CRC16.Get_CRC16_string(发送给主机的配置需求, false);
                string hex发送指令 = 发送给主机的配置需求 + str_CRC16_hex;
                // Count counts the requests sent. After the first it is 1, which is also the index
                // of the next 1024-byte block.
                Count = Count + 1;
                string DUT返回数据 = "";
                if (!发送读取配置信息指令到主机(hex发送指令, out DUT返回数据, out hex总配置文件大小, true))
                {
                    AppendRichbox_COM("Error ---> 发送读取配置信息指令到主机失败,次数: " + Count.ToString() + 返回当前日期时间() + System.Environment.NewLine);
                    return false;
                }
                返回数据.Add(DUT返回数据);
                // Bytes 6 to 9 of the first reply, joined as hex, give the total size, so
                // "000009C4" means 2500. A non-hex value throws, and the catch returns false.
                u总配置文件大小 = uint.Parse(hex总配置文件大小, System.Globalization.NumberStyles.HexNumber);

                // For sizes up to 1024 the first reply holds everything. Otherwise the loop from i
                // = 1 fetches the remaining full blocks, then one request covers the remainder.
                // For 2500 bytes (Quotient 2, Remaider 452) the requests go to 0x000, 0x400 and
                // 0x800; for 2048 bytes only to 0x000 and 0x400.
                if (u总配置文件大小 > 1024)
                {
                    UInt32 Quotient = u总配置文件大小 / 1024;
                    UInt32 Remaider = u总配置文件大小 % 1024;
                    for (int i = 1; i < Quotient; i++)
                    {
                        // Count × 1024 is the byte offset of the next block to request.
                        Hex_偏移地址 = (Count * 1024).ToString("X").PadLeft(8, '0');
                        发送给主机的配置需求 = "5A A5 01 02 00 04 " + Hex_偏移地址.Substring(0, 2) + " " + Hex_偏移地址.Substring(2, 2) + " " + Hex_偏移地址.Substring(4, 2) + " " + Hex_偏移地址.Substring(6, 2) + " ";
                        str_CRC16_hex = cls_CRC16.Get_CRC16_string(发送给主机的配置需求, false);
                        hex发送指令 = 发送给主机的配置需求 + str_CRC16_hex;

                        DUT返回数据 = "";
                        Count = Count + 1;
                        // Each later reply also reports the total size and overwrites hex总配置文件大小.
                        // The loop bounds were already fixed from the first reply, so this does
                        // not change them.
                        if (!发送读取配置信息指令到主机(hex发送指令, out DUT返回数据, out hex总配置文件大小, true))
                        {
                            AppendRichbox_COM("Error ---> 发送读取配置信息指令到主机失败,次数: " + Count.ToString() + 返回当前日期时间() + System.Environment.NewLine);
                            return false;
                        }
                        返回数据.Add(DUT返回数据);
                    }
                    // A non-zero Remaider adds one last request for the partial block at offset
                    // Count × 1024.
                    if (Remaider > 0)
                    {
                        Hex_偏移地址 = (Count * 1024).ToString("X").PadLeft(8, '0');
                        发送给主机的配置需求 = "5A A5 01 02 00 04 " + Hex_偏移地址.Substring(0, 2) + " " + Hex_偏移地址.Substring(2, 2) + " " + Hex_偏移地址.Substring(4, 2) + " " + Hex_偏移地址.Substring(6, 2) + " ";
                        str_CRC16_hex = cls_CRC16.Get_CRC16_string(发送给主机的配置需求, false);
                        hex发送指令 = 发送给主机的配置需求 + str_CRC16_hex;
                        DUT返回数据 = "";
                        Count = Count + 1;
                        if (!发送读取配置信息指令到主机(hex发送指令, out DUT返回数据, out hex总配置文件大小, true))
                        {                           
                            AppendRichbox_COM("Error ---> 发送读取配置信息指令到主机失败,次数: " + Count.ToString() + 返回当前日期时间() + System.Environment.NewLine);
                            return false;
                        }
                        返回数据.Add(DUT返回数据);
                    }
                }
                string str返回配置参数 = "";
                for (int i = 0; i < 返回数据.Count; i++)
                {
                    // Each trimmed reply loses its first 42 characters, the 14 header bytes that
                    // include the size at bytes 6 to 9, and its last 5 characters, the final two
                    // bytes. The space before those two bytes is kept, so the pieces join into one
                    // space-separated hex string.
                    str返回配置参数 = str返回配置参数 + 返回数据[i].Substring(42, 返回数据[i].Length - 47);
                }
                // The output is the configuration bytes in request order, one block after another.
                sHEX_配置参数 = str返回配置参数;
                return true;
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 从主机读取配置信息发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 发送读取配置信息指令到主机
        /// </summary>
        /// <param name="hex发送指令">发送地址等信息</param>
        /// <param name="DUT返回数据">DUT返回数据留空</param>
        /// <param name="s总配置文件大小">返回主机配置文件的总大小</param>
        /// <param name="是否校验">true=要校验,否则不校验</param>
        /// <returns>成功或失败True</returns>
        private static bool 发送读取配置信息指令到主机(string hex发送指令, out string DUT返回数据, out string s总配置文件大小, bool 是否校验 = true)
        {
            DUT返回数据 = "";
            s总配置文件大小 = "";
            try
            {
                serialPort_设置串口.DiscardOutBuffer();
                serialPort_设置串口.DiscardInBuffer();
                tmpserialPort_设置串口_DataReceived = "";
                发送数据(hex发送指令);

                int i = 0;
                while (true)
                {
                    i++;
                    // Waits for at least 20 characters starting "5A A5 01 02 ". A CRC mismatch
                    // keeps the loop polling, so a reply still arriving can complete, until 800
                    // passes, after which a timeout is logged.
                    if ((tmpserialPort_设置串口_DataReceived.Length >= 20) && (tmpserialPort_设置串口_DataReceived.Substring(0, 12) == "5A A5 01 02 "))
                    {
                        if (是否校验)
                        {
                            if (cls_CRC16.校验CRC16(tmpserialPort_设置串口_DataReceived.Trim()))
                            {
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    if (i > 800)
                    {
                        AppendRichbox_COM("Error ---> 发送读取配置信息指令到主机主机超时>0.8秒" + 返回当前日期时间() + System.Environment.NewLine);
                        return false;
                    }
                    csInit.Pause(0.001f);
                }
                DUT返回数据 = tmpserialPort_设置串口_DataReceived.Trim();
                string[] DataReceived = tmpserialPort_设置串口_DataReceived.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // A reply of 16 or fewer tokens has nothing between the 14 header bytes and the
                // final two, so it is rejected. Otherwise bytes 6 to 9 are returned as the
                // eight-digit hex total size.
                if (DataReceived.Length <= 16) { return false; }
                s总配置文件大小 = DataReceived[6].ToString() + DataReceived[7].ToString() + DataReceived[8].ToString() + DataReceived[9].ToString();
                return true;
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 发送读取配置信息指令到主机发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 读取主机配置参数到界面_预览
        /// 1)获取设备时间
        /// 2)从主机读取配置信息
        /// </summary>
        /// <returns>成功或失败True</returns>
        public static bool 读取主机配置参数到界面_预览()
        {
            try
            {
                // 初始化设置
                try
                {
                    // Any exception while clearing the preview controls is ignored by the inner
                    // catch, and the read continues.
                    fmMain.txt配置参数文件路径_主机操作.Text = "";
                    fmMain.dgw预览.Columns.Clear();
                    fmMain.dgw预览.Rows.Clear();
                    fmMain.dgw预览.DataSource = null;
                }
                catch (Exception){}
                // 2.从主机读从机数据
                string strHEX配置参数 = "";
                // Reads and parses the device configuration with the same byte layout as
                // 读取主机配置参数到界面. The two differ from step d on, where this one builds preview
                // columns instead of filling the parameter grids.
                bool bOK = 从主机读取配置信息(out strHEX配置参数); if ((bOK == false) || (strHEX配置参数 == "")) { return false; }
                string[] DUT配置参数 = strHEX配置参数.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                系统参数 配置参数 = new 系统参数(); cls_JSS.清空参数变量(ref 配置参数);
                // a.添加系统参数
                int iTimes = 0;
                int AddressDUT = 0;
                // Same 25-field system block, bytes 0 to 99, with the field index in iTimes and
                // the text fields at indices 10 and 20.
                for (int i = 0; i < 100; i += 4)
                {
                    switch (iTimes)
                    {
                        case 0:
                            配置参数.Keep1 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        case 1:
                            配置参数.Keep2 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        case 2:
                            配置参数.Keep3 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        case 3:
                            配置参数.Keep4 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        case 4:
                            配置参数.Keep5 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        case 5:
                            配置参数.波特率 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        case 6:
                            string str停止位 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            switch (str停止位)
                            {
                                case "0":
                                    配置参数.停止位 = "1";
                                    break;
                                case "1":
                                    配置参数.停止位 = "0.5";
                                    break;
                                case "2":
                                    配置参数.停止位 = "2";
                                    break;
                                case "3":
                                    配置参数.停止位 = "1.5";
                                    break;
                                default:
                                    AppendRichbox_COM("Error ---> 不支持此主机配置的'停止位'参数(0,1,2,3): " + str停止位 + 返回当前日期时间() + System.Environment.NewLine);
                                    return false;
                            }
                            break;
                        case 7:
                            string str校验位 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            switch (str校验位)
                            {
                                case "0":
                                    配置参数.校验方式 = "无校验";
                                    break;
                                case "1":
                                    配置参数.校验方式 = "奇校验";
                                    break;
                                case "2":
                                    配置参数.校验方式 = "偶校验";
                                    break;
                                default:
                                    AppendRichbox_COM("Error ---> 不支持此主机配置的'校验方式'参数(0,1,2): " + str校验位 + 返回当前日期时间() + System.Environment.NewLine);
                                    return false;
                            }
                            break;
                        case 8:
                            string str文件格式 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            switch (str文件格式)
                            {
                                case "0":
                                    配置参数.文件格式 = "TXT";
                                    break;
                                case "1":
                                    配置参数.文件格式 = "CSV";
                                    break;
                                default:
                                    AppendRichbox_COM("Error ---> 不支持此主机配置的'文件格式'参数(0,1): " + str文件格式 + 返回当前日期时间() + System.Environment.NewLine);
                                    return false;
                            }                           
                            break;
                        case 9:
                            配置参数.文件新建方式 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        case 10:
                            string strASCII文件名的前缀 = "";
                            for (int j = i; j < (i + 32); j++)
                            {
                                strASCII文件名的前缀 = strASCII文件名的前缀 + DUT配置参数[j].ToString() + " ";
                            }
                            配置参数.文件名的前缀 = cls_ConvertToByte.Hex2Ascii(strASCII文件名的前缀);
                            break;
                        case 18:
                            配置参数.记录频率间隔_ms = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;
                        case 19:
                            string str是否使能蜂鸣器 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            switch (str是否使能蜂鸣器)
                            {
                                case "0":
                                    配置参数.是否使能蜂鸣器 = "不使能";
                                    break;
                                case "1":
                                    配置参数.是否使能蜂鸣器 = "使能";
                                    break;
                                default:
                                    AppendRichbox_COM("Error ---> 不支持此主机配置的'是否使能蜂鸣器'参数(0,1): " + str是否使能蜂鸣器 + 返回当前日期时间() + System.Environment.NewLine);
                                    return false;
                            }
                            break;
                        case 20:
                            string strASCII配置信息版本号 = "";
                            for (int j = i; j < (i + 16); j++)
                            {
                                strASCII配置信息版本号 = strASCII配置信息版本号 + DUT配置参数[j].ToString() + " ";
                            }
                            配置参数.配置信息版本号 = cls_ConvertToByte.Hex2Ascii(strASCII配置信息版本号);
                            break;
                        case 24:
                            配置参数.设备数量 = cls_ConvertToByte.sHex2Doc(DUT配置参数[i].ToString() + DUT配置参数[i + 1].ToString() + DUT配置参数[i + 2].ToString() + DUT配置参数[i + 3].ToString());
                            break;                        
                        default:
                            break;
                    }
                    iTimes++;
                    AddressDUT = AddressDUT + 4;
                }
                // 结构体偏移地址 sits at bytes 100 to 103, and the slave headers start at byte 104.
                配置参数.结构体偏移地址 = cls_ConvertToByte.sHex2Doc(DUT配置参数[AddressDUT].ToString() + DUT配置参数[AddressDUT + 1].ToString() + DUT配置参数[AddressDUT + 2].ToString() + DUT配置参数[AddressDUT + 3].ToString());
                AddressDUT = AddressDUT + 4;

                // b.添加所有的数据列名称
                if ((配置参数.设备数量!="") && (csInit.IsDigital(配置参数.设备数量)))
                {
                    for (int ii = 0; (ii < int.Parse(配置参数.设备数量)); ii++)
                    {
                        // Headers for all slaves are read back to back before any detail record.
                        从机参数 从机参数1 = 取得单个从机内容((ii+1).ToString(), ref AddressDUT, DUT配置参数); if (从机参数1 == null) { AppendRichbox_COM("Error ---> 解析第" + ii.ToString() + "个从机参数失败." + 返回当前日期时间() + System.Environment.NewLine); return false; }
                        配置参数.all单个从机.Add(从机参数1);
                    }
                }                
                // c.添加第3级结构体的数据到临时参数结构体
                if (!添加所有3级结构体(ref 配置参数, ref AddressDUT, DUT配置参数)) { AppendRichbox_COM("Error ---> 读取主机配置参数的所有从机详细参数失败." + 返回当前日期时间() + System.Environment.NewLine); return false; }
                // d.添加3级结构体的数据列名称到预览表格                    
                List<详细参数_预览产生随机数用> list名称 = new List<详细参数_预览产生随机数用>(); list名称.Clear();//预览产生的随机数用类型
                // Column 0 is a frozen time column 170 pixels wide. list名称 gets a matching
                // placeholder entry, so list名称[j] always describes preview column j.
                DataGridViewTextBoxColumn TextBoxColumn = new DataGridViewTextBoxColumn();
                TextBoxColumn.HeaderText = "时间"; TextBoxColumn.Name = "dgv_时间"; TextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet; TextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable; TextBoxColumn.Width = 170; TextBoxColumn.Frozen = true;
                fmMain.dgw预览.Columns.Add(TextBoxColumn);
                list名称.Add(new 详细参数_预览产生随机数用("", TextBoxColumn.Name, "", "", "")); // 预览产生的随机数用类型
                for (int i = 0; i < 配置参数.all单个从机.Count; i++)
                {
                    AppendRichbox_COM("序号: " + 配置参数.all单个从机[i].序号 + System.Environment.NewLine);
                    AppendRichbox_COM("    起始地址: " + 配置参数.all单个从机[i].从机地址 + System.Environment.NewLine);
                    AppendRichbox_COM("    起始地址: " + 配置参数.all单个从机[i].起始地址 + System.Environment.NewLine);
                    AppendRichbox_COM("    寄存器数量: " + 配置参数.all单个从机[i].寄存器数量 + System.Environment.NewLine);
                    AppendRichbox_COM("    功能码: " + 配置参数.all单个从机[i].功能码 + System.Environment.NewLine);
                    AppendRichbox_COM("    读取设备超时时间: " + 配置参数.all单个从机[i].读取设备超时时间 + System.Environment.NewLine);

                    // Per-slave count of the preview columns created, logged after the inner loop.
                    int 数据列名称的数量 = 0;
                    StringBuilder str数据列名称 = new StringBuilder();str数据列名称.Clear();

                    for (int j = 0; j < 配置参数.all单个从机[i].all从机参数.Count; j++)
                    {
                        // Detail rows with a blank name or the filler marker "---" produce no
                        // column. A 32-bit value therefore appears as one column even though it
                        // has two rows in the detail list.
                        if ((配置参数.all单个从机[i].all从机参数[j].数据列名称.Trim()!="") && (配置参数.all单个从机[i].all从机参数[j].数据列名称 .Trim()!= "---"))
                        {
                            DataGridViewTextBoxColumn TextBoxColumn2 = new DataGridViewTextBoxColumn();
                            TextBoxColumn2.HeaderText  = 配置参数.all单个从机[i].all从机参数[j].数据列名称.Trim();
                            // The column name joins the row index j, the column text and the slave
                            // index i, so equal texts on different slaves or rows still give
                            // distinct column names.
                            TextBoxColumn2.Name = "dgv_" + j.ToString() + "_" + 配置参数.all单个从机[i].all从机参数[j].数据列名称.Trim() + "序号_" + i.ToString() ; 
                            TextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            TextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
                            数据列名称的数量 = 数据列名称的数量 + 1;
                            str数据列名称.Append(配置参数.all单个从机[i].all从机参数[j].数据列名称.Trim()+ ",");
                            fmMain.dgw预览.Columns.Add(TextBoxColumn2);
                            // The entry is appended in the same step as its column, which keeps
                            // list名称 and the grid's column indices aligned.
                            list名称.Add(new 详细参数_预览产生随机数用(配置参数.all单个从机[i].all从机参数[j].数据类型.Trim(), TextBoxColumn2.Name, 配置参数.all单个从机[i].all从机参数[j].小数位数.Trim(), 配置参数.all单个从机[i].all从机参数[j].数据前缀, 配置参数.all单个从机[i].all从机参数[j].数据后缀)); // 预览产生的随机数用类型
                        }
                    }

                    AppendRichbox_COM("    数据列名称数量: " + 数据列名称的数量.ToString() + System.Environment.NewLine);
                    AppendRichbox_COM("    数据列名称: " + str数据列名称.ToString() + System.Environment.NewLine);

                }
                // Fills 22 sample rows. Column 0 gets the current time in brackets, and every
                // other column gets a random value from cls_JSS.GetRandomNumber(10, 100, decimals)
                // wrapped in the record's prefix and suffix.
                for (int i = 0; i < 22; i++)
                {
                    fmMain.dgw预览.Rows.Add();
                    for (int j = 0; j < fmMain.dgw预览.Columns.Count; j++)
                    {
                        if (j == 0) 
                        {
                            // The time is taken as each cell is filled, at millisecond resolution,
                            // so rows differ only by how long filling takes.
                            fmMain.dgw预览.Rows[i].Cells[j].Value = "[" + System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss.fff") + "]"; 
                        }
                        else
                        {
                            string 小数位数 = list名称[j].小数位数;
                            if (小数位数 != "")
                            {
                                // The decimal count becomes a format with that many zeros, so "2"
                                // gives "#0.00" and a value of 37.5 prints as "37.50".
                                string fmt = "#0." + "".PadRight(int.Parse(小数位数), '0');
                                fmMain.dgw预览.Rows[i].Cells[j].Value = list名称[j].数据前缀 + cls_JSS.GetRandomNumber(10, 100, int.Parse(小数位数)).ToString(fmt) + list名称[j].数据后缀; 
                            }
                            else { fmMain.dgw预览.Rows[i].Cells[j].Value = list名称[j].数据前缀 + cls_JSS.GetRandomNumber(10, 100, 0).ToString() +  list名称[j].数据后缀;}

                        }
                    }
                }
                fmMain.dgw预览.Font = new Font("新宋体", 9);
                fmMain.dgw预览.RowsDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                fmMain.dgw预览.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                fmMain.dgw预览.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                fmMain.dgw预览.AllowUserToResizeColumns = true;
                fmMain.dgw预览.AllowUserToResizeRows = false;
                fmMain.dgw预览.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                fmMain.dgw预览.RowTemplate.Height = 25;

                // Update paints the grid at once, before the success line is logged.
                fmMain.dgw预览.Update();
                // ClearSelection removes the default highlight on the first cell.
                fmMain.dgw预览.ClearSelection();
                AppendRichbox_COM("INFO ---> 读取主机配置参数到预览界面成功." + 返回当前日期时间() + System.Environment.NewLine);
                return true;
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 读取主机配置参数到界面发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                return false;
            }
        }
        /// <summary>
        /// 扫描串口
        /// 1)连接ini配置文件读取上一次使用的通讯串口(Name),自动打开此通讯串口扫描相应信息,如果打开失败扫描主机串口
        /// </summary>
        /// <returns>返回bool类型</returns>
        public static bool 扫描串口()
        {
            try
            {
                // Uses the same two-stage search as 连接主机: the remembered port from Set.ini first,
                // then every other listed port in order. The probe here is 检查通讯, and no device
                // details are queried.
                AppendRichbox_COM("INFO ---> 扫描主机串口中,请稍后..."  + 返回当前日期时间() + System.Environment.NewLine);
                string sCom = "";
                fmMain.statust通讯串口.Text = "通讯串口:";
                fmMain.statust通讯串口.BackColor = SystemColors.Control;

                string ConfigPath = csInit.CurrentDir + "Set.ini";
                string 上次通讯串口 = IniFunc.GetString("SerialPort", "Name", "", ConfigPath).Trim().ToUpper();
                if (上次通讯串口 != "")
                {
                    AppendRichbox_COM("INFO ---> 扫描主机串口: " + 上次通讯串口 + " ..." + 返回当前日期时间() + System.Environment.NewLine);
                    if (serialPort_设置串口.IsOpen) { serialPort_设置串口.Close(); csInit.Pause(0.01f); }
                    // A configuration failure on the remembered name returns false without
                    // scanning, as in 连接主机.
                    if (!初始化串口(上次通讯串口, "115200")) { return false; }

                    try
                    {
                        // An open failure jumps to the full scan instead of returning.
                        serialPort_设置串口.Open();
                    }
                    catch (Exception)
                    {
                        goto 扫描主机串口;
                    }
                    // On success the port is left open, and its name is rewritten to Set.ini.
                    if (检查通讯())
                    {
                        sCom = 上次通讯串口;
                        IniFunc.WriteString("SerialPort", "Name", 上次通讯串口, ConfigPath);
                        goto 扫描串口完成;
                    }
                    // A remembered port that opens but gives no valid answer is logged as failed,
                    // and the scan then tries the remaining ports.
                    AppendRichbox_COM("Error ---> 扫描主机串口: " + 上次通讯串口 + " ... 失败." + 返回当前日期时间() + System.Environment.NewLine);
                }
            扫描主机串口:
                string[] ComList = SerialPort.GetPortNames();
                // Ports are probed in the order GetPortNames returns them, and the first one that
                // answers is used.
                for (int i = 0; (i < ComList.Length); i++)
                {
                    // Skips the remembered port, which was already tried above.
                    if ((上次通讯串口 != "") && (ComList[i].ToString().ToUpper() == 上次通讯串口)) { continue; }
                    AppendRichbox_COM("INFO ---> 扫描主机串口: " + ComList[i].ToString().ToUpper() + " ..." + 返回当前日期时间() + System.Environment.NewLine);

                    // A port opened on the previous pass that did not answer is closed before the
                    // next name is applied.
                    if (serialPort_设置串口.IsOpen) { serialPort_设置串口.Close(); csInit.Pause(0.01f); }
                    if (!初始化串口(ComList[i].ToString().ToUpper(), "115200")) { continue; }
                    try
                    {
                        serialPort_设置串口.Open();
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    if (检查通讯())
                    {
                        sCom = ComList[i].ToString().ToUpper();
                        IniFunc.WriteString("SerialPort", "Name", ComList[i].ToString().ToUpper(), ConfigPath);
                        break;
                    }
                    // Each port that opens but does not answer is logged. Ports that fail to open
                    // are skipped without a line.
                    AppendRichbox_COM("Error ---> 扫描主机串口: " + ComList[i].ToString().ToUpper() + "... 失败" + 返回当前日期时间() + System.Environment.NewLine);
                }
            扫描串口完成:
                if (sCom == "")
                {
                    // sCom is the only success signal, so an empty value here means no port
                    // answered.
                    AppendRichbox_COM("Error ---> 扫描主机串口失败,请检查主机是否上电或接线是否正确." + 返回当前日期时间() + System.Environment.NewLine);
                    fmMain.statust通讯串口.BackColor = Color.Red;
                    return false;
                }
                AppendRichbox_COM("INFO ---> 扫描主机串口成功,当前主机串口为: " + sCom + 返回当前日期时间() + System.Environment.NewLine);
                fmMain.statust通讯串口.Text = "通讯串口: " + sCom;
                fmMain.statust通讯串口.BackColor = Color.LightGreen;
                return true;
            }
            catch (Exception e)
            {
                AppendRichbox_COM("Error ---> 扫描主机串口发生异常: " + e.Message + 返回当前日期时间() + System.Environment.NewLine);
                // An exception marks the port label red, just as a failed scan does.
                fmMain.statust通讯串口.BackColor = Color.Red;
                return false;
            }
        }

        /// <summary>
        /// 检查主机通讯
        /// 5A A5 010100 0010 C4  
        /// </summary>
        /// <returns>成功 or 失败</returns>
        public static bool 检查通讯()
        {            
            // Silent probe: sends the system-state request and returns true for the first buffer
            // of at least 36 characters (12 bytes) that starts with "5A A5 " and passes the CRC
            // check. A bad CRC, about 500 passes without such a buffer, or any exception returns
            // false.
            try
            {
                serialPort_设置串口.DiscardOutBuffer();
                serialPort_设置串口.DiscardInBuffer();
                tmpserialPort_设置串口_DataReceived = "";
                发送数据(指令.cmd_获取系统状态_JM34X);

                int i = 0;
                while (true)
                {
                    i++;
                    if ((tmpserialPort_设置串口_DataReceived.Length >= 36) && (tmpserialPort_设置串口_DataReceived.Substring(0, 6) == "5A A5 "))
                    {
                        if (cls_CRC16.校验CRC16(tmpserialPort_设置串口_DataReceived.Trim()))
                        {
                            break;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (i > 500)
                    {
                        return false;
                    }
                    csInit.Pause(0.001f);
                }
                // True only after a CRC-valid frame; the reply's content is not parsed.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
