/*
 * Keeps a fixed table of company IDs 0 to 199. Each ID has a display name, fetched through
 * Locale.get when the type is first initialized, and a six-digit hex color filled in by setColor;
 * refresh builds per-area arrays of those IDs. getInstance creates the single instance on first
 * call and runs setColor and refresh, and resetInstance drops it so the next call repeats both
 * steps. getCompanies rebuilds every area list on each call and, for Area.MARS, fills that list by
 * parsing the comma-separated ID string from Config through getMars. getCompanyNames and
 * getMarsNames map IDs to names, report lookup failures through AlertFactory and still return
 * their array, while needValidate returns true for four IDs only.
 */
using System.Linq;
using Mitetia.utils;

namespace Mitetia.data
{
    /// <summary>
    /// All data lives in static fields, so the object handed out by getInstance carries no state of
    /// its own. Its instance methods read, and in getCompanies rewrite, the same static arrays that
    /// the static methods use.
    /// </summary>
    class Company
    {
        public static string COMPANY_ID = "COMPANY_ID";
        /// <summary>
        /// Null until the first getInstance call and again after resetInstance; a non-null value
        /// means setColor and refresh have already run for it.
        /// </summary>
        static Company instance = null;
        //All companies
        public const int AppleStore = 0;
        public const int DHL = 1;
        public const int DPD = 2;
        public const int Fedex = 3;
        public const int GLS = 4;
        public const int TNT = 5;
        public const int UPS = 6;
        public const int HERMES = 7;
        public const int DeutschePost = 8;
        public const int DHL_USA = 9;
        public const int DHL_GLOBALMAIL = 10;
        public const int USPS = 11;
        public const int TTK = 12;
        public const int ZTO = 13;
        public const int DHL_CHINA = 14;
        public const int HTKY365 = 15;
        public const int NEDA = 16;
        public const int WORLDWLB = 17;
        public const int APEX = 18;
        public const int LBEX = 19;
        public const int DEPON = 20;
        public const int SURE = 21;
        public const int CCES = 22;
        public const int ANYTIME = 23;
        public const int FKD = 24;
        public const int STARS = 25;
        public const int FASTExpress = 26;
        public const int UCExpress = 27;
        public const int PEWKEE = 28;
        public const int SFExpress = 29;
        public const int YTOExpress = 30;
        public const int ZJSExpress = 31;
        public const int EBON = 32;
        public const int ChinaPost = 33;
        public const int YUNDA = 34;
        public const int EMSChina = 35;
        public const int STO = 36;
        public const int DHL_TAIWAN = 37;
        public const int DHL_HONGKONG = 38;
        public const int SWISS_POST = 39;
        public const int RoyalMail = 40;
        public const int ParcelForce = 41;
        public const int ChinaPostInt = 42;
        public const int DHL_ExpressInternational = 43;
        public const int DHL_ExpressNational = 44;
        public const int HongkongPost = 45;
        public const int Aramex = 46;
        public const int NorwayPost = 47;
        public const int PNL = 48;
        public const int DHL_Norway = 49;
        public const int DHL_SWISS = 50;
        public const int Anjelex = 51;
        public const int LTS = 52;
        public const int EP183 = 53;
        public const int DTW = 54;
        public const int YFHEX = 55;
        public const int CHNAGYU = 56;
        public const int XBWL = 57;
        public const int JIAYI = 58;
        public const int YuanCheng = 59;
        public const int ShengFeng = 60;
        public const int HOAU = 61;
        public const int CNPL = 62;
        public const int CRE = 63;
        public const int ShengHui = 64;
        public const int TNT_Post = 65;
        public const int Israel_Post = 66;
        public const int Russian_Post = 67;
        public const int EMS_Russian = 68;
        public const int QuickHorse = 69;
        public const int SwedenPost = 70;
        public const int CanadaPost = 71;
        public const int DHL_NETHERLAND = 72;
        public const int DHL_RUSSIA = 73;
        public const int GCE = 74;
        public const int Ontrac = 75;
        public const int TJoin = 76;
        public const int TCat = 77;
        public const int ECan = 78;
        public const int Post_TW = 79;
        public const int HCT = 80;

