using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace 数据记录仪配置工具.Tests
{
    /// <summary>
    /// The stand-in logger on a fresh socat pty pair for one test: the pair's end COM9 lies in the
    /// program's folder (also made the working folder, where the port name resolves), Set.ini
    /// there names it, and the DataReceived pump runs in this process.
    /// </summary>
    sealed class Logger : IDisposable
    {
        readonly Process socat, stub;
        readonly string dir = Path.Combine(Path.GetTempPath(), "dlc-pty-" + Guid.NewGuid().ToString("N"));
        readonly string link = csInit.CurrentDir + "COM9";

        public Logger(string options = "", bool answering = true)
        {
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(csInit.CurrentDir);
            File.WriteAllText(csInit.CurrentDir + "Set.ini", "[SerialPort]\nName=COM9\n");
            if (File.Exists(link)) File.Delete(link);
            socat = Start("socat", "pty,raw,echo=0,link=" + link + " pty,raw,echo=0,link=" + dir + "/logger");
            for (int i = 0; i < 50 && !(File.Exists(link) && File.Exists(dir + "/logger")); i++) Thread.Sleep(100);
            if (answering)
            {
                var listening = new ManualResetEvent(false);
                stub = Start("mono", "\"" + csInit.CurrentDir + "LoggerStub.exe\" " + options + " " + dir + "/logger");
                stub.OutputDataReceived += (s, e) => listening.Set();
                stub.BeginOutputReadLine();
                listening.WaitOne(TimeSpan.FromSeconds(10));
            }
            Stubs.DataReceivedPump.Start();
        }

        static Process Start(string file, string args)
        {
            return Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = file == "mono" });
        }

        /// <summary>The logger stops answering (as if unplugged); the cable stays.</summary>
        public void Stop()
        {
            if (stub != null && !stub.HasExited) { stub.Kill(); stub.WaitForExit(); }
        }

        public void Dispose()
        {
            Stop();
            if (!socat.HasExited) { socat.Kill(); socat.WaitForExit(); }
            if (File.Exists(link)) File.Delete(link);
            Directory.Delete(dir, true);
        }
    }
}
