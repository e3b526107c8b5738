using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace 数据记录仪配置工具
{
    /// <summary>
    /// Reads and writes key=value pairs under [section] headers of an INI file, in managed code
    /// (the Windows profile API is not there under Mono).
    /// </summary>
    public static class IniFunc
    {
        public static string GetString(string section, string key, string def, string path)
        {
            if (!File.Exists(path))
            {
                return def;
            }
            string 当前节 = null;
            foreach (string 行 in File.ReadAllLines(path, Encoding.Default))
            {
                string s = 行.Trim();
                if (s.StartsWith("[") && s.EndsWith("]"))
                {
                    当前节 = s.Substring(1, s.Length - 2).Trim();
                    continue;
                }
                int 等号 = s.IndexOf('=');
                if (等号 > 0 && string.Equals(当前节, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(s.Substring(0, 等号).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return s.Substring(等号 + 1).Trim();
                }
            }
            return def;
        }

        public static bool WriteString(string section, string key, string value, string path)
        {
            List<string> 行列表 = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.Default)) : new List<string>();
            string 当前节 = null;
            int 节末尾 = -1;
            for (int i = 0; i < 行列表.Count; i++)
            {
                string s = 行列表[i].Trim();
                if (s.StartsWith("[") && s.EndsWith("]"))
                {
                    当前节 = s.Substring(1, s.Length - 2).Trim();
                    continue;
                }
                if (!string.Equals(当前节, section, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                节末尾 = i;
                int 等号 = s.IndexOf('=');
                if (等号 > 0 && string.Equals(s.Substring(0, 等号).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    行列表[i] = key + "=" + value;
                    File.WriteAllLines(path, 行列表.ToArray(), Encoding.Default);
                    return true;
                }
            }
            if (节末尾 < 0)
            {
                int 节行 = 行列表.FindIndex(l => string.Equals(l.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase));
                if (节行 < 0)
                {
                    行列表.Add("[" + section + "]");
                    节行 = 行列表.Count - 1;
                }
                节末尾 = 节行;
            }
            行列表.Insert(节末尾 + 1, key + "=" + value);
            File.WriteAllLines(path, 行列表.ToArray(), Encoding.Default);
            return true;
        }
    }
}