        public const int ZhongTongDaYing = 81;
        public const int BrazilPost = 82;
        public const int AAE = 83;
        public const int OCS = 84;
        public const int MalcaAmit = 85;
        public const int JapanPost_EMS = 86;
        public const int JapanPost_M10 = 87;
        public const int JapanPost_Reg = 88;
        public const int JapanPost_Yupack = 89;
        public const int DHL_Japan = 90;
        public const int Maple = 91;
        public const int KoreaPost = 92;
        public const int ACEExpress = 93;
        public const int SpainPost = 94;
        public const int Fedex_UK = 95;
        public const int DPD_UK = 96;
        public const int GreecePost = 97;
        public const int ICC_World = 98;
        public const int FinlandPost = 99;
        public const int GOODExpress = 100;
        public const int TollPost = 101;
        public const int Fedex_China = 102;
        public const int ChinaLinkLogistic = 103;
        public const int E711 = 104;
        public const int BlzExpress = 105;
        public const int BBSExpress = 106;
        public const int DHL_France = 107;
        public const int Colissimo = 108;
        public const int CQHY = 109;
        public const int Jtexp = 110;
        public const int UCF = 111;
        public const int CFExpress = 112;
        public const int PostLithuania = 113;
        public const int Gati = 114;
        public const int COE = 115;
        public const int SingaPost = 116;
        public const int CTT = 117;
        public const int MRW = 118;
        public const int SEUR = 119;
        public const int EZShip = 120;
        public const int SDA = 121;
        public const int GDExpress = 122;
        public const int KazPost = 123;
        public const int DHL_Italy = 124;
        public const int DHL_Spain = 125;
        public const int NZPost = 126;
        public const int DHL_Portuguese = 127;
        public const int DHL_Canada = 128;
        public const int Purolator = 129;
        public const int CityLink = 130;
        public const int HDNL = 131;
        public const int PostAustralia = 132;
        public const int ChronoPost = 133;
        public const int PostItaly = 134;
        public const int GDSK = 135;
        public const int PostDenmark = 136;
        public const int PostAustria = 137;
        public const int UKMail = 138;
        public const int PostBelgium = 139;
        public const int AustralianAirExpress = 140;
        public const int UPSMailInnovations = 141;
        public const int CanPar = 142;
        public const int LaserShip = 143;
        public const int SpeeDee = 144;

        public const int CourierPost = 145;
        public const int YRC = 146;
        public const int CNE = 147;
        public const int DPEX = 148;
        public const int YCSExpress = 149;
        public const int RohligSuus = 150;
        public const int APCOvernight = 151;
        public const int IBC = 152;
        public const int DBSchenker = 153;
        public const int Estes = 154;
        public const int TransGroup = 155;
        public const int RLCarriers = 156;
        public const int CentralTransport = 157;
        public const int ODFL = 158;
        public const int Streamlite = 159;
        public const int Ensenda = 160;
        public const int PrestigeDelivery = 161;
        public const int ARDExpress = 162;
        public const int Airfex = 163;
        public const int Ucsus = 164;
        public const int PostThailand = 165;
        public const int PostIreland = 166;
        public const int AirCanadaCargo = 167;
        public const int Bartolini = 168;
        public const int LaPoste_Postexport = 169;
        public const int PostMexico = 170;
        public const int Yodel = 171;
        public const int KerryEas = 172;
        public const int CargoDelivery = 173;
        public const int PostArgentina = 174;
        public const int PostSaudi = 175;
        public const int PostHungary = 176;
        public const int PostIceland = 177;
        public const int PostRomania = 178;
        public const int PostPoland = 179;
        public const int SagawaExpress = 180;
        public const int EMSGreece = 181;
        public const int DBSchenkerNorway = 182;
        public const int PostIndonesia = 183;
        public const int Tiki = 184;
        public const int JNE = 185;
        public const int PostLuxemburg = 186;
        public const int PostQatar = 187;
        public const int PostPakistan = 188;
        public const int PostGhana = 189;
        public const int PostSlovakia = 190;
        public const int PostPeru = 191;
        public const int PostUganda = 192;
        public const int PostUkraine = 193;
        public const int EMSUkraine = 194;
        public const int PostBelarus = 195;
        public const int PostSlovenia = 196;
        public const int PostSerbia = 197;
        public const int PostCroatia = 198;
        /// <summary>
        /// 199 is the highest ID, so company_names needs 200 entries and setColor allocates 200
        /// color slots to cover indexes 0 to 199.
        /// </summary>
        public const int PostBulgaria = 199;

        /// <summary>
        /// Starts with 180 null slots; setColor, run by getInstance, swaps in a new 200-slot array,
        /// so readers should go through getInstance before using it. Entries are six hex digits
        /// with no leading '#'.
        /// </summary>
        public static string[] Colors = new string[180];

        /// <summary>
        /// One ID array per area, indexed by the Area constants; the length Area.MARS + 1 means any
        /// area value above Area.MARS is out of range here. refresh replaces the whole jagged
        /// array, and slot Area.MARS is filled from configuration by getCompanies.
        /// </summary>
        static int[][] Companies = new int[Area.MARS + 1][];

