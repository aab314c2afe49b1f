/*
 * Holds the parts of a decoded reply: an array of Packet, a Validation and a Back, plus a static
 * helper that copies selected fields from one packet into another.
 */
using Mitetia.utils;
using Mitetia.data;

namespace Mitetia.data
{
    class Packets
    {
        /// <summary>
        /// Starts as an empty array, so Packets_ returns a zero-length array rather than null until
        /// it is set.
        /// </summary>
        private Packet[] packets = new Packet[0];

        private Validation validation;

        private Back back;

        public Packet[] Packets_
        {
            get { return packets; }
            set { packets = value; }
        }

        public Validation Validation
        {
            get { return validation; }
            set { validation = value; }
        }

        public Back Back
        {
            get { return back; }
            set { back = value; }
        }

        /// <summary>
        /// Writes six fields of org into last and returns last itself, not a new Packet; any other
        /// fields keep last's values.
        /// </summary>
        public static Packet copy(Packet org, Packet last)
        {
            last.RsId = org.RsId;
            last.Company = org.Company;
            last.LoadEvent = org.LoadEvent;
            last.Note = org.Note;
            last.Number = org.Number;
            last.Params = org.Params;

            return last;
        }
    }
}
