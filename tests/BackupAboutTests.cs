using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mitetia.data;
using Mitetia.db;
using Mitetia.utils;
using Xunit;

namespace Mitetia.Tests
{
    public class BackupAboutTests : IClassFixture<TrackingServiceFixture>
    {
        private readonly TrackingServiceFixture service;

        public BackupAboutTests(TrackingServiceFixture service)
        {
            this.service = service;
        }

        static Packet P(int company, string note, string number)
        {
            Packet p = new Packet();
            p.Company = company;
            p.Note = note;
            p.Number = number;
            return p;
        }

        /// <summary>
        /// Taps the button, then lets the background request run until its wait window is closed.
        /// </summary>
        static System.Collections.Generic.List<string> Tap(DialogResult answer, Form form, string handler)
        {
            return Dialogs.Answer(answer, delegate
            {
                Dialogs.Call(form, handler, form, EventArgs.Empty);
                for (int i = 0; i < 100 && UI.loading != null && !UI.loading.IsDisposed; i++)
                {
                    Dialogs.Pump(100);
                }
            });
        }

        static System.Collections.Generic.List<string> Login(string user, string password, bool save)
        {
            Dialogs.Get<TextBox>(UI.dialoglogin, "username").Text = user;
            Dialogs.Get<TextBox>(UI.dialoglogin, "password").Text = password;
            Dialogs.Get<CheckBox>(UI.dialoglogin, "issave").Checked = save;
            return Tap(DialogResult.OK, UI.dialoglogin, "btnOkClick");
        }

        [Fact]
        public void UploadThenRestoreAddsTheMissingParcelsToTheMainList()
        {
            TestDatabase.Reset();
            PacketList main = Dialogs.OpenMain();
            PacketHelper.addPacket(P(1, "Gift", "JJD000390007758"));
            PacketHelper.addPacket(P(6, "Shoes", "1Z999AA10123456784"));
            PacketHelper.addPacket(P(3, "Books", "612999AA10NYC"));

            Dialogs.Call(main, "menuItemBackup_Click", main, EventArgs.Empty);
            BackupMenu menu = UI.backupmenu;
            Dialogs.Call(menu, "upload_Click", menu, EventArgs.Empty);
            Assert.Equal(new[] { "Please fill in the user name and the password." }, Login("", "", false));
            Assert.Equal(new[] { "Wrong user name or password." }, Login("tester", "wrong", true));
            Assert.Equal("wrong", ConfigHelper.getConfig().Password);

            Dialogs.Call(menu, "upload_Click", menu, EventArgs.Empty);
            Assert.Equal("tester", Dialogs.Get<TextBox>(UI.dialoglogin, "username").Text);
            Assert.Equal(new[] { "Your parcels have been uploaded." }, Login("tester", "secret", true));
            Assert.Equal("secret", ConfigHelper.getConfig().Password);

            // Another set on the device: one backed-up parcel kept (number in other case), one new.
            PacketsDbAdapter.Instance.clearData();
            PacketHelper.addPacket(P(1, "Gift", "jjd000390007758"));
            PacketHelper.addPacket(P(33, "Tea", "RR123456785CN"));
            main.fillList(false);
            Dialogs.Call(main, "menuItemBackup_Click", main, EventArgs.Empty);
            menu = UI.backupmenu;
            Dialogs.Call(menu, "restore_Click", menu, EventArgs.Empty);
            Assert.Equal(new[] { "Your parcels have been restored." }, Login("tester", "secret", false));
            Assert.Equal(new[] { "Books", "Gift", "Shoes", "Tea" }, PacketList.packets.Select(p => p.Note).OrderBy(n => n).ToArray());
            Assert.Equal(4, PacketHelper.getPacketsCount());
            Assert.False(ConfigHelper.getConfig().Issave);
            Assert.Equal("", ConfigHelper.getConfig().Password);

            // '&', '=', '+' and '%' in the user name, password and parcels reach the service as typed.
            System.IO.File.AppendAllText(System.IO.Path.Combine(service.DataDir, "accounts.txt"), "ann&bob|a=b&c+d 100%\n");
            // '&', '<', '>' and '+' in a note or number come back from the restore as they were.
            PacketsDbAdapter.Instance.clearData();
            PacketHelper.addPacket(P(1, "Tom & Jerry <2+1>", "JJD<7>&8"));
            Dialogs.Call(main, "menuItemBackup_Click", main, EventArgs.Empty);
            menu = UI.backupmenu;
            Dialogs.Call(menu, "upload_Click", menu, EventArgs.Empty);
            Assert.Equal("", Dialogs.Get<TextBox>(UI.dialoglogin, "username").Text);
            Assert.Equal(new[] { "Your parcels have been uploaded." }, Login("ann&bob", "a=b&c+d 100%", false));
            PacketsDbAdapter.Instance.clearData();
            main.fillList(false);
            Dialogs.Call(main, "menuItemBackup_Click", main, EventArgs.Empty);
            menu = UI.backupmenu;
            Dialogs.Call(menu, "restore_Click", menu, EventArgs.Empty);
            Assert.Equal(new[] { "Your parcels have been restored." }, Login("ann&bob", "a=b&c+d 100%", false));
            Assert.Equal("Tom & Jerry <2+1>", PacketList.packets.Single().Note);
            Assert.Equal("JJD<7>&8", PacketList.packets.Single().Number);
            main.Dispose();
        }

