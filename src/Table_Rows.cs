namespace 数据记录仪配置工具
{
    /// <summary>
    /// The dgv_系统参数 rows whose typed values DataGridViewComboEditBoxCell checks, by row number
    /// (the order 初始化系统参数 builds).
    /// </summary>
    public enum Table_Rows
    {
        波特率 = 0,
        采集延时 = 4,
        保存文件前缀 = 5,
        数据源容量 = 6
    }
}
