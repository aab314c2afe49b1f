/*
 * Holds the request keys, header names and service addresses for the tracking service, and builds
 * request parameters from them. getParams produces a flat array of alternating keys and values,
 * grown one pair at a time through append. postData then joins that array into a form body,
 * dropping each pair whose key contains "internal". getURL instead builds a query string directly
 * and URL-encodes only the extra parameters.
 */
using System;
using System.Text;

namespace Mitetia.utils
{
    class QueryHelper
    {

        /// <summary>
        /// 传递参数的Key
        /// </summary>
        public static string KEY_PARAMS = "KEY_PARAMS";

        /// <summary>
        /// HTTP访问时API Key的Header对应的标记
        /// </summary>
        public static string HEADER_KEY_API = "apikey";

        /// <summary>
        /// HTTP访问时User-Agent的Header对应的标记
        /// </summary>
        public static string HEADER_KEY_USERAGENT = "User-Agent";

        /// <summary>
        /// 运单查询所需APIKEY
        /// </summary>
        public static string APIKEY = "YOUR_API_KEY";

        /// <summary>
        /// 运单查询所需User-Agent
        /// </summary>
        public static string USERAGENT = "windows_mobile_client";

        /// <summary>
        /// 内部参数
        /// </summary>
        public static string PARAM_INTERNAL = "internal";

        /// <summary>
        /// 批量查询的标记位
        /// </summary>
        public static string PARAM_INTERNAL_FLAG = "internalflag";

        /// <summary>
        /// 未查询完的标记位
        /// </summary>
        public static string PARAM_INTERNAL_CONTINUE = "internalcontinue";

        /// <summary>
        /// 标记在batchsync时的查询到下一个运单的指针位置
        /// </summary>
        public static string PARAM_INTERNAL_SYNPOINTER = "internalsynpointer";

        /// <summary>
        /// 地区参数Key
        /// </summary>
        public static string PARAM_AREA = "a";
               
        /// <summary>
        /// 物流公司参数Key
        /// </summary>
        public static string PARAM_COMPANY = "c";

        /// <summary>
        /// 请求ID参数Key
        /// </summary>
        public static string PARAM_RSID = "rsid";

        /// <summary>
        /// 一并获取事件参数Key
        /// </summary>
        public static string PARAM_LOADEVENT = "le";

        /// <summary>
        /// 运单号参数Key
        /// </summary>
        public static string PARAM_ID = "id";

        /// <summary>
        /// 其他查询参数
        /// </summary>
        public static string PARAM_PARAM = "p";
        
        /// <summary>
        /// 返回数据格式
        /// </summary>
        public static string PARAM_FORMAT = "of";        

        /// <summary>
        /// 返回图片格式
        /// </summary>
        public static string PARAM_IMAGEFORMAT = "if";        

        /// <summary>
        /// 沟通数据使用的用户名，备份数据时需要
        /// </summary>
        public static string PARAM_USER = "u";

        /// <summary>
        /// 沟通数据使用的密码，备份数据时需要
        /// </summary>
        public static string PARAM_PWD = "p";

        /// <summary>
        /// 沟通数据时首先验证用户名与密码的格式
        /// </summary>
        public static string PARAM_ISUID = "ud";

        /// <summary>
        /// 沟通数据时输入的用户名
        /// </summary>
        public static string PARAM_NAME = "n";

        /// <summary>
        /// 备份沟通数据时上传的数据
        /// </summary>
        public static string PARAM_DATA = "d";

        /// <summary>
        /// 查询参数
        /// </summary>
        public static string PARAM_QUERY = "q";

        /// <summary>
        /// 返回的数据格式，以前没有这个字段。
        /// </summary>
        public static string PARAM_OUTPUTFORMAT = "of";

        /// <summary>
        /// 数据查询地址
        /// </summary>
        public static string URL = "http://www.tracker.example/dallavex/gs?";

        /// <summary>
        /// 验证用户名和密码的地址
        /// </summary>
        public static string URL_VALIDATE = "http://www.tracker.example/dallavex/gv?";

        /// <summary>
        /// 用户备份地址
        /// </summary>
        public static string URL_BACKUP = "http://www.tracker.example/dallavex/bu?";

        /// <summary>
        /// 检查更新
        /// </summary>
        public static string URL_CHECKUPDATE = "http://www.tracker.example/modms/checkcv/8";

        /// <summary>
        /// 在线注册的地址
        /// </summary>
        public static string URL_REG = "http://www.tracker.example/modms/reg/8/";

        /// <summary>
        /// 下载客户端的地址
        /// </summary>
        public static string sys_downloadlink_fenvovex = "http://www.tracker.example/modms/dl/8/uidfrommobilephone/Dallavex_UR";

