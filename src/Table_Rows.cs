namespace 数据记录仪配置工具
{
    /// <summary>
    /// The dgv_系统参数 rows whose typed values DataGridViewComboEditBoxCell checks, by row number
    /// (the order 初始化系统参数 builds).
    /// </summary>
    public enum Table_Rows
    {
        波特率 = 0,
        文件新建方式 = 4,
        保存文件前缀 = 5,
        记录频率间隔_ms = 6
    }
}