        /// <summary>
        /// Filled once by the static initializer, so the 200 Locale.get calls happen when the type
        /// is first used and are not repeated by getInstance, resetInstance or refresh. Entry N
        /// holds what Locale.get returns for key item_company_namesN and serves as the name of
        /// company ID N, e.g. company_names[3] is the name for ID 3.
        /// </summary>
        static string[] company_names = { Locale.get("item_company_names0"), Locale.get("item_company_names1"), Locale.get("item_company_names2"), Locale.get("item_company_names3"), Locale.get("item_company_names4"), Locale.get("item_company_names5"), Locale.get("item_company_names6"), Locale.get("item_company_names7"), Locale.get("item_company_names8"), Locale.get("item_company_names9"), Locale.get("item_company_names10"), Locale.get("item_company_names11"), Locale.get("item_company_names12"), Locale.get("item_company_names13"), Locale.get("item_company_names14"), Locale.get("item_company_names15"), Locale.get("item_company_names16"), Locale.get("item_company_names17"), Locale.get("item_company_names18"), Locale.get("item_company_names19"), Locale.get("item_company_names20"), Locale.get("item_company_names21"), Locale.get("item_company_names22"), Locale.get("item_company_names23"), Locale.get("item_company_names24"), Locale.get("item_company_names25"), Locale.get("item_company_names26"), Locale.get("item_company_names27"), Locale.get("item_company_names28"), Locale.get("item_company_names29"), Locale.get("item_company_names30"), Locale.get("item_company_names31"), Locale.get("item_company_names32"), Locale.get("item_company_names33"), Locale.get("item_company_names34"), Locale.get("item_company_names35"), Locale.get("item_company_names36"), Locale.get("item_company_names37"), Locale.get("item_company_names38"), Locale.get("item_company_names39"), Locale.get("item_company_names40"), Locale.get("item_company_names41"), Locale.get("item_company_names42"), Locale.get("item_company_names43"), Locale.get("item_company_names44"), Locale.get("item_company_names45"), Locale.get("item_company_names46"), Locale.get("item_company_names47"), Locale.get("item_company_names48"), Locale.get("item_company_names49"), Locale.get("item_company_names50"), Locale.get("item_company_names51"), Locale.get("item_company_names52"), Locale.get("item_company_names53"), Locale.get("item_company_names54"), Locale.get("item_company_names55"), Locale.get("item_company_names56"), Locale.get("item_company_names57"), Locale.get("item_company_names58"), Locale.get("item_company_names59"), Locale.get("item_company_names60"), Locale.get("item_company_names61"), Locale.get("item_company_names62"), Locale.get("item_company_names63"), Locale.get("item_company_names64"), Locale.get("item_company_names65"), Locale.get("item_company_names66"), Locale.get("item_company_names67"), Locale.get("item_company_names68"), Locale.get("item_company_names69"), Locale.get("item_company_names70"), Locale.get("item_company_names71"), Locale.get("item_company_names72"), Locale.get("item_company_names73"), Locale.get("item_company_names74"), Locale.get("item_company_names75"), Locale.get("item_company_names76"), Locale.get("item_company_names77"), Locale.get("item_company_names78"), Locale.get("item_company_names79"), Locale.get("item_company_names80"), Locale.get("item_company_names81"), Locale.get("item_company_names82"), Locale.get("item_company_names83"), Locale.get("item_company_names84"), Locale.get("item_company_names85"), Locale.get("item_company_names86"), Locale.get("item_company_names87"), Locale.get("item_company_names88"), Locale.get("item_company_names89"), Locale.get("item_company_names90"), Locale.get("item_company_names91"), Locale.get("item_company_names92"), Locale.get("item_company_names93"), Locale.get("item_company_names94"), Locale.get("item_company_names95"), Locale.get("item_company_names96"), Locale.get("item_company_names97"), Locale.get("item_company_names98"), Locale.get("item_company_names99"), Locale.get("item_company_names100"), Locale.get("item_company_names101"), Locale.get("item_company_names102"), Locale.get("item_company_names103"), Locale.get("item_company_names104"), Locale.get("item_company_names105"), Locale.get("item_company_names106"), Locale.get("item_company_names107"), Locale.get("item_company_names108"), Locale.get("item_company_names109"), Locale.get("item_company_names110"), Locale.get("item_company_names111"), Locale.get("item_company_names112"), Locale.get("item_company_names113"), Locale.get("item_company_names114"), Locale.get("item_company_names115"), Locale.get("item_company_names116"), Locale.get("item_company_names117"), Locale.get("item_company_names118"), Locale.get("item_company_names119"), Locale.get("item_company_names120"), Locale.get("item_company_names121"), Locale.get("item_company_names122"), Locale.get("item_company_names123"), Locale.get("item_company_names124"), Locale.get("item_company_names125"), Locale.get("item_company_names126"), Locale.get("item_company_names127"), Locale.get("item_company_names128"), Locale.get("item_company_names129"), Locale.get("item_company_names130"), Locale.get("item_company_names131"), Locale.get("item_company_names132"), Locale.get("item_company_names133"), Locale.get("item_company_names134"), Locale.get("item_company_names135"), Locale.get("item_company_names136"), Locale.get("item_company_names137"), Locale.get("item_company_names138"), Locale.get("item_company_names139"), Locale.get("item_company_names140"), Locale.get("item_company_names141"), Locale.get("item_company_names142"), Locale.get("item_company_names143"), Locale.get("item_company_names144"), Locale.get("item_company_names145"), Locale.get("item_company_names146"), Locale.get("item_company_names147"), Locale.get("item_company_names148"), Locale.get("item_company_names149"), Locale.get("item_company_names150"), Locale.get("item_company_names151"), Locale.get("item_company_names152"), Locale.get("item_company_names153"), Locale.get("item_company_names154"), Locale.get("item_company_names155"), Locale.get("item_company_names156"), Locale.get("item_company_names157"), Locale.get("item_company_names158"), Locale.get("item_company_names159"), Locale.get("item_company_names160"), Locale.get("item_company_names161"), Locale.get("item_company_names162"), Locale.get("item_company_names163"), Locale.get("item_company_names164"), Locale.get("item_company_names165"), Locale.get("item_company_names166"), Locale.get("item_company_names167"), Locale.get("item_company_names168"), Locale.get("item_company_names169"), Locale.get("item_company_names170"), Locale.get("item_company_names171"), Locale.get("item_company_names172"), Locale.get("item_company_names173"), Locale.get("item_company_names174"), Locale.get("item_company_names175"), Locale.get("item_company_names176"), Locale.get("item_company_names177"), Locale.get("item_company_names178"), Locale.get("item_company_names179"), Locale.get("item_company_names180"), Locale.get("item_company_names181"), Locale.get("item_company_names182"), Locale.get("item_company_names183"), Locale.get("item_company_names184"), Locale.get("item_company_names185"), Locale.get("item_company_names186"), Locale.get("item_company_names187"), Locale.get("item_company_names188"), Locale.get("item_company_names189"), Locale.get("item_company_names190"), Locale.get("item_company_names191"), Locale.get("item_company_names192"), Locale.get("item_company_names193"), Locale.get("item_company_names194"), Locale.get("item_company_names195"), Locale.get("item_company_names196"), Locale.get("item_company_names197"), Locale.get("item_company_names198"), Locale.get("item_company_names199") };

