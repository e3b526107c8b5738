// Stand-in for the data logger: the device at the far end of the serial cable.
// It opens its end of a socat pty pair and answers the program's frames, computing every
// reply from what it is sent and from its own state (clock offset, SD card, stored
// configuration). Frame, both ways:
//   5A A5 01 <cmd> <len hi> <len lo> <data: len bytes> <CRC lo> <CRC hi>
// CRC-16/MODBUS (init FFFF, reflected poly A001) over every byte before it.
//
// Usage: mono LoggerStub.exe [options] <pty path>
//   --model TEXT          model string for command 04 (default JM342)
//   --format-seconds N    how long a format (09) keeps the logger silent (default 3)
//   --format-fails        a format (09) answers its failure frame (00 00) and formats nothing
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Stubs
{
    static class LoggerStub
    {
        const int MaxData = 4096;     // a longer length field is taken as line noise
        const int ChunkSize = 1024;   // configuration bytes per 02 reply

        static string model = "JM342";
        const string version = "V1.0.0";
        const ulong sdBytes = 7948206080UL;
        static double formatSeconds = 3;
        static bool formatFails;

        static TimeSpan clockOffset = TimeSpan.Zero;
        static DateTime silentUntil = DateTime.MinValue;
        static byte[] config;         // null until a configuration has been written

        static int Main(string[] args)
        {
            string path = null;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--model": model = args[++i]; break;
                        case "--format-seconds": formatSeconds = double.Parse(args[++i], CultureInfo.InvariantCulture); break;
                        case "--format-fails": formatFails = true; break;
                        default: path = args[i]; break;
                    }
                }
            }
            catch (Exception)
            {
                path = null;
            }
            if (path == null)
            {
                Console.Error.WriteLine("usage: LoggerStub.exe [--model M] [--format-seconds N] [--format-fails] <pty>");
                return 2;
            }
            // The pty end is a character device: plain unbuffered FileStreams, one per direction.
            // A read blocks until bytes arrive and returns what is there; once socat (the other
            // side of the cable) is gone the read fails with EIO or returns 0.
            using (var input = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
            using (var output = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
            {
                Log("listening on " + path + " (model " + model + ", version " + version + ")");
                var pending = new List<byte>();
                var buf = new byte[4096];
                DateTime lastByte = DateTime.MinValue;
                while (true)
                {
                    int n;
                    try { n = input.Read(buf, 0, buf.Length); }
                    catch (IOException e) { Log("pty closed: " + e.Message); return 0; }
                    if (n <= 0) { Log("pty closed"); return 0; }

                    // A partial frame left over from long ago cannot be completed: the program
                    // gave up on it. Start over with the new bytes.
                    DateTime now = DateTime.Now;
                    if (pending.Count > 0 && (now - lastByte).TotalMilliseconds > 300) pending.Clear();
                    lastByte = now;
                    for (int i = 0; i < n; i++) pending.Add(buf[i]);

                    byte[] frame;
                    while ((frame = TakeFrame(pending)) != null)
                    {
                        byte[] reply = Handle(frame);
                        if (reply != null)
                        {
                            output.Write(reply, 0, reply.Length);
                            output.Flush();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes and returns the first whole frame with a good CRC from the front of pending, or
        /// returns null when more bytes are needed. Bytes before 5A A5 and frames with a wrong CRC
        /// are dropped one byte at a time, so the search resumes at the next 5A A5.
        /// </summary>
        static byte[] TakeFrame(List<byte> pending)
        {
            while (pending.Count >= 2)
            {
                if (pending[0] != 0x5A || pending[1] != 0xA5) { pending.RemoveAt(0); continue; }
                if (pending.Count < 6) return null;
                int len = (pending[4] << 8) | pending[5];
                if (len > MaxData) { pending.RemoveAt(0); continue; }
                int total = 6 + len + 2;
                if (pending.Count < total) return null;
                byte[] frame = pending.GetRange(0, total).ToArray();
                ushort crc = Crc16(frame, total - 2);
                if (frame[total - 2] != (byte)crc || frame[total - 1] != (byte)(crc >> 8))
                {
                    Log("bad CRC, resync");
                    pending.RemoveAt(0);
                    continue;
                }
                pending.RemoveRange(0, total);
                return frame;
            }
            return null;
        }

        /// <summary>The reply frame to one request frame, or null for no answer.</summary>
        static byte[] Handle(byte[] frame)
        {
            byte cmd = frame[3];
            var data = new byte[frame.Length - 8];
            Array.Copy(frame, 6, data, 0, data.Length);

            if (DateTime.Now < silentUntil)
            {
                Log(string.Format("cmd {0:X2} len {1}: formatting, no answer", cmd, data.Length));
                return null;
            }

            byte[] answer;
            switch (cmd)
            {
                case 0x01: answer = new byte[] { 0x00, 0x00, 0x00, 0x00 }; break;    // SD state, system state: normal
                case 0x02: answer = ReadConfig(data); break;
                case 0x03: answer = WriteConfig(data); break;
                case 0x04: answer = Ascii16(model); break;
                case 0x05: answer = Ascii16(version); break;
                case 0x06: answer = ClockBytes(DateTime.Now + clockOffset); break;
                case 0x07: answer = SetClock(data); break;
                case 0x08:
                    answer = new byte[9];
                    answer[0] = 0x00;                                                   // SD state: normal
                    for (int i = 0; i < 8; i++) answer[1 + i] = (byte)(sdBytes >> (56 - 8 * i));
                    break;
                case 0x09:
                    if (formatFails) { answer = new byte[] { 0x00, 0x00 }; break; }
                    answer = new byte[] { 0x00, 0x01 };
                    silentUntil = DateTime.Now.AddSeconds(formatSeconds);
                    break;
                default:
                    Log(string.Format("cmd {0:X2} len {1}: not handled, no answer", cmd, data.Length));
                    return null;
            }
            Log(string.Format("cmd {0:X2} len {1} -> reply len {2}", cmd, data.Length, answer.Length));
            return BuildFrame(cmd, answer);
        }

        // 02: data = offset (4 bytes BE). Reply = total size, offset, then up to 1024 bytes.
        static byte[] ReadConfig(byte[] data)
        {
            uint offset = data.Length >= 4 ? ReadBE32(data, 0) : 0;
            int total = config == null ? 0 : config.Length;
            int count = offset >= total ? 0 : Math.Min(ChunkSize, total - (int)offset);
            var answer = new byte[8 + count];
            WriteBE32(answer, 0, (uint)total);
            WriteBE32(answer, 4, offset);
            if (count > 0) Array.Copy(config, (int)offset, answer, 8, count);
            return answer;
        }

        // 03: data = total size (4 bytes BE), offset (4 bytes BE), chunk. Reply 00 01 when stored,
        // 00 00 when the chunk does not fit the announced size.
        static byte[] WriteConfig(byte[] data)
        {
            if (data.Length < 8) return new byte[] { 0x00, 0x00 };
            uint total = ReadBE32(data, 0);
            uint offset = ReadBE32(data, 4);
            int count = data.Length - 8;
            if (total > 16 * 1024 * 1024 || (ulong)offset + (ulong)count > total) return new byte[] { 0x00, 0x00 };

            if (config == null || config.Length != total)
            {
                var resized = new byte[total];
                if (config != null) Array.Copy(config, resized, Math.Min(config.Length, (int)total));
                config = resized;
            }
            Array.Copy(data, 8, config, (int)offset, count);
            return new byte[] { 0x00, 0x01 };
        }

        // 07: data = YY-2000, MM, DD, hh, mm, ss. The logger's clock then runs on from that time.
        static byte[] SetClock(byte[] data)
        {
            if (data.Length != 6) return new byte[] { 0x00, 0x00 };
            DateTime wanted;
            try { wanted = new DateTime(2000 + data[0], data[1], data[2], data[3], data[4], data[5]); }
            catch (ArgumentOutOfRangeException) { return new byte[] { 0x00, 0x00 }; }
            clockOffset = wanted - DateTime.Now;
            return new byte[] { 0x00, 0x01 };
        }

        static byte[] ClockBytes(DateTime t)
        {
            return new byte[] { (byte)(t.Year - 2000), (byte)t.Month, (byte)t.Day, (byte)t.Hour, (byte)t.Minute, (byte)t.Second };
        }

        static byte[] Ascii16(string s)
        {
            var b = new byte[16];
            byte[] text = Encoding.ASCII.GetBytes(s);
            Array.Copy(text, b, Math.Min(text.Length, 16));
            return b;
        }

        static byte[] BuildFrame(byte cmd, byte[] data)
        {
            var f = new byte[6 + data.Length + 2];
            f[0] = 0x5A; f[1] = 0xA5; f[2] = 0x01; f[3] = cmd;
            f[4] = (byte)(data.Length >> 8); f[5] = (byte)data.Length;
            Array.Copy(data, 0, f, 6, data.Length);
            ushort crc = Crc16(f, f.Length - 2);
            f[f.Length - 2] = (byte)crc;
            f[f.Length - 1] = (byte)(crc >> 8);
            return f;
        }

        /// <summary>CRC-16/MODBUS of the first count bytes: init FFFF, reflected polynomial A001.</summary>
        static ushort Crc16(byte[] b, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= b[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        static uint ReadBE32(byte[] b, int at)
        {
            return ((uint)b[at] << 24) | ((uint)b[at + 1] << 16) | ((uint)b[at + 2] << 8) | b[at + 3];
        }

        static void WriteBE32(byte[] b, int at, uint v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        static void Log(string line)
        {
            Console.Out.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + line);
            Console.Out.Flush();
        }
    }
}
