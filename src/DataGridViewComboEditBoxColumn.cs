/*
 * A combo column that uses DataGridViewComboEditBoxCell as its template, so its cells accept
 * checked typed values.
 */
using System.Windows.Forms;

namespace 数据记录仪配置工具
{
    public class DataGridViewComboEditBoxColumn : DataGridViewComboBoxColumn
    {
        public DataGridViewComboEditBoxColumn()
        {
            this.CellTemplate = new DataGridViewComboEditBoxCell();
        }
    }
}
