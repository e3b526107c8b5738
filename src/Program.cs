/*
 * Entry point: enables visual styles, makes GDI text rendering the default before any form exists,
 * then runs frmMain until it closes.
 */
using System;
using System.Windows.Forms;

namespace 数据记录仪配置工具
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(new frmMain());
        }
    }
}
