//  新开发的带追溯功能的数据记录仪配置文件。

using System;
using System.Collections.Generic;

namespace JM342_Struct
{
    /// <summary>
    /// Holds one configuration image made of a SysConfig_Def header and up to MAX_READ_CNT register
    /// reads, each with its own data entries. To_Bytes packs them all into one little-endian byte
    /// array.
    /// </summary>
    public class JM34x_Struct
    {
        public SysConfig_Def SysConfig;
        /// <summary>
        /// Sets both the RegRead array length in the constructor and the number of reads that
        /// AddRegData accepts.
        /// </summary>
        public static readonly int MAX_READ_CNT = 10;

        public JM34x_Struct()
        {
            SysConfig = new SysConfig_Def();
            // All slots start null. AddRegData fills them in order, and To_Bytes reads only the
            // first RegRead_Count of them.
            SysConfig.RegRead = new RegRead_Def[MAX_READ_CNT];
        }
        /// <summary>
        /// Little-endian order: 0x12345678 becomes 78 56 34 12. Every numeric field of the three
        /// record layouts passes through here.
        /// </summary>
        public static byte[] U32_To_Bytes(uint data)
        {
            return new byte[]
            {
                (byte)data, 
                (byte)(data >> 8), 
                (byte)(data >> 16),
                (byte)(data >> 24)
            };
        }

        /// <summary>
        /// Writes the header, then every RegRead record, then every RegData record grouped by read
        /// in read order, and joins them. Each read's RegData_Offset is set before that read is
        /// serialized, so it points at the read's first data record in the result. Example with two
        /// reads holding 3 and 2 entries: the offsets are 104 + 2*48 = 200 and 200 + 3*92 = 476,
        /// and the array is 104 + 96 + 5*92 = 660 bytes long.
        /// </summary>
        public byte[] To_Bytes()
        {
            byte[] bytes;
            uint Allreg_Count = 0;
            List<byte[]> lbytes = new List<byte[]>();
            // SysConfig.ToBytes also sets RegRead_Offset to 104, the header size, which is where
            // the first RegRead record starts.
            lbytes.Add(SysConfig.ToBytes());

            uint RegRead_Cnt = SysConfig.RegRead_Count;

            for (int i = 0; i < RegRead_Cnt; i++)
            {
                // The offset is built with +=, so it is reset first. Without the reset, a second
                // To_Bytes call would add onto the old value.
                SysConfig.RegRead[i].RegData_Offset = 0;
                SysConfig.RegRead[i].RegData_Offset += SysConfig.BytesCnt;
                // Skips past all RegRead records, not just the earlier ones, because every read
                // record comes before any data record.
                SysConfig.RegRead[i].RegData_Offset += SysConfig.RegRead_Count * SysConfig.RegRead[i].BytesCnt;
                // Every data entry has the same size, so the earlier ones take size * count.
                SysConfig.RegRead[i].RegData_Offset += new RegData_Def().BytesCnt * Allreg_Count;
                // Updated after the offset is computed, so each offset counts only the data of the
                // reads before it.
                Allreg_Count += SysConfig.RegRead[i].RegData_Count;
                lbytes.Add(SysConfig.RegRead[i].ToBytes());
            }
            for (int i = 0; i < RegRead_Cnt; i++)
            {
                // Loops up to RegData_Count, so that count must not exceed the RegData array
                // length fixed in the RegRead_Def constructor.
                for (int j = 0; j < SysConfig.RegRead[i].RegData_Count; j++)
                {
                    lbytes.Add(SysConfig.RegRead[i].RegData[j].ToBytes());
                }
            }
            // Combine arrays  
            int Byte_Cnt = 0;
            // The first pass sums the lengths so the result is allocated once. The second pass
            // copies each part at its running start position.
            for (int i = 0; i < lbytes.Count; i++)
            {
                Byte_Cnt += lbytes[i].Length;
            }
            bytes = new byte[Byte_Cnt];
            int Start_Pos = 0;
            for (int i = 0; i < lbytes.Count; i++)
            {
                lbytes[i].CopyTo(bytes, Start_Pos);
                Start_Pos += lbytes[i].Length;
            }
            return bytes;
        }

        /// <summary>
        /// A fixed 104-byte header: 14 uints (56) + FileName_Head 32 + SysCnofig_Ver 16. The byte
        /// order follows ToBytes, not the declaration order, so FileName_Head is written before
        /// Delay_Time and Beep_En.
        /// </summary>
        public class SysConfig_Def
        {
            public uint Keep1;
            public uint Keep2;
            public uint Keep3;
            public uint Keep4;
            public uint Keep5;
            public uint Baud;
            public uint Stop;
            public uint Parity;
            public uint File_Format;    //早期的datalog文件里记录的文件格式。  
            public uint File_Creat;
            public uint Delay_Time;
            public uint Beep_En;
            /// <summary>
            /// ToBytes copies exactly 32 bytes from this array, so a replacement must hold at least
            /// 32, and only the first 32 are written.
            /// </summary>
            public byte[] FileName_Head = new byte[32];
            /// <summary>
            /// ToBytes copies exactly 16 bytes from here, so the same length rule applies.
            /// </summary>
            public byte[] SysCnofig_Ver = new byte[16];
            // 配置文件结构
            public readonly uint BytesCnt = 104; // 配置文件结构体所占字节数
            /// <summary>
            /// The number of filled RegRead slots. AddRegData increments it, and To_Bytes uses it
            /// as the read count.
            /// </summary>
            public uint RegRead_Count;
            /// <summary>
            /// ToBytes overwrites this with BytesCnt on every call, so any value set beforehand is
            /// not written.
            /// </summary>
            public uint RegRead_Offset;
            public RegRead_Def[] RegRead;

