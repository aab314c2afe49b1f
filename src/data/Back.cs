namespace Mitetia.data
{
    /// <summary>
    /// A backup reply of the service: result code, time of the stored backup, its name and the
    /// raw data.
    /// </summary>
    public class Back
    {
        private int code;
        private long modified;
        private string name = "";
        private string rawdata = "";

        public int Code
        {
            get { return code; }
            set { code = value; }
        }

        public long Modified
        {
            get { return modified; }
            set { modified = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Rawdata
        {
            get { return rawdata; }
            set { rawdata = value; }
        }
    }
}
