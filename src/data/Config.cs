/*
 * Holds the user settings in one shared object reached through getInstance, which creates it on
 * the first call and returns the same object afterwards. A Config built elsewhere can be passed to
 * setConfig, which copies its fields into the shared object, so references already held by screens
 * see the new values. The static fields are build-wide switches and codes rather than per-user
 * settings. Screens change a property on the shared object and then write it out themselves, as
 * UpdateIntervalList does through ConfigHelper.updateConfig.
 */
namespace Mitetia.data
{
    /// <summary>
    /// The settings of the program, one instance shared by all screens. Each property but Menu,
    /// RegValidate and SortType is a column of the cfg table. A first start, before any cfg row,
    /// keeps these defaults.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Edition codes 0 to 3, and EDITION is set to one of them. They are plain static fields
        /// rather than const, so code can assign them at run time.
        /// </summary>
        public static int EDITION_FREE = 0;
        public static int EDITION_UNREGISTERED = 1;
        public static int EDITION_REGISTERED = 2;
        public static int EDITION_FULL = 3;

        /// <summary>
        /// The edition of this build.
        /// </summary>
        public static int EDITION = EDITION_UNREGISTERED;

        public static int LIMIT_PACKET_COUNT = 10;

        public static bool useAd = true;

        /// <summary>
        /// Null until the first getInstance call. Only Config can set it, and nothing here resets
        /// it, so one object lasts for the whole run.
        /// </summary>
        private static Config instance = null;

        /// <summary>
        /// Starts true, so a Config that was never filled from a stored row counts as a first
        /// start.
        /// </summary>
        private bool firstTime = true;
        private int preferArea;
        private string mars = "";
        private long lastCheckVersionDate;
        private string imei = "";
        private string regValidation = "";
        private bool regValidate;
        private int menuLang;
        private string menu = "en-US";
        private int queryLang = 999;
        private bool auto_update;
        /// <summary>
        /// Row index into UpdateIntervalList.IntervalValues, not seconds. The default 0 means 1800
        /// s (30 minutes), and 13 means 86400 s (one day).
        /// </summary>
        private int auto_update_interval;
        private string auto_update_sound = "";
        private bool auto_update_vibrate;
        private bool auto_update_shownoti;
        private int edition;
        private string username = "";
        private string password = "";
        private bool isuid;
        private bool issave;
        private bool httpproxy;
        private bool lowmemory;
        private int sortType;

        public static Config getInstance()
        {
            if (instance == null)
            {
                instance = new Config();
            }
            return instance;
        }

        /// <summary>
        /// Copies every field of config into this instance.
        /// </summary>
        public void setConfig(Config config)
        {
            // Each of the 23 fields is copied one by one. A field added to the class needs its own
            // line here, or setConfig leaves the shared object with its old value. Strings are
            // copied by reference, which is harmless because strings are immutable.
            firstTime = config.firstTime;
            preferArea = config.preferArea;
            mars = config.mars;
            lastCheckVersionDate = config.lastCheckVersionDate;
            imei = config.imei;
            regValidation = config.regValidation;
            regValidate = config.regValidate;
            menuLang = config.menuLang;
            menu = config.menu;
            queryLang = config.queryLang;
            auto_update = config.auto_update;
            auto_update_interval = config.auto_update_interval;
            auto_update_sound = config.auto_update_sound;
            auto_update_vibrate = config.auto_update_vibrate;
            auto_update_shownoti = config.auto_update_shownoti;
            edition = config.edition;
            username = config.username;
            password = config.password;
            isuid = config.isuid;
            issave = config.issave;
            httpproxy = config.httpproxy;
            lowmemory = config.lowmemory;
            sortType = config.sortType;
        }

        public bool FirstTime
        {
            get { return firstTime; }
            set { firstTime = value; }
        }

        public int PreferArea
        {
            get { return preferArea; }
            set { preferArea = value; }
        }

        public string Mars
        {
            get { return mars; }
            set { mars = value; }
        }

        public long LastCheckVersionDate
        {
            get { return lastCheckVersionDate; }
            set { lastCheckVersionDate = value; }
        }

        public string Imei
        {
            get { return imei; }
            set { imei = value; }
        }

        public string RegValidation
        {
            get { return regValidation; }
            set { regValidation = value; }
        }

        public bool RegValidate
        {
            get { return regValidate; }
            set { regValidate = value; }
        }

        public int MenuLang
        {
            get { return menuLang; }
            set { menuLang = value; }
        }

        public string Menu
        {
            get { return menu; }
            set { menu = value; }
        }

        public int QueryLang
        {
            get { return queryLang; }
            set { queryLang = value; }
        }

        public bool Auto_update
        {
            get { return auto_update; }
            set { auto_update = value; }
        }

        /// <summary>
        /// The setter accepts any int. UpdateIntervalList.initialize shows row 0 for a value
        /// outside 0 to 13, and its save only writes a selected row index.
        /// </summary>
        public int Auto_update_interval
        {
            get { return auto_update_interval; }
            set { auto_update_interval = value; }
        }

        public string Auto_update_sound
        {
            get { return auto_update_sound; }
            set { auto_update_sound = value; }
        }

        public bool Auto_update_vibrate
        {
            get { return auto_update_vibrate; }
            set { auto_update_vibrate = value; }
        }

        public bool Auto_update_shownoti
        {
            get { return auto_update_shownoti; }
            set { auto_update_shownoti = value; }
        }

        public int Edition
        {
            get { return edition; }
            set { edition = value; }
        }

        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public bool Isuid
        {
            get { return isuid; }
            set { isuid = value; }
        }

        public bool Issave
        {
            get { return issave; }
            set { issave = value; }
        }

        public bool Httpproxy
        {
            get { return httpproxy; }
            set { httpproxy = value; }
        }

        public bool Lowmemory
        {
            get { return lowmemory; }
            set { lowmemory = value; }
        }

        public int SortType
        {
            get { return sortType; }
            set { sortType = value; }
        }
    }
}
