// Stand-in for the pendants (devices, not rebuilt). As a program it plays the ObneVik network pendant on 127.0.0.1:5001,
// driven from standard input; the USB pendants (WHB04B, WHB04-L) and the XInput gamepad are played in the process that
// runs the plug-in (StandInDeviceList, XhcPendant, XInputPad), as the tests do.
using System;

namespace PendantStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1 || args[0] != "--obnevik")
            {
                Console.Error.WriteLine("usage: PendantStandIn --obnevik   (then: key <bits> | axis <0-4> | wheel <counts> | fro <0-100> | quit)");
                return 1;
            }
            using (var pendant = new ObneVikPendant())
            {
                Console.WriteLine("ObneVik pendant on 127.0.0.1:" + ObneVikPendant.Port);
                string line;
                while ((line = Console.ReadLine()) != null && line != "quit")
                {
                    var words = line.Split(' ');
                    if (words.Length != 2 || !int.TryParse(words[1], out var value))
                        continue;
                    switch (words[0])
                    {
                        case "key": pendant.Keys = (byte)value; break;
                        case "axis": pendant.Selector = (byte)value; break;
                        case "wheel": pendant.Turn(value); break;
                        case "fro": pendant.Potentiometer = (byte)value; break;
                    }
                    if (pendant.Settings != null)
                        Console.WriteLine("settings: " + BitConverter.ToString(pendant.Settings));
                }
            }
            return 0;
        }
    }
}
