// Stand-in for System.IO.Ports.SerialPort and the analog module on it, built where the OS is not Windows.
// Mono's SerialPort can't set ReceivedBytesThreshold, never raises DataReceived, and no module is attached here,
// so this class plays the port and a module that hangs on COM1, with 64 KiB of memory kept in COM1.bin.
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Linq;

namespace Analog1
{
    public class SerialPort : Component
    {
        private const string ModulePort = "COM1";
        private const string MemoryFile = "COM1.bin";
        private byte[] Memory;
        private byte[] Received = new byte[0];

        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public int DataBits { get; set; }
        public StopBits StopBits { get; set; }
        public bool DtrEnable { get; set; }
        public bool RtsEnable { get; set; }
        public string PortName { get; set; }
        public bool IsOpen { get; private set; }
        public int ReceivedBytesThreshold { get; set; } = 1;
        public int BytesToRead => Received.Length;
        public event SerialDataReceivedEventHandler DataReceived;

        public SerialPort(IContainer container)
        {
            container.Add(this);
        }

        public static string[] GetPortNames()
        {
            return new[] { ModulePort };
        }

        // The module's memory is read at Open; 0xFF where blank.
        public void Open()
        {
            if (PortName != ModulePort)
                throw new IOException("The port '" + PortName + "' does not exist.");
            Memory = Enumerable.Repeat((byte)0xFF, 0x10000).ToArray();
            if (File.Exists(MemoryFile))
            {
                var Saved = File.ReadAllBytes(MemoryFile);
                Array.Copy(Saved, Memory, Math.Min(Saved.Length, Memory.Length));
            }
            IsOpen = true;
        }

        public void Close()
        {
            IsOpen = false;
        }

        public void DiscardInBuffer()
        {
            Received = new byte[0];
        }

        public void DiscardOutBuffer()
        {
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            count = Math.Min(count, Received.Length);
            Array.Copy(Received, 0, buffer, offset, count);
            Received = Received.Skip(count).ToArray();
            return count;
        }

        // One Write is one frame to the module; its answer waits in the receive buffer at once.
        public void Write(byte[] buffer, int offset, int count)
        {
            var Frame = buffer.Skip(offset).Take(count).ToArray();
            var Address = count >= 3 ? Frame[1] * 256 + Frame[2] : 0;
            byte[] Answer = null;
            if (count == 8 && Frame[0] == 0x02)
                Answer = new byte[] { 0x06 };
            else if (count == 1 && Frame[0] == 0x02)
                Answer = Memory.Skip(0xDD00).Take(8).ToArray();
            else if (count == 1 && Frame[0] == 0x06)
                Answer = new byte[] { 0x06 };
            else if (count == 1 && Frame[0] == 0x05)
                Answer = Memory.Skip(0x3E8).Take(6).ToArray();
            else if (count == 4 && Frame[0] == 0x52 && Frame[3] == 0x08)
            {
                var Data = Memory.Skip(Address).Take(8).ToArray();
                Answer = new byte[] { 0x52, Frame[1], Frame[2] }.Concat(Data).Concat(new[] { (byte)Data.Sum(b => b) }).ToArray();
            }
            else if (count == 12 && Frame[0] == 0x57)
            {
                Array.Copy(Frame, 3, Memory, Address, 8);
                Answer = new byte[] { 0x06 };
            }
            else if (count == 1 && Frame[0] == 0x62)
                File.WriteAllBytes(MemoryFile, Memory);
            if (Answer == null)
                return;
            Received = Received.Concat(Answer).ToArray();
            // SerialDataReceivedEventArgs has no public constructor; the handlers here read only the port.
            if (Received.Length >= ReceivedBytesThreshold)
                DataReceived?.Invoke(this, null);
        }
    }
}
