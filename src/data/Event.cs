namespace Mitetia.data
{
    /// <summary>
    /// One tracking event of a parcel: its date text, location and description.
    /// </summary>
    public class Event
    {
        private string datestr = "";
        private string location = "";
        private string desc = "";

        public string Datestr
        {
            get { return datestr; }
            set { datestr = value; }
        }

        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        public string Desc
        {
            get { return desc; }
            set { desc = value; }
        }
    }
}
