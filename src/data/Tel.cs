/*
 * Holds one phone entry (id, number, company, label, index) and grows Tel arrays by copying. The
 * append helpers never change the arrays passed in. They return either the original array or a new
 * one with the extra items after the old ones, and they fall back to the original on null input or
 * any exception.
 */
namespace Mitetia.data
{
    using System;

    public class Tel
    {
        /// <summary>
        /// Sort order codes 0 to 3, with their meaning given in the trailing comments.
        /// </summary>
        public static int SORT_IDASC = 0x0;//以远程Id正序
        public static int SORT_IDDESC = 0x1;//以远程Id倒序
        public static int SORT_COMPANYASC = 0x2;//以公司正序
        public static int SORT_COMPANYDESC = 0x3;//以公司倒序
        private int id;

        /// <summary>
        /// Strings start empty rather than null, and the numeric fields start at 0.
        /// </summary>
        private string telNumber = "";
        private int company;
        private string label = "";
        private int index = 0;


        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string TelNumber
        {
            get { return telNumber; }
            set { telNumber = value; }
        }

        public int Company
        {
            get { return company; }
            set { company = value; }
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }


        
       public static Tel[] appendArray(Tel[] oldarray, Tel newelement)
        {
            try
            {
                // A null element leaves the array unchanged; otherwise it is wrapped in a
                // one-element array and passed to the other overload.
                if (newelement == null)
                {
                    return oldarray;
                }
                else {
                    Tel[] newarray = {newelement};
                    return appendArray(oldarray, newarray);
                }
            }
            catch
            {
                return oldarray;
            }
        }

        public static Tel[] appendArray(Tel[] oldarray, Tel[] newarray)
        {
            Tel[] returnArray = oldarray;
            try
            {
                // A null old array yields null even when there are new items, so callers must
                // start from an empty array, not null.
                if (newarray == null || oldarray == null)
                {
                    return oldarray;
                }

                int alength = oldarray.Length;

                int blength = newarray.Length;

                // An empty new array returns the same old array reference rather than a copy.
                if (blength == 0)
                {
                    return oldarray;
                }
                // For example, an old array of 2 and a new array of 1 give a 3-element array with
                // the new item at index 2.
                returnArray = new Tel[alength + blength];
                Array.Copy(oldarray, 0, returnArray, 0, alength);
                Array.Copy(newarray, 0, returnArray, alength, blength);
            }
            catch
            {
                return oldarray;
            }
            oldarray = null;
            newarray = null;
            return returnArray;
        }
        
    }
}
