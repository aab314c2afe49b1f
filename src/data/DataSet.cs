using Mitetia.ui;

namespace Mitetia.data
{
    /// <summary>
    /// Code starts as PacketList.CODE_NONE, Conent as null and SynPointer as 0 until assigned.
    /// </summary>
    class DataSet
    {
        private int code = PacketList.CODE_NONE;
        private string conent;
        private int synPointer;

        public DataSet() {
        }

        public int Code {
            get { return code; }
            set { code = value; }
        }

        public string Conent {
            get { return conent; }
            set { conent = value; }
        }

        public int SynPointer {
            get { return synPointer; }
            set { synPointer = value; }
        }
    }
}
