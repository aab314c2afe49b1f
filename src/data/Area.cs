/*
 * Maps the program's numeric area and language codes to localized names, culture tags and list
 * positions. getInstance creates one shared instance and loads every name table from Locale once,
 * then refresh fills AREA_ORDER, the order in which areas are listed. names() and areaId() both
 * call refresh first, so position i in the list from names() is the area whose id areaId(i)
 * returns. lan() takes the query language from Config, or from the device language when the stored
 * value is 999.
 */
using Mitetia;
using Mitetia.utils;

namespace Mitetia.data
{
	class Area
	{
        /// <summary>
        /// MARS lies outside 0..30, the range area_names covers, so names() and areaName() give it
        /// the label_mars text instead of indexing that table.
        /// </summary>
        public static int MARS = 60;

        /// <summary>
        /// Country codes 0..24. Each value is also the index of its name in area_names, whose keys
        /// end in that number.
        /// </summary>
        public static int GLOBAL = 0;
        public static int GERMANY = 1;
        public static int USA = 2;
        public static int CHINA = 3;
        public static int TAIWAN = 4;
        public static int HONGKONG = 5;
        public static int GREATBRITAIN = 6;
        public static int CANADA = 7;
        public static int FRANCE = 8;
        public static int ITALY = 9;
        public static int NETHERLAND = 10;
        public static int RUSSIA = 11;
        public static int KOREA = 12;
        public static int JAPAN = 13;
        public static int SWISS = 14;
        public static int Sweden = 15;
        public static int Spain = 16;
        public static int Portugal = 17;
        public static int Denmark = 18;
        public static int Norway = 19;
        public static int Israel = 20;
        public static int Arabic = 21;
        public static int Greece = 22;
        public static int Finland = 23;
        public static int Poland = 24;

        /// <summary>
        /// Region codes 25..31. Only 25..30 have a name in area_names and a place in AREA_ORDER;
        /// Australia (31) has neither.
        /// </summary>
        public static int NorthAmerica = 25;
        public static int SouthAmerica = 26;
        public static int Europe = 27;
        public static int Asia = 28;
        public static int Africa = 29;
        public static int MiddleEast = 30;
        public static int Australia = 31;

        /// <summary>
        /// Maps a list position to an area id. These 24 zeros are replaced by refresh, which
        /// getInstance, names and areaId each call before reading the array.
        /// </summary>
        public static int[] AREA_ORDER = new int[24];


        /// <summary>
        /// Parallel to language_names: the value at each index is the number that ends that name's
        /// key, e.g. index 2 holds CHINA (3) with key item3. 999 comes first and is the value lan()
        /// treats as follow the device language.
        /// </summary>
        private int[] language_values = {999, GLOBAL, CHINA, TAIWAN, HONGKONG, Denmark, NETHERLAND, FRANCE, GERMANY, Israel, ITALY, JAPAN, KOREA, Norway, Portugal, RUSSIA, Spain, Sweden};
        /// <summary>
        /// Parallel to menulanguage_names and menu_values, with 11 entries each, so one index links
        /// a code to its label and culture tag. For example, 8 sits at index 4 and gives fr-FR.
        /// </summary>
        private int[] menulanguage_values = { 0, 3, 4, 10, 8, 1, 9, 17, 11, 16, 15 };

        /// <summary>
        /// Set by getInstance and cleared by reset. The static name tables are filled only when
        /// getInstance creates the instance, so an Area built with the public constructor before
        /// that sees null tables.
        /// </summary>
        private static Area instance = null;

        private static string[] area_names = null;
        private static string[] language_names = null;
        private static string[] menulanguage_names = null;
        
        private static string[] menu_values = { "en-US", "zh-CN", "zh-TW",
                "nl-NL", "fr-FR", "de-DE", "it-IT", "pt-PT", "ru-RU", "es-ES", "sv-SE"};
        public Area() {
        }