        /// <summary>
        /// 下载BarCode条码扫描的地址
        /// </summary>
        public static string sys_downloadlink_barcode = "http://www.tracker.example/modms/dl/8/uidfrommobilephone/BarcodeScanner";

        /// <summary>
        /// 通过指定的参数组装查询URL
        /// 已作废：当查询内容中有'#'这样的愣号、'&'、'%'等保留字符时会出问题。建议使用getParams方法。
        /// </summary>
        /// <param name="area">地区</param>
        /// <param name="companyid">公司</param>
        /// <param name="number">运单号</param>
        /// <param name="params_">其他查询参数</param>
        /// <returns>最终查询物流的完整URL</returns>
        public static string getURL(int area, int companyid, string number, string[] params_, long rsid, bool loadevent)
        {
            // Keys and values are concatenated as given, so area, company, rsid and number go in
            // unencoded. For example, area 1, company 2, rsid 5, loadevent true, number "X" and
            // one extra value give "a=1&c=2&rsid=5&le=1&id=X&p0=" followed by the encoded value.
            StringBuilder builder = new StringBuilder();
            builder.Append(PARAM_AREA + "=" + area + "&");
            builder.Append(PARAM_COMPANY + "=" + companyid + "&");
            builder.Append(PARAM_RSID + "=" + rsid + "&");
            // The le pair appears only when loadevent is true, and it carries its own trailing
            // ampersand so that id follows directly.
            builder.Append(loadevent ? PARAM_LOADEVENT + "=" + "1" + "&" : "");
            builder.Append(PARAM_ID + "=" + number);
            StringBuilder suffix = new StringBuilder();
            if (params_ != null)
            {
                // Extra values are keyed by position as p0, p1 and so on, built from PARAM_PARAM
                // plus the index.
                for (int i = 0, n = params_.Length; i < n; i++)
                {
                    string value = params_[i];
                    try
                    {
                        // The encoded value is kept here, so the caller's array stays as it was.
                        // If encoding throws, the message is logged and the raw value stays.
                        value = URLEncoder.UrlEncode(params_[i]);
                    }
                    catch (Exception ee)
                    {
                        Console.WriteLine(ee.Message);
                    }
                    // The last extra has no trailing ampersand; the separator before the first
                    // extra is added below, once suffix is known to be non-empty.
                    if (i == n - 1)
                    {
                        suffix.Append(PARAM_PARAM + i + "=" + value);
                    }
                    else
                    {
                        suffix.Append(PARAM_PARAM + i + "=" + value + "&");
                    }
                }
            }
            // With null or empty params_ nothing is appended, so the string ends at the id pair.
            if(suffix.ToString().Length>0)
            {
                builder.Append("&"+suffix.ToString());
            }
            return builder.ToString();
        }

        /// <summary>
        /// 将一个字符串加入字符串数组中
        /// </summary>
        /// <param name="oldarray">以前的字符串数组</param>
        /// <param name="newelement">最近增加的字符串</param>
        /// <returns>合并后的字符串数组</returns>
        public static string[] append(string[] oldarray, string newelement)
        {
            try
            {
                // A null element is ignored and the original array is returned unchanged.
                if (newelement == null)
                {
                    return oldarray;
                }
                string[] newarray = new string[] { newelement };
                // The element is wrapped in a one-item array and passed to the array-merging
                // overload.
                return append(oldarray, newarray);
            }
            catch
            {
                return oldarray;
            }
        }

        /// <summary>
        /// 将两个字符串数组合并在一起
        /// </summary>
        /// <param name="oldarray">字符串前部数组数据</param>
        /// <param name="newarray">字符串后部数组数据</param>
        /// <returns>合并后的字符串数组</returns>
        public static string[] append(string[] oldarray, string[] newarray)
        {
            // Starting from oldarray means every early exit and the catch hand back the first
            // array unchanged.
            string[] resultarray = oldarray;
            try
            {
                // If either input is null, oldarray is returned as it is, which may itself be
                // null.
                if (newarray == null || oldarray == null)
                {
                    return oldarray;
                }
                int length_old = oldarray.Length;
                int length_new = newarray.Length;
                // An empty newarray returns the same oldarray instance; otherwise a new array is
                // allocated, so callers must use the return value.
                if (length_new == 0)
                {
                    return oldarray;
                }
                // For example, old {"a","1"} and new {"c","2"} give {"a","1","c","2"}.
                resultarray = new string[length_old + length_new];
                Array.Copy(oldarray, 0, resultarray, 0, length_old);
                Array.Copy(newarray, 0, resultarray, length_old, length_new);
            }
            catch
            {
                return oldarray;
            }
            // These assignments clear only the local parameter variables; the caller's references
            // are unaffected.
            oldarray = null;
            newarray = null;
            return resultarray;
        }

