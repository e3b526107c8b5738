/*
 * Computes and checks CRC-16 values for hex byte text such as "55 AA". It uses the reflected
 * polynomial 0xA001 with a start value of 0xFFFF, the Modbus RTU CRC. GetByteArray turns
 * space-separated hex into bytes, and CRC16_C runs the bitwise CRC and formats it as two uppercase
 * hex bytes. 校验CRC16 splits a received frame into its data and trailing CRC and compares them.
 * Errors come back as "", null or false rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using System.IO.Ports;

namespace 数据记录仪配置工具
{
    /// <summary>
    /// CRC-16 校验，低位在前。比如 0x55AA,则校验值为 AA 55
    /// </summary>
    static class cls_CRC16
    {       
        /// <summary>
        /// 输入未经CRC16校验的字符串，返回最终校验值。
        /// </summary>
        /// <param name="s">未经CRC校验的字符串，如 "55 AA"</param>
        /// <param name="高位在前"></param>
        /// <returns></returns>
        public static string Get_CRC16_string(string s,bool 高位在前=false)
        {
            try
            {
                // Malformed input such as "55  AA" (two spaces) or "5G" makes GetByteArray return
                // null. CRC16_C then fails inside its own try and returns "".
                byte []buff = GetByteArray(s.Trim(), ' ');
                return CRC16_C(buff, 高位在前);
            }
            catch (System.Exception ex)
            {
                return "";
            }           
        }
        /// <summary>
        /// CRC16 校验
        /// </summary>
        /// <param name="data"></param>
        /// <param name="高位在前"></param>
        /// <returns></returns>
        public static string CRC16_C(byte[] data,bool 高位在前 =false)
        {
            try
            {
                Byte CRC16Lo, CRC16Hi;
                Byte SaveHi, SaveLo;
                byte Mask;
                CRC16Lo = 0xFF;
                CRC16Hi = 0xFF;
                Mask = 0x01;
                // 多项式 x16+x15+x2+1 (0xA001) 生成     
                byte CH = 0xA0, CL = 0x01;
                foreach (byte current in data)
                {
                    CRC16Lo ^= current;
                    // Each of the eight steps shifts the 16-bit register, held as Hi:Lo, right by
                    // one. The bit leaving Hi moves into bit 7 of Lo. When the bit leaving Lo was
                    // 1, the register is XORed with 0xA001.
                    for (int bit = 0; bit <= 7; bit++)
                    {
                        SaveHi = CRC16Hi;
                        SaveLo = CRC16Lo;
                        CRC16Hi = (Byte)(CRC16Hi >> 1);
                        CRC16Lo = (Byte)(CRC16Lo >> 1);
                        if ((SaveHi & Mask) == Mask)
                        {
                            CRC16Lo |= 0x80;
                        }
                        if ((SaveLo & Mask) == Mask)
                        {
                            CRC16Hi ^= CH;
                            CRC16Lo ^= CL;
                        }
                    }
                }
                // Example: a final register of 0x1234 gives "34 12" by default and "12 34" when
                // 高位在前 is true.
                if (高位在前)
                {
                    return CRC16Hi.ToString("X2") + " " + CRC16Lo.ToString("X2");
                }
                else
                {
                    return CRC16Lo.ToString("X2") + " " + CRC16Hi.ToString("X2");
                }
            }
            catch (System.Exception ex)
            {
                return "";
            }
        }
        /// <summary>
        /// 将一个HEX字符串数据按给定符号转换成byte数组
        /// </summary>
        /// <param name="shex"></param>
        /// <param name="Split_Char"></param>
        /// <returns></returns>
        public static byte[] GetByteArray(string shex, char Split_Char)
        {
            try
            {
                // Splits at every separator, so repeated separators produce empty tokens that
                // Convert.ToByte rejects. Any bad token, including a value above FF, makes the
                // whole call return null.
                string[] sArray = shex.Split(Split_Char);
                List<byte> list = new List<byte>();
                foreach (string strData in sArray)
                {
                    list.Add(Convert.ToByte(strData, 16));
                }
                return list.ToArray();
            }
            catch (System.Exception ex)
            {
               return null;
            }            
        }
        /// <summary>
        /// 字符串高低位反转
        /// </summary>
        /// <param name="original"></param>
        /// <returns></returns>
        public static string 反转字符串(string original)
        {
            // Reverses the space-separated bytes: "12 34" becomes "34 12".
            string[] bytes = original.Split(' ');
            Array.Reverse(bytes);
            return string.Join(" ", bytes);
        }
        /// <summary>
        /// 进行串口传送，字符串进行CRC校验
        /// </summary>
        /// <param name="HEX字符串"></param>
        /// <returns></returns>
        public static Boolean 校验CRC16(string HEX字符串)
        {
            try
            {
                // The last five characters are taken as the CRC in "LL HH" form, low byte first.
                // Example: "01 03 AB CD" gives CRC "AB CD" and data "01 03", and the result is
                // true only if CRC16_C of the data gives exactly "AB CD". Lowercase hex never
                // matches, and a trailing space shifts the cut. Input shorter than five characters
                // throws, which returns false.
                String CRCSTR = HEX字符串.Substring(HEX字符串.Length - 5).Trim();
                String 数据部分 = HEX字符串.Substring(0, HEX字符串.Length - 5).Trim();
                byte[] 数据字节 = GetByteArray(数据部分, ' ');
                String 计算的CRC = CRC16_C(数据字节);
                if (计算的CRC != CRCSTR)
                {
                    return false;
                }
                else
                {
                    
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                return false;
            }
        }
    }
}