        /// <summary>
        /// Splits the Mars configuration string in getMars; the trailing-comma check there uses the
        /// literal ',' rather than this field, so both must stay the same character.
        /// </summary>
        public const char SEPARATOR = ',';


        /// <summary>
        /// Lazily creates the shared instance; setColor and refresh run only when a new instance is
        /// created, so after resetInstance the next call rebuilds the color and area tables but not
        /// company_names.
        /// </summary>
        public static Company getInstance()
        {
            if (instance == null)
            {
                instance = new Company();
                // Both calls write only static fields and do not depend on each other, so their
                // relative order does not matter.
                setColor();
                refresh();
            }
            return instance;
        }

        /// <summary>
        /// Forgets the current instance without touching Colors or Companies; the static arrays
        /// keep their contents until the next getInstance call recreates them.
        /// </summary>
        public static void resetInstance()
        {
            instance = null;
        }

        /// <summary>
        /// Returns the static Colors array itself, not a copy, so a caller that writes into it
        /// changes the colors every other caller sees until setColor runs again.
        /// </summary>
        public string[] getColor()
        {
            return Colors;
        }

        /// <summary>
        /// Builds a fresh 200-slot color table indexed by company ID; each ID from 0 to 199 gets
        /// exactly one hex string, assigned in the same order as the constants are declared.
        /// </summary>
        public static void setColor()
        {
            // Allocating a new array instead of reusing the old one means a reference obtained
            // earlier through getColor keeps pointing at the previous table.
            Colors = new string[200];
            Colors[AppleStore] = "606060";
            Colors[DHL] = "fdca00";
            Colors[DPD] = "e5002a";
            Colors[Fedex] = "650198";
            Colors[GLS] = "fcb800";
            Colors[TNT] = "ff6600";
            Colors[UPS] = "340909";
            Colors[HERMES] = "0099ca";
            // Colors are not unique per ID: IDs 8, 9 and 10 all get ffcc00, as do several later
            // IDs, so a color cannot be mapped back to a single company.
            Colors[DeutschePost] = "ffcc00";
            Colors[DHL_USA] = "ffcc00";
            Colors[DHL_GLOBALMAIL] = "ffcc00";
            Colors[USPS] = "064b9b";
            Colors[TTK] = "0064b6";
            Colors[ZTO] = "1486ff";
            Colors[DHL_CHINA] = "ffcc00";
            Colors[HTKY365] = "00913c";
            Colors[NEDA] = "015f73";
            Colors[WORLDWLB] = "f00e0f";
            Colors[APEX] = "fc3302";
            Colors[LBEX] = "18469c";
            Colors[DEPON] = "020435";
            Colors[SURE] = "1d2088";
            Colors[CCES] = "9f271e";
            Colors[ANYTIME] = "ff5000";
            Colors[FKD] = "e60314";
            Colors[STARS] = "f36f21";
            Colors[FASTExpress] = "7dc325";
            Colors[UCExpress] = "014694";
            Colors[PEWKEE] = "c1c1c1";
            Colors[SFExpress] = "312d2a";
            Colors[YTOExpress] = "f04b22";
            Colors[ZJSExpress] = "04a482";
            Colors[EBON] = "05633e";
            Colors[ChinaPost] = "037c56";
            Colors[YUNDA] = "ffcc00";
            Colors[EMSChina] = "f85825";
            Colors[STO] = "cc0429";
            Colors[DHL_TAIWAN] = "ffcc00";
            Colors[DHL_HONGKONG] = "ffcc00";
            Colors[SWISS_POST] = "ffcc00";
            Colors[RoyalMail] = "e2001a";
            // Hex letters appear in upper case here and in lower case elsewhere, so code that
            // compares these strings has to ignore case to treat equal colors as equal.
            Colors[ParcelForce] = "FE000B";
            Colors[ChinaPostInt] = "037c56";
            Colors[DHL_ExpressInternational] = "ffcc00";
            Colors[DHL_ExpressNational] = "ffcc00";
            Colors[HongkongPost] = "009470";
            Colors[Aramex] = "d2261a";
            Colors[NorwayPost] = "e32d22";
            Colors[PNL] = "7bc144";
            Colors[DHL_Norway] = "ffcc00";
            Colors[DHL_SWISS] = "ffcc00";
            Colors[Anjelex] = "fe8805";
            Colors[LTS] = "005ca2";
            Colors[EP183] = "037c56";
            Colors[DTW] = "f97708";
            Colors[YFHEX] = "0983d8";
            Colors[CHNAGYU] = "252a6c";
            Colors[XBWL] = "00381f";
            Colors[JIAYI] = "037449";
            Colors[YuanCheng] = "3c385d";
            Colors[ShengFeng] = "009ef9";
            Colors[HOAU] = "f28125";
            Colors[CNPL] = "00512d";
            Colors[CRE] = "153063";
            Colors[ShengHui] = "004aef";
            Colors[TNT_Post] = "ff6600";
            Colors[Israel_Post] = "fd0a0a";
            Colors[Russian_Post] = "f78411";
            Colors[EMS_Russian] = "f78411";
            Colors[QuickHorse] = "993333";
            Colors[SwedenPost] = "5B92E5";
            Colors[CanadaPost] = "fd2607";
            Colors[DHL_NETHERLAND] = "ffcc00";
            Colors[DHL_RUSSIA] = "ffcc00";
            Colors[GCE] = "3929c8";
            Colors[Ontrac] = "ffd204";
            Colors[TJoin] = "4dab27";
            Colors[TCat] = "fdd502";
            Colors[ECan] = "33a4c2";
            Colors[Post_TW] = "195611";
            Colors[HCT] = "525878";
            Colors[ZhongTongDaYing] = "1486ff";
            Colors[BrazilPost] = "fde92b";
            Colors[AAE] = "0176BB";
            Colors[OCS] = "21409A";
            Colors[MalcaAmit] = "041269";
            Colors[JapanPost_EMS] = "cc0000";
            Colors[JapanPost_M10] = "cc0000";
            Colors[JapanPost_Reg] = "cc0000";
            Colors[JapanPost_Yupack] = "cc0000";
            Colors[DHL_Japan] = "ffcc00";
            Colors[Maple] = "c2323b";
            Colors[KoreaPost] = "ed3024";
            Colors[ACEExpress] = "8d8e8f";
            Colors[SpainPost] = "fdca00";
            Colors[Fedex_UK] = "650198";
            Colors[DPD_UK] = "e5002a";
            Colors[GreecePost] = "044e99";
            Colors[ICC_World] = "c10000";
            Colors[FinlandPost] = "ff9000";
            Colors[GOODExpress] = "001090";
            Colors[TollPost] = "233374";
            Colors[Fedex_China] = "650198";
            Colors[ChinaLinkLogistic] = "28156f";
            Colors[E711] = "33a4c2";
            Colors[BlzExpress] = "176EA3";
            Colors[BBSExpress] = "07245E";
            Colors[DHL_France] = "ffcc00";
            Colors[Colissimo] = "E5630E";
            Colors[CQHY] = "18A2D6";
            Colors[Jtexp] = "000c5a";
            Colors[UCF] = "F79642";
            Colors[CFExpress] = "473C99";
            Colors[PostLithuania] = "ffcc00";
            Colors[Gati] = "0092ad";
            Colors[COE] = "1008bd";
            Colors[SingaPost] = "c60018";
            Colors[CTT] = "e71c21";
            Colors[MRW] = "00458c";
            Colors[SEUR] = "ef4521";
            Colors[EZShip] = "ff9730";
            Colors[SDA] = "005da5";
            Colors[GDExpress] = "ff0000";
            Colors[KazPost] = "006dd6";
            Colors[DHL_Italy] = "ffcc00";
            Colors[DHL_Spain] = "ffcc00";
            Colors[NZPost] = "4a5972";
            Colors[DHL_Portuguese] = "ffcc00";
            Colors[DHL_Canada] = "ffcc00";
            Colors[Purolator] = "f1000d";
            Colors[CityLink] = "175433";
            Colors[HDNL] = "013435";
            Colors[PostAustralia] = "e41300";
            Colors[ChronoPost] = "00519e";
            Colors[PostItaly] = "E8F505";
            Colors[GDSK] = "D6394A";
            Colors[PostDenmark] = "CC0001";
            Colors[PostAustria] = "FFDD00";
            Colors[UKMail] = "EE3224";
            Colors[PostBelgium] = "E6263D";
            Colors[AustralianAirExpress] = "00907F";
            Colors[UPSMailInnovations] = "340909";
            Colors[CanPar] = "003665";
            Colors[LaserShip] = "ED1C24";
            Colors[SpeeDee] = "B3B8BA";
            Colors[CourierPost] = "DB001B";
            Colors[YRC] = "727374";
            Colors[CNE] = "03497D";
            Colors[DPEX] = "045e94";
            Colors[YCSExpress] = "ff0300";
            Colors[RohligSuus] = "045BA5";
            Colors[APCOvernight] = "002664";
            Colors[IBC] = "00AEEF";
            Colors[DBSchenker] = "ff0000";
            Colors[Estes] = "ffcc01";
            Colors[TransGroup] = "006f39";
            Colors[RLCarriers] = "006e51";
            Colors[CentralTransport] = "FE0003";
            Colors[ODFL] = "39624a";
            Colors[Streamlite] = "0094D3";
            Colors[Ensenda] = "F7821E";
            Colors[PrestigeDelivery] = "116FCF";
            Colors[ARDExpress] = "FFEC00";
            Colors[Airfex] = "FED100";
            Colors[Ucsus] = "2D2153";
            Colors[PostThailand] = "161457";
            Colors[PostIreland] = "128D2A";
            Colors[AirCanadaCargo] = "333523";
            Colors[Bartolini] = "D7162A";
            Colors[LaPoste_Postexport] = "E5630E";
            Colors[PostMexico] = "64A03C";
            Colors[Yodel] = "99cc00";
            Colors[KerryEas] = "f87000";
            Colors[CargoDelivery] = "161745";
            Colors[PostArgentina] = "015498";
            Colors[PostSaudi] = "33923a";
            Colors[PostHungary] = "01622f";
            Colors[PostIceland] = "EC1D25";
            Colors[PostRomania] = "B90606";
            Colors[PostPoland] = "083EA0";
            Colors[SagawaExpress] = "3b499f";
            Colors[EMSGreece] = "044e99";
            Colors[DBSchenkerNorway] = "ff0000";
            Colors[PostIndonesia] = "ff7d04";
            Colors[Tiki] = "ED1C24";
            Colors[JNE] = "1E3378";
            Colors[PostLuxemburg] = "FFF400";
            Colors[PostQatar] = "4F071F";
            Colors[PostPakistan] = "DA251C";
            Colors[PostGhana] = "B22E0E";
            Colors[PostSlovakia] = "FABA00";
            Colors[PostPeru] = "6963A3";
            Colors[PostUganda] = "E70104";
            Colors[PostUkraine] = "007CB6";
            Colors[EMSUkraine] = "007CB6";
            Colors[PostBelarus] = "0055A0";
            Colors[PostSlovenia] = "FFD541";
            Colors[PostSerbia] = "015595";
            Colors[PostCroatia] = "FED000";
            // Last assignment, for ID 199; a new ID above this needs both a new line here and a
            // larger array in the allocation above.
            Colors[PostBulgaria] = "FFD864";

        }

