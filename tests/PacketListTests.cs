/*
 * Covers two start-up paths: the main list opening on an empty database, with its ad started about
 * a second later and the quit that closes the database, and the adapter reopening a database that
 * holds a parcel while a second connection writes to the same file.
 */
using System;
using System.Windows.Forms;
using Mitetia.data;
using Mitetia.db;
using Xunit;

namespace Mitetia.Tests
{
    public class PacketListTests
    {
        [Fact]
        public void StartShowsTheEmptyListStartsTheAdAfterOneSecondAndQuitClosesTheDatabase()
        {
            TestDatabase.Reset();
            PacketList main = new PacketList();
            UI.packetlist = main;
            main.Show();
            // m_totalAds is static; it must be unchanged after 300 ms and one higher after another
            // second.
            uint ads = SmartMad.CSmartMad.m_totalAds;
            Dialogs.Pump(300);
            Assert.True(main.Enabled);
            Assert.Equal(ads, SmartMad.CSmartMad.m_totalAds);
            Dialogs.Pump(1000);
            Assert.Equal(ads + 1, SmartMad.CSmartMad.m_totalAds);
            // The ad that the finalizer ends is the one it started.
            Assert.Equal("YOUR_SMARTMAD_REGISTER_ID", Dialogs.Get<string>(Dialogs.Get<SmartMad.CSmartMad>(main, "adControl"), "m_strAd"));
            Assert.Empty(PacketList.packets);
            Assert.Equal("Quit", main.Menu.MenuItems[1].Text);
            Assert.Equal("en-US", Config.getInstance().Menu);

            // Quit asks one question; after Yes the adapter's static conn field is null, so the
            // database is closed.
            var texts = Dialogs.Answer(DialogResult.Yes, delegate { Dialogs.Call(main, "menuItemQuit_Click", main, EventArgs.Empty); });
            Assert.Single(texts);
            Assert.Null(typeof(PacketsDbAdapter).GetField("conn", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
            main.Dispose();
            // Application.Exit leaves its quit for the next message loop: a short modal window
            // takes it, so later tests' dialogs stay open.
            using (Form rest = new Form())
            {
                rest.Shown += delegate { rest.Close(); };
                rest.ShowDialog();
            }
        }

        [Fact]
        public void OpeningTheDatabaseWithStoredParcelsLeavesItOpenToOtherWriters()
        {
            TestDatabase.Reset();
            TestDatabase.Add(Company.UPS, "Shoes", "1ZSTART", 201, "");
            // Closing the adapter and clearing the SQLite pools drops cached connections, so the
            // next call opens the file anew.
            PacketsDbAdapter.Instance.close();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Assert.Equal(1, PacketsDbAdapter.Instance.getDataCount());

            // Default Timeout=1 makes this second connection wait at most one second on a locked
            // file, so a successful update shows the adapter holds no lock that blocks writers.
            using (System.Data.SQLite.SQLiteConnection other = new System.Data.SQLite.SQLiteConnection("Data Source=" + TestDatabase.Path + ";Default Timeout=1"))
            {
                other.Open();
                System.Data.SQLite.SQLiteCommand update = other.CreateCommand();
                update.CommandText = "UPDATE packater SET note = 'Boots'";
                Assert.Equal(1, update.ExecuteNonQuery());
            }
            // The adapter reads the other connection's change.
            Assert.Equal("Boots", PacketsDbAdapter.Instance.fetchAll(true, 0, PacketList.SORT_DATEASC)[0].Note);
        }
    }
}
