/*
 * Starts the tracking service as a separate mono process on a free loopback port, with a new temp
 * copy of its data files. Its standard output is gathered into a log, and the program's web
 * requests are routed to it through the default proxy. xUnit builds one instance per test class
 * and disposes it afterwards, which kills the process and deletes the copy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Mitetia.Tests
{
    /// <summary>
    /// Runs the tracking-service stand-in on a free port of 127.0.0.1 with a copy of its data files,
    /// and points the program's requests at it as the start command does with http_proxy.
    /// </summary>
    public class TrackingServiceFixture : IDisposable
    {
        private readonly Process process;
        private readonly List<string> log = new List<string>();

        public string DataDir { get; private set; }

        public TrackingServiceFixture()
        {
            // The root is four directory levels above the test binaries' base directory.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            string stub = Path.Combine(root, "stubs/TrackingService");
            // A unique temp copy keeps the lines that tests append out of the stub's own files.
            DataDir = Path.Combine(Path.GetTempPath(), "tracking-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDir);
            foreach (string name in new string[] { "shipments.txt", "accounts.txt", "version.txt" })
            {
                File.Copy(Path.Combine(stub, name), Path.Combine(DataDir, name));
            }
            // Port 0 lets the OS choose a free port, and the listener is stopped again so the
            // service can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(stub, "bin/Debug/net48/TrackingService.exe") + "\" " + port + " \"" + DataDir + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            process = Process.Start(info);
            // Output lines arrive on another thread, so the list is locked here and in Log.
            process.OutputDataReceived += delegate(object sender, DataReceivedEventArgs e) { lock (log) { if (e.Data != null) log.Add(e.Data); } };
            process.BeginOutputReadLine();
            // Waits at most about ten seconds for the startup line; if it never appears, the
            // constructor carries on.
            for (int i = 0; i < 100 && Log.IndexOf("tracking service stand-in") < 0; i++)
            {
                Thread.Sleep(100);
            }
            // Every WebRequest that uses the default proxy now goes to the service.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        /// <summary>
        /// What the service printed so far, one line each.
        /// </summary>
        public string Log
        {
            get { lock (log) { return string.Join("\n", log.ToArray()); } }
        }

        public void Dispose()
        {
            process.Kill();
            Directory.Delete(DataDir, true);
        }
    }
}