        [Fact]
        public void RestoreSkipsDuplicatesAndStopsAtTheUnregisteredCap()
        {
            TestDatabase.Reset();
            Assert.False(CommonFunc.isRegister());
            PacketHelper.addPacket(P(1, "Gift", "abc1"));
            PacketHelper.restore(new[] { P(1, "Same", "ABC1"), P(6, "Other carrier", "abc1"), P(1, "New", "abc2") });
            Assert.Equal(new[] { "Gift", "New", "Other carrier" },
                PacketHelper.getPacketList(0, PacketList.SORT_DATEASC).Select(p => p.Note).OrderBy(n => n).ToArray());

            Packet[] many = Enumerable.Range(10, 20).Select(i => P(1, "n" + i, "x" + i)).ToArray();
            PacketHelper.restore(many);
            Assert.Equal(Config.LIMIT_PACKET_COUNT, PacketHelper.getPacketsCount());

            TestDatabase.Reset();
            PacketHelper.restore(many);
            Assert.Equal(Config.LIMIT_PACKET_COUNT, PacketHelper.getPacketsCount());
        }

        [Fact]
        public void CheckForUpdateAnswersNoUpdateOrAsksAndUpdatesTheLastCheckLine()
        {
            TestDatabase.Reset();
            long threeHoursAgo = (long)(DateTime.Now.AddHours(-3) - new DateTime(1970, 1, 1)).TotalMilliseconds;
            Config.getInstance().LastCheckVersionDate = threeHoursAgo;
            About about = new About();
            about.initialize();
            about.Show();
            Label info = Dialogs.Get<Label>(about, "systeminfo");
            Assert.EndsWith("3 hours ago", info.Text);

            // The stand-in's version.txt holds the program's own version.
            Assert.Empty(Tap(DialogResult.No, about, "btnCheck_Click"));
            Assert.EndsWith("less than an hour ago", info.Text);

            Config.getInstance().LastCheckVersionDate = threeHoursAgo;
            System.IO.File.WriteAllText(System.IO.Path.Combine(service.DataDir, "version.txt"), "9.9.9.9");
            Assert.Equal(new[] { "A new version is available. Do you want to download it?" }, Tap(DialogResult.No, about, "btnCheck_Click"));
            Assert.NotEqual(threeHoursAgo, ConfigHelper.getConfig().LastCheckVersionDate);
            about.Dispose();
        }

        [Fact]
        public void RegisterIsRefusedAndTheLicenceStaysUnregistered()
        {
            TestDatabase.Reset();
            Locale.init("en-US");
            About about = new About();
            about.initialize();
            about.Show();
            Assert.Contains("Unregistered version", Dialogs.Get<Label>(about, "copyright").Text);
            Dialogs.Call(about, "btnRegister_Click", about, EventArgs.Empty);
            Register register = UI.register;
            string machine = Dialogs.Get<TextBox>(register, "machinecode").Text;
            Assert.Matches("^[0-9]{15}$", machine);
            Assert.Matches("^[0-9]+-[0-9]+-([0-9A-F]{2}(:[0-9A-F]{2})*)?$", ControlTapi.GetDeviceString());

            TextBox code = Dialogs.Get<TextBox>(register, "registercode");
            code.Text = "abc12";
            Assert.Equal(new[] { "The registration code must have 8 characters." }, Tap(DialogResult.OK, register, "btnOk_Click"));
            code.Text = "abc12345";
            Assert.Equal(new[] { "Register this copy with the code you entered?", "Registration failed." },
                Tap(DialogResult.Yes, register, "btnOk_Click"));
            Assert.Contains("reg: refused " + machine + "/ABC12345", service.Log);
            Assert.False(CommonFunc.isRegister());
            Assert.NotEqual(Config.EDITION_REGISTERED, ConfigHelper.getConfig().Edition);
            about.initialize();
            Assert.Contains("Unregistered version", Dialogs.Get<Label>(about, "copyright").Text);
            Assert.True(Dialogs.Get<Control>(about, "btnRegister").Visible);
            register.Dispose();
            about.Dispose();
        }
    }
}
