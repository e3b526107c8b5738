/*
 * A version information window. On Load it fills its rich text box with fixed contact text and
 * release notes. A click on a link in that text is passed to Process.Start.
 */
using System;
using System.Windows.Forms;

using System.IO.Ports;
using System.Diagnostics;

namespace 数据记录仪配置工具
{
    public partial class frmINFO : Form
    {
        public frmMain fmMain;//调用父窗口的参数
        public frmINFO()
        {
            InitializeComponent();
        }
        private void frmINFO_Load(object sender, EventArgs e)
        {
            richTextBox1.Text = "";
            AddLOG();
        }

        private void frmINFO_Activated(object sender, EventArgs e)
        {

        }

        private void frmINFO_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
        /// <summary>
        /// Assigns the first line and appends the rest with +=, each ending in Environment.NewLine.
        /// Lines that start with a tab are shown indented.
        /// </summary>
        void AddLOG()
        {
            richTextBox1.Text = "示例仪器科技有限公司注册于2014年（简称EXI）主要从事于仪表仪器的研发设计与生产销售。是国内首家研发生产工业串口数据记录仪的企业。主营：工业串口数据记录仪、电能计量仪表、微安表、毫伏表、计数器、直流电源、功率计、智能烙铁、等智能电子仪表仪器。" + Environment.NewLine;
            richTextBox1.Text += "	联系人：李经理" + Environment.NewLine;
            richTextBox1.Text += "	手机：10000000000" + Environment.NewLine;
            richTextBox1.Text += "	电话：000-00000000" + Environment.NewLine;           
            richTextBox1.Text += "	地址：示例市示例区示例路1号示例大厦201" + Environment.NewLine;
            richTextBox1.Text += "	主页：http://www.instruments.example/" + Environment.NewLine;
            richTextBox1.Text += "	店铺：https://shop.example/index.htm" + Environment.NewLine + Environment.NewLine;
            richTextBox1.Text += " V1.0.0.0 (2020-07-05)" + Environment.NewLine;
            richTextBox1.Text += "	1. 开始编写数据记录仪配置工具" + Environment.NewLine;
            richTextBox1.Text += " V1.0.0.1 (2020-07-06 ~ 2020-07-21)" + Environment.NewLine;
            richTextBox1.Text += "	1. 修正bug及新加入归总的功能." + Environment.NewLine;
            richTextBox1.Text += " V1.0.0.2 (2020-07-21 ~ 2020-07-23)" + Environment.NewLine;
            richTextBox1.Text += "	1. 再次修正bug及新加入归总的功能,更换LOG及图标." + Environment.NewLine;
            richTextBox1.Text += " V1.0.0.3 ~ V1.0.0.4 (2020-07-24)" + Environment.NewLine;
            richTextBox1.Text += "	1. 修正bug." + Environment.NewLine;
            richTextBox1.Text += " V1.0.0.5 (2020-07-27)" + Environment.NewLine;
            richTextBox1.Text += "	1. 修正连接串口被占用不继续扫描的bug." + Environment.NewLine;
            richTextBox1.Text += " V1.0.0.6 (2020-07-29)" + Environment.NewLine;
            richTextBox1.Text += "	1. 修正bug和加入功能及优化." + Environment.NewLine;
        }
        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs for links the rich text box detects in its text. The link text is passed to
        /// Process.Start, which opens it with its default handler. If starting fails, the exception
        /// is caught and the click has no effect.
        /// </summary>
        private void richTextBox1_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(e.LinkText);
            }
            catch (Exception e2)
            {
            }
        }
    }
}