        /// <summary>
        /// Builds 31 entries, keys item_area_names0 to item_area_names30, so each index equals an
        /// area id. The strings are read from Locale at call time and are not updated afterwards.
        /// </summary>
        private static void loadAreaNames() {
            area_names = new string[]{
                    Locale.get("item_area_names0"),
					Locale.get("item_area_names1"),
                    Locale.get("item_area_names2"),
                    Locale.get("item_area_names3"),
                    Locale.get("item_area_names4"),

                    Locale.get("item_area_names5"),
                    Locale.get("item_area_names6"),
                    Locale.get("item_area_names7"),
                    Locale.get("item_area_names8"),
                    Locale.get("item_area_names9"),

                    Locale.get("item_area_names10"),
                    Locale.get("item_area_names11"),
                    Locale.get("item_area_names12"),
                    Locale.get("item_area_names13"),
                    Locale.get("item_area_names14"),

                    Locale.get("item_area_names15"),
                    Locale.get("item_area_names16"),
                    Locale.get("item_area_names17"),
                    Locale.get("item_area_names18"),
                    Locale.get("item_area_names19"),

                    Locale.get("item_area_names20"),
                    Locale.get("item_area_names21"),
                    Locale.get("item_area_names22"),
                    Locale.get("item_area_names23"),
                    Locale.get("item_area_names24"),

                    Locale.get("item_area_names25"),
                    Locale.get("item_area_names26"),
                    Locale.get("item_area_names27"),
                    Locale.get("item_area_names28"),
                    Locale.get("item_area_names29"),

                    Locale.get("item_area_names30")
			};
        }

        /// <summary>
        /// Has 18 entries, and each key suffix matches language_values at the same position. Adding
        /// or removing an entry in only one of the two arrays shifts every later pairing.
        /// </summary>
        private static void loadLanguageNames() {
			language_names = new string[] {
					Locale.get("preferences_entries_querylanguage_item999"),
					Locale.get("preferences_entries_querylanguage_item0"),//0.en_us
					Locale.get("preferences_entries_querylanguage_item3"),//3.zh_cn
					Locale.get("preferences_entries_querylanguage_item4"),//4.zh_tw
                    Locale.get("preferences_entries_querylanguage_item5"),//5.zh_hk
                    
                    Locale.get("preferences_entries_querylanguage_item18"),
					Locale.get("preferences_entries_querylanguage_item10"),//10.nl_nl
                    Locale.get("preferences_entries_querylanguage_item8"),//8.fr_fr
					Locale.get("preferences_entries_querylanguage_item1"),//1.de_de
                    Locale.get("preferences_entries_querylanguage_item20"),
					Locale.get("preferences_entries_querylanguage_item9"),//9.it_it
                    Locale.get("preferences_entries_querylanguage_item13"),
					Locale.get("preferences_entries_querylanguage_item12"),//12.ja_jp
					Locale.get("preferences_entries_querylanguage_item19"),//19.sv_se
                    Locale.get("preferences_entries_querylanguage_item17"),//17.es_es
                    
                    Locale.get("preferences_entries_querylanguage_item11"),//11.pt_pt
                    Locale.get("preferences_entries_querylanguage_item16"),//16.nn_no
                    Locale.get("preferences_entries_querylanguage_item15")//15.nb_no
			};
        }

        /// <summary>
        /// Has 11 entries in the order of menulanguage_values, which getMenuLangName relies on when
        /// it returns the label at the matching index.
        /// </summary>
        private static void loadMenuLanguageNames() {
			menulanguage_names = new string[]{
					Locale.get("preferences_entries_querylanguage_item0"),//0.en_us
					Locale.get("preferences_entries_querylanguage_item3"),//3.zh_cn
					Locale.get("preferences_entries_querylanguage_item4"),//4.zh_tw
					Locale.get("preferences_entries_querylanguage_item10"),//10.nl_nl
                    Locale.get("preferences_entries_querylanguage_item8"),//8.fr_fr
					Locale.get("preferences_entries_querylanguage_item1"),//1.de_de
					Locale.get("preferences_entries_querylanguage_item9"),//9.it_it
                    Locale.get("preferences_entries_querylanguage_item17"),//17.es_es
					Locale.get("preferences_entries_querylanguage_item11"),//11.pt_pt
					Locale.get("preferences_entries_querylanguage_item16"),//16.nn_no
                    Locale.get("preferences_entries_querylanguage_item15")//15.nb_no
			};
        }
       