        /// <summary>
        /// 使用指定的参数生成最终连接字符串
        /// </summary>
        /// <param name="area">地区</param>
        /// <param name="companyid">物流公司</param>
        /// <param name="number">物流单号</param>
        /// <param name="params_">附加的参数信息（目的地、密码、电子邮件、标签、备注等）</param>
        /// <param name="rsid">HTTP请求指令</param>
        /// <param name="loadevent">是否一并获取事件</param>
        /// <returns>最终查询物流的完整URL</returns>
        public static string[] getParams(int area, int companyid, string number, string[] params_, long rsid, bool loadevent, bool isContinue,int synPointer)
        {
            // Pairs are built in a fixed order: continue flag, sync pointer, format, area,
            // company, rsid, optional le, id, then the extras p0, p1 and so on. Each key sits at
            // an even index and its value at the next odd index, which postData relies on.
            string[] realParams = new string[0];            
            // The two internal pairs come first; postData drops them because their keys contain
            // "internal".
            realParams = append(realParams, new string[] { QueryHelper.PARAM_INTERNAL_CONTINUE, isContinue?"1":"0"});
            realParams = append(realParams, new string[] { QueryHelper.PARAM_INTERNAL_SYNPOINTER, synPointer+"" });
            realParams = append(realParams, new string[] { QueryHelper.PARAM_FORMAT, "6" });
            realParams = append(realParams, new string[] { QueryHelper.PARAM_AREA, area+"" });
            realParams = append(realParams, new string[] { QueryHelper.PARAM_COMPANY, companyid+"" });
            realParams = append(realParams, new string[] { QueryHelper.PARAM_RSID, rsid+"" });
            if (loadevent)
            {
                // The le pair is added only for loadevent, with the value "1".
                realParams = append(realParams, new string[] { QueryHelper.PARAM_LOADEVENT, 1+"" });
            }
            // The number is stored unencoded, unlike the extras below.
            realParams = append(realParams, new string[] { QueryHelper.PARAM_ID, number });
            if (params_ != null)
            {
                for (int i = 0, n = params_.Length; i < n; i++)
                {
                    string value = params_[i];
                    try
                    {
                        // The caller's array is left as it was here as well. If encoding fails,
                        // the raw value is kept.
                        value = URLEncoder.UrlEncode(params_[i]);
                    }
                    catch (Exception ee)
                    {
                        Console.WriteLine(ee.Message);
                    }
                    // For example, params_ {"x","y"} adds p0 and p1 pairs after id, each value
                    // URL-encoded when encoding succeeds.
                    realParams = append(realParams, new string[] { QueryHelper.PARAM_PARAM + i, value });
                }
            }
            return realParams;
        }

        /// <summary>
        /// 使用指定的参数生成物流公司图片的下载连接字符串
        /// </summary>
        /// <param name="companyid">物流公司</param>
        /// <returns>最终查询物流公司图片的完整URL</returns>
        public static string[] getParams(int companyid)
        {
            // An image request has three pairs: company, format "6" and image format "1". Company
            // 7, for example, gives {"c","7","of","6","if","1"}.
            string[] realParams = new string[0];
            realParams = append(realParams, new string[] { QueryHelper.PARAM_COMPANY, companyid + "" });
            realParams = append(realParams, new string[] { QueryHelper.PARAM_FORMAT, "6" });
            realParams = append(realParams, new string[] { QueryHelper.PARAM_IMAGEFORMAT, "1" });
            return realParams;
        }

        /// <summary>
        /// 将请求参数变成POST登陆格式
        /// </summary>
        /// <param name="params_">请求参数列表</param>
        /// <returns>POST数据的文本形式</returns>
        public static string postData(string[] params_)
        {
            // The loop walks the array two entries at a time, so a trailing odd entry is ignored,
            // and each pair becomes key=value with no further encoding.
            StringBuilder builder = new StringBuilder();
            for (int i = 0, n = params_.Length / 2; i < n; i++)
            {
                // This is a substring test, so it drops internal, internalflag, internalcontinue
                // and internalsynpointer keys alike.
                if (params_[i * 2].IndexOf(PARAM_INTERNAL) >= 0)
                    continue;
                // Ampersands are placed by pair position. With the getParams layout the skipped
                // pairs come first and the last pair is id or an extra, so
                // {"internalcontinue","0","a","1","id","X"} gives "a=1&id=X".
                if (i != n - 1)
                {
                    builder.Append(params_[i * 2] + "=" + params_[i * 2 + 1] + "&");
                }
                else
                {
                    builder.Append(params_[i * 2] + "=" + params_[i * 2 + 1]);
                }
            }
            return builder.ToString();
        }
        
    }
}
