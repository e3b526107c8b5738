/*
 * Shows the program name and, on Load, the executing assembly's version. 确定 closes the form.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace 数据记录仪配置工具
{
    /// <summary>
    /// 关于程序: the program's name and version.
    /// </summary>
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            lbl版本.Text = "版本: V" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private void btn确定_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