        /// <summary>
        /// Rebuilds the fixed listing order: MARS first, GLOBAL second, then the remaining 22
        /// areas. Each call assigns a new array, so a caller still holding an earlier AREA_ORDER
        /// reference keeps reading that earlier array.
        /// </summary>
        public static void refresh() {//刷新下排序
            AREA_ORDER = new int[24];
            AREA_ORDER = new int[]{
                MARS,
                GLOBAL,
                Asia,
                Africa,
                CANADA,

                CHINA,
                Europe,
                FRANCE,
                GERMANY,
                GREATBRITAIN,
                    
                HONGKONG,
                ITALY,
                JAPAN,
                MiddleEast,
                NETHERLAND,

                NorthAmerica,
                Norway,
                Portugal,
                RUSSIA,
                SouthAmerica,

                    Spain,
                    SWISS,
                    TAIWAN,
                    USA};
        }//refresh

        /// <summary>
        /// On the first call, creates the instance, loads the three name tables and fills
        /// AREA_ORDER before returning. Later calls return the same object without reading Locale.
        /// </summary>
        public static Area getInstance() {
            if (instance == null) {
                instance = new Area();
                loadAreaNames();
                loadLanguageNames();
                loadMenuLanguageNames();
                refresh();
            }
            return instance;
        }

        /// <summary>
        /// Only the instance is cleared. The static name tables keep their old strings until the
        /// next getInstance call reloads them.
        /// </summary>
        public static void reset() {
            instance = null;
        }

        public string[] getLanguageNames() {
            return language_names;
        }

        public int[] getLanguageValues() {
            return language_values;
        }

        public string[] getMenuLanguageNames() {
            return menulanguage_names;
        }

        public int[] getMenuLanguageValues() {
            return menulanguage_values;
        }

        /// <summary>
        /// Searches menulanguage_values linearly. A code that isn't found yields the first label
        /// (code 0) rather than null.
        /// </summary>
        public string getMenuLangName(int langvalue) {
            for (int i = 0, imax = menulanguage_values.Length; i < imax; i++) {
                if (menulanguage_values[i] == langvalue)
                    return menulanguage_names[i];
            }
            return menulanguage_names[0];
        }

        /// <summary>
        /// The loop bound comes from menu_values while the match is on menulanguage_values, so the
        /// two must stay equal in length and order. For example, 10 matches index 3 and gives
        /// nl-NL, and an unknown code gives en-US.
        /// </summary>
        public string getMenu(int langvalue) {
            for (int i = 0, imax = menu_values.Length; i < imax; i++) {
                if (menulanguage_values[i] == langvalue)
                    return menu_values[i];
            }
            return menu_values[0];
        }

        /// <summary>
        /// Returns the position of the code in language_values, e.g. FRANCE (8) gives 7. An unknown
        /// code gives 0, the position of the 999 entry.
        /// </summary>
        public int getLangIndex(int langvalue) {
            for (int i = 0, imax = language_values.Length; i < imax; i++) {
                if (language_values[i] == langvalue)
                    return i;
            }
            return 0;
        }

        /// <summary>
        /// Produces 24 labels in AREA_ORDER order. Index 0 takes label_mars because AREA_ORDER[0]
        /// is MARS (60), past the end of area_names. Every other index looks up its area's name,
        /// e.g. index 2 holds Asia (28) and gets area_names[28].
        /// </summary>
        public string[] names() {
            refresh();//刷新下排序
            string[] strings = new string[AREA_ORDER.Length];
            for (int i = 0, imax = AREA_ORDER.Length; i < imax; i++) {
                if (i == 0){
                    strings[i] = Locale.get("label_mars");
                }else{
                    strings[i] = area_names[AREA_ORDER[i]];
                }
            }
            return strings;
        }

        /// <summary>
        /// Maps a list position back to an area id. order must be 0..23, or the array access throws
        /// IndexOutOfRangeException. For example, 0 gives MARS (60) and 5 gives CHINA (3).
        /// </summary>
        public int areaId(int order) {
            refresh();//刷新下排序
            return AREA_ORDER[order];
        }

        /// <summary>
        /// MARS is answered from label_mars. Any other value indexes area_names directly and must
        /// be within 0..30.
        /// </summary>
        public string areaName(int area) {
            if (area == MARS) {
                return Locale.get("label_mars");
            }
            return area_names[area];
        }

