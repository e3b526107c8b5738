/*
 * Every call re-reads the whole file as lines with Encoding.Default and shares no state between
 * calls. A key's line is found by walking the section headers in order. GetString returns the text
 * after that line's first '='. WriteString either replaces that line or inserts a new one under
 * the section, then rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace 数据记录仪配置工具
{
    /// <summary>
    /// Reads and writes key=value pairs under [section] headers of an INI file, in managed code
    /// (the Windows profile API is not there under Mono). Names compare case-insensitively.
    /// </summary>
    public static class IniFunc
    {
        public static string GetString(string section, string key, string def, string path)
        {
            List<string> 行列表 = 读取(path);
            int i = 键所在行(行列表, section, key);
            // Everything after the first '=' is trimmed and returned, so "Port = COM3" gives
            // "COM3".
            return i >= 0 ? 行列表[i].Substring(行列表[i].IndexOf('=') + 1).Trim() : def;
        }

        public static bool WriteString(string section, string key, string value, string path)
        {
            List<string> 行列表 = 读取(path);
            int i = 键所在行(行列表, section, key);
            if (i >= 0)
            {
                // The whole line is rebuilt, so spacing around '=' and the key's old letter case
                // are lost.
                行列表[i] = key + "=" + value;
            }
            else
            {
                // If a section header appears twice, a new key goes under the first one.
                int 节行 = 行列表.FindIndex(l => 同名(l.Trim(), "[" + section + "]"));
                if (节行 < 0)
                {
                    行列表.Add("[" + section + "]");
                    节行 = 行列表.Count - 1;
                }
                // Each new key goes directly below the header, so keys added later sit above the
                // ones added earlier.
                行列表.Insert(节行 + 1, key + "=" + value);
            }
            // Returns true whenever it is reached; a write failure comes out as an exception
            // instead.
            File.WriteAllLines(path, 行列表.ToArray(), Encoding.Default);
            return true;
        }

        static List<string> 读取(string path)
        {
            // A missing file reads as no lines: GetString returns def, and WriteString creates the
            // file.
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.Default)) : new List<string>();
        }

        /// <summary>The line of key in section, or -1.</summary>
        static int 键所在行(List<string> 行列表, string section, string key)
        {
            bool 在节内 = false;
            for (int i = 0; i < 行列表.Count; i++)
            {
                string s = 行列表[i].Trim();
                // Lines before the first header belong to no section, and each header switches the
                // in-section flag on or off.
                if (s.StartsWith("[") && s.EndsWith("]")) 在节内 = 同名(s, "[" + section + "]");
                else if (在节内 && s.IndexOf('=') > 0 && 同名(s.Substring(0, s.IndexOf('=')).Trim(), key)) return i;
            }
            return -1;
        }

        static bool 同名(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
