/*
 * Turns a 系统参数 configuration into one space-separated string of hex bytes, laid out as the fixed
 * binary structure the data logger reads. It also offers helpers that convert between integers,
 * text and such hex strings. 转换结构体到数组 checks each setting in turn and encodes integers with
 * Doc2Hex_4字节 as four little-endian bytes. It encodes text with Ascii2Hex_变化字节 as zero-padded
 * fixed-width fields, and it stops with false at the first bad value. Errors go to a message box
 * and to the RichTextBox held in RT through AppendRichbox_COM, so RT must be assigned before a
 * conversion can report one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;//JavaScriptSerializer
using System.Windows.Forms;

namespace 数据记录仪配置工具
{
    class cls_ConvertToByte
    {
        public static frmMain fmMain;
        /// <summary>
        /// Output box for error lines. AppendRichbox_COM reads it on every call, so it must be set
        /// before any method here logs an error.
        /// </summary>
        public static RichTextBox RT;
        /// <summary>
        /// Builds the byte image in list数据, one entry per 4-byte word or fixed-width text field.
        /// 结构体长度 counts the bytes added so far, which also makes it the offset, from the start of
        /// the header, of whatever is appended next. The order is header, system settings, one
        /// record per slave, then each slave's parameter records. On success hex数据结构体 holds
        /// uppercase hex pairs plus a trailing space, and 数据长度 holds the byte count. On any
        /// rejection both keep "" and 0 and the method returns false.
        /// </summary>
        public static bool 转换结构体到数组(系统参数 SysConfig,out string hex数据结构体,out int 数据长度)
        {
            hex数据结构体 = "";
            数据长度 = 0;
            int 结构体长度 = 0;
            // Any exception while building lands in the catch at the end, which reports it and
            // returns false. One example is Int32.Parse overflowing on a digit string too large
            // for Int32; another is a null text setting.
            try
            {
                List<string> list数据 = new List<string>();//配置参数列表
                //Header 20字节
                list数据.Add("00 00 00 00");//数据总长度
                list数据.Add("00 00 00 00");//发送配置参数标志,规定为 0X55 0X 0X AA
                list数据.Add("00 00 00 00");//发送单个从机参数标志,规定为 0X66 0X 0X BB
                list数据.Add("00 00 00 00");//发送参数列表读取标志,规定为 0X77 0X 0X CC
                list数据.Add("00 00 00 00");//数据记录格式,TXT为0,CSV为1
                结构体长度 += 20;
                //波特率 4字节
                if (!csInit.IsDigital(SysConfig.波特率))
                {
                    AppendRichbox_COM("Error ---> 波特率必须为大于等于0的整数: " + SysConfig.波特率 + 返回当前日期时间() + System.Environment.NewLine);
                    MessageBox.Show("波特率必须为大于等于0的整数:" + SysConfig.波特率, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Doc2Hex_4字节 writes the value low byte first, so 9600 (0x2580) becomes 80 25 00
                // 00.
                list数据.Add(Doc2Hex_4字节(Int32.Parse(SysConfig.波特率)));
                结构体长度 += 4;
                //停止位 4字节
                switch (SysConfig.停止位)
                {
                    case "1"://数据记录仪内部规定值为0,int类型
                        list数据.Add(Doc2Hex_4字节(0));
                        break;
                    case "0.5":
                        list数据.Add(Doc2Hex_4字节(1));
                        break;
                    case "2":
                        list数据.Add(Doc2Hex_4字节(2));
                        break;
                    case "1.5":
                        list数据.Add(Doc2Hex_4字节(3));
                        break;
                    default:
                        AppendRichbox_COM("Error ---> 不支持此停止位: " + SysConfig.停止位 + 返回当前日期时间() + System.Environment.NewLine);
                        MessageBox.Show("不支持此停止位:" + SysConfig.停止位, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                }
                结构体长度 += 4;
                //校验方式 4字节
                switch (SysConfig.校验方式)
                {
                    case "无校验"://数据记录仪内部规定值为0,int类型
                        list数据.Add(Doc2Hex_4字节(0));
                        break;
                    case "偶校验":
                        list数据.Add(Doc2Hex_4字节(2));
                        break;
                    case "奇校验":
                        list数据.Add(Doc2Hex_4字节(1));
                        break;
                    default:
                        AppendRichbox_COM("Error ---> 不支持此校验方式: " + SysConfig.校验方式 + 返回当前日期时间() + System.Environment.NewLine);
                        MessageBox.Show("不支持此校验方式:" + SysConfig.校验方式, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                }
                结构体长度 += 4;
                //文件格式 4字节
                switch (SysConfig.文件格式)
                {
                    // TXT and CSV are the only formats accepted. The stored text is compared again
                    // further down, when prefixes and suffixes are checked for commas.
                    case "TXT"://数据记录仪内部规定值为0,int类型
                        list数据.Add(Doc2Hex_4字节(0));
                        break;
                    case "CSV":
                        list数据.Add(Doc2Hex_4字节(1));
                        break;
                    default:
                        AppendRichbox_COM("Error ---> 不支持此文件格式: " + SysConfig.文件格式 + 返回当前日期时间() + System.Environment.NewLine);
                        MessageBox.Show("不支持此文件格式:" + SysConfig.文件格式, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                }
                结构体长度 += 4;
                //文件新建方式 4字节
                if(SysConfig.文件新建方式== "每天0点自动新建文件")
                {
                    SysConfig.文件新建方式 = "0";
                }
                // Int32.Parse runs only after IsDigital passes, because || short-circuits.
                if (!csInit.IsDigital(SysConfig.文件新建方式)|| Int32.Parse(SysConfig.文件新建方式)<0)
                {
                    AppendRichbox_COM("Error ---> 文件新建方式内容错误,请载入重新编辑: " + SysConfig.文件新建方式 + 返回当前日期时间() + System.Environment.NewLine);
                    MessageBox.Show("文件新建方式内容错误,请载入重新编辑:" + SysConfig.文件新建方式, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                list数据.Add(Doc2Hex_4字节(Int32.Parse(SysConfig.文件新建方式)));
                结构体长度 += 4;
                //文件名的前缀 结构体中时char[32] 32字节
                if (SysConfig.文件名的前缀 != "")
                {
                    // The 32 limit counts characters; IsLegalCharacter lets only one-byte
                    // characters through, so that is also the byte count the padding uses.
                    if ((SysConfig.文件名的前缀.Length > 32)|| !csInit.IsLegalCharacter(SysConfig.文件名的前缀))
                    {
                        AppendRichbox_COM("Error ---> 文件名的前缀长度大于32或含非法字符: " + SysConfig.文件名的前缀 + 返回当前日期时间() + System.Environment.NewLine);
                        MessageBox.Show("文件名的前缀长度大于32或含非法字符:" + SysConfig.文件名的前缀, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // An empty prefix skips the checks above and encodes as 32 zero bytes. A shorter
                // one is padded with zero bytes up to 32.
                list数据.Add(Ascii2Hex_变化字节(SysConfig.文件名的前缀, 32));
                结构体长度 += 32;
                //记录频率间隔_ms 4字节
                if (!csInit.IsDigital(SysConfig.记录频率间隔_ms) || Int32.Parse(SysConfig.记录频率间隔_ms)<0)
                {
                    AppendRichbox_COM("Error ---> 记录频率间隔时间必须为大于等于0的整数: " + SysConfig.记录频率间隔_ms + 返回当前日期时间() + System.Environment.NewLine);
                    MessageBox.Show("记录频率间隔时间必须为大于等于0的整数:" + SysConfig.记录频率间隔_ms, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // The interval in milliseconds is stored as given, and 0 passes the check.
                list数据.Add(Doc2Hex_4字节(Int32.Parse(SysConfig.记录频率间隔_ms)));
                结构体长度 += 4;
                //是否使能蜂鸣器 4字节
                switch (SysConfig.是否使能蜂鸣器)
                {
                    // Only the exact strings 不使能 (0) and 使能 (1) are accepted.
                    case "不使能"://数据记录仪内部规定值为0,int类型
                        list数据.Add(Doc2Hex_4字节(0));
                        break;
                    case "使能":
                        list数据.Add(Doc2Hex_4字节(1));
                        break;
                    default:
                        AppendRichbox_COM("Error ---> 不支持此是否使能蜂鸣器: " + SysConfig.是否使能蜂鸣器 + 返回当前日期时间() + System.Environment.NewLine);
                        MessageBox.Show("不支持此是否使能蜂鸣器:" + SysConfig.是否使能蜂鸣器, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                }
                结构体长度 += 4;
                //配置信息版本号 16字节
                if (SysConfig.配置信息版本号 != "")
                {
                    if ((SysConfig.配置信息版本号.Length > 16) || !csInit.IsLegalCharacter(SysConfig.配置信息版本号))
                    {
                        AppendRichbox_COM("Error ---> 配置信息版本号长度大于16或含非法字符: " + SysConfig.配置信息版本号 + 返回当前日期时间() + System.Environment.NewLine);
                        MessageBox.Show("配置信息版本号长度大于16或含非法字符:" + SysConfig.配置信息版本号, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // Same rule as the file name prefix, but the field is 16 bytes: an empty version
                // gives 16 zero bytes.
                list数据.Add(Ascii2Hex_变化字节(SysConfig.配置信息版本号, 16));
                结构体长度 += 16;
                //设备数量 4字节
                if (!csInit.IsDigital(SysConfig.设备数量) || Int32.Parse(SysConfig.设备数量) < 0 || Int32.Parse(SysConfig.设备数量) > 10)
                {
                    AppendRichbox_COM("Error ---> 设备数量必须为1~10的整数: " + SysConfig.设备数量 + 返回当前日期时间() + System.Environment.NewLine);
                    MessageBox.Show("设备数量必须为1~10的整数: " + SysConfig.设备数量, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Values 0 to 10 inclusive pass. The slave records below follow all单个从机.Count
                // rather than this number.
                list数据.Add(Doc2Hex_4字节(Int32.Parse(SysConfig.设备数量)));
                结构体长度 += 4;
                //记录单元结构体长度 4字节
                结构体长度 += 4;
                // 结构体长度 is now 104: 20 header bytes, 80 bytes of settings and this 4-byte word.
                // That is the size of everything before the first slave record, and it is the
                // value written here.
                list数据.Add(Doc2Hex_4字节(结构体长度));
                // Maps each slave index to the list position of its pointer placeholder, so the
                // second loop can overwrite it once the parameter offsets are known.
                Hashtable ht指针位置 = new Hashtable();
                ht指针位置.Clear();
                //单个从机 szRecordListType
                for (int i = 0; i < SysConfig.all单个从机.Count; i++)
                {
                    //十六进制
                    list数据.Add("00 00 00 00");//从机索引
                    list数据.Add("00 00 00 00");//从机地址
                    list数据.Add("00 00 00 00");//功能码
                    list数据.Add("00 00 00 00");//起始地址
                    list数据.Add("00 00 00 00");//寄存器数量
                    // Each slave record is 48 bytes: these 20 zero bytes, six 4-byte values and
                    // the 4-byte pointer added at the end of the loop body.
                    结构体长度 += 20;
                    // Slave address, start address, register count, timeout and read count each
                    // accept any non-negative integer, 0 included, and are written in that order.
                    if (!csInit.IsDigital(SysConfig.all单个从机[i].从机地址) || Int32.Parse(SysConfig.all单个从机[i].从机地址) < 0)
                    {
                        AppendRichbox_COM("Error ---> 设备从机地址必须为大于0的整数: " + SysConfig.all单个从机[i].从机地址 + 返回当前日期时间() + System.Environment.NewLine);
                        MessageBox.Show("设备从机地址必须为大于0的整数: " + SysConfig.all单个从机[i].从机地址, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    list数据.Add(Doc2Hex_4字节(Int32.Parse(SysConfig.all单个从机[i].从机地址)));
                    结构体长度 += 4;
                    if (!csInit.IsHex(SysConfig.all单个从机[i].功能码))
                    {
                        AppendRichbox_COM("Error ---> 功能码必须为16进制: " + SysConfig.all单个从机[i].功能码 + 返回当前日期时间() + System.Environment.NewLine);
                        MessageBox.Show("功能码必须为16进制: " + SysConfig.all单个从机[i].功能码, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // 功能码 is parsed as hex text, so "03" gives 3 and "10" gives 16, not 10.
                    list数据.Add(Doc2Hex_4字节(Int32.Parse(SysConfig.all单个从机[i].功能码, System.Globalization.NumberStyles.HexNumber)));
                    结构体长度 += 4;
                    if (!csInit.IsDigital(SysConfig.all单个从机[i].起始地址) || Int32.Parse(SysConfig.all单个从机[i].起始地址) < 0)
                    {
                        AppendRichbox_COM("Error ---> 起始地址必须为大于0的整数: " + SysConfig.all单个从机[i].起始地址 + 返回当前日期时间() + System.Environment.NewLine);
                        MessageBox.Show("起始地址必须为大于0的整数: " + SysConfig.all单个从机[i].起始地址, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    list数据.Add(Doc2Hex_4字节(Int32.Parse(SysConfig.all单个从机[i].起始地址)));
                    结构体长度 += 4;
                    if (!csInit.IsDigital(SysConfig.all单个从机[i].寄存器数量) || Int32.Parse(SysConfig.all单个从机[i].寄存器数量) < 0)
                    {
                        AppendRichbox_COM("Error ---> 寄存器数量必须为大于0的整数: " + SysConfig.all单个从机[i].寄存器数量 + 返回当前日期时间() + System.Environment.NewLine);
                        MessageBox.Show("寄存器数量必须为大于0的整数: " + SysConfig.all单个从机[i].寄存器数量, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    list数据.Add(Doc2Hex_4字节(Int32.Parse(SysConfig.all单个从机[i].寄存器数量)));
                    结构体长度 += 4;

                    //超时时间
                    if (!csInit.IsDigital(SysConfig.all单个从机[i].读取设备超时时间) || Int32.Parse(SysConfig.all单个从机[i].读取设备超时时间) < 0)
                    {
                        AppendRichbox_COM("Error ---> 寄存器数量必须为大于0的整数: " + SysConfig.all单个从机[i].读取设备超时时间 + 返回当前日期时间() + System.Environment.NewLine);
                        MessageBox.Show("寄存器数量必须为大于0的整数: " + SysConfig.all单个从机[i].读取设备超时时间, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    list数据.Add(Doc2Hex_4字节(Int32.Parse(SysConfig.all单个从机[i].读取设备超时时间)));
                    结构体长度 += 4;

                    //读取数量
                    if (!csInit.IsDigital(SysConfig.all单个从机[i].读取数量) || Int32.Parse(SysConfig.all单个从机[i].读取数量) < 0)
                    {
                        AppendRichbox_COM("Error ---> 读取数量必须为大于0的整数: " + SysConfig.all单个从机[i].读取数量 + 返回当前日期时间() + System.Environment.NewLine);
                        MessageBox.Show("寄存器数量必须为大于0的整数: " + SysConfig.all单个从机[i].读取数量, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    list数据.Add(Doc2Hex_4字节(Int32.Parse(SysConfig.all单个从机[i].读取数量)));
                    结构体长度 += 4;

                    结构体长度 += 4; //结构体长度现在要求指向下一次开始修改单个从机结构体数据长度处的地址，之前包含这个4字节，现在把这个4字节设为单独的，不放放一次赋值处
                    // The XX token is not a hex pair. The loop below must replace it before the
                    // list is joined.
                    list数据.Add("XX XX XX XX");//结构体指针，指向下一个要赋值的128字节开始处的单个从机
                    ht指针位置.Add(i,list数据.Count - 1);//把索引作为key，list数据list的index
                }
                // Runs only after every slave record is in place, so 结构体长度 starts at the offset
                // where the first parameter block begins. Slave i's pointer gets the current
                // offset, and that slave's parameter records are appended right after it, so each
                // pointer marks the start of its own slave's block. Example: with two slaves the
                // first points at 104 + 2×48 = 200; if that slave has three parameters of 92
                // bytes, the second slave points at 476.
                for (int i = 0; i < SysConfig.all单个从机.Count; i++)
                {
                    // The hashtable returns boxed indices, so the value is read back through
                    // ToString and parsed to get the list position.
                    int index = Int32.Parse(ht指针位置[i].ToString());
                    //修改单个从机的数据长度
                    list数据[index] = Doc2Hex_4字节(结构体长度);
                    for (int j = 0; j < SysConfig.all单个从机[i].all从机参数.Count; j++)
                    {
                        // A parameter whose type is blank or "---" is skipped and adds no bytes.
                        // The skip test trims the text but the type switch does not, so a type
                        // with surrounding spaces is not skipped; it is rejected as unsupported.
                        if (SysConfig.all单个从机[i].all从机参数[j].数据类型.Trim() == "" || SysConfig.all单个从机[i].all从机参数[j].数据类型.Trim() == "---")
                        {
                            continue;
                        }
                        //从机参数结构体
                        list数据.Add("00 00 00 00"); list数据.Add("00 00 00 00");
                        list数据.Add("00 00 00 00"); list数据.Add("00 00 00 00");
                        list数据.Add("00 00 00 00");
                        // Each parameter record totals 92 bytes. The parts are these 20 zero
                        // bytes, the type, the 32-byte column name, four 4-byte option words, the
                        // 4-byte width and the 8-byte prefix and suffix.
                        结构体长度 += 20;
                        // The eight type names map to codes 0 to 7 in the order listed, from
                        // 16-bit signed to 64-bit double.
                        switch (SysConfig.all单个从机[i].all从机参数[j].数据类型)
                        {
                            case "16位有符号":
                                list数据.Add(Doc2Hex_4字节(0));
                                break;
                            case "16位无符号":
                                list数据.Add(Doc2Hex_4字节(1));
                                break;
                            case "32位有符号":
                                list数据.Add(Doc2Hex_4字节(2));
                                break;
                            case "32位无符号":
                                list数据.Add(Doc2Hex_4字节(3));
                                break;
                            case "64位有符号":
                                list数据.Add(Doc2Hex_4字节(4));
                                break;
                            case "64位无符号":
                                list数据.Add(Doc2Hex_4字节(5));
                                break;
                            case "32位浮点数":
                                list数据.Add(Doc2Hex_4字节(6));
                                break;
                            case "64位双精度":
                                list数据.Add(Doc2Hex_4字节(7));
                                break;
                            default:
                                AppendRichbox_COM("Error ---> 不支持此数据类型: " + SysConfig.all单个从机[i].all从机参数[j].数据类型 + 返回当前日期时间() + System.Environment.NewLine);
                                MessageBox.Show("不支持此数据类型:" + SysConfig.all单个从机[i].all从机参数[j].数据类型, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                        }
                        结构体长度 += 4;
                        if (SysConfig.all单个从机[i].all从机参数[j].数据列名称 != "")
                        {
                            // The limit is on encoded bytes, like the prefix and suffix checks,
                            // because the field is a fixed 32 bytes.
                            if (Encoding.Default.GetBytes(SysConfig.all单个从机[i].all从机参数[j].数据列名称).Length > 32)
                            {
                                AppendRichbox_COM("Error ---> 数据列名称长度大于32字节: " + SysConfig.all单个从机[i].all从机参数[j].数据列名称 + 返回当前日期时间() + System.Environment.NewLine);
                                MessageBox.Show("数据列名称长度大于32字节:" + SysConfig.all单个从机[i].all从机参数[j].数据列名称, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                        // An empty column name becomes 32 zero bytes.
                        list数据.Add(Ascii2Hex_变化字节(SysConfig.all单个从机[i].all从机参数[j].数据列名称, 32));
                        结构体长度 += 32;
                        // Byte order: big-endian is 0, little-endian is 1.
                        switch (SysConfig.all单个从机[i].all从机参数[j].数据大小端选择)
                        {
                            case "大端":
                                list数据.Add(Doc2Hex_4字节(0));
                                break;
                            case "小端":
                                list数据.Add(Doc2Hex_4字节(1));
                                break;
                            default:
                                AppendRichbox_COM("Error ---> 不支持此数据大小端: " + SysConfig.all单个从机[i].all从机参数[j].数据大小端选择 + 返回当前日期时间() + System.Environment.NewLine);
                                MessageBox.Show("不支持此数据大小端:" + SysConfig.all单个从机[i].all从机参数[j].数据大小端选择, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                        }
                        结构体长度 += 4;
                        // Byte swap: no swap is 0, swap is 1.
                        switch (SysConfig.all单个从机[i].all从机参数[j].高低字节交换)
                        {
                            case "不交换":
                                list数据.Add(Doc2Hex_4字节(0));
                                break;
                            case "要交换":
                                list数据.Add(Doc2Hex_4字节(1));
                                break;
                            default:
                                AppendRichbox_COM("Error ---> 不支持此高低字节交换: " + SysConfig.all单个从机[i].all从机参数[j].高低字节交换 + 返回当前日期时间() + System.Environment.NewLine);
                                MessageBox.Show("不支持此高低字节交换:" + SysConfig.all单个从机[i].all从机参数[j].高低字节交换, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                        }

                        结构体长度 += 4;
                        // Logged format: decimal is 0, hex is 1.
                        switch (SysConfig.all单个从机[i].all从机参数[j].记录格式)
                        {
                            case "10进制":
                                list数据.Add(Doc2Hex_4字节(0));
                                break;
                            case "16进制":
                                list数据.Add(Doc2Hex_4字节(1));
                                break;
                            default:
                                AppendRichbox_COM("Error ---> 不支持此记录格式: " + SysConfig.all单个从机[i].all从机参数[j].记录格式 + 返回当前日期时间() + System.Environment.NewLine);
                                MessageBox.Show("不支持此记录格式:" + SysConfig.all单个从机[i].all从机参数[j].记录格式, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                        }
                        结构体长度 += 4;
                        // Decimal places "0" to "6" map to the same number. Anything else,
                        // including "7" or " 2", is rejected.
                        switch (SysConfig.all单个从机[i].all从机参数[j].小数位数)
                        {
                            case "0":
                                list数据.Add(Doc2Hex_4字节(0));
                                break;
                            case "1":
                                list数据.Add(Doc2Hex_4字节(1));
                                break;
                            case "2":
                                list数据.Add(Doc2Hex_4字节(2));
                                break;
                            case "3":
                                list数据.Add(Doc2Hex_4字节(3));
                                break;
                            case "4":
                                list数据.Add(Doc2Hex_4字节(4));
                                break;
                            case "5":
                                list数据.Add(Doc2Hex_4字节(5));
                                break;
                            case "6":
                                list数据.Add(Doc2Hex_4字节(6));
                                break;
                            default:
                                AppendRichbox_COM("Error ---> 不支持此小数位数: " + SysConfig.all单个从机[i].all从机参数[j].小数位数 + 返回当前日期时间() + System.Environment.NewLine);
                                MessageBox.Show("不支持此小数位数:" + SysConfig.all单个从机[i].all从机参数[j].小数位数, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                        }
                        结构体长度 += 4;
                        // Accepts 0 to 50 inclusive.
                        if (!csInit.IsDigital(SysConfig.all单个从机[i].all从机参数[j].数据格式化宽度) || Int32.Parse(SysConfig.all单个从机[i].all从机参数[j].数据格式化宽度) < 0 || Int32.Parse(SysConfig.all单个从机[i].all从机参数[j].数据格式化宽度) > 50)
                        {
                            AppendRichbox_COM("Error ---> 数据格式化宽度必须为1~50的整数: " + SysConfig.all单个从机[i].all从机参数[j].数据格式化宽度 + 返回当前日期时间() + System.Environment.NewLine);
                            MessageBox.Show("数据格式化宽度必须为1~50的整数: " + SysConfig.all单个从机[i].all从机参数[j].数据格式化宽度, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        list数据.Add(Doc2Hex_4字节(Int32.Parse(SysConfig.all单个从机[i].all从机参数[j].数据格式化宽度)));
                        结构体长度 += 4;

                        //数据前缀
                        if (SysConfig.all单个从机[i].all从机参数[j].数据前缀 != "")
                        {
                            // The limit is counted in bytes under Encoding.Default, to fit the
                            // 8-byte field. The actual count goes into the error message.
                            var lenghtForPrefix = Encoding.Default.GetBytes(SysConfig.all单个从机[i].all从机参数[j].数据前缀).Length;
                            if (lenghtForPrefix > 8)
                            {
                                AppendRichbox_COM("Error ---> 数据前缀不能大于8个字节: " + SysConfig.all单个从机[i].all从机参数[j].数据前缀 + ",实际长度: " + lenghtForPrefix + 返回当前日期时间() + System.Environment.NewLine);
                                MessageBox.Show("数据前缀不能大于8个字节: " + System.Environment.NewLine + SysConfig.all单个从机[i].all从机参数[j].数据前缀 +System.Environment.NewLine+ "实际长度: " + lenghtForPrefix, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            // Comma is the CSV field separator, so in CSV mode both the ASCII
                            // comma and the full-width comma are refused.
                            if (SysConfig.文件格式 == "CSV")
                            {
                                if (SysConfig.all单个从机[i].all从机参数[j].数据前缀.Contains(",") || SysConfig.all单个从机[i].all从机参数[j].数据前缀.Contains("，"))
                                {
                                    AppendRichbox_COM("Error ---> CSV格式的数据前缀不能含逗号: " + SysConfig.all单个从机[i].all从机参数[j].数据前缀+ 返回当前日期时间() + System.Environment.NewLine);
                                    MessageBox.Show(" CSV格式的数据前缀不能含逗号:" + SysConfig.all单个从机[i].all从机参数[j].数据前缀, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                        // An empty prefix gives 8 zero bytes.
                        list数据.Add(Ascii2Hex_变化字节(SysConfig.all单个从机[i].all从机参数[j].数据前缀, 8));
                        结构体长度 += 8;
                        //数据后缀
                        if (SysConfig.all单个从机[i].all从机参数[j].数据后缀 != "")
                        {
                            var lenghtForSuffix = Encoding.Default.GetBytes(SysConfig.all单个从机[i].all从机参数[j].数据后缀).Length;
                            if (lenghtForSuffix > 8)
                            {
                                AppendRichbox_COM("Error ---> 数据后缀不能大于8个字节: " + SysConfig.all单个从机[i].all从机参数[j].数据后缀 + ",实际长度: " + lenghtForSuffix + 返回当前日期时间() + System.Environment.NewLine);
                                MessageBox.Show("数据后缀不能大于8个字节: " + System.Environment.NewLine + SysConfig.all单个从机[i].all从机参数[j].数据后缀 + System.Environment.NewLine + "实际长度: " + lenghtForSuffix, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            // Same comma rule as the prefix, applied to the suffix.
                            if (SysConfig.文件格式 == "CSV")
                            {
                                if (SysConfig.all单个从机[i].all从机参数[j].数据后缀.Contains(",") || SysConfig.all单个从机[i].all从机参数[j].数据后缀.Contains("，"))
                                {
                                    AppendRichbox_COM("Error ---> CSV格式的数据前缀不能含逗号: " + SysConfig.all单个从机[i].all从机参数[j].数据后缀 + 返回当前日期时间() + System.Environment.NewLine);
                                    MessageBox.Show(" CSV格式的数据前缀不能含逗号:" + SysConfig.all单个从机[i].all从机参数[j].数据后缀, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                        // An empty suffix gives 8 zero bytes, which closes the 92-byte record.
                        list数据.Add(Ascii2Hex_变化字节(SysConfig.all单个从机[i].all从机参数[j].数据后缀, 8));
                        结构体长度 += 8;
                    }

                }
                // Joining the words and fields yields one flat run of hex pairs, and the trailing
                // space stays in the returned string.
                hex数据结构体 = string.Join(" ", list数据.ToArray()) + " ";
                // Counts the hex pairs, which is the byte count. With no slaves it is 104.
                数据长度 = hex数据结构体.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length;
                return true;
            }
            catch (Exception ex)
            {
                AppendRichbox_COM("Error ---> 转换结构体到数组发生异常: " + ex.Message + 返回当前日期时间() + System.Environment.NewLine);
                MessageBox.Show("转换结构体到数组发生异常:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            
        }

        #region ASCII码16进制转换
        //十进制转换为4个字节16进制
        private static string Doc2Hex_4字节(Int32 十进制数)
        {
            try
            {
                // X formats a negative number as two's complement, so -1 becomes FFFFFFFF. PadLeft
                // makes every value exactly eight digits, for example 1000 → 000003E8.
                string str4字节十六进制 = 十进制数.ToString("X").PadLeft(8, '0');
                // Pairs are taken from the right end first, which gives little-endian order:
                // 000003E8 → E8 03 00 00.
                return str4字节十六进制.Substring(6, 2) + " " + str4字节十六进制.Substring(4, 2) + " " + str4字节十六进制.Substring(2, 2) + " " + str4字节十六进制.Substring(0, 2);
            }
            catch (Exception ex) {
                // Logs the failure and returns an empty string instead of four bytes.
                AppendRichbox_COM("Error ---> 转换" + 十进制数.ToString() + "到4个字节的16进制字符串发生异常: " + ex.Message + 返回当前日期时间() + System.Environment.NewLine);
                return "";
            }
           
        }

        /// <summary>
        /// 16进制转换10进制
        /// </summary>
        /// <param name="十六进制字符串"></param>
        /// <returns></returns>

        public static string sHex2Doc(string 十六进制字符串)
        {
            try
            {
                string str = "";
                // Walks the input two characters at a time from the end to reverse the byte order,
                // so "E8030000" becomes "000003E8" and parses to 1000. It expects hex digits with
                // no separators. With an odd length the first character is never read. Input that
                // is not hex, or that has more than eight significant digits, yields an empty
                // string.
                for (int x = 十六进制字符串.Length - 2; x >= 0; x -= 2)
                {
                    str += 十六进制字符串.Substring(x, 2);
                }
                return Int32.Parse(str, System.Globalization.NumberStyles.HexNumber).ToString();
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>  
        /// 字符串转为16进制字符串，不足指定字节数补0
        /// </summary>  
        /// <param name="s"></param>  
        /// <returns></returns>  
        private static string Ascii2Hex_变化字节(string 字符串, int 字节数 = 32)
        {
            try
            {
                // Example: ("AB", 4) gives "41 42", then two " 00" pairs, for "41 42 00 00".
                // Padding counts bytes under Encoding.Default, not characters. A string longer
                // than 字节数 gets no padding and no truncation, so callers check its length first.
                string sHex = Ascii2Hex(字符串);

                // Empty input builds the zeros with trailing spaces instead, and the Trim on
                // return removes the last one.
                if (sHex == "")
                {
                    for (int j = 0; j < 字节数; j++)
                    {
                        sHex += "00 ";
                    }
                }
                else
                {
                    byte[] bytes = Encoding.Default.GetBytes(字符串);
                    for (int i = 0; i < 字节数 - bytes.Length; i++)
                    {
                        sHex += " 00";
                    }
                }
                return sHex.Trim();
            }catch(Exception ex)
            {
                AppendRichbox_COM("Error ---> 转换字符串"+字符串+"到16进制ASCII码发生异常: " + ex.Message + 返回当前日期时间() + System.Environment.NewLine);
                return "";
            }
            
        }

        /// <summary>
        /// 字符转换为16进制字符
        /// 每个字符前补0，空格隔开
        /// </summary>  
        /// <param name="s"></param>  
        /// <returns></returns>
        private static string Ascii2Hex(string s)
        {
            try
            {
                // Uses Encoding.Default, the same encoding the callers use to measure length, so
                // the byte count checked there matches the pairs produced here.
                byte[] bytes = Encoding.Default.GetBytes(s);
                System.Text.StringBuilder result = new System.Text.StringBuilder();
                foreach (byte b in bytes)
                {
                    result.Append(b.ToString("X2") + " ");
                }
                return result.ToString().Trim();
            }
            catch (Exception ex)
            {
                return "";
            }

        }

        public static string Hex2Ascii(string s)
        {
            try
            {
                // Undoes Ascii2Hex_变化字节. It splits on spaces, reads each token as a hex byte,
                // decodes with Encoding.Default and strips NUL characters, so a padded field comes
                // back as its text. Any token that is not a valid byte makes the whole call return
                // an empty string.
                string[] realStrArr = s.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                byte[] byteArr = new byte[realStrArr.Length];

                for (int i = 0; i < realStrArr.Length; i++)
                {
                    byteArr[i] = Convert.ToByte(realStrArr[i], 16);
                }

                return Encoding.Default.GetString(byteArr).Replace("\0", "");
            }catch(Exception ex)
            {
                return "";
            }
           
        }

        public static string sHex2Doc2Hex(string 十六进制字符串)
        {
            try
            {
                string str = "";
                // Same byte reversal as sHex2Doc, but the number is written back as uppercase hex
                // with at least two digits: "0A000000" → "0A", and "2C010000" → "12C".
                for (int x = 十六进制字符串.Length - 2; x >= 0; x -= 2)
                {
                    str += 十六进制字符串.Substring(x, 2);
                }
                int num = Int32.Parse(str, System.Globalization.NumberStyles.HexNumber);
                return num.ToString("X2");
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        #endregion
        #region 委托将COM返回值显示到Richtextbox中
        /// <summary>
        /// Its signature matches AppendRichbox_COM, so that method can be passed to Control.Invoke.
        /// </summary>
        public delegate void AppendRich(object text);//委托:方法
        public static void AppendRichbox_COM(object text)
        {
            // When called from a thread other than RT's, the call is re-run on the UI thread
            // through Control.Invoke, which waits for it to finish. Inside this method RT is
            // touched only on its own thread.
            if (cls_ConvertToByte.RT.InvokeRequired)
            {
                AppendRich d = new AppendRich(AppendRichbox_COM);
                cls_ConvertToByte.RT.Invoke(d, text);
            }
            else
            {
                // Empty text is dropped without touching the box, while null text would throw on
                // ToString.
                if (!string.IsNullOrEmpty(text.ToString()))
                {
                    cls_ConvertToByte.RT.AppendText(text.ToString());
                    // Keeps the newest line in view.
                    cls_ConvertToByte.RT.ScrollToCaret();
                }
            }
        }
        #endregion
        /// <summary>
        /// Returns an empty string, so the messages built with it end with just their text and the
        /// newline.
        /// </summary>
        private static string 返回当前日期时间()
        {
            return "";
        }
    }
}