        /// <summary>
        /// A stored QueryLang other than 999 is returned unchanged, so a code saved in Config takes
        /// precedence over the device language.
        /// </summary>
        public static int lan() {
            int tracking_lan = Config.getInstance().QueryLang;
            if (tracking_lan != 999) {
                return tracking_lan;
            }
            // The device language string is checked against fixed tags in order. The bare en check
            // comes first, so en gives GLOBAL while en_us, en_gb and en_ca reach their own
            // branches. fr_ca maps to FRANCE, not CANADA.
            string language = Locale.GetLanguage();
            if (F.equalsIgnoreCase(language, "en")) {
                return GLOBAL;
            }
            if (F.equalsIgnoreCase(language, "de") || F.equalsIgnoreCase(language, "de_at")
                    || F.equalsIgnoreCase(language, "de_ch")
                    || F.equalsIgnoreCase(language, "de_de") || F.equalsIgnoreCase(language, "de_li")) {
                return GERMANY;
            } else if (F.equalsIgnoreCase(language, "en_us")) {
                return USA;
            } else if (F.equalsIgnoreCase(language, "en_gb")) {
                return GREATBRITAIN;
            } else if (F.equalsIgnoreCase(language, "en_ca")) {
                return CANADA;
            } else if (F.equalsIgnoreCase(language, "fr") || F.equalsIgnoreCase(language, "fr_fr")
                    || F.equalsIgnoreCase(language, "fr_be")
                    || F.equalsIgnoreCase(language, "fr_ca") || F.equalsIgnoreCase(language, "fr_ch")) {
                return FRANCE;
            }else if(F.equalsIgnoreCase(language, "it") || F.equalsIgnoreCase(language, "it_it") 
                    || F.equalsIgnoreCase(language, "it_ch")){
                return ITALY;
            } else if (F.equalsIgnoreCase(language, "zh_cn") || F.equalsIgnoreCase(language, "zh")
                    || F.equalsIgnoreCase(language, "cn")) {
                return CHINA;
            } else if (F.equalsIgnoreCase(language, "zh_tw") || F.equalsIgnoreCase(language, "tw")
                    || F.equalsIgnoreCase(language, "cntw")) {
                return TAIWAN;
            } else if (F.equalsIgnoreCase(language, "zh_hk") || F.equalsIgnoreCase(language, "hk")
                    || F.equalsIgnoreCase(language, "cnhk")) {
                return HONGKONG;
            } else if (F.equalsIgnoreCase(language, "nl") || F.equalsIgnoreCase(language, "nl_nl")
                    || F.equalsIgnoreCase(language, "nl_be")) {
                return NETHERLAND;
            } else if (F.equalsIgnoreCase(language, "ru") || F.equalsIgnoreCase(language, "ru_ru")) {
                return RUSSIA;
            } else if (F.equalsIgnoreCase(language, "ja") || F.equalsIgnoreCase(language, "ja_jp")) {
                return JAPAN;
            } else if (F.equalsIgnoreCase(language, "kr") || F.equalsIgnoreCase(language, "kr_kr")
                    || F.equalsIgnoreCase(language, "ko_kr") || F.equalsIgnoreCase(language, "ko")) {
                return KOREA;
            } else if (F.equalsIgnoreCase(language, "sv_se") || F.equalsIgnoreCase(language, "sv")) {
                return Sweden;
            } else if(F.equalsIgnoreCase(language, "es_es") || F.equalsIgnoreCase(language, "es")){
                return Spain;
            } else if(F.equalsIgnoreCase(language, "pt_pt") || F.equalsIgnoreCase(language, "pt")){
                return Portugal;
            }else if(F.equalsIgnoreCase(language, "da_dk") || F.equalsIgnoreCase(language, "da")){
                return Denmark;
            } else if(F.equalsIgnoreCase(language, "no_no") || F.equalsIgnoreCase(language, "no")){
                return Norway;
            }
            // Any other tag falls back to GLOBAL. Israel, Arabic, Greece, Finland, Poland and
            // SWISS are never derived from the device language, only from a stored QueryLang.
            return GLOBAL;
        }


    }
}
