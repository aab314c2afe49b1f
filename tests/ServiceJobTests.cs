/*
 * Drives the parcel screens end to end against a separate local tracking service shared through
 * the class fixture. Each test seeds the database and the service's shipments file, then calls the
 * forms' private handlers through Dialogs. It polls until the service log and the in-memory
 * PacketList.packets show the expected result. The constructor resets the database and fixes the
 * sort order so the row indexes the tests use stay stable, and Dispose closes any forms left open.
 * The helpers wrap typing, menu choices and reading a row, so every check goes through the UI
 * rather than the data layer.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using mirabyte.Mobile.TouchControls;
using Mitetia.data;
using Mitetia.utils;
using Xunit;

namespace Mitetia.Tests
{
    /// <summary>
    /// The jobs that query the tracking service: add, update (with captcha), detail, synchronize
    /// and auto update, each through the screens' own handlers against the service stand-in.
    /// </summary>
    public class ServiceJobTests : IClassFixture<TrackingServiceFixture>, IDisposable
    {
        /// <summary>
        /// One fixture instance serves every test in the class, so its log and shipments file build
        /// up across tests; checks count log matches relative to earlier ones instead of assuming
        /// an empty log.
        /// </summary>
        private readonly TrackingServiceFixture service;

        public ServiceJobTests(TrackingServiceFixture fixture)
        {
            service = fixture;
            // PacketList.sort is static, so it is set again here; a previous test could have left
            // another order behind.
            TestDatabase.Reset();
            PacketList.sort = PacketList.SORT_DATEASC;
        }

        public void Dispose()
        {
            Dialogs.DisposeForms();
        }

        /// <summary>
        /// Appends one '|' separated record, in the order carrier number, parcel number, time,
        /// place, event text and status code; later queries for that number in these tests return
        /// what was appended here.
        /// </summary>
        void Ship(string line)
        {
            File.AppendAllText(Path.Combine(service.DataDir, "shipments.txt"), line + "\n");
        }

        /// <summary>
        /// Polls at most 100 rounds, giving pending form work 100 ms each, so about ten seconds in
        /// all. The final Assert evaluates the condition once more, so a timeout fails the test
        /// instead of passing silently.
        /// </summary>
        static void Until(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++) Dialogs.Pump(100);
            Assert.True(done());
        }

        /// <summary>
        /// The box's focus handler runs before the text is set, as on the device, so whatever that
        /// handler does to the box happens first and cannot overwrite the typed text.
        /// </summary>
        static void Type(Form form, string box, string text)
        {
            Dialogs.Call(form, box + "_GotFocus", null, EventArgs.Empty);
            Dialogs.Get<TextBox>(form, box).Text = text;
        }

        /// <summary>
        /// In these tests, menu item 0 opens the detail screen and item 1 refreshes the parcel.
        /// </summary>
        static void Menu(PacketList main, int row, int item)
        {
            Dialogs.Call(Dialogs.OpenMenu(main, row), "list_ItemClick", null, item);
        }

        /// <summary>
        /// The second line of a row holds the event text with the place in parentheses, then, after
        /// a line break, the age of the last update.
        /// </summary>
        static string Row(PacketList main, int row)
        {
            return Dialogs.Get<TouchListBox>(main, "list").Items[row].SubText;
        }

        /// <summary>
        /// Local-time milliseconds; the LastUpdateTime checks accept a 60000 ms window that ends at
        /// this value.
        /// </summary>
        static long Now()
        {
            return (long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        [Fact]
        public void AddOpensTheRegionPickerFirstThenCarriersAndSaveStoresAndFetches()
        {
            // On a fresh config the first Add shows one tip and opens the region picker instead of
            // the carriers, and it clears FirstTime, so the next Add goes straight to the carrier
            // list.
            PacketList main = Dialogs.OpenMain();
            var texts = Dialogs.Answer(DialogResult.OK, delegate { Dialogs.Call(main, "buttonAddNew_Click", null, EventArgs.Empty); });
            Assert.Equal(new[] { Locale.get("message_tips_switcharea") }, texts);
            Assert.True(UI.regionlist.Visible);
            Assert.False(ConfigHelper.getConfig().FirstTime);
            Dialogs.Call(UI.regionlist, "list_ItemClick", null, 1);

            Dialogs.Call(main, "buttonAddNew_Click", null, EventArgs.Empty);
            ListBox carriers = Dialogs.Get<ListBox>(UI.companylist, "list");
            Assert.Equal(Company.getInstance().getCompanyNames(Area.GLOBAL), carriers.Items.Cast<string>());
            carriers.SelectedIndex = Array.IndexOf(Company.getInstance().getCompanies(Area.GLOBAL), Company.UPS);
            Dialogs.Get<MenuItem>(UI.companylist, "menuItemOK").PerformClick();
            PacketCompile compile = UI.compile;

            // Answer returns the texts of the message boxes it closed with OK, while the
            // empty-fields notice lands in Dialogs.Notices; nothing is stored.
            Dialogs.Answer(DialogResult.OK, delegate { Dialogs.Call(compile, "btnSave_Click", null, EventArgs.Empty); });
            Assert.Equal(new[] { Locale.get("message_packetcompile_plzfillallfields") }, Dialogs.Notices);
            Assert.Equal(0, PacketHelper.getPacketsCount());

            Type(compile, "note", "Shoes");
            Type(compile, "number", "1Z999AA10123456784");
            // Save closes the form and fetches the status in the background. Until runs inside
            // Answer so any message box raised while waiting is answered and counted; none is
            // expected.
            texts = Dialogs.Answer(DialogResult.OK, delegate
            {
                Dialogs.Call(compile, "btnSave_Click", null, EventArgs.Empty);
                Until(() => PacketList.packets.Length == 1 && PacketList.packets[0].Status == 201);
            });
            Assert.Empty(texts);
            Assert.Equal(Locale.get("message_packetcompile_hassavedpacket"), Dialogs.Notices[0]);
            Assert.True(compile.IsDisposed);
            // The event text and place come from the shipments line, and the age text is built
            // with the argument "1".
            Assert.Equal("Departed from facility (Louisville, KY)\r\n" + Locale.get("message_packet_update_minuteago", new[] { "1" }), Row(main, 0));
            Assert.InRange(PacketHelper.getPacket(PacketList.packets[0].RsId).LastUpdateTime, Now() - 60000, Now());
            // Service log lines read "gs: c=<carrier> id=<number> rsid=<row id> -> <status>".
            Until(() => service.Log.Contains("gs: c=6 id=1Z999AA10123456784 rsid=" + PacketList.packets[0].RsId + " -> 201"));

            // The second carrier's form also needs txtp0, so the number alone is refused with the
            // same notice and the count stays at 1.
            Dialogs.Call(main, "buttonAddNew_Click", null, EventArgs.Empty);
            Dialogs.Get<ListBox>(UI.companylist, "list").SelectedIndex = Array.IndexOf(Company.getInstance().getCompanies(Area.GLOBAL), Company.AppleStore);
            Dialogs.Get<MenuItem>(UI.companylist, "menuItemOK").PerformClick();
            compile = UI.compile;
            Type(compile, "number", "W8APPLE");
            Dialogs.Answer(DialogResult.OK, delegate { Dialogs.Call(compile, "btnSave_Click", null, EventArgs.Empty); });
            Assert.Equal(new[] { Locale.get("message_packetcompile_plzfillallfields") }, Dialogs.Notices);
            Assert.Equal(1, PacketHelper.getPacketsCount());
            Type(compile, "txtp0", "10115");
            Dialogs.Answer(DialogResult.OK, delegate
            {
                Dialogs.Call(compile, "btnSave_Click", null, EventArgs.Empty);
                // The typed field goes out as p1, with p0 fixed at "0", and both end up in the
                // stored Params.
                Until(() => service.Log.Contains("id=W8APPLE rsid=" + PacketList.packets[1].RsId + " -> 104 p0=0 p1=10115"));
            });
            Assert.Equal(new[] { "0", "10115" }, PacketHelper.getPacket(PacketList.packets[1].RsId).Params);
        }

        [Fact]
        public void UpdateRefreshesAndCaptchaCarriersGoThroughTheTypedCode()
        {
            // Both seeded parcels have newer shipment lines. The DHL parcel has Params {"0"} and
            // no shipment line.
            TestDatabase.Add(Company.UPS, "Shoes", "1ZUPDATE", 200, "");
            TestDatabase.Add(Company.ChinaPost, "Tea", "RRUPDATE", 200, "");
            Ship("6|1ZUPDATE|2024-05-08 09:15|Köln|Arrived at facility|202");
            Ship("33|RRUPDATE|2024-05-02 08:30|Shanghai|Departed|201");
            TestDatabase.Add(Company.DHL, "Lost", "JJDLOST", 201, "", "0");
            PacketList main = Dialogs.OpenMain();

            Menu(main, 0, 1);
            Until(() => PacketList.packets[0].Status == 202);
            Assert.StartsWith("Arrived at facility (Köln)", Row(main, 0));
            // Two requests within the 800 ms wait refresh the parcel once, not on every tick after.
            int asked = Regex.Matches(service.Log, "id=1ZUPDATE ").Count;
            main.synchronize(PacketList.packets[0]);
            main.synchronize(PacketList.packets[0]);
            // 3000 ms is well past the 800 ms wait, so exactly one extra request may appear.
            Dialogs.Pump(3000);
            Assert.Equal(asked + 1, Regex.Matches(service.Log, "id=1ZUPDATE ").Count);
            // UI.loading is cleared first so the wait targets the new window and not the previous
            // one. The Multiline $ anchors "p0=0" at the end of a log line, and the count must
            // reach exactly i on pass i.
            for (int i = 1; i <= 2; i++)
            {
                UI.loading = null;
                Menu(main, 2, 1);
                Until(() => UI.loading != null && UI.loading.IsDisposed
                    && Regex.Matches(service.Log, "id=JJDLOST rsid=\\d+ -> 104 p0=0$", RegexOptions.Multiline).Count == i);
            }
            Assert.Equal(new[] { "0" }, PacketList.packets[2].Params);
            // Rebuilding the list from the database keeps row 0's event, which shows the refresh
            // was written through rather than only held in memory.
            main.fillList(false);
            Assert.StartsWith("Arrived at facility (Köln)\r\n", Row(main, 0));

            // The first pass types "0000", which the assertion expects to fail. The second types
            // the code from the newest "shows <code>" log line, read only after the captcha image
            // has loaded and a new such line has appeared.
            foreach (string typed in new[] { "0000", null })
            {
                UI.validate = null;
                int shown = Regex.Matches(service.Log, "shows (\\w+)").Count;
                Menu(main, 1, 1);
                Until(() => UI.validate != null && Dialogs.Get<TouchPictureButton>(UI.validate, "captcha").BackgroundImage != null
                    && Regex.Matches(service.Log, "shows (\\w+)").Count > shown);
                string code = Regex.Matches(service.Log, "shows (\\w+)").Cast<Match>().Last().Groups[1].Value;
                Type(UI.validate, "code", typed ?? code);
                var texts = Dialogs.Answer(DialogResult.OK, delegate
                {
                    Dialogs.Call(UI.validate, "btnOk_Click", null, EventArgs.Empty);
                    Until(() => UI.loading.IsDisposed);
                });
                // A wrong code yields one CaptchaFail message box, and the right code yields none;
                // the parcel then takes status 201 and its event.
                Assert.Equal(typed == null ? new string[0] : new[] { Locale.get("message_status_CaptchaFail") }, texts);
            }
            Assert.Equal(201, PacketList.packets[1].Status);
            Assert.StartsWith("Departed (Shanghai)", Row(main, 1));
        }

        [Fact]
        public void CaptchaReplyGivesSessionAndFieldsWithTheirOwnCharacters()
        {
            // Each field is entity-decoded, so "S1&amp;2" becomes "S1&2" and "&quot;x&apos;"
            // becomes "\"x'"; the empty p2 gives "" rather than null.
            Validation valid = PacketHelper.decodeData4Validation("<?xml version=\"1.0\" encoding=\"UTF-8\"?><valid><code>300</code><type>0</type>"
                + "<image>iVBO</image><session>S1&amp;2</session><p0>a&lt;b&gt;</p0><p1>&quot;x&apos;</p1><p2></p2><p3>AT&amp;T</p3></valid>");
            Assert.Equal(new[] { "iVBO", "S1&2", "a<b>", "\"x'", "", "AT&T" }, new[] { valid.Image, valid.Session, valid.P0, valid.P1, valid.P2, valid.P3 });
        }

        [Fact]
        public void DetailShowsTheFieldsAndTheEventHistory()
        {
            TestDatabase.Add(Company.UPS, "Shoes", "1ZDETAIL", 200, "");
            Ship("6|1ZDETAIL|2024-05-06 18:03|Louisville, KY|Origin scan|200");
            Ship("6|1ZDETAIL|2024-05-07 02:41|Anchorage|Departed from facility|201");
            PacketList main = Dialogs.OpenMain();
            // The parcel is refreshed first so the detail screen shows the status and history
            // returned by the service.
            Menu(main, 0, 1);
            Until(() => PacketList.packets[0].Status == 201);

            Menu(main, 0, 0);
            // Panel controls are read in order: the note is at index 1, and the number with the
            // carrier name is at index 3.
            string[] rows = Dialogs.Get<Panel>(UI.packetinfo, "panel").Controls.Cast<Control>().Select(c => c.Text).ToArray();
            Assert.Equal(new[] { "Shoes", "1ZDETAIL [UPS]" }, new[] { rows[1], rows[3] });
            Assert.Contains(Locale.get("label_info_laststatus") + ": Departed from facility", rows);
            Assert.Contains(Locale.get("label_info_laststatusdate") + ": 2024-05-07 02:41", rows);
            Assert.Contains(Locale.get("label_info_lastlocation") + ": Anchorage", rows);
            // Each of the two events adds one line that starts with the date label, and the oldest
            // event comes first among the last rows.
            Assert.Equal(2, rows.Count(r => r.StartsWith(Locale.get("label_info_date") + ": ")));
            Assert.EndsWith("Origin scan", rows[rows.Length - 2]);
            Assert.EndsWith("Departed from facility", rows[rows.Length - 1]);
        }

        [Fact]
        public void SynSkipsDeliveredAndCaptchaCarriersAndClosesTheWaitWindow()
        {
            // With no parcels at all, sync still opens the wait window and disposes it.
            PacketList main = Dialogs.OpenMain();
            UI.loading = null;
            Dialogs.Call(main, "menuItemSyn_Click", null, EventArgs.Empty);
            Assert.True(UI.loading.IsDisposed);

            // The parcel at 204 and the ChinaPost parcel are never queried. Only UPS goes out, and
            // the skipped captcha parcel is named by its note "Tea" in a single notice.
            TestDatabase.Add(Company.DHL, "Books", "JJDSYN", 204, "");
            TestDatabase.Add(Company.UPS, "Shoes", "1ZSYN", 201, "");
            TestDatabase.Add(Company.ChinaPost, "Tea", "RRSYN", 201, "");
            Ship("1|JJDSYN|2024-05-03 13:20|Köln|Delivered|204");
            Ship("6|1ZSYN|2024-05-08 09:15|Köln|At the pickup station|203");
            main.fillList(false);
            UI.loading = null;
            Dialogs.Answer(DialogResult.OK, delegate
            {
                Dialogs.Call(main, "menuItemSyn_Click", null, EventArgs.Empty);
                Until(() => UI.loading.IsDisposed);
            });
            Assert.Equal(new[] { Locale.get("message_packetlist_updateallskipcapatcha", new[] { "Tea" }) }, Dialogs.Notices);
            Assert.Equal(203, PacketList.packets[1].Status);
            Assert.DoesNotContain("id=JJDSYN", service.Log);
            Assert.DoesNotContain("id=RRSYN", service.Log);
        }

        [Fact]
        public void AutoUpdateQueriesUndeliveredParcelsInTheBackgroundAndNotifies()
        {
            // Interval index 0 and the other options are saved through ConfigHelper before the
            // main screen opens, so its load starts the timer.
            Config.getInstance().Auto_update = true;
            Config.getInstance().Auto_update_interval = 0;
            Config.getInstance().Auto_update_sound = Path.Combine(service.DataDir, "ding.wav");
            Config.getInstance().Auto_update_vibrate = true;
            ConfigHelper.updateConfig(Config.getInstance());
            TestDatabase.Add(Company.UPS, "Shoes", "1ZAUTO", 201, "");
            TestDatabase.Add(Company.ChinaPost, "Tea", "RRAUTO", 201, "");
            Ship("6|1ZAUTO|2024-05-09 10:00|Köln|Picked up by recipient|204");
            DateTime start = DateTime.Now;
            PacketList main = Dialogs.OpenMain();
            // Console.Error is captured to read what the device classes write, and the finally
            // block restores it.
            TextWriter error = Console.Error;
            StringWriter devices = new StringWriter();
            Console.SetError(devices);
            try
            {
                Assert.True(PacketList.llTimer.Enabled);
                // For index 0 the first event falls about three minutes after opening and the
                // repeat is 30 minutes, matching the interval table test.
                Assert.InRange(PacketList.llTimer.FirstEventTime, start.AddMinutes(3), DateTime.Now.AddMinutes(3));
                Assert.Equal(TimeSpan.FromMinutes(30), PacketList.llTimer.Interval);

                // The timer's first event is brought forward to now; it then ticks on its own thread.
                PacketList.llTimer.Enabled = false;
                PacketList.llTimer.FirstEventTime = DateTime.Now;
                var texts = Dialogs.Answer(DialogResult.OK, delegate
                {
                    PacketList.llTimer.Enabled = true;
                    // The query goes out from the worker while the UI thread is busy.
                    for (int i = 0; i < 100 && !service.Log.Contains("id=1ZAUTO"); i++) System.Threading.Thread.Sleep(100);
                    Assert.Contains("id=1ZAUTO", service.Log);
                    // Until then pumps the UI so the notice and the Bubble form can appear.
                    Until(() => Dialogs.Notices.Count > 0 && Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "Bubble"));
                });
                Assert.Empty(texts);
                // The notice is the note, a line break, then the event with its place.
                Assert.Equal("Shoes\r\nPicked up by recipient (Köln)", Dialogs.Notices.Single());
                Form bubble = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "Bubble");
                Assert.Equal("Shoes", bubble.Text);
                Assert.Equal(204, PacketList.packets[0].Status);
                Assert.StartsWith("Picked up by recipient (Köln)", Row(main, 0));
                Assert.Equal(204, PacketHelper.getPacket(PacketList.packets[0].RsId).Status);
                Assert.InRange(PacketHelper.getPacket(PacketList.packets[0].RsId).LastUpdateTime, Now() - 60000, Now());
                Assert.DoesNotContain("id=RRAUTO", service.Log);
                // Vibration shows as an LED 1 on/off pair; "\r" is removed so line endings do not
                // matter.
                Assert.Contains("Led stand-in: LED 1 On\nLed stand-in: LED 1 Off", devices.ToString().Replace("\r", ""));
            }
            finally
            {
                Console.SetError(error);
                // The Tick handler's target holds the notification. It is read through the private
                // Tick field and hidden so it does not stay visible for later tests.
                PacketList.llTimer.Enabled = false;
                Delegate tick = (Delegate)typeof(OpenNETCF.WindowsCE.LargeIntervalTimer).GetField("Tick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(PacketList.llTimer);
                Dialogs.Get<Microsoft.WindowsCE.Forms.Notification>(tick.Target, "notification").Visible = false;
            }
        }
    }
}
