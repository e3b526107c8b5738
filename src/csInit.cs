using System;
using System.IO;
using System.Windows.Forms;

namespace 数据记录仪配置工具
{
    /// <summary>
    /// Shared helpers: the program's folder, a wait that keeps the UI pumping, and the input
    /// checks the writer and the save rules use.
    /// </summary>
    public static class csInit
    {
        /// <summary>
        /// The program's folder (where its exe lies, whoever hosts it) with a trailing separator, so
        /// CurrentDir + "Set.ini" names a file in it.
        /// </summary>
        public static string CurrentDir
        {
            get
            {
                return Path.GetDirectoryName(typeof(csInit).Assembly.Location) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Waits the given seconds while the UI keeps handling messages, like frmMain.通过循环等待时间.
        /// </summary>
        public static void Pause(float 秒)
        {
            DateTime 结束 = DateTime.Now.AddSeconds(秒);
            while (DateTime.Now < 结束)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(0);
            }
        }

        /// <summary>
        /// 判断输入是不是数字 (an empty string is not).
        /// </summary>
        public static bool IsDigital(string str)
        {
            return 只含(str, "0123456789");
        }

        /// <summary>
        /// 判断输入是不是16进制数字 (an empty string is not).
        /// </summary>
        public static bool IsHex(string str)
        {
            return 只含(str, "0123456789abcdef");
        }

        /// <summary>
        /// True when every character is a digit, an ASCII letter, '_', '-' or '.'; an empty string
        /// returns false. The '.' lets the version number (V1.0.0, the only one offered) pass.
        /// </summary>
        public static bool IsLegalCharacter(string str)
        {
            return 只含(str, "0123456789abcdefghijklmnopqrstuvwxyz_-.");
        }

        /// <summary>
        /// True when str is not empty and each of its characters, lower-cased, is in 字符集.
        /// </summary>
        static bool 只含(string str, string 字符集)
        {
            if (str == null || str.Length < 1)
            {
                return false;
            }
            for (int i = 0; i < str.Length; i++)
            {
                if (!字符集.Contains(str.Substring(i, 1).ToLower()))
                    return false;
            }
            return true;
        }
    }
}
