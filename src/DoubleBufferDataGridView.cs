/*
 * Adds an extension method that turns a DataGridView's non-public DoubleBuffered property on or
 * off through reflection.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
namespace 数据记录仪配置工具
{
    public static class DoubleBufferDataGridView
    {
        public static void DoubleBufferedDataGirdView(this DataGridView dgv, bool flag)
        {
            Type dgvType = dgv.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgv, flag, null);
        }
    }
}
