// Stand-in for the Windows shell starting the program: loads DataLoggerConfig.exe, starts the
// DataReceived pump (which Mono lacks), then runs the program from its own entry point.
// As the shell would, it lets the program find its own dependencies: an assembly this domain
// cannot find is loaded from <simple name>.dll beside DataLoggerConfig.exe (the launcher's
// config and folder stand in for the program's, so its binding redirects do not apply).
// Usage: mono Launcher.exe /abs/path/DataLoggerConfig.exe
using System;
using System.IO;
using System.Reflection;

namespace Stubs
{
    static class Launcher
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Launcher.exe <path of DataLoggerConfig.exe>");
                return 2;
            }
            string programDir = Path.GetDirectoryName(Path.GetFullPath(args[0]));
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string file = Path.Combine(programDir, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            Assembly program = Assembly.LoadFrom(args[0]);
            MethodInfo entry = program.EntryPoint;
            if (entry == null)
            {
                Console.Error.WriteLine("no entry point in " + args[0]);
                return 2;
            }
            DataReceivedPump.Start();
            try
            {
                object[] entryArgs = entry.GetParameters().Length == 0 ? null : new object[] { new string[0] };
                object rc = entry.Invoke(null, entryArgs);
                return rc is int ? (int)rc : 0;
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return 1;
            }
        }
    }
}
