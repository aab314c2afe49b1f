using System;
using System.Windows.Forms;

namespace Mitetia
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Held in UI.packetlist so other forms can reach the main list, for example to refill
            // it after a restore.
            UI.packetlist = new PacketList();
            Application.Run(UI.packetlist);
        }
    }
}
