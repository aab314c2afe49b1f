using System.IO;
using Mitetia.data;
using Mitetia.db;
using Mitetia.utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mitetia.Tests
{
    /// <summary>
    /// Gives each test a new dallavex.db beside Mitetia.exe, as on a first start.
    /// </summary>
    static class TestDatabase
    {
        public static string Path
        {
            get { return System.IO.Path.Combine(F.getAppPath(), "dallavex.db"); }
        }

        public static void Reset()
        {
            PacketsDbAdapter.Instance.close();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(Path);
            Mitetia.data.Config.getInstance().setConfig(new Mitetia.data.Config());
            Locale.init("en-US");
        }

        /// <summary>
        /// Stores a parcel straight in the database, with its event history asked for.
        /// </summary>
        public static Packet Add(int company, string note, string number, int status, string url, params string[] prm)
        {
            Packet p = new Packet();
            p.Company = company;
            p.Note = note;
            p.Number = number;
            p.Status = status;
            p.NativeUrl = url;
            p.Params = prm;
            p.LoadEvent = true;
            p.RsId = PacketHelper.addPacket(p);
            return p;
        }
    }
}
