/*
 * Keeps packet records and one configuration row in a SQLite file and maps them to and from Packet
 * and Config objects. All instance methods share one static connection. The constructor, usually
 * reached through Instance, calls open(), which replaces that connection and then runs init,
 * update_V102 and update_V107 in that order. Each of those runs a probe SELECT and, when the probe
 * throws, runs the matching DDL. The fetch*Data methods return open readers over the shared
 * connection; fetchAll, fetchSearch, fetchBackup and fetchPacket turn those readers into objects
 * and close them. The static Execute* helpers open their own connections from connString and never
 * touch the shared one.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using Mitetia.utils;
using Mitetia.data;
using OpenNETCF.Net;

namespace Mitetia.db
{
    /**
    * Simple database access helper class. Defines the basic CRUD operations
    * for the Packets, and gives the ability to list all Packets, find specific
    * Packets as well as insert, delete, update and select the Packets records in the database.
    * 
    */
    class PacketsDbAdapter
    {
        /// <summary>
        /// These hold the same names as the cfg and telmanager tables, but the cfg SQL in this
        /// class writes the literal "cfg" instead of using the constant. Renaming the constant
        /// alone therefore leaves the table and every query on it unchanged.
        /// </summary>
        public const String DATABASE_TABLE_CFG = "cfg";
        public const String DATABASE_TABLE_TEL = "telmanager";

        //Database filename
        private static String DATABASE_NAME = "dallavex.db";

        //Database Connection
        private static SQLiteConnection conn = null;

        //Database Content - Packages
        public static String KEY_ROWID = "id";
        /// <summary>
        /// Row keys of the packater table. Static initializers run in textual order, so every key
        /// must stay above the SQL strings built from it, or those strings are built with missing
        /// column names. The fetch methods look columns up by these names through GetOrdinal, so a
        /// renamed value must match the table in existing files.
        /// </summary>
        public static String KEY_COMPANY = "company";
        public static String KEY_NOTE = "note";
        public static String KEY_NUM = "num";
        public static String KEY_PARAMS = "params";
        public static String KEY_STATUS = "status";
        public static String KEY_LASTSTATUS = "laststatus";
        public static String KEY_LASTDATESTR = "lastdatestr";
        /// <summary>
        /// lastdate and lastupdate are declared "long", a type name SQLite gives numeric affinity.
        /// The quoted digit strings the writers send, such as '1700', are therefore stored as
        /// integers, which is why the readers can use GetInt64 on them.
        /// </summary>
        public static String KEY_LASTDATE = "lastdate";
        public static String KEY_LASTUPDATE = "lastupdate";
        /// <summary>
        /// The constant is named LASTLOCATION but the column it names is "location". It pairs with
        /// Packet.Location in every mapping here.
        /// </summary>
        public static String KEY_LASTLOCATION = "location";
        public static String KEY_LOADEVENT = "loadevent";
        public static String KEY_URL = "url";
        public static String KEY_EVENT = "event";
        public static String KEY_NEEDVALIDATE = "validate";
        public static String KEY_NOTIFILTER = "notifilter";
        /// <summary>
        /// created and estimate exist in new files through DATABASE_CREATE and in older files
        /// through DB_UPDATE_V107, which DB_CHECK_V107 decides to run by probing created.
        /// </summary>
        public static String KEY_CREATED = "created";
        public static String KEY_ESTIMATE = "estimate";

        /**
        * Database creation sql statement
        */
        public static String DATABASE_TABLE = "packater";
        /// <summary>
        /// Run by init only when the probe of packater fails. Booleans are written as '1' or '0'
        /// and integer columns take quoted numbers, and column affinity turns those into integers
        /// for GetInt32 and GetBoolean. The text columns are not null, which is why every writer
        /// swaps a null string for "". The CREATE has no IF NOT EXISTS, so it fails when the table
        /// already exists.
        /// </summary>
        public static String DATABASE_CREATE =
            "create table " + DATABASE_TABLE + " ("
            + KEY_ROWID + " integer primary key autoincrement, "
            + KEY_COMPANY + " integer, "
            + KEY_NOTE + " text not null, "
            + KEY_NUM + " text not null, "
            + KEY_PARAMS + " text not null, "
            + KEY_STATUS + " integer, "
            + KEY_LASTSTATUS + " text not null, "
            + KEY_LASTDATESTR + " text not null, "
            + KEY_LASTLOCATION + " text not null, "
            + KEY_LASTDATE + " long , "
            + KEY_LASTUPDATE + " long , "
            + KEY_URL + " text not null, "
            + KEY_LOADEVENT + " BOOLEAN DEFAULT 'FALSE', "
            + KEY_NEEDVALIDATE + " BOOLEAN DEFAULT 'FALSE', "
            + KEY_NOTIFILTER + " text, "
            + KEY_EVENT + " text default '', "
            + KEY_CREATED + " integer , "
            + KEY_ESTIMATE + " integer );";


        //Config
        public static String KEY_ISFIRSTTIME = "if";
        /// <summary>
        /// Short column names of the single cfg row. updateConfig lists every one of them twice,
        /// once in the INSERT and once in the UPDATE, and getConfig reads each by name. Adding a
        /// key means changing DATABASE_CREATE_CFG, an upgrade statement for older files, both SQL
        /// forms in updateConfig, and the reader mapping.
        /// </summary>
        public static String KEY_PREFERAREA = "prea";
        public static String KEY_MARS = "mars";
        public static String KEY_LASTCHECKVERSION = "lastchkv";
        public static String KEY_IMEI = "im";
        public static String KEY_REGVALIDATION = "rv";
        public static String KEY_MENULAN = "menulan";
        public static String KEY_QUERYLAN = "querylan";
        public static String KEY_ISAUTOUPDATE = "auto";
        public static String KEY_AUTOINTERVAL = "auin";
        public static String KEY_AUTOSOUND = "aus";
        public static String KEY_AUTOVIBRATE = "auvi";
        public static String KEY_AUTOSHOWNOTI = "ausnoti";
        public static String KEY_EDITION = "ed";
        public static String KEY_USR = "usr";
        /// <summary>
        /// The value goes through Base64.Encoder before it is written. getConfig runs it back
        /// through Base64.Decoder unless the stored text is empty.
        /// </summary>
        public static String KEY_PWD = "pwd";
        public static String KEY_ISUID = "isuid";
        public static String KEY_ISSAVE = "issave";
        /// <summary>
        /// These two columns are created with the table in new files and added by DB_UPDATE_V102 in
        /// older ones. A new file defaults lowmemo to 'TRUE', while the upgrade path adds it with
        /// 'FALSE' and then sets row 1 to '0'.
        /// </summary>
        public static String KEY_HTTPPROXY = "proxy";
        public static String KEY_ISLOWMEMORY = "lowmemo";


        //DB CREATE
        public static String DATABASE_CREATE_CFG =
            "create table cfg ("
            + KEY_ROWID + " integer primary key autoincrement, "
            + KEY_ISFIRSTTIME + " BOOLEAN DEFAULT 'FALSE', "
            + KEY_PREFERAREA + " integer DEFAULT 0, "
            + KEY_MARS + " text not null DEFAULT '', "
            + KEY_LASTCHECKVERSION + " long, "
            + KEY_IMEI + " text not null, "
            + KEY_REGVALIDATION + " text not null, "
            + KEY_MENULAN + " integer, "
            + KEY_QUERYLAN + " integer, "
            + KEY_ISAUTOUPDATE + " BOOLEAN DEFAULT 'FALSE', "
            + KEY_AUTOINTERVAL + " integer, "
            + KEY_AUTOSOUND + " text, "
            + KEY_AUTOVIBRATE + " BOOLEAN DEFAULT 'FALSE', "
            + KEY_AUTOSHOWNOTI + " BOOLEAN DEFAULT 'FALSE', "
            + KEY_EDITION + " integer, "
            + KEY_USR + " text , "
            + KEY_PWD + " text , "
            + KEY_ISUID + " BOOLEAN DEFAULT 'FALSE', "
            + KEY_ISSAVE + " BOOLEAN DEFAULT 'FALSE', "
            + KEY_HTTPPROXY + " BOOLEAN DEFAULT 'FALSE', "
            + KEY_ISLOWMEMORY + " BOOLEAN DEFAULT 'TRUE' );";


        /// <summary>
        /// Columns of the telmanager table. Its DDL uses CREATE TABLE IF NOT EXISTS, so running it
        /// on a file that already has the table changes nothing. The packater and cfg DDL fail in
        /// the same situation.
        /// </summary>
        public static String KEY_LABEL = "label";
        public static String KEY_TEL = "tel";


        //tel manager
        //DB CREATE
        public static String DATABASE_CREATE_TEL =
            "create table IF NOT EXISTS telmanager ("
            + KEY_ROWID + " integer primary key autoincrement, "
            + KEY_COMPANY + " integer, "
            + KEY_LABEL + " text default '',"
            + KEY_TEL + " text default '');";


        /// <summary>
        /// Built once during type initialization from F.getAppPath(), the platform path separator
        /// and DATABASE_NAME. It must stay below DATABASE_NAME in the source, because static
        /// initializers run in order. The shared connection uses it, and so do the static Execute*
        /// overloads that take no connection.
        /// </summary>
        private static String connString = "Data Source=" + F.getAppPath() + System.IO.Path.DirectorySeparatorChar + DATABASE_NAME;

        //DB CHECK
        public static String DB_CHECK = "SELECT " + KEY_ROWID + " FROM " + DATABASE_TABLE;

        /// <summary>
        /// hasConfig runs this and counts the rows it returns. It does not check any of their
        /// values.
        /// </summary>
        public static String DB_CHECK_CFG = "SELECT " + KEY_ROWID + " FROM cfg";


        /// <summary>
        /// Selecting a column that a file lacks throws. update_V102 takes that exception to mean
        /// the cfg table predates the proxy column.
        /// </summary>
        public static String DB_CHECK_V102 = "SELECT " + KEY_HTTPPROXY + " FROM cfg";

        /// <summary>
        /// These statements run as one batch through exeSql. The batch adds both columns, then
        /// stores '0' in both on the row with id 1, because ALTER TABLE ADD gives existing rows
        /// only the text default. Since exeSql swallows every error, a partly failed batch shows up
        /// only on the console.
        /// </summary>
        public static String DB_UPDATE_V102 = "ALTER TABLE cfg ADD " + KEY_HTTPPROXY + " BOOLEAN DEFAULT 'FALSE'; ALTER TABLE cfg ADD " + KEY_ISLOWMEMORY + " BOOLEAN DEFAULT 'FALSE';  UPDATE cfg SET " + KEY_HTTPPROXY + "='0' , " + KEY_ISLOWMEMORY + "='0' WHERE " + KEY_ROWID + "= 1 ;";

        //data db version 107
        public static String DB_CHECK_V107 = "SELECT " + KEY_CREATED + " FROM " + DATABASE_TABLE;

        /// <summary>
        /// Adds the two integer columns to packater in files created before them. Existing rows get
        /// NULL in both.
        /// </summary>
        public static String DB_UPDATE_V107 = "ALTER TABLE " + DATABASE_TABLE + " ADD " + KEY_CREATED + " integer; "
            + " ALTER TABLE " + DATABASE_TABLE + " ADD " + KEY_ESTIMATE + " integer; ";


        /// <summary>
        /// Cached adapter handed out by Instance. close() resets it to null so that the next access
        /// reopens the file.
        /// </summary>
        private static PacketsDbAdapter instance = null;

        //PUBLIC FUNCTION
        public static PacketsDbAdapter Instance
        {
            get
            {
                // A new adapter is built when none exists yet or when the shared connection was
                // closed. For example, after close() both fields are null, so the next Instance
                // access builds an adapter whose constructor reopens the file and reruns the
                // schema probes.
                if (instance == null || conn == null)
                {
                    instance = new PacketsDbAdapter();
                }
                return instance;
            }
        }
        /**
        * Constructor - opens the database, creating or updating
        * its tables when needed
        */
        public PacketsDbAdapter()
        {
            // Because conn is static, constructing any adapter here also replaces the connection
            // used by every existing adapter object.
            open();
        }

        /**
        * Open the Packets database. If its tables do not exist they are
        * created, and tables of older versions are updated.
        */
        public void open()
        {
            // The earlier connection is disposed before a new one is made, so only one shared
            // connection is ever held.
            if (conn != null)
            {
                conn.Dispose();
                conn = null;
            }

            // If the file does not exist, the provider's default is to create it when the
            // connection opens, which leaves init with an empty database to fill. A failure to
            // open propagates out of the constructor and out of Instance.
            conn = new SQLiteConnection(connString);
            conn.Open();

            //init db
            init();

            //update from v1.0.2
            update_V102();

            //update from v1.0.7
            update_V107();

        }

        /// <summary>
        /// Runs one SQL text on the shared connection and discards any exception after writing its
        /// message to the console. Callers such as init and the upgrade methods therefore get no
        /// sign that their DDL failed.
        /// </summary>
        public void exeSql(String sql)
        {
            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(sql);
                objCmd.Connection = conn;
                objCmd.ExecuteNonQuery();
                objCmd.Dispose();
            }
            catch (Exception ex1)
            {
                Console.WriteLine("exeSql " + ex1.Message);
            }
        }

        /// <summary>
        /// Disposes the shared connection and drops the cached adapter so that Instance builds a
        /// fresh one. When conn is already null, nothing happens and instance keeps its value.
        /// </summary>
        public void close()
        {
            if (conn != null)
            {
                conn.Dispose();
                conn = null;
                instance = null;
            }
        }

        /// <summary>
        /// Any exception from the probe of packater, not only a missing table, leads to both CREATE
        /// statements. If packater is missing but cfg already exists, the cfg CREATE fails and
        /// exeSql swallows the error, so the run still ends with both tables present.
        /// </summary>
        private void init()
        {
            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(DB_CHECK);
                objCmd.Connection = conn;
                // The probe only needs to compile and execute. Its reader is closed right away so
                // that no reader stays open on the shared connection.
                closeCursor(objCmd.ExecuteReader());
                objCmd.Parameters.Clear();

                objCmd.Dispose();
            }
            catch (Exception ex1)
            {
                Console.WriteLine("No table go to create table." + ex1.Message);
                exeSql(DATABASE_CREATE);
                exeSql(DATABASE_CREATE_CFG);
            }
        }

        /// <summary>
        /// Probes cfg for the proxy column and runs DB_UPDATE_V102 when the probe throws. On a file
        /// that init has just created the column exists, so this does nothing.
        /// </summary>
        private void update_V102()
        {
            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(DB_CHECK_V102);
                objCmd.Connection = conn;
                closeCursor(objCmd.ExecuteReader());
                objCmd.Parameters.Clear();

                objCmd.Dispose();
            }
            catch (Exception ex1)
            {
                Console.WriteLine("Update the old table." + ex1.Message);
                //UPDATE V102
                exeSql(DB_UPDATE_V102);

            }
        }

        /// <summary>
        /// Same pattern as update_V102, applied to the packater table. A failed probe of the
        /// created column leads to adding created and estimate.
        /// </summary>
        private void update_V107()
        {

            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(DB_CHECK_V107);
                objCmd.Connection = conn;
                closeCursor(objCmd.ExecuteReader());
                objCmd.Parameters.Clear();

                objCmd.Dispose();
            }
            catch (Exception ex1)
            {
                Console.WriteLine("Update the old table." + ex1.Message);
                //UPDATE V107
                exeSql(DB_UPDATE_V107);

            }
        }



        /// <summary>
        /// Reports whether cfg holds at least one row. Any exception, such as a missing cfg table,
        /// leaves count at 0 and so reads as no config. The finally block closes the reader even
        /// when ExecuteReader threw before assigning it, because closeCursor accepts null.
        /// </summary>
        public bool hasConfig()
        {
            SQLiteDataReader ret = null;
            int count = 0;

            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(DB_CHECK_CFG);
                objCmd.Connection = conn;
                ret = objCmd.ExecuteReader();
                objCmd.Parameters.Clear();

                while (ret.Read())
                {
                    count = count + 1;
                }

            }
            catch
            {
            }
            finally
            {
                closeCursor(ret);
            }

            return count > 0;
        }

        /// <summary>
        /// Writes the whole Config as the single cfg row. It inserts when hasConfig finds no rows
        /// and otherwise updates the row with id 1, which is the id the first INSERT into an empty
        /// autoincrement table receives. Text fields that may contain quotes go through parameters,
        /// while numbers and flags are inlined as quoted literals.
        /// </summary>
        public bool updateConfig(Config config)
        {
            String sql = "";


            // The INSERT is built first and kept only when no row exists. Flags become '1' or '0'.
            // For example, FirstTime true with PreferArea 3 produces the values '1' , '3', which
            // column affinity stores as integers 1 and 3.
            sql = "INSERT into cfg ("
           + KEY_ISFIRSTTIME + " , "
           + KEY_PREFERAREA + " , "
           + KEY_MARS + " , "
           + KEY_LASTCHECKVERSION + " , "
           + KEY_IMEI + " , "
           + KEY_REGVALIDATION + " , "
           + KEY_MENULAN + " , "
           + KEY_QUERYLAN + " , "
           + KEY_ISAUTOUPDATE + " , "
           + KEY_AUTOINTERVAL + " , "
           + KEY_AUTOSOUND + " , "
           + KEY_AUTOVIBRATE + " , "
           + KEY_AUTOSHOWNOTI + " , "
           + KEY_EDITION + " , "
           + KEY_USR + " , "
           + KEY_PWD + " , "
           + KEY_ISUID + " , "
           + KEY_ISSAVE + " , "
           + KEY_HTTPPROXY + " , "
           + KEY_ISLOWMEMORY
           + "  ) VALUES( '" + (config.FirstTime == true ? 1 : 0) + "' , "
           + " '" + config.PreferArea + "' , "
           + " @mars , "
           + " '" + config.LastCheckVersionDate + "' , "
           + " @imei , "
           + " @rv , "
           + " '" + config.MenuLang + "' , "
           + " '" + config.QueryLang + "' , "
           + " '" + (config.Auto_update == true ? 1 : 0) + "' , "
           + " '" + config.Auto_update_interval + "' , "
           + " @sound , "
           + " '" + (config.Auto_update_vibrate == true ? 1 : 0) + "' , "
           + " '" + (config.Auto_update_shownoti == true ? 1 : 0) + "' , "
           + " '" + config.Edition + "' , "
           + " @usr , "
           + " '" + Base64.Encoder(config.Password) + "' , "
           + " '" + (config.Isuid == true ? 1 : 0) + "' , "
           + " '" + (config.Issave == true ? 1 : 0) + "' , "
           + " '" + (config.Httpproxy == true ? 1 : 0) + "' , "
           + " '" + (config.Lowmemory == true ? 1 : 0)
           + "'  )";



            // The check runs on every call. Once any row exists, the UPDATE replaces the INSERT
            // built above, so repeated saves never add a second row.
            if (hasConfig())
            {
                // The UPDATE is limited to id 1. If the only cfg row has another id, the statement
                // matches nothing and the method still reports success.
                sql = "UPDATE cfg SET " +
                KEY_ISFIRSTTIME + "='" + (config.FirstTime == true ? 1 : 0) + "' , "
                    + KEY_PREFERAREA + "='" + config.PreferArea + "' , "
                    + KEY_MARS + "=@mars , "
                    + KEY_LASTCHECKVERSION + "='" + config.LastCheckVersionDate + "' , "
                    + KEY_IMEI + "=@imei , "
                    + KEY_REGVALIDATION + "=@rv , "
                    + KEY_MENULAN + "='" + config.MenuLang + "' , "
                    + KEY_QUERYLAN + "='" + config.QueryLang + "' , "
                    + KEY_ISAUTOUPDATE + "='" + (config.Auto_update == true ? 1 : 0) + "' , "
                    + KEY_AUTOINTERVAL + "='" + config.Auto_update_interval + "' , "
                    + KEY_AUTOSOUND + "=@sound , "
                    + KEY_AUTOVIBRATE + "='" + (config.Auto_update_vibrate == true ? 1 : 0) + "' , "
                    + KEY_AUTOSHOWNOTI + "='" + (config.Auto_update_shownoti == true ? 1 : 0) + "' , "
                    + KEY_EDITION + "='" + config.Edition + "' , "
                    + KEY_USR + "=@usr , "
                    + KEY_PWD + "='" + Base64.Encoder(config.Password) + "' , "
                    + KEY_ISUID + "='" + (config.Isuid == true ? 1 : 0) + "' , "
                    + KEY_ISSAVE + "='" + (config.Issave == true ? 1 : 0) + "' , "
                    + KEY_HTTPPROXY + "='" + (config.Httpproxy == true ? 1 : 0) + "' , "
                    + KEY_ISLOWMEMORY + "='" + (config.Lowmemory == true ? 1 : 0)
                    + "'   WHERE " + KEY_ROWID + "= 1";

            }




            // Success means the statement ran, not that a row changed. On an exception an error
            // alert is shown and false is returned to the caller.
            try
            {

                SQLiteCommand objCmd = new SQLiteCommand(sql);
                objCmd.Connection = conn;
                // Both the INSERT and the UPDATE use these same five placeholder names, so one set
                // of bindings serves either form. A null value becomes "" so that the not null
                // text columns accept it.
                objCmd.Parameters.AddWithValue("@mars", config.Mars ?? "");
                objCmd.Parameters.AddWithValue("@imei", config.Imei ?? "");
                objCmd.Parameters.AddWithValue("@rv", config.RegValidation ?? "");
                objCmd.Parameters.AddWithValue("@sound", config.Auto_update_sound ?? "");
                objCmd.Parameters.AddWithValue("@usr", config.Username ?? "");
                objCmd.ExecuteNonQuery();
                objCmd.Parameters.Clear();

                return true;

            }
            catch (Exception e)
            {
                Mitetia.utils.AlertFactory.createErrorAlert("updateCondif: " + e.ToString());
                return false;

            }

        }

        /// <summary>
        /// Copies cfg into a new Config. Every row overwrites the same object, so with several rows
        /// the last one read wins, and with no rows the Config is returned with its defaults. An
        /// exception while mapping shows an alert and returns the object as far as it was filled.
        /// </summary>
        public Config getConfig()
        {
            SQLiteDataReader ret = null;
            Config config = new Config();

            try
            {
                String strSql = "SELECT * FROM cfg";

                SQLiteCommand objCmd = new SQLiteCommand(strSql);
                objCmd.Connection = conn;
                ret = objCmd.ExecuteReader();
                objCmd.Parameters.Clear();

                while (ret.Read())
                {
                    // Flags are stored as integers, and only the value 1 reads as true. Any other
                    // number, 0 included, reads as false.
                    config.FirstTime = ret.GetInt32(ret.GetOrdinal(KEY_ISFIRSTTIME)) == 1 ? true : false;
                    config.PreferArea = ret.GetInt32(ret.GetOrdinal(KEY_PREFERAREA));
                    config.Mars = ret.GetString(ret.GetOrdinal(KEY_MARS));
                    config.LastCheckVersionDate = ret.GetInt64(ret.GetOrdinal(KEY_LASTCHECKVERSION));
                    config.Imei = ret.GetString(ret.GetOrdinal(KEY_IMEI));
                    config.RegValidation = ret.GetString(ret.GetOrdinal(KEY_REGVALIDATION));
                    config.MenuLang = ret.GetInt32(ret.GetOrdinal(KEY_MENULAN));
                    config.QueryLang = ret.GetInt32(ret.GetOrdinal(KEY_QUERYLAN));
                    config.Auto_update = ret.GetInt32(ret.GetOrdinal(KEY_ISAUTOUPDATE)) == 1 ? true : false;
                    config.Auto_update_interval = ret.GetInt32(ret.GetOrdinal(KEY_AUTOINTERVAL));
                    config.Auto_update_sound = ret.GetString(ret.GetOrdinal(KEY_AUTOSOUND));
                    config.Auto_update_vibrate = ret.GetInt32(ret.GetOrdinal(KEY_AUTOVIBRATE)) == 1 ? true : false;
                    config.Auto_update_shownoti = ret.GetInt32(ret.GetOrdinal(KEY_AUTOSHOWNOTI)) == 1 ? true : false;
                    config.Edition = ret.GetInt32(ret.GetOrdinal(KEY_EDITION));
                    config.Username = ret.GetString(ret.GetOrdinal(KEY_USR));

                    string password = ret.GetString(ret.GetOrdinal(KEY_PWD));
                    // An empty stored value stays "" without being passed to Base64.Decoder.
                    // Anything else is decoded back to the text that updateConfig encoded.
                    config.Password = password.Equals("") ? "" : Base64.Decoder(password);
                    config.Isuid = ret.GetInt32(ret.GetOrdinal(KEY_ISUID)) == 1 ? true : false;
                    config.Issave = ret.GetInt32(ret.GetOrdinal(KEY_ISSAVE)) == 1 ? true : false;
                    config.Httpproxy = ret.GetInt32(ret.GetOrdinal(KEY_HTTPPROXY)) == 1 ? true : false;
                    config.Lowmemory = ret.GetInt32(ret.GetOrdinal(KEY_ISLOWMEMORY)) == 1 ? true : false;

                    // Menu is not a column. It is looked up from the stored MenuLang each time the
                    // config is loaded.
                    config.Menu = Area.getInstance().getMenu(config.MenuLang);

                    // RegValidate is also derived on every load, from the stored RegValidation
                    // together with the constant Config.EDITION. The stored Edition column plays
                    // no part in it.
                    if (CommonFunc.isRegValidate(config.RegValidation, Config.EDITION))
                    {
                        config.RegValidate = true;
                    }
                    else
                    {
                        config.RegValidate = false;
                    }

                }

            }
            catch (Exception e1)
            {
                Mitetia.utils.AlertFactory.createErrorAlert("getConfig: " + e1.Message);

            }
            finally
            {
                closeCursor(ret);
            }

            return config;
        }


        /**
        * Create a new Packet from the given packet data. 
        * If the Packet is successfully created return the new rowId for that Packet,
        *  otherwise return 0 to indicate failure.
        * 
        * @param packet
        * @return rowId or 0 if failed
        */
        public int insertData(Packet packet)
        {
            // Params and EventList are turned into single strings by PacketHelper before storage.
            // fetchPacket reverses both encodings, while fetchAll and fetchSearch decode only
            // params.
            String paramsData = PacketHelper.encodeData4Params(packet.Params);
            String eventData = PacketHelper.encodeData4Events(packet.EventList);

            // The INSERT and a SELECT of last_insert_rowid() go together in one command, so the
            // reader returns the new id from the same connection. created and estimate are not set
            // here and stay NULL.
            String sql = "INSERT into " + DATABASE_TABLE + " ("
            + KEY_COMPANY + " , "
            + KEY_NOTE + " , "
            + KEY_NUM + " , "
            + KEY_PARAMS + " , "
            + KEY_STATUS + " , "
            + KEY_LASTSTATUS + " , "
            + KEY_LASTDATESTR + " , "
            + KEY_LASTDATE + " , "
            + KEY_LASTLOCATION + " , "
            + KEY_LASTUPDATE + " , "
            + KEY_URL + " , "
            + KEY_EVENT + " , "
            + KEY_LOADEVENT
            + "  ) VALUES( '" + packet.Company + "' , "
            + " @note , "
            + " @num , "
            + " @params , "
            + " '" + packet.Status + "' , "
            + " @laststatus , "
            + " @lastdatestr , "
            + " '" + packet.LastDate + "' , "
            + " @location , "
            + " '" + packet.LastUpdateTime + "' , "
            + " @url , "
            + " @event , "
            + " '" + (packet.LoadEvent == true ? "1" : "0")
            + "' ); SELECT last_insert_rowid() as NewID;";



            try
            {
                int id = 0;
                SQLiteCommand objCmd = new SQLiteCommand(sql);
                objCmd.Connection = conn;
                objCmd.Parameters.AddWithValue("@num", packet.Number ?? "");
                objCmd.Parameters.AddWithValue("@params", paramsData ?? "");
                objCmd.Parameters.AddWithValue("@url", packet.NativeUrl ?? "");
                objCmd.Parameters.AddWithValue("@event", eventData ?? "");
                objCmd.Parameters.AddWithValue("@note", packet.Note ?? "");
                objCmd.Parameters.AddWithValue("@laststatus", packet.LastStatus ?? "");
                objCmd.Parameters.AddWithValue("@lastdatestr", packet.LastDateStr ?? "");
                objCmd.Parameters.AddWithValue("@location", packet.Location ?? "");
                // ExecuteReader runs both statements, and the only rows it yields come from the
                // trailing SELECT. For example, the first insert into an empty table yields NewID
                // 1.
                SQLiteDataReader rt = objCmd.ExecuteReader();
                objCmd.Parameters.Clear();
                // The loop keeps the last NewID read. id stays 0 if no row comes back, which
                // matches the documented failure value because autoincrement ids start at 1.
                while (rt.Read())
                {
                    id = rt.GetInt32(rt.GetOrdinal("NewID"));
                }
                closeCursor(rt);

                return id;

            }
            catch (Exception e2)
            {
                // Unlike most methods here, insertData does not rethrow. The caller only sees 0.
                Mitetia.utils.AlertFactory.createErrorAlert("insertData " + e2.Message);
                return 0;
            }
        }

        /**
        * Delete the Packet with the given rowId
        * 
        * @param rowId
        * @return true if deleted, false otherwise
        */
        public bool deleteData(long rowId)
        {
            // The id is formatted straight into the SQL. Deleting an id that does not exist still
            // counts as success.
            String sql = "delete from " + DATABASE_TABLE + " where "
                    + KEY_ROWID + " = " + rowId;
            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(sql);
                objCmd.Connection = conn;
                objCmd.ExecuteNonQuery();

                return true;

            }
            catch (Exception e3)
            {
                // The alert is shown and the exception is then rethrown, so the caller sees both.
                Mitetia.utils.AlertFactory.createErrorAlert("deleteData " + e3.Message);
                throw;
            }
        }

        /// <summary>
        /// Returns a reader that is still open on the shared connection, and the caller must close
        /// it, as fetchAll does through closeCursor. The "date" sort codes order by row id, which
        /// is insertion order. An unknown sort code keeps id ASC. For example, limit 20 with
        /// SORT_NOTEDESC ends in "ORDER BY note DESC LIMIT 20", while a limit of 0 or less adds no
        /// LIMIT.
        /// </summary>
        public SQLiteDataReader fetchAllData(int limit, int sort)
        {
            String order = KEY_ROWID + " ASC";

            if (sort == PacketList.SORT_DATEASC)
            {
                order = KEY_ROWID + " ASC";
            }
            else if (sort == PacketList.SORT_DATEDESC)
            {
                order = KEY_ROWID + " DESC";
            }
            else if (sort == PacketList.SORT_STATUSASC)
            {
                order = KEY_STATUS + " ASC";
            }
            else if (sort == PacketList.SORT_STATUSDESC)
            {
                order = KEY_STATUS + " DESC";
            }
            else if (sort == PacketList.SORT_NOTEASC)
            {
                order = KEY_NOTE + " ASC";
            }
            else if (sort == PacketList.SORT_NOTEDESC)
            {
                order = KEY_NOTE + " DESC";
            }

            // Readers of this result find columns by name through GetOrdinal, so the order in this
            // list does not matter. Every column a reader asks for must be listed here, though.
            String sql = "SELECT " + KEY_ROWID + " , "
            + KEY_COMPANY + " , "
            + KEY_NOTE + " , "
            + KEY_NUM + " , "
            + KEY_PARAMS + " , "
            + KEY_STATUS + " , "
            + KEY_LASTSTATUS + " , "
            + KEY_LASTDATESTR + " , "
            + KEY_LASTDATE + " , "
            + KEY_LASTLOCATION + " , "
            + KEY_LASTUPDATE + " , "
            + KEY_URL + " , "
            + KEY_EVENT + " , "
            + KEY_LOADEVENT
            + "   FROM " + DATABASE_TABLE + " ORDER BY " + order + (limit > 0 ? " LIMIT " + limit : "");

            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(sql);
                objCmd.Connection = conn;
                SQLiteDataReader reader = objCmd.ExecuteReader();
                objCmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Matches rows whose num or note contains the keyword, using LIKE with '%' on both sides.
        /// A null keyword becomes "", which gives LIKE '%%' and matches every row. SQLite's LIKE
        /// ignores ASCII case by default, and a % or _ inside the keyword acts as a wildcard.
        /// Sorting and limit work as in fetchAllData.
        /// </summary>
        public SQLiteDataReader fetchSearchData(String keyword, int limit, int sort)
        {
            String order = KEY_ROWID + " ASC";

            if (sort == PacketList.SORT_DATEASC)
            {
                order = KEY_ROWID + " ASC";
            }
            else if (sort == PacketList.SORT_DATEDESC)
            {
                order = KEY_ROWID + " DESC";
            }
            else if (sort == PacketList.SORT_STATUSASC)
            {
                order = KEY_STATUS + " ASC";
            }
            else if (sort == PacketList.SORT_STATUSDESC)
            {
                order = KEY_STATUS + " DESC";
            }
            else if (sort == PacketList.SORT_NOTEASC)
            {
                order = KEY_NOTE + " ASC";
            }
            else if (sort == PacketList.SORT_NOTEDESC)
            {
                order = KEY_NOTE + " DESC";
            }

            String sql = "SELECT " + KEY_ROWID + " , "
            + KEY_COMPANY + " , "
            + KEY_NOTE + " , "
            + KEY_NUM + " , "
            + KEY_PARAMS + " , "
            + KEY_STATUS + " , "
            + KEY_LASTSTATUS + " , "
            + KEY_LASTDATESTR + " , "
            + KEY_LASTDATE + " , "
            + KEY_LASTLOCATION + " , "
            + KEY_LASTUPDATE + " , "
            + KEY_URL + " , "
            + KEY_EVENT + " , "
            + KEY_LOADEVENT
            + "   FROM " + DATABASE_TABLE + " WHERE " + KEY_NUM + " LIKE '%' || @keyword || '%' OR " + KEY_NOTE + " LIKE '%' || @keyword || '%' " + " ORDER BY " + order + (limit > 0 ? " LIMIT " + limit : "");

            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(sql);
                objCmd.Connection = conn;
                objCmd.Parameters.AddWithValue("@keyword", keyword ?? "");
                SQLiteDataReader reader = objCmd.ExecuteReader();
                objCmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Selects rows whose status differs from Status.Received, whose value is formatted
        /// straight into the SQL. A row with a NULL status is left out as well, because comparing
        /// NULL with &lt;&gt; is not true in SQL.
        /// </summary>
        public SQLiteDataReader fetchAllDataNotDelivered(int limit, int sort)
        {
            String order = KEY_ROWID + " ASC";

            if (sort == PacketList.SORT_DATEASC)
            {
                order = KEY_ROWID + " ASC";
            }
            else if (sort == PacketList.SORT_DATEDESC)
            {
                order = KEY_ROWID + " DESC";
            }
            else if (sort == PacketList.SORT_STATUSASC)
            {
                order = KEY_STATUS + " ASC";
            }
            else if (sort == PacketList.SORT_STATUSDESC)
            {
                order = KEY_STATUS + " DESC";
            }
            else if (sort == PacketList.SORT_NOTEASC)
            {
                order = KEY_NOTE + " ASC";
            }
            else if (sort == PacketList.SORT_NOTEDESC)
            {
                order = KEY_NOTE + " DESC";
            }



            String sql = "SELECT " + KEY_ROWID + " , "
            + KEY_COMPANY + " , "
            + KEY_NOTE + " , "
            + KEY_NUM + " , "
            + KEY_PARAMS + " , "
            + KEY_STATUS + " , "
            + KEY_LASTSTATUS + " , "
            + KEY_LASTDATESTR + " , "
            + KEY_LASTDATE + " , "
            + KEY_LASTLOCATION + " , "
            + KEY_LASTUPDATE + " , "
            + KEY_URL + " , "
            + KEY_EVENT + " , "
            + KEY_LOADEVENT
            + "   FROM " + DATABASE_TABLE + " WHERE " + KEY_STATUS + "<>" + Status.Received + " ORDER BY " + order + (limit > 0 ? " LIMIT " + limit : "");

            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(sql);
                objCmd.Connection = conn;
                SQLiteDataReader reader = objCmd.ExecuteReader();
                objCmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Selects only the columns fetchBackup copies. There is no ORDER BY, so the row order is
        /// whatever SQLite produces, and limit works as in the other fetch methods.
        /// </summary>
        public SQLiteDataReader fetchAllData4Backup(int limit)
        {
            String sql = "SELECT " + KEY_ROWID + " , "
            + KEY_COMPANY + " , "
            + KEY_NOTE + " , "
            + KEY_NUM + " , "
            + KEY_PARAMS + " , "
            + KEY_LOADEVENT + ",  "
            + KEY_STATUS
            + "   FROM " + DATABASE_TABLE + (limit > 0 ? " LIMIT " + limit : "");

            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(sql);
                objCmd.Connection = conn;
                SQLiteDataReader reader = objCmd.ExecuteReader();
                objCmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the id and note of every row without limit or ordering. getDataCount reads this
        /// to count rows.
        /// </summary>
        public SQLiteDataReader fetchAllDataIndex()
        {
            String sql = "SELECT " + KEY_ROWID + " , "
            + KEY_NOTE
            + "  FROM " + DATABASE_TABLE;

            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(sql);
                objCmd.Connection = conn;
                SQLiteDataReader reader = objCmd.ExecuteReader();
                objCmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Counts rows by reading the whole index reader one row at a time. Any exception gives 0.
        /// The finally block closes the reader on both paths, including after the return inside
        /// try.
        /// </summary>
        public int getDataCount()
        {
            SQLiteDataReader rt = null;
            try
            {
                rt = fetchAllDataIndex();
                int c = 0;
                while (rt.Read())
                {
                    c = c + 1;
                }
                return c;
            }
            catch
            {

            }
            finally
            {
                closeCursor(rt);
            }

            return 0;
        }

        /// <summary>
        /// Builds Packet objects from the backup columns only. RsId and the tracking fields are not
        /// read, so the copies carry no row id from this file. Each row's Packet goes through
        /// Packet.appendArray, whose result replaces p, and an empty table yields an array of
        /// length 0.
        /// </summary>
        public Packet[] fetchBackup(int limit)
        {

            Packet[] p = new Packet[0];
            SQLiteDataReader rt = null;
            try
            {
                rt = fetchAllData4Backup(limit);
                if (rt != null)
                {
                    Packet p1 = null;
                    while (rt.Read())
                    {
                        p1 = null;
                        p1 = new Packet();

                        p1.Company = rt.GetInt32(rt.GetOrdinal(KEY_COMPANY));
                        p1.Note = rt.GetString(rt.GetOrdinal(KEY_NOTE));
                        p1.Number = rt.GetString(rt.GetOrdinal(KEY_NUM));
                        p1.Params = PacketHelper.decodeData4Params(rt.GetString(rt.GetOrdinal(KEY_PARAMS)));
                        // loadevent was written as '1' or '0' and is stored as an integer under
                        // numeric affinity, so GetBoolean reads it as true or false.
                        p1.LoadEvent = rt.GetBoolean(rt.GetOrdinal(KEY_LOADEVENT));
                        p1.Status = rt.GetInt32(rt.GetOrdinal(KEY_STATUS));

                        p = Packet.appendArray(p, p1);
                    }

                }

                closeCursor(rt);
                return p;

            }
            catch
            {
                // The reader is closed before the exception is passed on, so a mapping failure
                // does not leave a reader open on the shared connection.
                closeCursor(rt);
                throw;
            }

        }

        /// <summary>
        /// When selectAll is true every row is loaded, and otherwise only rows not in the Received
        /// status. Both paths use the same sort and limit. Each row maps every listed column except
        /// event, so EventList is left unfilled. Use fetchPacket when the events are needed.
        /// </summary>
        public Packet[] fetchAll(bool selectAll, int limit, int sort)
        {

            Packet[] p = new Packet[0];
            SQLiteDataReader rt = null;
            try
            {

                if (selectAll)
                {
                    rt = fetchAllData(limit, sort);
                }
                else
                {
                    rt = fetchAllDataNotDelivered(limit, sort);
                }




                if (rt != null)
                {
                    Packet p1 = null;
                    while (rt.Read())
                    {
                        p1 = null;
                        p1 = new Packet();


                        p1.RsId = rt.GetInt32(rt.GetOrdinal(KEY_ROWID));
                        p1.Company = rt.GetInt32(rt.GetOrdinal(KEY_COMPANY));
                        p1.Note = rt.GetString(rt.GetOrdinal(KEY_NOTE));

                        p1.Number = rt.GetString(rt.GetOrdinal(KEY_NUM));
                        p1.Params = PacketHelper.decodeData4Params(rt.GetString(rt.GetOrdinal(KEY_PARAMS)));
                        p1.Status = rt.GetInt32(rt.GetOrdinal(KEY_STATUS));
                        p1.LastStatus = rt.GetString(rt.GetOrdinal(KEY_LASTSTATUS));
                        p1.LastDateStr = rt.GetString(rt.GetOrdinal(KEY_LASTDATESTR));
                        p1.LastDate = rt.GetInt64(rt.GetOrdinal(KEY_LASTDATE));
                        p1.Location = rt.GetString(rt.GetOrdinal(KEY_LASTLOCATION));
                        p1.LastUpdateTime = rt.GetInt64(rt.GetOrdinal(KEY_LASTUPDATE));
                        p1.NativeUrl = rt.GetString(rt.GetOrdinal(KEY_URL));
                        p1.LoadEvent = rt.GetBoolean(rt.GetOrdinal(KEY_LOADEVENT));

                        p = Packet.appendArray(p, p1);
                    }

                }

                closeCursor(rt);
                return p;

            }
            catch
            {
                closeCursor(rt);
                throw;
            }

        }

        /// <summary>
        /// Maps the rows of fetchSearchData exactly as fetchAll maps its rows, EventList again left
        /// out. An empty or null keyword returns every row.
        /// </summary>
        public Packet[] fetchSearch(String keyword, int limit, int sort)
        {

            Packet[] p = new Packet[0];
            SQLiteDataReader rt = null;
            try
            {

                rt = fetchSearchData(keyword, limit, sort);


                if (rt != null)
                {
                    Packet p1 = null;
                    while (rt.Read())
                    {
                        p1 = null;
                        p1 = new Packet();


                        p1.RsId = rt.GetInt32(rt.GetOrdinal(KEY_ROWID));
                        p1.Company = rt.GetInt32(rt.GetOrdinal(KEY_COMPANY));
                        p1.Note = rt.GetString(rt.GetOrdinal(KEY_NOTE));

                        p1.Number = rt.GetString(rt.GetOrdinal(KEY_NUM));
                        p1.Params = PacketHelper.decodeData4Params(rt.GetString(rt.GetOrdinal(KEY_PARAMS)));
                        p1.Status = rt.GetInt32(rt.GetOrdinal(KEY_STATUS));
                        p1.LastStatus = rt.GetString(rt.GetOrdinal(KEY_LASTSTATUS));
                        p1.LastDateStr = rt.GetString(rt.GetOrdinal(KEY_LASTDATESTR));
                        p1.LastDate = rt.GetInt64(rt.GetOrdinal(KEY_LASTDATE));
                        p1.Location = rt.GetString(rt.GetOrdinal(KEY_LASTLOCATION));
                        p1.LastUpdateTime = rt.GetInt64(rt.GetOrdinal(KEY_LASTUPDATE));
                        p1.NativeUrl = rt.GetString(rt.GetOrdinal(KEY_URL));
                        p1.LoadEvent = rt.GetBoolean(rt.GetOrdinal(KEY_LOADEVENT));

                        p = Packet.appendArray(p, p1);
                    }

                }

                closeCursor(rt);
                return p;

            }
            catch
            {
                closeCursor(rt);
                throw;
            }

        }

        /// <summary>
        /// Returns an open reader over the row with the given id, which yields no rows when the id
        /// is missing. The caller must close it.
        /// </summary>
        public SQLiteDataReader fetchData(long rowId)
        {
            String sql = "SELECT " + KEY_ROWID + " , "
            + KEY_COMPANY + " , "
            + KEY_NOTE + " , "
            + KEY_NUM + " , "
            + KEY_PARAMS + " , "
            + KEY_STATUS + " , "
            + KEY_LASTSTATUS + " , "
            + KEY_LASTDATESTR + " , "
            + KEY_LASTDATE + " , "
            + KEY_LASTLOCATION + " , "
            + KEY_LASTUPDATE + " , "
            + KEY_URL + " , "
            + KEY_EVENT + " , "
            + KEY_LOADEVENT
            + "   FROM " + DATABASE_TABLE
                   + " WHERE " + KEY_ROWID + "=" + rowId;

            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(sql);
                objCmd.Connection = conn;
                SQLiteDataReader rt = objCmd.ExecuteReader();
                objCmd.Parameters.Clear();
                return rt;
            }
            catch
            {
                throw;
            }


        }

        /// <summary>
        /// Loads one full Packet, including EventList decoded through PacketHelper. When no row has
        /// that id, the new Packet is returned with its defaults rather than null, so callers
        /// cannot tell a missing row from the return value alone.
        /// </summary>
        public Packet fetchPacket(long rowId)
        {
            Packet pk = new Packet();

            SQLiteDataReader rt = null;
            try
            {
                rt = fetchData(rowId);
                if (rt != null)
                {
                    while (rt.Read())
                    {
                        pk.RsId = rt.GetInt32(rt.GetOrdinal(KEY_ROWID));
                        pk.Company = rt.GetInt32(rt.GetOrdinal(KEY_COMPANY));
                        pk.Note = rt.GetString(rt.GetOrdinal(KEY_NOTE));
                        pk.Number = rt.GetString(rt.GetOrdinal(KEY_NUM));
                        pk.Params = PacketHelper.decodeData4Params(rt.GetString(rt.GetOrdinal(KEY_PARAMS)));
                        pk.Status = rt.GetInt32(rt.GetOrdinal(KEY_STATUS));
                        pk.LastStatus = rt.GetString(rt.GetOrdinal(KEY_LASTSTATUS));
                        pk.LastDateStr = rt.GetString(rt.GetOrdinal(KEY_LASTDATESTR));
                        pk.LastDate = rt.GetInt64(rt.GetOrdinal(KEY_LASTDATE));
                        pk.Location = rt.GetString(rt.GetOrdinal(KEY_LASTLOCATION));
                        pk.LastUpdateTime = rt.GetInt64(rt.GetOrdinal(KEY_LASTUPDATE));
                        pk.NativeUrl = rt.GetString(rt.GetOrdinal(KEY_URL));
                        pk.EventList = PacketHelper.decodeData4Events(rt.GetString(rt.GetOrdinal(KEY_EVENT)));
                        pk.LoadEvent = rt.GetBoolean(rt.GetOrdinal(KEY_LOADEVENT));

                    }
                }

                closeCursor(rt);
                return pk;
            }
            catch
            {
                closeCursor(rt);
                throw;
            }
        }


        /// <summary>
        /// Duplicate check that returns true when any row has the same company and exactly the same
        /// num. For example, company 5 with number "AB1" matches only rows with company 5 and num
        /// "AB1". It is not a substring search as in fetchSearchData.
        /// </summary>
        public bool hasSameData(Packet packet)
        {
            String sql = "SELECT " + KEY_ROWID + "  FROM " + DATABASE_TABLE
                  + " WHERE " + KEY_COMPANY + "='" + packet.Company + "' AND " + KEY_NUM + "=@num";

            SQLiteDataReader rt = null;
            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(sql);
                objCmd.Connection = conn;
                objCmd.Parameters.AddWithValue("@num", packet.Number ?? "");
                rt = objCmd.ExecuteReader();
                objCmd.Parameters.Clear();

                int count = 0;
                while (rt.Read())
                {
                    count++;
                }

                if (count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                closeCursor(rt);
            }



        }


        /// <summary>
        /// Rewrites every stored column except id, created and estimate on the row that packet.RsId
        /// selects. If no row has that id, nothing changes and true is still returned. Exceptions
        /// reach the caller.
        /// </summary>
        public bool updateData(Packet packet)
        {
            String paramsData = PacketHelper.encodeData4Params(packet.Params);
            String eventData = PacketHelper.encodeData4Events(packet.EventList);

            String strSql = "UPDATE " + DATABASE_TABLE + " SET "
                    + KEY_COMPANY + "='" + packet.Company + "' , "
                    + KEY_NOTE + "=@note , "
                    + KEY_NUM + "=@num , "
                    + KEY_PARAMS + "=@params , "
                    + KEY_STATUS + "='" + packet.Status + "' , "
                    + KEY_LASTSTATUS + "=@laststatus , "
                    + KEY_LASTDATESTR + "=@lastdatestr , "
                    + KEY_LASTDATE + "='" + packet.LastDate + "' , "
                    + KEY_LASTLOCATION + "=@location , "
                    + KEY_LASTUPDATE + "='" + packet.LastUpdateTime + "' , "
                    + KEY_URL + "=@url , "
                    + KEY_EVENT + "=@event , "
                    + KEY_LOADEVENT + "='" + (packet.LoadEvent == true ? 1 : 0)
                    + "'   WHERE " + KEY_ROWID + "=" + packet.RsId;


            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(strSql);
                objCmd.Connection = conn;
                objCmd.Parameters.AddWithValue("@num", packet.Number ?? "");
                objCmd.Parameters.AddWithValue("@params", paramsData ?? "");
                objCmd.Parameters.AddWithValue("@url", packet.NativeUrl ?? "");
                objCmd.Parameters.AddWithValue("@event", eventData ?? "");
                objCmd.Parameters.AddWithValue("@note", packet.Note ?? "");
                objCmd.Parameters.AddWithValue("@laststatus", packet.LastStatus ?? "");
                objCmd.Parameters.AddWithValue("@lastdatestr", packet.LastDateStr ?? "");
                objCmd.Parameters.AddWithValue("@location", packet.Location ?? "");
                objCmd.ExecuteNonQuery();

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes only the tracking fields and the encoded events. Company, note, num, params and
        /// loadevent keep their stored values.
        /// </summary>
        public bool updatePacketInfo(Packet packet)
        {
            String eventData = PacketHelper.encodeData4Events(packet.EventList);

            String strSql = "UPDATE " + DATABASE_TABLE + " SET "
                   + KEY_STATUS + "='" + packet.Status + "' , "
                   + KEY_LASTSTATUS + "=@laststatus , "
                   + KEY_LASTDATESTR + "=@lastdatestr , "
                   + KEY_LASTDATE + "='" + packet.LastDate + "' , "
                   + KEY_LASTLOCATION + "=@location , "
                   + KEY_LASTUPDATE + "='" + packet.LastUpdateTime + "' , "
                   + KEY_URL + "=@url , "
                   + KEY_EVENT + "=@event"
                   + "  WHERE " + KEY_ROWID + "=" + packet.RsId;


            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(strSql);
                objCmd.Connection = conn;
                objCmd.Parameters.AddWithValue("@url", packet.NativeUrl ?? "");
                objCmd.Parameters.AddWithValue("@event", eventData ?? "");
                objCmd.Parameters.AddWithValue("@laststatus", packet.LastStatus ?? "");
                objCmd.Parameters.AddWithValue("@lastdatestr", packet.LastDateStr ?? "");
                objCmd.Parameters.AddWithValue("@location", packet.Location ?? "");
                objCmd.ExecuteNonQuery();

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sets lastupdate to the value F.currentTimeMillis() returns at call time and ignores
        /// packet.LastUpdateTime. The in-memory packet is not changed, so its LastUpdateTime
        /// differs from the stored one until the packet is read again.
        /// </summary>
        public bool updatePacketInfoLastUpdateTime(Packet packet)
        {
            String strSql = "UPDATE " + DATABASE_TABLE + " SET "
                   + KEY_LASTUPDATE + "='" + F.currentTimeMillis() + "' "
                   + "  WHERE " + KEY_ROWID + "=" + packet.RsId;


            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(strSql);
                objCmd.Connection = conn;
                objCmd.ExecuteNonQuery();

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Changes only the note of the row with this id. A null note is stored as "" to satisfy
        /// the column's not null rule.
        /// </summary>
        public bool updateNote(int rowId, String note)
        {
            String sql = "UPDATE " + DATABASE_TABLE + " SET " + KEY_NOTE + "=@note "
                   + " WHERE " + KEY_ROWID + "=" + rowId;

            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(sql);
                objCmd.Connection = conn;
                objCmd.Parameters.AddWithValue("@note", note ?? "");
                objCmd.ExecuteNonQuery();

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Removes every row whose id is not 0, which covers all rows insertData makes because
        /// autoincrement ids start at 1. With AUTOINCREMENT, SQLite keeps counting from the highest
        /// id ever used, so ids after a clear do not restart at 1.
        /// </summary>
        public bool clearData()
        {
            String sql = "DELETE FROM " + DATABASE_TABLE + " WHERE " + KEY_ROWID + " <> 0";

            try
            {
                SQLiteCommand objCmd = new SQLiteCommand(sql);
                objCmd.Connection = conn;
                objCmd.ExecuteNonQuery();
                return true;
            }
            catch
            {
                throw;
            }


        }



        /// <summary>
        /// Accepts null so that finally and catch blocks can call it when ExecuteReader threw
        /// before the reader variable was set.
        /// </summary>
        public void closeCursor(SQLiteDataReader rdr)
        {

            if (rdr != null)
            {
                rdr.Close();
            }
        }


        /// <summary>
        /// Execute SQL cammand
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(String cmdText)
        {
            // Runs on a new connection built from connString, not on the shared connection. It
            // passes no parameters and returns the count of affected rows.
            return PacketsDbAdapter.ExecuteNonQuery(connString, cmdText);
        }

        public static int ExecuteNonQuery(SQLiteTransaction trans, String cmdText, params SQLiteParameter[] parameters)
        {
            int val = 0;
            using (SQLiteCommand cmd = new SQLiteCommand())
            {
                // The command joins the caller's transaction on the transaction's own connection.
                // Committing or rolling back is left to the caller.
                PrepareCommand(cmd, trans.Connection, trans, cmdText, parameters);
                val = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
            }
            return val;

        }

        public static int ExecuteNonQuery(String connString, String cmdText, params SQLiteParameter[] parameters)
        {

            // The connection is opened by PrepareCommand and disposed when the using block ends,
            // which is after ExecuteNonQuery has returned its count.
            using (SQLiteConnection connection = new SQLiteConnection(connString))
            {
                return PacketsDbAdapter.ExecuteNonQuery(connection, cmdText, parameters);
            }

        }

        /// <summary>
        /// SQLite Command
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="cmdText"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(SQLiteConnection connection, String cmdText, params SQLiteParameter[] parameters)
        {
            // PrepareCommand opens the connection if it is closed. This overload leaves it open
            // afterwards, so closing it is the caller's job.
            int val = 0;
            using (SQLiteCommand cmd = new SQLiteCommand())
            {
                PrepareCommand(cmd, connection, null, cmdText, parameters);
                val = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
            }
            return val;
        }

        /// <summary>
        /// Execute SQL Scalar
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static Object ExecuteScalar(String cmdText)
        {
            return PacketsDbAdapter.ExecuteScalar(connString, cmdText);
        }

        /// <summary>
        /// SQLite Execute Scalar
        /// </summary>
        /// <param name="connString"></param>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static Object ExecuteScalar(String connString, String cmdText)
        {
            // This local conn hides the static field of the same name, so the query runs on its
            // own short-lived connection. ExecuteScalar returns the first column of the first row,
            // or null when there is no row.
            using (SQLiteConnection conn = new SQLiteConnection(connString))
            {
                return PacketsDbAdapter.ExecuteScalar(conn, cmdText);
            }
        }

        /// <summary>
        /// SQLite Scalar
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static Object ExecuteScalar(SQLiteConnection connection, String cmdText)
        {
            Object val;
            using (SQLiteCommand cmd = new SQLiteCommand())
            {
                // No parameters are given, so the params array is empty and PrepareCommand adds
                // none.
                PrepareCommand(cmd, connection, null, cmdText);
                val = cmd.ExecuteScalar();
            }
            return val;
        }

        /// <summary>
        /// Execute SQLite DataReader
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static SQLiteDataReader ExecuteReader(String cmdText, params SQLiteParameter[] parameters)
        {
            return PacketsDbAdapter.ExecuteReader(connString, cmdText, parameters);
        }

        /// <summary>
        /// SQLite DataReader
        /// </summary>
        /// <param name="connString"></param>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static SQLiteDataReader ExecuteReader(String connString, String cmdText, params SQLiteParameter[] parameters)
        {
            // The connection is not disposed here. CommandBehavior.CloseConnection closes it when
            // the caller closes the returned reader, so a reader that is never closed keeps its
            // connection open. If preparing or executing fails, the connection is closed before
            // the exception is rethrown.
            SQLiteConnection conn = new SQLiteConnection(connString);
            SQLiteCommand cmd = new SQLiteCommand();

            try
            {
                PrepareCommand(cmd, conn, null, cmdText, parameters);
                SQLiteDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                conn.Close();
                throw;
            }

        }


        /// <summary>
        /// SQLite prepare command
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="conn"></param>
        /// <param name="trans"></param>
        /// <param name="cmdText"></param>
        /// <param name="parameters"></param>
        private static void PrepareCommand(SQLiteCommand cmd, SQLiteConnection conn, SQLiteTransaction trans, string cmdText, params SQLiteParameter[] parameters)
        {
            // Opens the connection only when it is not already open, links the transaction only
            // when one is given, and adds parameters only when there are some. The callers clear
            // the parameters after execution, so a command that is reused does not carry them over
            // twice.
            if (conn.State != System.Data.ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if (trans != null)
                cmd.Transaction = trans;
            if (parameters != null && parameters.Length > 0)
            {
                cmd.Parameters.AddRange(parameters);
            }
        }
    }
}
