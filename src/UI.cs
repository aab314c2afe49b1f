/*
 * Holds one public static reference per screen, dialog and list form, so any part of the program
 * can reach a shared instance through this class. Nothing is assigned here, so each field stays
 * null until some code stores a form in it.
 */
using OpenNETCF.WindowsCE;
using Mitetia.ui;
using Mitetia.data;
using Mitetia.utils;

namespace Mitetia{
	/// <summary>
	/// UI
	/// </summary>
	class UI {
		/// <summary>
		/// Every member is static, so this constructor has nothing to set up.
		/// </summary>
		public UI(){}
        public static Splash splash;
        public static PacketList packetlist;
        public static PacketCompile compile;
        public static PacketInfo packetinfo;
        public static MenuList menulist;
        public static RegionList regionlist;
        public static CompanyList companylist;
        public static Settings settings;
        public static MarsList marslist;
        public static LanguageList languagelist;
        public static UpdateIntervalList updateintervallist;
        public static LanguageMenuList languagemenulist;
        public static About about;
        public static Register register;
        public static BackupMenu backupmenu;
        public static DialogLogin dialoglogin;
        public static ValidateDialog validate;
        public static Mitetia.ui.Loading loading;
        public static Mitetia.ui.MessageBoxForm loadmsg;

        /// <summary>
        /// These L-suffixed fields are separate from the similarly named ones above, and setting
        /// one leaves its counterpart untouched.
        /// </summary>
        public static CompanyListL companylistl;
        public static MarsListL marslistl;
        public static LanguageMenuListL languagemenulistl;
        public static LanguageListL languagelistl;
        public static RegionListL regionlistl;
        public static UpdateIntervalListL updateintervallistl;//数据更新间隔窗体
    }
}
