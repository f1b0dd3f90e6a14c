// Stand-in for a BrilaDex controller board: command line around Board (see Board.cs).
using System;
using System.Threading;
using ZennoRix.Devices;

namespace BoardStandIn
{
    public static class Program
    {
        // BoardStandIn [--type PLCME5] [--id 123456] [--version 3.0.1] [--app] [--udp] [--serial]
        //              [--usb VID:PID] [--ftdi SERIALNUMBER] [--image FILE]
        public static void Main(string[] args)
        {
            string type = "PLCME5", id = "123456", version = "3.0.1";
            for (int i = 0; i < args.Length - 1; i++)
            {
                if (args[i] == "--type") type = args[i + 1];
                if (args[i] == "--id") id = args[i + 1];
                if (args[i] == "--version") version = args[i + 1];
            }
            var board = new Board((DevTypes)Enum.Parse(typeof(DevTypes), type), Convert.ToUInt32(id, 16), version);
            for (int i = 0; i < args.Length; i++)
            {
                string next = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--app": board.Bootloader = false; break;
                    case "--image": board.ImageFile = next; break;
                    case "--udp": board.ServeUdp(); Console.WriteLine("udp: 127.0.0.1:5001 (discovery), 127.0.0.1:5002 (flashing)"); break;
                    case "--serial": Console.WriteLine("serial: " + board.ServeSerial()); break;
                    case "--usb":
                        string[] v = next.Split(':');
                        board.ServeUsb(Convert.ToUInt16(v[0], 16), Convert.ToUInt16(v[1], 16));
                        Console.WriteLine("usb: " + next);
                        break;
                    case "--ftdi": board.ServeFtdi(next); Console.WriteLine("ftdi: " + next); break;
                }
            }
            Console.WriteLine("board " + board.Type + " serial " + board.Serial.ToString("X8") + " version " + board.VersionText + " ready");
            Console.CancelKeyPress += delegate { board.Dispose(); };
            AppDomain.CurrentDomain.ProcessExit += delegate { board.Dispose(); };
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