        /// <summary>
        /// Rebuilds every area list into a new jagged array. The order of IDs inside each array is
        /// the order in which getCompanyNames returns their names, and one ID may appear in several
        /// areas; ID 3, for instance, is in seventeen of the lists.
        /// </summary>
        public static void refresh()
        {
            //Companies[xx] is defined as a static variable, I have to refresh them each time.
            Companies = new int[Area.MARS + 1][];
            // Mars starts as an empty list on every refresh, and only getCompanies fills it from
            // configuration, so reading Companies[Area.MARS] right after refresh gives zero IDs.
            // Any Area index below Area.MARS that is not assigned in this method stays null.
            Companies[Area.MARS] = new int[0];
            // The order is neither by ID nor strictly by constant name (ID 132 sits between IDs
            // 140 and 145), and it is kept exactly as written all the way to getCompanyNames.
            Companies[Area.GLOBAL] = new int[]
            {
                AppleStore,
                Aramex,
                AustralianAirExpress,
                PostAustralia,
                CourierPost,
                DPD,
                DHL,
                DHL_GLOBALMAIL,
                DHL_ExpressInternational,
                DPEX,
                Fedex,
                GDExpress,
                GLS,
                MalcaAmit,
                NZPost,
                ParcelForce,
                RohligSuus,
                RoyalMail,
                SDA,
                TNT,
                UPS
            };
            Companies[Area.GERMANY] = new int[]
            {
                DBSchenker,
                DeutschePost,
                DHL,
                DHL_ExpressNational,
                DPD,
                Fedex,
                GDSK,
                GLS,
                HERMES,
                TNT,
                UPS
            };
            Companies[Area.USA] = new int[]
            {
                AAE,
                APCOvernight,
                BBSExpress,
                BlzExpress,
                CentralTransport,
                DBSchenker,
                DHL_USA,
                DHL_GLOBALMAIL,
                DPD,
                Ensenda,
                Estes,
                Fedex,
                GCE,
                IBC,
                LaserShip,
                ODFL,
                Ontrac,
                PrestigeDelivery,
                RLCarriers,
                SpeeDee,
                Streamlite,
                TNT,
                TransGroup,
                Ucsus,
                UPS,
                UPSMailInnovations,
                USPS,
                YRC
            };
            // The first five entries come ahead of the otherwise name-sorted rest, so they lead
            // the list returned for this area.
            Companies[Area.CHINA] = new int[]
            {
                STO,
                SFExpress,
                YTOExpress,
                YUNDA,
                ZTO,
                AAE,
                Airfex,
                Anjelex,
                ANYTIME,
                APEX,
                ARDExpress,
                BlzExpress,
                CCES,
                CHNAGYU,
                ChinaPost,
                ChinaPostInt,
                ChinaLinkLogistic,
                CNE,
                COE,
                CQHY,
                CNPL,
                CRE,
                EBON,
                EMSChina,
                EP183,
                DEPON,
                DHL_CHINA,
                DTW,
                FASTExpress,
                Fedex,
                Fedex_China,
                FKD,
                GCE,
                GLS,
                GOODExpress,
                HOAU,
                HTKY365,
                JIAYI,
                KerryEas,
                LBEX,
                LTS,
                NEDA,
                OCS,
                PEWKEE,
                QuickHorse,
                ShengFeng,
                ShengHui,
                STARS,
                SURE,
                TTK,
                TNT,
                UCExpress,
                Ucsus,
                UPS,
                WORLDWLB,
                YCSExpress,
                YFHEX,
                ZJSExpress,
                ZhongTongDaYing
            };
            Companies[Area.TAIWAN] = new int[]
            {
                Airfex,
                CFExpress,
                E711,
                EZShip,
                DHL_TAIWAN,
                DPEX,
                ECan,
                EMSChina,
                Fedex,
                HCT,
                Jtexp,
                Maple,
                Post_TW,
                TCat,
                TJoin,
                TNT,
                UCF,
                UPS,
                XBWL,
                YuanCheng,
                ZJSExpress
            };
            Companies[Area.HONGKONG] = new int[]
            {
                Airfex,
                COE,
                DHL_HONGKONG,
                DPEX,
                EMSChina,
                FASTExpress,
                Fedex,
                HongkongPost,
                PEWKEE,
                TNT,
                UPS,
                ZJSExpress
            };
            Companies[Area.Spain] = new int[]
            {
                DHL_Spain,
                Fedex,
                MRW,
                SEUR,
                SpainPost,
                UPS
            };
            Companies[Area.SWISS] = new int[]
            {
                DHL_SWISS,
                DPD,
                Fedex,
                GLS,
                HERMES,
                SWISS_POST,
                TNT,
                UPS
            };
            Companies[Area.GREATBRITAIN] = new int[]
            {
                CityLink,
                DPD,
                DPD_UK,
                Fedex,
                Fedex_UK,
                GLS,
                HERMES,
                HDNL,
                ParcelForce,
                RoyalMail,
                TNT,
                UKMail,
                UPS,
                Yodel
            };
            Companies[Area.Norway] = new int[]
            {
                DBSchenkerNorway,
                DHL_Norway,
                DPD,
                Fedex,
                GLS,
                HERMES,
                NorwayPost,
                PNL,
                TNT,
                TollPost,
                UPS
            };
            Companies[Area.NETHERLAND] = new int[]
            {
                DHL_NETHERLAND,
                DPD,
                Fedex,
                GLS,
                HERMES,
                TNT,
                TNT_Post,
                UPS
            };
            Companies[Area.RUSSIA] = new int[]
            {
                DHL_RUSSIA,
                EMS_Russian,
                Fedex,
                Russian_Post,
                UPS
            };
            Companies[Area.JAPAN] = new int[]
            {
                DHL_Japan,
                Fedex,
                JapanPost_EMS,
                JapanPost_M10,
                JapanPost_Reg,
                JapanPost_Yupack,
                OCS,
                SagawaExpress,
                UPS
            };
            Companies[Area.FRANCE] = new int[]
            {
                ChronoPost,
                Colissimo,
                DHL_France,
                Fedex,
                LaPoste_Postexport,
                UPS
            };
            Companies[Area.ITALY] = new int[]
            {
                Bartolini,
                DHL_Italy,
                Fedex,
                PostItaly,
                SDA,
                UPS
            };
            Companies[Area.Portugal] = new int[]
            {
                CTT,
                DHL_Portuguese,
                Fedex,
                MRW,
                SEUR,
                UPS
            };
            // Includes ID 11, which the USA list also holds, so a company is not tied to a single
            // country area.
            Companies[Area.CANADA] = new int[]
            {
                AirCanadaCargo,
                CanPar,
                CanadaPost,
                DHL_Canada,
                Fedex,
                Purolator,
                Ucsus,
                UPS,
                USPS
            };
            // The continent-style areas hold separate lists from the single-country areas, and an
            // ID can sit in both kinds, e.g. ID 39 is in the SWISS list and in the Europe list.
            Companies[Area.NorthAmerica] = new int[]
            {
                PostMexico
            };
            Companies[Area.SouthAmerica] = new int[]
            {
                PostArgentina,
                BrazilPost,
                PostPeru
            };
            Companies[Area.Europe] = new int[]
            {
                PostAustria,
                PostBelarus,
                PostBelgium,
                PostBulgaria,
                CargoDelivery,
                PostCroatia,
                PostDenmark,
                EMSGreece,
                EMSUkraine,
                FinlandPost,
                GreecePost,
                PostHungary,
                ICC_World,
                PostIceland,
                PostIreland,
                KazPost,
                PostLithuania,
                PostLuxemburg,
                PostPoland,
                PostRomania,
                PostSerbia,
                PostSlovakia,
                PostSlovenia,
                SwedenPost,
                SWISS_POST,
                PostUkraine
            };
            Companies[Area.Asia] = new int[]
            {
                Gati,
                JNE,
                KoreaPost,
                PostIndonesia,
                SingaPost,
                PostPakistan,
                PostThailand,
                Tiki
            };
            Companies[Area.Africa] = new int[]
            {
                PostGhana,
                PostUganda
            };
            // Last list built; after this, every Area index assigned above holds a fresh array
            // that replaces the one made by the previous refresh.
            Companies[Area.MiddleEast] = new int[]
            {
                Israel_Post,
                PostQatar,
                PostSaudi
            };
        }

