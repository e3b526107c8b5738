using System.Collections.Generic;

namespace 数据记录仪配置工具
{
    /// <summary>
    /// 系统参数: the logger's settings as the grids, the .jm342dat file (JSON) and the device layout
    /// hold them. Fields, not properties, because callers pass members as out arguments.
    /// </summary>
    public class 系统参数
    {
        public string Keep1 = "";
        public string Keep2 = "";
        public string Keep3 = "";
        public string Keep4 = "";
        public string Keep5 = "";
        public string 波特率 = "";
        public string 停止位 = "";
        public string 校验方式 = "";
        public string 文件格式 = "";
        public string 文件新建方式 = "";
        public string 文件名的前缀 = "";
        public string 记录频率间隔_ms = "";
        public string 是否使能蜂鸣器 = "";
        public string 配置信息版本号 = "";
        public string 设备数量 = "";
        public string 结构体偏移地址 = "";
        public List<从机参数> all单个从机 = new List<从机参数>();
    }

    /// <summary>
    /// 从机参数: one Modbus slave (a row of dgv_从机) with its register rows.
    /// </summary>
    public class 从机参数
    {
        public bool 是否取消 = true;
        public string 序号 = "";
        public string 从机地址 = "";
        public string 起始地址 = "";
        public string 寄存器数量 = "";
        public string 功能码 = "";
        public string 读取设备超时时间 = "";
        public bool 序号是否存在 = false;
        public int 序号所在起始行 = -1;
        public int 序号所在终止行 = -1;
        public string Keep1 = "";
        public string Keep2 = "";
        public string Keep3 = "";
        public string Keep4 = "";
        public string Keep5 = "";
        public string 读取数量 = "";
        public string 结构体偏移地址 = "";
        public List<单个从机详细参数> all从机参数 = new List<单个从机详细参数>();
    }

    /// <summary>
    /// 单个从机详细参数: one register row of dgv_从机参数.
    /// </summary>
    public class 单个从机详细参数
    {
        public string Keep1 = "";
        public string Keep2 = "";
        public string Keep3 = "";
        public string Keep4 = "";
        public string Keep5 = "";
        public string 起始地址 = "";
        public string 数据类型 = "";
        public string 数据列名称 = "";
        public string 数据大小端选择 = "";
        public string 高低字节交换 = "";
        public string 记录格式 = "";
        public string 小数位数 = "";
        public string 数据格式化宽度 = "";
        public string 数据前缀 = "";
        public string 数据后缀 = "";

        public 单个从机详细参数()
        {
        }

        public 单个从机详细参数(string 起始地址, string 数据类型, string 数据列名称, string 数据大小端选择, string 高低字节交换,
                                string 记录格式, string 小数位数, string 数据格式化宽度, string 数据前缀, string 数据后缀)
        {
            this.起始地址 = 起始地址;
            this.数据类型 = 数据类型;
            this.数据列名称 = 数据列名称;
            this.数据大小端选择 = 数据大小端选择;
            this.高低字节交换 = 高低字节交换;
            this.记录格式 = 记录格式;
            this.小数位数 = 小数位数;
            this.数据格式化宽度 = 数据格式化宽度;
            this.数据前缀 = 数据前缀;
            this.数据后缀 = 数据后缀;
        }
    }

    /// <summary>
    /// 详细参数_预览产生随机数用: what a preview column needs to show sample values.
    /// </summary>
    public class 详细参数_预览产生随机数用
    {
        public string 数据类型;
        public string 数据列名称;
        public string 小数位数;
        public string 数据前缀;
        public string 数据后缀;

        public 详细参数_预览产生随机数用(string 数据类型, string 数据列名称, string 小数位数, string 数据前缀, string 数据后缀)
        {
            this.数据类型 = 数据类型;
            this.数据列名称 = 数据列名称;
            this.小数位数 = 小数位数;
            this.数据前缀 = 数据前缀;
            this.数据后缀 = 数据后缀;
        }
    }
}
