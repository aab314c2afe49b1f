/*
 * Exercises the Settings screen as a user would and checks that each choice survives a restart.
 * Each test starts from a new database, opens Settings through Open, and changes entries through
 * the touch lists and, once lowmemory is ticked, the low-memory forms. Restart closes the database
 * and reloads the config from it. Tap and TapItem raise the events that setting properties alone
 * does not. The auto-update test also checks that TimeEventHelper creates and drops
 * PacketList.llTimer as the option changes, and the last test ties the interval table to that
 * timer.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Mitetia.data;
using Mitetia.db;
using Mitetia.utils;
using Xunit;

namespace Mitetia.Tests
{
    /// <summary>
    /// Option > Config: each entry is changed through the Settings screen and its lists, as a user
    /// would, then the config is read back from dallavex.db as on a restart.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// A tap on a check box (under Mono, setting Checked raises no CheckStateChanged).
        /// </summary>
        static void Tap(CheckBox box)
        {
            // With AutoCheck on, CheckBox.OnClick flips Checked, and that raises
            // CheckStateChanged.
            Dialogs.Call(box, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// A tap on a row of a touch list: SelectedIndex is set and ItemClick raised, as the
        /// control does.
        /// </summary>
        static void TapItem(Form form, int index)
        {
            var list = Dialogs.Get<mirabyte.Mobile.TouchControls.TouchListBox>(form, "list");
            // SelectedIndex is set first so a handler reading it sees the tapped row. The private
            // ItemClick delegate is then fetched by reflection and invoked with (list, index).
            list.SelectedIndex = index;
            ((Delegate)typeof(mirabyte.Mobile.TouchControls.TouchListBox).GetField("ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).DynamicInvoke(list, index);
        }

        static Settings Open()
        {
            // Locale and Area are rebuilt from the current Config, so a form built after Restart
            // uses the stored languages and not those of the previous run.
            Locale.init(Config.getInstance().Menu);
            Area.reset();
            Settings settings = new Settings();
            settings.initialize(null);
            settings.Show();
            return settings;
        }

        static void Restart()
        {
            // Closing the shared adapter makes the next read open the file anew, and the in-memory
            // Config is replaced by what ConfigHelper reads back, as on a new start.
            PacketsDbAdapter.Instance.close();
            Config.getInstance().setConfig(ConfigHelper.getConfig());
        }

        [Fact]
        public void GeneralEntriesAreStoredInBothListFormsAndComeBackAfterRestart()
        {
            TestDatabase.Reset();
            Settings settings = Open();

            // Touch forms: favourites DHL (1) and UPS (6), query language German, menu language
            // Chinese (Simplified).
            Dialogs.Call(settings, "mars_Click", settings, EventArgs.Empty);
            Assert.IsType<MarsList>(UI.marslist);
            TapItem(UI.marslist, 1);
            TapItem(UI.marslist, 6);
            Dialogs.Call(UI.marslist, "btnSave_Click", null, EventArgs.Empty);
            // Favourites are stored as a comma-separated list of carrier numbers, in tap order.
            Assert.Equal("1,6", Config.getInstance().Mars);

            Dialogs.Call(settings, "lang_Click", settings, EventArgs.Empty);
            Assert.IsType<LanguageList>(UI.languagelist);
            Dialogs.Get<ListBox>(UI.languagelist, "list").SelectedIndex = Area.getInstance().getLangIndex(Area.GERMANY);
            Dialogs.Get<MenuItem>(UI.languagelist, "menuItemSave").PerformClick();
            Assert.Equal(Area.GERMANY, Area.lan());

            Dialogs.Call(settings, "menulang_Click", settings, EventArgs.Empty);
            Assert.IsType<LanguageMenuList>(UI.languagemenulist);
            TapItem(UI.languagemenulist, 1);
            // The Locale switches at once, as the changed cmd_back text shows.
            Assert.Equal("zh-CN", Config.getInstance().Menu);
            Assert.Equal("Chinese (Simplified)", Dialogs.Get<LinkLabel>(settings, "menulang").Text);
            Assert.Equal("返回", Locale.get("cmd_back"));

            Tap(Dialogs.Get<CheckBox>(settings, "httpproxy"));
            // Ticking lowmemory makes each later list open in its low-memory form.
            Tap(Dialogs.Get<CheckBox>(settings, "lowmemory"));

            // Low-memory forms: they open the stored choices and change them.
            Dialogs.Call(settings, "mars_Click", settings, EventArgs.Empty);
            Assert.IsType<MarsListL>(UI.marslistl);
            var marsItems = Dialogs.Get<mirabyte.Mobile.TouchControls.TouchListBox>(UI.marslistl, "list").Items;
            // The low-memory list marks stored picks with a check icon, so 6 is marked and 2 is
            // not. Tapping 1 unmarks DHL and leaves "6", which is what the restart reads back.
            Assert.Contains("check", marsItems[6].CategoryIcon);
            Assert.DoesNotContain("check", marsItems[2].CategoryIcon);
            TapItem(UI.marslistl, 1);
            Dialogs.Get<MenuItem>(UI.marslistl, "menuItemSave").PerformClick();

            Dialogs.Call(settings, "lang_Click", settings, EventArgs.Empty);
            Assert.IsType<LanguageListL>(UI.languagelistl);
            ListBox langs = Dialogs.Get<ListBox>(UI.languagelistl, "list");
            // The low-memory language list opens on the stored German before switching to France.
            Assert.Equal(Area.getInstance().getLangIndex(Area.GERMANY), langs.SelectedIndex);
            langs.SelectedIndex = Area.getInstance().getLangIndex(Area.FRANCE);
            Dialogs.Get<MenuItem>(UI.languagelistl, "menuItemSave").PerformClick();

            Dialogs.Call(settings, "menulang_Click", settings, EventArgs.Empty);
            Assert.IsType<LanguageMenuListL>(UI.languagemenulistl);
            TapItem(UI.languagemenulistl, 5);
            Assert.Equal("German", Dialogs.Get<LinkLabel>(settings, "menulang").Text);
            Assert.Equal("Einstellungen", Locale.get("menus_configuration"));
            settings.Dispose();

            Restart();
            // The values read back are the last ones saved in the low-memory forms, not the first
            // ones from the touch forms.
            Assert.Equal("6", Config.getInstance().Mars);
            Assert.Equal(new[] { Company.UPS }, Company.getInstance().getCompanies(Area.MARS));
            Assert.Equal(Area.FRANCE, Config.getInstance().QueryLang);
            Assert.Equal(Area.FRANCE, Area.lan());
            Assert.Equal(1, Config.getInstance().MenuLang);
            Assert.Equal("de-DE", Config.getInstance().Menu);
            settings = Open();
            Assert.Equal("German", Dialogs.Get<LinkLabel>(settings, "menulang").Text);
            Assert.True(Dialogs.Get<CheckBox>(settings, "httpproxy").Checked);
            Assert.True(Dialogs.Get<CheckBox>(settings, "lowmemory").Checked);
            Assert.Equal("Allgemein", Dialogs.Get<Label>(settings, "labelgeset").Text);
            Assert.Equal("Synchronisieren", Locale.get("menus_synchronize"));
            settings.Dispose();
        }

        [Fact]
        public void AutoUpdateEntriesStartAndStopSyncAndComeBackAfterRestart()
        {
            TestDatabase.Reset();
            string sound = Path.Combine(Path.GetTempPath(), "settings-test.wav");
            // The file has to exist so the file dialog can open it under a .wav name.
            File.WriteAllText(sound, "RIFF");
            Settings settings = Open();
            CheckBox auto = Dialogs.Get<CheckBox>(settings, "auto_update");
            CheckBox vibrate = Dialogs.Get<CheckBox>(settings, "updatevibrate");
            CheckBox noti = Dialogs.Get<CheckBox>(settings, "updatenoti");

            // The sub-options stay disabled until auto update is on; the tap enables them and
            // starts llTimer.
            Assert.False(vibrate.Enabled);
            Tap(auto);
            Assert.True(Config.getInstance().Auto_update);
            Assert.True(vibrate.Enabled);
            Assert.True(noti.Enabled);
            Assert.True(Dialogs.Get<LinkLabel>(settings, "updateinterval").Enabled);
            Assert.Equal("No sound (tap to choose one)", Dialogs.Get<LinkLabel>(settings, "updatesound").Text);
            Assert.True(PacketList.llTimer.Enabled);

            Dialogs.Call(settings, "updateinterval_Click", settings, EventArgs.Empty);
            Assert.IsType<UpdateIntervalList>(UI.updateintervallist);
            Dialogs.Get<ListBox>(UI.updateintervallist, "list").SelectedIndex = 3;
            Dialogs.Get<MenuItem>(UI.updateintervallist, "menuItemSave").PerformClick();
            Assert.Equal("3 hours", Dialogs.Get<LinkLabel>(settings, "updateinterval").Text);

            // The file picker offers .wav files; the chosen one is stored and shown.
            string filter = null;
            // A WinForms Timer still ticks while the modal dialog runs its own loop. It stops
            // itself as soon as it finds the modal form, so it fills the dialog only once.
            Timer pick = new Timer();
            pick.Interval = 200;
            pick.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        pick.Stop();
                        // Mono's dialog: the file name box is the editable plain ComboBox, the
                        // file type box the drop-down list.
                        foreach (Control c in All(form))
                        {
                            ComboBox box = c as ComboBox;
                            // The exact type check leaves out ComboBox subclasses the dialog may
                            // contain.
                            if (box != null && box.GetType() == typeof(ComboBox))
                            {
                                if (box.DropDownStyle == ComboBoxStyle.DropDownList) filter = box.Text;
                                else box.Text = sound;
                            }
                        }
                        foreach (Control c in All(form))
                        {
                            if (c is Button && c.Text.Contains("Open")) ((Button)c).PerformClick();
                        }
                        return;
                    }
                }
            };
            pick.Start();
            // This call blocks until the timer's click on Open closes the dialog.
            Dialogs.Call(settings, "updatesound_Click", settings, EventArgs.Empty);
            pick.Dispose();
            Assert.Equal("*.wav", filter);
            Assert.Equal(sound, Config.getInstance().Auto_update_sound);
            Assert.Equal(sound, Dialogs.Get<LinkLabel>(settings, "updatesound").Text);

            Tap(vibrate);
            Tap(noti);
            settings.Dispose();
            // Stopping the timer the tap started leaves no running timer before Restart.
            new TimeEventHelper().stopSyn(null);

            // After a restart PacketList_Load starts the sync; switching it off in Settings stops it.
            Restart();
            Assert.True(Config.getInstance().Auto_update);
            // startSyn is called directly in place of PacketList_Load.
            new TimeEventHelper().startSyn(null);
            OpenNETCF.WindowsCE.LargeIntervalTimer timer = PacketList.llTimer;
            Assert.True(timer.Enabled);
            settings = Open();
            Assert.Equal("3 hours", Dialogs.Get<LinkLabel>(settings, "updateinterval").Text);
            Assert.Equal(sound, Dialogs.Get<LinkLabel>(settings, "updatesound").Text);
            Assert.True(Dialogs.Get<CheckBox>(settings, "updatevibrate").Checked);
            Assert.True(Dialogs.Get<CheckBox>(settings, "updatenoti").Checked);

            // With lowmemory on, the interval list opens in its L form and preselects the stored
            // index 3.
            Tap(Dialogs.Get<CheckBox>(settings, "lowmemory"));
            Dialogs.Call(settings, "updateinterval_Click", settings, EventArgs.Empty);
            Assert.IsType<UpdateIntervalListL>(UI.updateintervallistl);
            Assert.Equal(3, Dialogs.Get<ListBox>(UI.updateintervallistl, "list").SelectedIndex);
            UI.updateintervallistl.Close();

            Tap(Dialogs.Get<CheckBox>(settings, "auto_update"));
            // Switching auto update off disables the timer object taken earlier and clears
            // PacketList.llTimer. The label reads "Off", but the stored index stays 3.
            Assert.False(timer.Enabled);
            Assert.Null(PacketList.llTimer);
            Assert.Equal("Off", Dialogs.Get<LinkLabel>(settings, "updateinterval").Text);
            settings.Dispose();
            Restart();
            Assert.False(Config.getInstance().Auto_update);
            Assert.Equal(3, Config.getInstance().Auto_update_interval);
            File.Delete(sound);
        }

        /// <summary>
        /// Depth first: each control is yielded before its children, at every nesting level.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                {
                    yield return d;
                }
            }
        }

        [Fact]
        public void IntervalTableMatchesTheTimerThatTimeEventHelperSets()
        {
            // For every entry, the first event comes a tenth of the interval after startSyn. For
            // example, index 3 is 10800 s, so the first event is about 1080 s away, within one
            // second; index 0 is 1800 s, giving 180 s.
            TestDatabase.Reset();
            Locale.init("en-US");
            string[] names = UpdateIntervalList.IntervalNames;
            int[] seconds = UpdateIntervalList.IntervalValues;
            Assert.Equal(14, names.Length);
            Assert.Equal(names.Length, seconds.Length);
            for (int i = 0; i < names.Length; i++)
            {
                Config.getInstance().Auto_update_interval = i;
                DateTime before = DateTime.Now;
                new TimeEventHelper().startSyn(null);
                OpenNETCF.WindowsCE.LargeIntervalTimer timer = PacketList.llTimer;
                Assert.InRange((timer.FirstEventTime - before).TotalSeconds, seconds[i] / 10.0 - 1, seconds[i] / 10.0 + 1);
                Assert.False(timer.OneShot);
                // The middle entries are their index in hours.
                int last = names.Length - 1;
                // Index 0 is "30 minutes", index 1 is "1 hour" and the last, index 13, is "1 day";
                // the others are "<i> hours".
                Assert.Equal(i == 0 ? "30 minutes" : i == last ? "1 day" : i == 1 ? "1 hour" : i + " hours", names[i]);
                Assert.Equal(i == 0 ? TimeSpan.FromMinutes(30) : i == last ? TimeSpan.FromDays(1) : TimeSpan.FromHours(i), timer.Interval);
                Assert.Equal(timer.Interval.TotalSeconds, seconds[i]);
                new TimeEventHelper().stopSyn(null);
            }
        }
    }
}
