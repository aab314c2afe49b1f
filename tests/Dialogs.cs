using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Mitetia.Tests
{
    /// <summary>
    /// Answers the modal message boxes that the program opens while a test runs, as a user would,
    /// and keeps their texts.
    /// </summary>
    static class Dialogs
    {
        public static List<string> Answer(DialogResult result, Action action)
        {
            List<string> texts = new List<string>();
            List<Form> seen = new List<Form>();
            Notices = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (form.GetType().Name == "MessageBoxTimer" && form.Visible && !seen.Contains(form))
                    {
                        seen.Add(form);
                        Notices.Add(form.Controls[0].Text);
                    }
                    if (form.GetType().Name == "MessageBoxForm" && form.Modal)
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add(text != null ? (string)text.GetValue(form) : form.Text);
                        form.DialogResult = result;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>
        /// Texts of the messages that closed themselves (MessageBoxTimer) during the last Answer.
        /// </summary>
        public static List<string> Notices = new List<string>();

        static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form form in forms)
            {
                yield return form;
            }
        }

        /// <summary>
        /// Disposes every window a test left open.
        /// </summary>
        public static void DisposeForms()
        {
            foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// Lets the program's timers and pending messages run for the given time.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// A private field of a screen, declared on its class or a base class.
        /// </summary>
        public static T Get<T>(object target, string field)
        {
            Type type = target.GetType();
            while (type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Starts the main list as Program does; its one-second ad timer is stopped, since the
        /// window is disposed before it would tick.
        /// </summary>
        public static PacketList OpenMain()
        {
            PacketList main = new PacketList();
            UI.packetlist = main;
            main.Show();
            Pump(200);
            Get<Timer>(main, "adTimer").Enabled = false;
            return main;
        }

        /// <summary>
        /// Opens the parcel menu of a row of the main list, as a tap on the row does.
        /// </summary>
        public static MenuList OpenMenu(PacketList main, int row)
        {
            MenuList menu = new MenuList();
            menu.initialize(PacketList.packets[row].Note, PacketList.packets[row]);
            menu.Owner = main;
            menu.Show();
            return menu;
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }
    }
}
