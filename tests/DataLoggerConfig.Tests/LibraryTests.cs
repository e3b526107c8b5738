/*
 * Checks the byte layout JM34x_Struct.To_Bytes produces, the limit on read blocks, and the CRC16
 * helpers that command frames are checked with. The offsets here are the ones ConvertTests reads
 * from a converted configuration.
 */
using System;
using System.Linq;
using JM342_Struct;
using Xunit;

namespace 数据记录仪配置工具.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void Struct_layout_has_a_104_byte_header_48_byte_reads_92_byte_data_and_their_offsets()
        {
            var s = new JM34x_Struct();
            s.SysConfig.Baud = 9600;
            // AddRegData returns 0 on success; reads of 3 and 5 entries give 8 data blocks.
            Assert.Equal(0, s.SysConfig.AddRegData(3));
            Assert.Equal(0, s.SysConfig.AddRegData(5));
            s.SysConfig.RegRead[1].Slave_Addr = 7;
            s.SysConfig.RegRead[1].RegData[4].Name[0] = (byte)'A';
            byte[] b = s.To_Bytes();

            Assert.Equal(104 + 2 * 48 + 8 * 92, b.Length);
            // 9600 is written little-endian at offset 20.
            Assert.Equal(new byte[] { 0x80, 0x25, 0, 0 }, b.Skip(20).Take(4));
            Assert.Equal(2u, BitConverter.ToUInt32(b, 96));
            Assert.Equal(104u, BitConverter.ToUInt32(b, 100));
            Assert.Equal(7u, BitConverter.ToUInt32(b, 104 + 48 + 20));
            // The first read's data offset is 104 + 2 × 48 = 200; the second's is 200 + 3 × 92 =
            // 476.
            Assert.Equal(200u, BitConverter.ToUInt32(b, 104 + 44));
            Assert.Equal(476u, BitConverter.ToUInt32(b, 104 + 48 + 44));
            // Entry 4 of the second read starts at 476 + 4 × 92, and its name begins 24 bytes in.
            Assert.Equal((byte)'A', b[476 + 4 * 92 + 24]);

            // Once MAX_READ_CNT reads exist, one more is refused with -1.
            for (int i = 2; i < JM34x_Struct.MAX_READ_CNT; i++) s.SysConfig.AddRegData(1);
            Assert.Equal(-1, s.SysConfig.AddRegData(1));
        }

        [Fact]
        public void Every_command_frame_ends_in_its_own_CRC_low_byte_first()
        {
            // Every public field of cls_SetCOM.指令 is read as a frame string; eight are expected.
            var frames = typeof(cls_SetCOM.指令).GetFields().Select(x => (string)x.GetValue(null)).ToList();
            Assert.Equal(8, frames.Count);
            Assert.All(frames, x => Assert.True(cls_CRC16.校验CRC16(x), x));
            Assert.Equal("10 C4", cls_CRC16.CRC16_C(cls_CRC16.GetByteArray("5A A5 01 01 00 00", ' ')));
            // Passing true gives the same two bytes in the other order.
            Assert.Equal("C4 10", cls_CRC16.CRC16_C(cls_CRC16.GetByteArray("5A A5 01 01 00 00", ' '), true));
            // Leading and trailing spaces in the hex string are ignored.
            Assert.Equal("10 C4", cls_CRC16.Get_CRC16_string(" 5A A5 01 01 00 00 "));
            // A changed payload, lower-case hex and a frame too short to hold a CRC all fail the
            // check.
            Assert.False(cls_CRC16.校验CRC16("5A A5 01 01 00 01 10 C4"));
            Assert.False(cls_CRC16.校验CRC16("5A A5 01 01 00 00 10 c4"));
            Assert.False(cls_CRC16.校验CRC16("C4"));
        }
    }
}