        /// <summary>
        /// Returns the static name array itself, indexed by ID, so writes by a caller change the
        /// names that every later lookup returns.
        /// </summary>
        public string[] getAllCompaniesNames()
        {
            return company_names;
        }

        /// <summary>
        /// Direct index lookup with no catch, unlike getCompanyNames: an ID outside 0 to 199 throws
        /// IndexOutOfRangeException to the caller.
        /// </summary>
        public string getCompanyName(int companyid) {
            return company_names[companyid];
        }

        /// <summary>
        /// Returns the ID list for one area after rebuilding all lists. For Area.MARS the list
        /// comes from the current Config Mars string on each call, so configuration changes show up
        /// on the next call without resetInstance.
        /// </summary>
        public int[] getCompanies(int area) {
            // Because refresh runs here, the array returned is new on each call; a caller may keep
            // it, but writing into it has no effect on later calls.
            refresh();
            // Mars is the one area whose content is not fixed in code; the parsed IDs stay in
            // Companies[Area.MARS] only until the next refresh clears it.
            if (area == Area.MARS) {
                // Parsing happens outside any try block, so a FormatException or OverflowException
                // from getMars reaches the caller of getCompanies or getCompanyNames.
                string mars = Config.getInstance().Mars;
                Companies[Area.MARS] = getMars(mars);
                return Companies[Area.MARS];
            } else {
                // An area index that refresh does not fill returns null here, and an index above
                // Area.MARS throws IndexOutOfRangeException.
                return Companies[area];
            }

        }