            /// <summary>
            /// 添加一个从站寄存器读取的结构体
            /// 输入读取的寄存器个数，返回 >=0表示成功，< 0 表示失败
            /// </summary>
            /// <param name="DataCnt"></param>
            /// <returns></returns>
            public int AddRegData(int DataCnt)
            {
                // Returns 0 after storing a new read with DataCnt data entries in the next free
                // slot. Returns -1 and changes nothing once MAX_READ_CNT reads exist.
                if (RegRead_Count < MAX_READ_CNT)
                {
                    RegRead[RegRead_Count++] = new RegRead_Def(DataCnt);
                }
                else
                {
                    return -1; //表示已经达到最大数量。
                }
                return 0;
            }

            public byte[] ToBytes()
            {
                byte[] bytes = new byte[BytesCnt];
                int position = 0;
                System.Array.Copy(U32_To_Bytes(Keep1), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Keep2), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Keep3), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Keep4), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Keep5), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Baud), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Stop), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Parity), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(File_Format), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(File_Creat), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(FileName_Head, 0, bytes, position, 32);
                position += 32;
                System.Array.Copy(U32_To_Bytes(Delay_Time), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Beep_En), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(SysCnofig_Ver, 0, bytes, position, 16);
                position += 16;
                System.Array.Copy(U32_To_Bytes(RegRead_Count), 0, bytes, position, 4);
                position += 4;
                RegRead_Offset = BytesCnt;
                System.Array.Copy(U32_To_Bytes(RegRead_Offset), 0, bytes, position, 4);
                position += 4;
                return bytes;
            }
        }
        /// <summary>
        /// A fixed 48-byte read record: twelve uints written in declaration order. The last two are
        /// the data count and the data offset that JM34x_Struct.To_Bytes fills in.
        /// </summary>
        public class RegRead_Def
        {
            public uint Keep1;
            public uint Keep2;
            public uint Keep3;
            public uint Keep4;
            public uint Keep5;
            public uint Slave_Addr;
            public uint FunNum;
            public uint StartAddr;
            public uint RegCnt;
            public uint Over_Time;
            // 读取数据配置结构体
            public readonly uint BytesCnt = 48; // 配置文件结构体所占字节数
            public uint RegData_Count;
            public uint RegData_Offset;
            public RegData_Def[] RegData;

            /// <summary>
            /// Creates DataCnt empty RegData_Def entries and keeps RegData_Count equal to that
            /// length. A DataCnt of 0 gives a read with no data records.
            /// </summary>
            public RegRead_Def(int DataCnt)
            {
                RegData_Count = (uint)DataCnt;
                RegData = new RegData_Def[DataCnt];
                for (int i = 0; i < DataCnt; i++)
                {
                    RegData[i] = new RegData_Def();
                }
            }

            public byte[] ToBytes()
            {
                byte[] bytes = new byte[BytesCnt];
                int position = 0;
                System.Array.Copy(U32_To_Bytes(Keep1), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Keep2), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Keep3), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Keep4), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Keep5), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Slave_Addr), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(FunNum), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(StartAddr), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(RegCnt), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Over_Time), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(RegData_Count), 0, bytes, position, 4);
                position += 4;
                // Writes whatever To_Bytes last stored, which is 0 if To_Bytes has never run.
                System.Array.Copy(U32_To_Bytes(RegData_Offset), 0, bytes, position, 4);
                position += 4;
                return bytes;
            }
        }
        /// <summary>
        /// A fixed 92-byte data record: 6 uints (24), Name 32, 5 uints (20), Prefix 8 and Postfix
        /// 8.
        /// </summary>
        public class RegData_Def
        {
            public uint Keep1;
            public uint Keep2;
            public uint Keep3;
            public uint Keep4;
            public uint Keep5;
            public uint Data_type;
            /// <summary>
            /// Name, Prefix and Postfix must hold at least 32, 8 and 8 bytes, because ToBytes
            /// copies exactly those lengths.
            /// </summary>
            public byte[] Name = new byte[32];
            public uint IsBigEndian;
            public uint Swap;
            public uint type;
            public uint DecimalPlace;
            public uint DataWidth;
            public byte[] Prefix = new byte[8];
            public byte[] Postfix = new byte[8];
            public readonly uint BytesCnt = 92;

            public byte[] ToBytes()
            {
                byte[] bytes = new byte[BytesCnt];
                int position = 0;
                System.Array.Copy(U32_To_Bytes(Keep1), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Keep2), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Keep3), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Keep4), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Keep5), 0, bytes, position, 4);
                position += 4;

                System.Array.Copy(U32_To_Bytes(Data_type), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(Name, 0, bytes, position, 32);
                position += 32;

                System.Array.Copy(U32_To_Bytes(IsBigEndian), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(Swap), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(type), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(DecimalPlace), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(U32_To_Bytes(DataWidth), 0, bytes, position, 4);
                position += 4;
                System.Array.Copy(Prefix, 0, bytes, position, 8);
                position += 8;
                System.Array.Copy(Postfix, 0, bytes, position, 8);
                position += 8;
                return bytes;
            }
        }
    }
}
