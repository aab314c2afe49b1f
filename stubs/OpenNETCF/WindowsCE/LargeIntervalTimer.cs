// Stand-in for OpenNETCF.WindowsCE.LargeIntervalTimer of the Smart Device Framework: a timer for
// long intervals. Enabled = true starts a background thread that raises Tick at FirstEventTime
// (at once if that is past), then every Interval unless OneShot; Enabled = false stops it. Tick
// runs on that thread, not on the UI thread.
using System;
using System.Threading;

namespace OpenNETCF.WindowsCE
{
    public class LargeIntervalTimer
    {
        private readonly object sync = new object();
        private Thread thread;
        private bool enabled;

        public event EventHandler Tick;

        public DateTime FirstEventTime { get; set; }

        public TimeSpan Interval { get; set; }

        public bool OneShot { get; set; }

        public bool Enabled
        {
            get
            {
                lock (sync)
                {
                    return enabled;
                }
            }
            set
            {
                lock (sync)
                {
                    if (value == enabled)
                    {
                        return;
                    }
                    enabled = value;
                    if (value)
                    {
                        thread = new Thread(Run);
                        thread.IsBackground = true;
                        thread.Name = "LargeIntervalTimer";
                        thread.Start();
                    }
                    else
                    {
                        thread = null;
                        Monitor.PulseAll(sync);
                    }
                }
            }
        }

        private void Run()
        {
            Thread self = Thread.CurrentThread;
            DateTime next = FirstEventTime;
            while (true)
            {
                lock (sync)
                {
                    // Waits until the next event time, or until Enabled = false (or a restart)
                    // leaves this thread no longer the current one.
                    while (thread == self && DateTime.Now < next)
                    {
                        double ms = (next - DateTime.Now).TotalMilliseconds + 1;
                        Monitor.Wait(sync, (int)Math.Min(ms, int.MaxValue));
                    }
                    if (thread != self)
                    {
                        return;
                    }
                }

                EventHandler handler = Tick;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }

                lock (sync)
                {
                    if (thread != self)
                    {
                        return;
                    }
                    if (OneShot)
                    {
                        enabled = false;
                        thread = null;
                        return;
                    }
                }
                next += Interval;
                if (next < DateTime.Now)
                {
                    next = DateTime.Now;
                }
            }
        }
    }
}
