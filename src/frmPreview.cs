using System.Windows.Forms;

namespace 数据记录仪配置工具
{
    /// <summary>
    /// 预览从机: cls_JSS builds the columns and sample rows of dgw预览 before showing it.
    /// </summary>
    public partial class frmPreview : Form
    {
        public frmMain fmMain;//调用父窗口的参数

        public frmPreview()
        {
            InitializeComponent();
        }
    }
}