        /// <summary>
        /// Maps the area's IDs to names in the same order, so comps[i] names getCompanies(area)[i].
        /// </summary>
        public string[] getCompanyNames(int area)
        {
            int[] companies = getCompanies(area);
            // Sized before the loop, so when a lookup throws, the slots after the failing one stay
            // null in the returned array. A null list from getCompanies makes the Length access
            // above throw outside the try.
            string[] comps = new string[companies.Length];
            try {
                for (int i = 0, count = companies.Length; i < count; i++) {
                    // Example: with a Mars setting of "3,250", the first pass stores
                    // company_names[3] and the second throws IndexOutOfRangeException for 250. The
                    // alert is raised and the array comes back as [name of ID 3, null].
                    comps[i] = company_names[companies[i]];
                }
            } catch (System.Exception e) {
                // The exception is reported through an alert and not rethrown, so callers see null
                // entries rather than an exception.
                AlertFactory.createErrorAlert("getCompanyNames: " + e.Message);
            }
            // Returned even after a failure, so its length always equals the length of the area's
            // ID list.
            return comps;
        }

        /// <summary>
        /// Turns the configured string into IDs. Null or empty input gives an empty array, a string
        /// with commas is split into one ID per piece, and any other text is parsed as a single ID.
        /// IDs are not range-checked here, so a value outside 0 to 199 only fails later when a name
        /// is looked up.
        /// </summary>
        public int[] getMars(string mars)
        {
            int[] companies = new int[0];
            // The separator test decides between the split path and the single-ID path below.
            if (mars != null && mars.Contains(SEPARATOR))
            {
                // Only one trailing comma is removed: "4,12," becomes "4,12" and parses to [4,
                // 12], but "4,12,," keeps a comma, leaves an empty last piece, and short.Parse
                // throws FormatException on it. A string of just "," becomes empty and fails the
                // same way.
                if(mars.LastIndexOf(',') >=0 && mars.LastIndexOf (',') == mars.Length -1) {
                    //Remove last ','
                    mars = mars.Substring(0, mars.Length - 1);
                }

                // Each piece must be a whole number. short.Parse accepts surrounding spaces and a
                // leading sign, so "4, 12" works, while the empty piece from "4,,12" throws.
                string[] comps = mars.Split(SEPARATOR);
                companies = new int[comps.Length];
                for (int i = 0, count = comps.Length; i < count; i++)
                {
                    // Parsing as short limits each value to -32768..32767 and throws
                    // OverflowException beyond that; the result is widened to int on assignment.
                    companies[i] = short.Parse(comps[i]);
                }
            }
            else if (mars != null && mars.Length > 0)
            {//One company
                // Non-empty text with no comma, e.g. "7", yields [7], while text such as "abc"
                // throws FormatException with no catch here.
                companies = new int[1];
                companies[0] = short.Parse(mars);
            }
            // The empty array from the start is what null and empty input get; the other paths
            // either return the parsed array or throw before reaching this point.
            return companies;
        }

        /// <summary>
        /// Same mapping as getCompanyNames, but for an ID array the caller already has, such as the
        /// result of getMars; no refresh or Config read happens here.
        /// </summary>
        public string[] getMarsNames(int[] mars)
        {
            // A null argument throws here, before the try. Inside the loop, a bad ID stops the
            // filling and raises an alert, and the remaining slots stay null.
            string[] comps = new string[mars.Length];
            try {
                for (int i = 0, count = mars.Length; i < count; i++) {
                    comps[i] = company_names[mars[i]];
                }
            } catch (System.Exception e) {
                AlertFactory.createErrorAlert("getMarsNames: " + e.Message);
            }
            return comps;
        }

        /// <summary>
        /// Returns true only for IDs 25, 33, 35 and 36, and false for every other value, including
        /// values outside the 0 to 199 range.
        /// </summary>
        public static bool needValidate(int company)
        {
            switch (company)
            {
                // The case labels are the constants themselves, so renumbering one of these four
                // constants changes which numeric ID this switch matches.
                case ChinaPost:
                case EMSChina:
                case STO:
                case STARS:
                    return true;
                default:
                    return false;
            }
        }
    }
}
