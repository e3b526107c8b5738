// Stand-in for the serial driver's "data received" notification. Mono never raises
// SerialPort.DataReceived, so this background thread polls the program's port every ~3 ms
// and, while bytes are waiting, calls the internal SerialPort.OnDataReceived by reflection,
// as the driver's event would on Windows.
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;

namespace Stubs
{
    public static class DataReceivedPump
    {
        const string PortOwnerType = "数据记录仪配置工具.cls_SetCOM";
        const string PortField = "serialPort_设置串口";

        static readonly object gate = new object();
        static Thread thread;

        /// <summary>Starts the pump thread once; later calls do nothing.</summary>
        public static void Start()
        {
            lock (gate)
            {
                if (thread != null) return;
                thread = new Thread(Run) { IsBackground = true, Name = "DataReceivedPump" };
                thread.Start();
            }
        }

        static void Run()
        {
            // Mono has two OnDataReceived overloads (one takes SerialPinChangedEventArgs): pick by type.
            const BindingFlags instance = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            MethodInfo onDataReceived;
            object[] callArgs;
            try
            {
                onDataReceived = typeof(SerialPort).GetMethod("OnDataReceived", instance, null,
                    new[] { typeof(SerialDataReceivedEventArgs) }, null);
                ConstructorInfo argsCtor = typeof(SerialDataReceivedEventArgs).GetConstructor(instance, null,
                    new[] { typeof(SerialData) }, null);
                if (onDataReceived == null || argsCtor == null) return;
                callArgs = new object[] { argsCtor.Invoke(new object[] { SerialData.Chars }) };
            }
            catch (Exception)
            {
                return;
            }

            FieldInfo field = null;
            while (true)
            {
                Thread.Sleep(3);
                try
                {
                    if (field == null) field = FindField();
                    if (field == null) continue;
                    SerialPort port = field.GetValue(null) as SerialPort;
                    if (port == null) continue;
                    while (port.IsOpen && port.BytesToRead > 0)
                    {
                        int before = port.BytesToRead;
                        onDataReceived.Invoke(port, callArgs);
                        // A handler that left the bytes unread would make this spin; yield instead.
                        if (port.IsOpen && port.BytesToRead >= before) break;
                    }
                }
                catch (Exception)
                {
                    // The port may be closed or reconfigured by the program meanwhile; try again.
                }
            }
        }

        static FieldInfo FindField()
        {
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = asm.GetType(PortOwnerType, false);
                if (t == null) continue;
                return t.GetField(PortField, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            }
            return null;
        }
    }
}
