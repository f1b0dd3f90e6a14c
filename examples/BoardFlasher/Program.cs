// Example of the ZennoRix device libraries: find the boards, create the flasher for the chosen one and flash an
// image with FlashProgressForm.Reprogram.
//   BoardFlasher IMAGE [--port SERIALPORT]... [--usb VID:PID]... [--auto]
// LAN, the FTDI boards and the given serial ports and USB ids are searched; --auto flashes the first board found
// and exits with 0 when the flashing succeeded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ZennoRix.Communication;
using ZennoRix.Devices;
using ZennoRix.Flashers;

namespace BoardFlasher
{
    public class MainForm : Form
    {
        private readonly ListBox boards = new ListBox { Dock = DockStyle.Fill };
        private readonly Button flash = new Button { Text = "Flash", Dock = DockStyle.Bottom };
        private readonly Button find = new Button { Text = "Find boards", Dock = DockStyle.Bottom };
        private readonly byte[] image;
        private readonly List<string> ports = new List<string>();
        private readonly List<ushort[]> usbIds = new List<ushort[]>();
        private readonly bool auto;

        public MainForm(string[] args)
        {
            image = File.ReadAllBytes(args[0]);
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i] == "--port") ports.Add(args[++i]);
                else if (args[i] == "--usb")
                {
                    string[] v = args[++i].Split(':');
                    usbIds.Add(new[] { Convert.ToUInt16(v[0], 16), Convert.ToUInt16(v[1], 16) });
                }
                else if (args[i] == "--auto") auto = true;
            }
            Text = "Board flasher: " + Path.GetFileName(args[0]);
            Controls.Add(boards);
            Controls.Add(find);
            Controls.Add(flash);
            find.Click += delegate { Find(); };
            flash.Click += delegate { Flash(); };
            Shown += delegate
            {
                Find();
                if (auto && boards.Items.Count > 0)
                    Flash();
                else if (auto)
                    Close();
            };
        }

        private void Find()
        {
            Cursor = Cursors.WaitCursor;
            boards.Items.Clear();
            var found = new List<DevDescr>(DiscoveryUDP.Search());
            foreach (string port in ports)
            {
                DevDescr d = DiscoveryUART.Search(DevFamily.Any, port);
                if (d != null)
                    found.Add(d);
            }
            foreach (ushort[] id in usbIds)
                found.AddRange(DiscoveryUSB.Search(id[0], id[1], DevFamily.Any));
            found.AddRange(DiscoveryFTDI.Search(new CommFTDI().GetPorts(), 0));
            foreach (DevDescr d in found)
                boards.Items.Add(d);
            if (boards.Items.Count > 0)
                boards.SelectedIndex = 0;
            Cursor = Cursors.Default;
        }

        private void Flash()
        {
            var board = boards.SelectedItem as DevDescr;
            if (board == null)
                return;
            IFlasher flasher;
            try
            {
                flasher = new FlasherFactory().CreateFlasher(board);
            }
            catch (FlasherException ex)
            {
                MessageBox.Show(ex.Message, "Error!");
                return;
            }
            flasher.OnCompeleted += (d, success, error) =>
            {
                Console.WriteLine(success ? "flashed " + image.Length + " bytes into " + d : "flashing failed: " + error);
                Environment.ExitCode = success ? 0 : 1;
                if (auto && success)
                    BeginInvoke(new MethodInvoker(Close));
                else if (auto)
                    Environment.Exit(1);
            };
            var progress = new FlashProgressForm();
            progress.Show(this);
            progress.Reprogram(flasher, image);
        }
    }

    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: BoardFlasher IMAGE [--port SERIALPORT]... [--usb VID:PID]... [--auto]");
                return;
            }
            Environment.ExitCode = 1;
            Application.EnableVisualStyles();
            Application.Run(new MainForm(args));
        }
    }
}
