/*
 * Drives the main parcel list and the per-parcel menu by calling their private handlers through
 * Dialogs.Call, with each handler's sender null and the chosen row or menu index as its second
 * argument. Modal message boxes are answered through Dialogs.Answer, whose returned texts also
 * show how many questions a step asked. xUnit runs the constructor before each test and Dispose
 * after it. The constructor resets the database, sets the static sort to date ascending and stores
 * FirstTime as false. Three and Notes give the sort and search tests a fixed set of parcels and a
 * one-string view of the list order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using mirabyte.Mobile.TouchControls;
using Mitetia.data;
using Mitetia.utils;
using Xunit;

namespace Mitetia.Tests
{
    /// <summary>
    /// The main list and the parcel menu: edit, check in browser, delete, sort, search, switch
    /// region and the parcel limit, each through the screens' own handlers.
    /// </summary>
    public class ListJobTests : IClassFixture<TrackingServiceFixture>, IDisposable
    {
        /// <summary>
        /// Shared by all tests of the class through IClassFixture; the edit test reads its Log and
        /// the browser test its DataDir.
        /// </summary>
        private readonly TrackingServiceFixture service;

        public ListJobTests(TrackingServiceFixture fixture)
        {
            service = fixture;
            TestDatabase.Reset();
            // sort is static and outlives a test, so each test sets it back to date ascending
            // before the main list opens.
            PacketList.sort = PacketList.SORT_DATEASC;
            Config.getInstance().FirstTime = false;
            ConfigHelper.updateConfig(Config.getInstance());
        }

        public void Dispose()
        {
            // Leftover forms would stay in Application.OpenForms, which Dialogs.Answer scans for
            // message boxes in later tests.
            Dialogs.DisposeForms();
        }

        static PacketList Three()
        {
            // Added in the order Beta, Alpha, Gamma, which is the date-ascending order that the
            // blank search in the search test also shows.
            TestDatabase.Add(Company.DHL, "Beta", "N1", 201, "");
            TestDatabase.Add(Company.DHL, "Alpha", "N2", 204, "");
            TestDatabase.Add(Company.DHL, "Gamma", "BX3", 200, "");
            return Dialogs.OpenMain();
        }

        static string Notes()
        {
            // Joins the notes of the in-memory list in order, e.g. "Beta,Alpha,Gamma", so one
            // assertion checks a whole order.
            return string.Join(",", PacketList.packets.Select(p => p.Note));
        }

        [Fact]
        public void EditShowsTheStoredValuesAndCancelWithChangesSaves()
        {
            // The last argument is the stored parameter: "1" appears as index 1 of radiop0 in the
            // edit screen.
            Packet p = TestDatabase.Add(Company.DHL, "Books", "JJD000390007758", 200, "", "1");
            PacketList main = Dialogs.OpenMain();

            // Menu item 2 opens the edit screen, which the handler leaves in UI.compile.
            Dialogs.Call(Dialogs.OpenMenu(main, 0), "list_ItemClick", null, 2);
            PacketCompile edit = UI.compile;
            Assert.Equal("Books", Dialogs.Get<TextBox>(edit, "note").Text);
            Assert.Equal("JJD000390007758", Dialogs.Get<TextBox>(edit, "number").Text);
            Assert.Equal(1, Dialogs.Get<ComboBox>(edit, "radiop0").SelectedIndex);
            // Cancel without changes asks nothing: no message box text is collected and the screen
            // is disposed; the No answer would only apply if a box opened.
            Assert.Empty(Dialogs.Answer(DialogResult.No, delegate { Dialogs.Call(edit, "menuItemCancel_Click", null, EventArgs.Empty); }));
            Assert.True(edit.IsDisposed);

            Dialogs.Call(Dialogs.OpenMenu(main, 0), "list_ItemClick", null, 2);
            edit = UI.compile;
            Dialogs.Get<TextBox>(edit, "note").Text = "Books red";
            Dialogs.Get<ComboBox>(edit, "radiop0").SelectedIndex = 0;
            // With a changed note and parameter, cancel asks one question; Yes saves, and the
            // 3-second pump keeps the message loop running so work queued after the save finishes
            // before the asserts.
            var texts = Dialogs.Answer(DialogResult.Yes, delegate
            {
                Dialogs.Call(edit, "menuItemCancel_Click", null, EventArgs.Empty);
                Dialogs.Pump(3000);
            });
            Assert.Single(texts);
            Packet stored = PacketHelper.getPacket(p.RsId);
            Assert.Equal("Books red", stored.Note);
            // Choosing index 0 is stored as the parameter "0".
            Assert.Equal(new[] { "0" }, stored.Params);
            Assert.Equal("Books red", PacketList.packets[0].Note);
            // A row's text starts with its note followed by " [".
            Assert.StartsWith("Books red [", Dialogs.Get<TouchListBox>(main, "list").Items[0].Text);
            Assert.Contains("id=JJD000390007758", service.Log);

            // fillList(false) reloads the list so the new parcel is row 1; its stored "3" selects
            // index 3 in radiop0.
            TestDatabase.Add(Company.DHL_SWISS, "Watch", "CH123", 200, "", "3");
            main.fillList(false);
            Dialogs.Call(Dialogs.OpenMenu(main, 1), "list_ItemClick", null, 2);
            Assert.Equal(3, Dialogs.Get<ComboBox>(UI.compile, "radiop0").SelectedIndex);
        }

        [Fact]
        public void CheckInBrowserHandsTheUrlToTheBrowserAndWithoutUrlOpensNothing()
        {
            // Four directories above the test binaries is the project root that holds
            // stubs/browser.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            string log = Path.Combine(service.DataDir, "browser.log");
            // Putting stubs/browser first in PATH, with ':' as separator, makes it the browser
            // program found first; BROWSER_LOG names the file the test reads back for opened URLs.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(root, "stubs/browser") + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("BROWSER_LOG", log);
            TestDatabase.Add(Company.DHL, "With", "1", 200, "http://www.tracker.example/track?c=1&id=1");
            TestDatabase.Add(Company.DHL, "Without", "2", 200, "");
            PacketList main = Dialogs.OpenMain();

            // Menu item 3 is check in browser; row 1 has no URL and is tried first, so the log
            // must end up with only row 0's URL.
            Dialogs.Call(Dialogs.OpenMenu(main, 1), "list_ItemClick", null, 3);
            Dialogs.Call(Dialogs.OpenMenu(main, 0), "list_ItemClick", null, 3);
            // Waits up to 50 × 100 ms = 5 s for the log file, then 300 ms more so a late second
            // write would still be seen.
            for (int i = 0; i < 50 && !File.Exists(log); i++) Dialogs.Pump(100);
            Dialogs.Pump(300);
            Assert.Equal(new[] { "http://www.tracker.example/track?c=1&id=1" }, File.ReadAllLines(log));
        }

        [Fact]
        public void DeleteAndDeleteAllAskFirst()
        {
            TestDatabase.Add(Company.DHL, "A", "1", 200, "");
            TestDatabase.Add(Company.DHL, "B", "2", 200, "");
            TestDatabase.Add(Company.DHL, "C", "3", 200, "");
            PacketList main = Dialogs.OpenMain();

            // Deleting row 1 asks first with a text quoting its note, "B"; Cancel leaves all three
            // parcels.
            MenuList menu = Dialogs.OpenMenu(main, 1);
            var texts = Dialogs.Answer(DialogResult.Cancel, delegate { Dialogs.Call(menu, "list_ItemClick", null, 4); });
            Assert.Contains("\"B\"", texts.Single());
            Assert.Equal(3, PacketHelper.getPacketsCount());
            // OK removes B from both the shown list and the database, leaving "A,C".
            Dialogs.Answer(DialogResult.OK, delegate { Dialogs.Call(menu, "list_ItemClick", null, 4); });
            Assert.Equal("A,C", Notes());
            Assert.Equal(2, PacketHelper.getPacketsCount());

            // Menu item 5 deletes all after one question; opened from row 0, it still empties the
            // whole list.
            Assert.Single(Dialogs.Answer(DialogResult.OK, delegate { Dialogs.Call(Dialogs.OpenMenu(main, 0), "list_ItemClick", null, 5); }));
            Assert.Empty(PacketList.packets);
            Assert.Equal(0, PacketHelper.getPacketsCount());
        }

        [Fact]
        public void SortCyclesThroughTheSixOrders()
        {
            PacketList main = Three();
            TouchListBox list = Dialogs.Get<TouchListBox>(main, "list");

            // Each click moves to the next of six orders; the 3rd and 4th give the same notes for
            // these three parcels, and after the 6th the sort is back at date ascending.
            string[] orders = { "Gamma,Alpha,Beta", "Gamma,Beta,Alpha", "Alpha,Beta,Gamma", "Alpha,Beta,Gamma", "Gamma,Beta,Alpha", "Beta,Alpha,Gamma" };
            foreach (string order in orders)
            {
                Dialogs.Call(main, "buttonSort_Click", null, EventArgs.Empty);
                Assert.Equal(order, Notes());
                // The list control follows the same order: its first row text starts with the
                // first note.
                Assert.StartsWith(order.Split(',')[0] + " [", list.Items[0].Text);
            }
            Assert.Equal(PacketList.SORT_DATEASC, PacketList.sort);
        }

        [Fact]
        public void SearchListsMatchesSortReordersThemOnlyAndSearchAgainRestores()
        {
            PacketList main = Three();
            TouchTextBox bar = Dialogs.Get<TouchTextBox>(main, "searchbar");

            // The first search click shows the bar; the second click at the end hides it and
            // restores the full list.
            Dialogs.Call(main, "buttonSearch_Click", null, EventArgs.Empty);
            Assert.True(bar.Visible);
            // A blank query lists every parcel in date-ascending order.
            bar.TextBoxText = "  ";
            Dialogs.Call(main, "searchbar_ExtraButton1Clicked", null, EventArgs.Empty);
            Assert.Equal("Beta,Alpha,Gamma", Notes());
            // "b" matches Beta and also Gamma through its number BX3, so matching ignores case and
            // covers the number.
            bar.TextBoxText = "b";
            Dialogs.Call(main, "searchbar_ExtraButton1Clicked", null, EventArgs.Empty);
            Assert.Equal("Beta,Gamma", Notes());

            // Sorting while results are shown reorders only the two matches; the list keeps two
            // rows.
            Dialogs.Call(main, "buttonSort_Click", null, EventArgs.Empty);
            Assert.Equal("Gamma,Beta", Notes());
            Assert.Equal(2, Dialogs.Get<TouchListBox>(main, "list").Items.Count);

            // Closing the search restores all three parcels in the order the sort click chose.
            Dialogs.Call(main, "buttonSearch_Click", null, EventArgs.Empty);
            Assert.False(bar.Visible);
            Assert.Equal("Gamma,Alpha,Beta", Notes());
        }

        [Fact]
        public void SwitchRegionStoresItAndPlusListsItsCarriersOrTheFavourites()
        {
            PacketList main = Dialogs.OpenMain();
            // Region item 5 is Area.CHINA and is stored as PreferArea; the plus button then lists
            // exactly that region's carriers.
            Dialogs.Call(main, "menuItemSwitchArea_Click", null, EventArgs.Empty);
            Dialogs.Call(UI.regionlist, "list_ItemClick", null, 5);
            Assert.Equal(Area.CHINA, ConfigHelper.getConfig().PreferArea);
            Dialogs.Call(main, "buttonAddNew_Click", null, EventArgs.Empty);
            Assert.Equal(Company.getInstance().getCompanyNames(Area.CHINA), Dialogs.Get<ListBox>(UI.companylist, "list").Items.Cast<string>());

            // DHL and UPS chosen and saved in a MarsList become the carriers that region item 0,
            // Area.MARS, lists.
            MarsList mars = new MarsList();
            mars.initialize();
            Dialogs.Call(mars, "list_ItemClick", null, Company.DHL);
            Dialogs.Call(mars, "list_ItemClick", null, Company.UPS);
            Dialogs.Call(mars, "menuItemSave_Click", null, EventArgs.Empty);
            Dialogs.Call(main, "menuItemSwitchArea_Click", null, EventArgs.Empty);
            Dialogs.Call(UI.regionlist, "list_ItemClick", null, 0);
            Assert.Equal(Area.MARS, ConfigHelper.getConfig().PreferArea);
            Dialogs.Call(main, "buttonAddNew_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "DHL", "UPS" }, Dialogs.Get<ListBox>(UI.companylist, "list").Items.Cast<string>());

            // With Lowmemory set, switching region shows UI.regionlistl.
            Config.getInstance().Lowmemory = true;
            Dialogs.Call(main, "menuItemSwitchArea_Click", null, EventArgs.Empty);
            Assert.True(UI.regionlistl.Visible);
        }

        [Fact]
        public void UnregisteredCopyAtTheLimitGetsTheNoticeAndListsAtMostTheLimit()
        {
            // The loop adds LIMIT_PACKET_COUNT + 1 parcels, one more than the list shows.
            for (int i = 0; i <= Config.LIMIT_PACKET_COUNT; i++) TestDatabase.Add(Company.DHL, "P" + i, "" + i, 200, "");
            PacketList main = Dialogs.OpenMain();
            Assert.Equal(Config.LIMIT_PACKET_COUNT, PacketList.packets.Length);

            // Cleared first, so a null after the answer shows the plus button opened no carrier
            // list.
            UI.companylist = null;
            // At the limit the plus button shows one notice naming the limit instead of opening
            // the carrier list.
            var texts = Dialogs.Answer(DialogResult.OK, delegate { Dialogs.Call(main, "buttonAddNew_Click", null, EventArgs.Empty); });
            Assert.Contains("" + Config.LIMIT_PACKET_COUNT, texts.Single());
            Assert.Null(UI.companylist);

            // With a search narrowing the list to one row, the plus button still refuses, so the
            // limit check does not depend on the rows shown.
            Dialogs.Call(main, "buttonSearch_Click", null, EventArgs.Empty);
            Dialogs.Get<TouchTextBox>(main, "searchbar").TextBoxText = "P3";
            Dialogs.Call(main, "searchbar_ExtraButton1Clicked", null, EventArgs.Empty);
            Assert.Equal("P3", Notes());
            texts = Dialogs.Answer(DialogResult.OK, delegate { Dialogs.Call(main, "buttonAddNew_Click", null, EventArgs.Empty); });
            Assert.Contains("" + Config.LIMIT_PACKET_COUNT, texts.Single());
            Assert.Null(UI.companylist);
        }
    }
}
