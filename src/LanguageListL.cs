/*
 * Lets the user pick the query language from a list and saves the choice into the shared
 * configuration. initialize must run before the form is shown: it loads the name and value arrays
 * from Area, localizes the captions, and preselects the current language. Save maps the selected
 * row back to its value, persists the config and hides the form, while Cancel closes it.
 */
using System;
using System.Windows.Forms;
using Mitetia.data;
using Mitetia.utils;


namespace Mitetia
{
    /// <summary>
    /// 选择查询语言的窗口
    /// </summary>
    public partial class LanguageListL : Form
    {
        /// <summary>
        /// These arrays run in parallel: list row i shows LangNames[i], and saving stores
        /// LangValues[i], so both need the same order and length.
        /// </summary>
        private string[] LangNames = new string[0];
        private int[] LangValues = new int[0];

        /// <summary>
        /// 实例化LanguageListL实例
        /// </summary>
        public LanguageListL()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 填充语言列表并选中当前的查询语言
        /// </summary>
        public void initialize()
        {
            LangNames = Area.getInstance().getLanguageNames();
            LangValues = Area.getInstance().getLanguageValues();
            this.Text = Locale.get("preferences_general_querylanguage_dialogtitle");
            menuItemCancel.Text = Locale.get("cmd_cancel");
            menuItemSave.Text = Locale.get("cmd_save");
            list.Items.Clear();
            list.BeginUpdate();
            int index = 0;
            for (int i = 0, n = LangNames.Length; i < n; i++)
            {
                // A row is preselected only when its position equals the index Area reports for
                // the stored language; with no match, row 0 is selected.
                if( i == Area.getInstance().getLangIndex(Config.getInstance().QueryLang))
                {
                    index = i;
                }
                list.Items.Add(LangNames[i]);
            }
            list.SelectedIndex = index;
            list.EndUpdate();
        }

        private void saveSet()
        {
            int sel = list.SelectedIndex;
            Config.getInstance().QueryLang = LangValues[sel];
            ConfigHelper.updateConfig(Config.getInstance());
            // The form is hidden, not closed, so the same instance can be initialized and shown
            // again.
            this.Hide();
        }

        private void menuItemSave_Click(object sender, EventArgs e)
        {
            saveSet();
        }

        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
    public class LanguageList : LanguageListL { }
}
