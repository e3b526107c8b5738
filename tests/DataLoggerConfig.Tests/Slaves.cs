using System;
using System.Linq;
using System.Windows.Forms;

namespace 数据记录仪配置工具.Tests
{
    /// <summary>Drives the slave jobs the way the buttons do; call on the UI thread.</summary>
    static class Slaves
    {
        /// <summary>btn新增从机: the dialog gets edit, then its 新增 button is clicked.</summary>
        public static Dialogs Add(frmMain f, Action<frmConfig> edit = null, params string[] answers)
        {
            var d = new Dialogs(answers).On<frmConfig>(c =>
            {
                if (edit != null) edit(c);
                c.btn新增修改从机.PerformClick();
            });
            using (d) Ui.Click(f, "btn新增从机_Click");
            return d;
        }

        public static void Select(frmMain f, int row)
        {
            f.dgv_从机.ClearSelection();
            f.dgv_从机.CurrentCell = f.dgv_从机.Rows[row].Cells[0];
            f.dgv_从机.Rows[row].Selected = true;
        }

        public static string[] Column(DataGridView g, string column)
        {
            return g.Rows.Cast<DataGridViewRow>().Select(r => (r.Cells[column].Value ?? "").ToString()).ToArray();
        }

        /// <summary>Every cell of the three parameter grids, row by row.</summary>
        public static string[][] Grids(frmMain f)
        {
            return new[] { f.dgv_系统参数, f.dgv_从机, f.dgv_从机参数 }
                .SelectMany(g => g.Rows.Cast<DataGridViewRow>())
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (c.Value ?? "").ToString()).ToArray()).ToArray();
        }

        public static void SetCell(frmConfig c, int row, string column, string value)
        {
            c.dgv_从机参数.Rows[row].Cells[column].Value = value;
        }
    }
}
