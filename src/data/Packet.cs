/*
 * Holds one tracked parcel record as plain mutable state, plus two static helpers that grow a
 * Packet array by copying. Every property is a direct get/set over its field with no checks.
 * String fields start empty, the event list and parameter array start as empty instances, and
 * status starts at Status.Filiale. The XML parsers fill these objects, and the background sync
 * compares Status and LastStatus against stored copies.
 */
using System;
using System.Collections.Generic;

namespace Mitetia.data
{
    public class Packet
    {
        /// <summary>
        /// Each key's text equals the constant's own name; these are static fields, not const, so
        /// they can be reassigned at run time.
        /// </summary>
        public static string KEY_RSID = "KEY_RSID";
        public static string KEY_NOTE = "KEY_NOTE";
        public static string KEY_NUMBER = "KEY_NUMBER";
        public static string KEY_LAST_STATUS = "KEY_LAST_STATUS";
        public static string KEY_STATUS = "KEY_STATUS";
        public static string KEY_LOCATION = "KEY_LOCATION";
        public static string KEY_COMPANY = "KEY_COMPANY";

        private int company;
        private int rsId;
        private long lastDate;
        private long lastUpdateTime;
        private bool loadEvent;
        private int index;
        /// <summary>
        /// Default for a freshly built packet; parseRawBackXML keeps this value when a backup entry
        /// has no readable status.
        /// </summary>
        private int status = Mitetia.data.Status.Filiale;
        private string note = "";
        private string lastStatus = "";
        private string nativeUrl = "";
        private string lastDateStr = "";
        private string location = "";
        /// <summary>
        /// Both collections start as empty instances, so readers can iterate without a null check
        /// unless a setter later stores null.
        /// </summary>
        private List<Event> eventList = new List<Event>();
        private string number = "";
        private string[] params_ = new string[0];

        public Packet()
        {
        }

        public string LastStatus
        {
            get { return lastStatus; }
            set { lastStatus = value; }
        }

        public List<Event> EventList
        {
            get { return eventList; }
            set { eventList = value; }
        }

        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        public string NativeUrl
        {
            get { return nativeUrl; }
            set { nativeUrl = value; }
        }

        public string LastDateStr
        {
            get { return lastDateStr; }
            set { lastDateStr = value; }
        }

        public int Company
        {
            get { return company; }
            set { company = value; }
        }

        public int RsId
        {
            get { return rsId; }
            set { rsId = value; }
        }

        public string Note
        {
            get { return note; }
            set { note = value; }
        }

        public long LastUpdateTime
        {
            get { return lastUpdateTime; }
            set { lastUpdateTime = value; }
        }

        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        public string[] Params
        {
            get { return params_; }
            set { params_ = value; }
        }

        public long LastDate
        {
            get { return lastDate; }
            set { lastDate = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        public bool LoadEvent
        {
            get { return loadEvent; }
            set { loadEvent = value; }
        }

        /// <summary>
        /// Wraps one element in a one-slot array and delegates; a null element returns the input
        /// array as is. Example: a two-item array plus p yields a new three-item array with p at
        /// index 2.
        /// </summary>
        public static Packet[] appendArray(Packet[] oldarray, Packet newelement)
        {
            try
            {
                if (newelement == null)
                {
                    return oldarray;
                }
                Packet[] newarray = new Packet[] { newelement };
                return appendArray(oldarray, newarray);
            }
            catch
            {
                return oldarray;
            }
        }

        /// <summary>
        /// Builds a fresh array of both lengths and copies the old items first, then the new ones,
        /// leaving the inputs untouched. When either input is null, newarray is empty, or copying
        /// throws, the same oldarray reference comes back, so callers cannot assume they get a new
        /// array.
        /// </summary>
        public static Packet[] appendArray(Packet[] oldarray, Packet[] newarray)
        {
            Packet[] result = oldarray;
            try
            {
                if (newarray == null || oldarray == null)
                {
                    return oldarray;
                }
                int oldLength = oldarray.Length;
                int newLength = newarray.Length;
                if (newLength == 0)
                {
                    return oldarray;
                }
                result = new Packet[oldLength + newLength];
                Array.Copy(oldarray, 0, result, 0, oldLength);
                Array.Copy(newarray, 0, result, oldLength, newLength);
            }
            catch
            {
                return oldarray;
            }
            return result;
        }
    }
}
