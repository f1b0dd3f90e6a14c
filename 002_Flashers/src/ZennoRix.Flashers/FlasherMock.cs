using System;
using System.Linq;
using ZennoRix.Devices;
using System.Threading;

// a mock class that used instead of a Flasher or FlasherStm classes when you need to debug the test, but don't have a real device

namespace ZennoRix.Flashers
{
    public class FlasherMock: IFlasher
    {
        int _progress_count = 1;
        public int progress_count
        {
            get { return _progress_count; }
            // Kept at 1 or more so the divisions in FlashThread never divide by zero.
            set { _progress_count = Math.Max(1, value); }
        }

        public int milliseconds { get; set; }
        public bool success{ get; set; }
        public DevDescr device { get; set; }

        public event FlasherProgress OnProgress;
        public event FlasherCompleted OnCompeleted;

        public void Program(byte[] Image)
        {
            // Returns at once; the events are raised on the new thread.
            new Thread(new ThreadStart(FlashThread)).Start();
        }

        public void FlashThread()
        {
            for (int i = 0; i < progress_count; ++i)
            {
                if (OnProgress != null)
                    OnProgress( 10000, (int)(10000*(1 - (double)(i+1) / progress_count)));
                Thread.Sleep(milliseconds / progress_count);
            }

            if (OnCompeleted != null)
                OnCompeleted(device, success, "");
        }
            
    }
}
