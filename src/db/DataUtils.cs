/*
 * Escapes text for single-quoted SQL literals by doubling each single quote, so it's becomes
 * it''s; keyword must not be null.
 */
namespace Mitetia.db
{
    using System;

    class DataUtils
    {
        //处理sql关键字
        public static string formatDataForSQL(string keyword)
        {
            //将‘变成‘’
            if (keyword.IndexOf("'") >= 0)
            {
                return keyword.Replace("'", "''");
            }
            else
            {
                return keyword;
            }
        }
    }
}
