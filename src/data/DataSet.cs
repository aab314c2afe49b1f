using Mitetia.ui;

namespace Mitetia.data
{
    /// <summary>
    /// Code starts as PacketList.CODE_NONE, Content as null and SynPointer as 0 until assigned.
    /// </summary>
    class DataSet
    {
        private int code = PacketList.CODE_NONE;
        private string content;
        private int synPointer;

        public DataSet() {
        }

        public int Code {
            get { return code; }
            set { code = value; }
        }

        public string Content {
            get { return content; }
            set { content = value; }
        }

        public int SynPointer {
            get { return synPointer; }
            set { synPointer = value; }
        }
    }
}
