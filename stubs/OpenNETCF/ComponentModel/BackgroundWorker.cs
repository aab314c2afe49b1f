// Stand-in for OpenNETCF.ComponentModel.BackgroundWorker of the Smart Device Framework. It hands
// on to System.ComponentModel.BackgroundWorker, which raises ProgressChanged and
// RunWorkerCompleted through the SynchronizationContext of the thread that called RunWorkerAsync,
// so a worker started on the WinForms UI thread completes on the UI thread.
using System;

namespace OpenNETCF.ComponentModel
{
    public delegate void DoWorkEventHandler(object sender, DoWorkEventArgs e);

    public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);

    public delegate void RunWorkerCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);

    public class DoWorkEventArgs : EventArgs
    {
    }

    public class ProgressChangedEventArgs : EventArgs
    {
    }

    public class RunWorkerCompletedEventArgs : EventArgs
    {
    }

    public class BackgroundWorker
    {
        private readonly System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();

        public event DoWorkEventHandler DoWork;
        public event ProgressChangedEventHandler ProgressChanged;
        public event RunWorkerCompletedEventHandler RunWorkerCompleted;

        public BackgroundWorker()
        {
            worker.DoWork += delegate(object sender, System.ComponentModel.DoWorkEventArgs e)
            {
                DoWorkEventHandler handler = DoWork;
                if (handler != null)
                {
                    handler(this, new DoWorkEventArgs());
                }
            };
            worker.ProgressChanged += delegate(object sender, System.ComponentModel.ProgressChangedEventArgs e)
            {
                ProgressChangedEventHandler handler = ProgressChanged;
                if (handler != null)
                {
                    handler(this, new ProgressChangedEventArgs());
                }
            };
            worker.RunWorkerCompleted += delegate(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
            {
                // The completed args carry no error to the caller, so a failed DoWork is logged.
                if (e.Error != null)
                {
                    Console.Error.WriteLine("BackgroundWorker: DoWork failed: " + e.Error);
                }
                RunWorkerCompletedEventHandler handler = RunWorkerCompleted;
                if (handler != null)
                {
                    handler(this, new RunWorkerCompletedEventArgs());
                }
            };
        }

        public bool WorkerReportsProgress
        {
            get { return worker.WorkerReportsProgress; }
            set { worker.WorkerReportsProgress = value; }
        }

        public void RunWorkerAsync()
        {
            worker.RunWorkerAsync();
        }
    }
}
