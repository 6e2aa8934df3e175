/*
 * Helpers for ASP.NET pages: they build query-string fragments and HTML pager markup, cut text to
 * a byte budget, rewrite input text, read single values from a SQL Server database and classify
 * the request's user agent. The three pager methods work the same way up front. They replace a
 * non-positive pageSize with 5, compute a page count of at least 1, and emit nothing unless there
 * are two or more pages. Methods that read HttpContext.Current need a live request. Each database
 * method opens its own connection from a connection string read once from configuration.
 */
using System;
using System.Linq;
using System.Text;
using System.Configuration;
using System.Web;

namespace Common
{
    /// <summary>
    /// Instance class with no fields; its one method depends only on the current request.
    /// </summary>
    public class SeForCommon
    {

        /// <summary>
        /// 遍历GET提交的URL参数
        /// </summary>
        /// <returns></returns>
        public string ShowUrlExhid()
        {
            string s = "";

            // The Request indexer looks through the query string, form, cookies and server
            // variables, so a Ct value from any of them is picked up; it throws if there is no
            // current HttpContext.
            String ct = HttpContext.Current.Request["Ct"];
            if (!string.IsNullOrEmpty(ct))
            {
                // The value is URL-encoded and prefixed with "&" so the result can be appended to
                // an existing query string, e.g. Ct "a b" gives "&Ct=a+b"; an absent or empty Ct
                // gives "".
                s += "&Ct=" + HttpUtility.UrlEncode(ct);
            }
            return s;
        }



    }

    /// <summary>
    /// Stateless static helpers, apart from the connection string field read from configuration.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// 超出规定字符截取
        /// </summary>
        /// <param name="strInput"></param>
        /// <param name="intLen"></param>
        /// <returns></returns>
        public static string GetLength(string strInput, int intLen)
        {
            // Turns the requested length into a byte budget of twice the value minus six, e.g.
            // intLen 10 gives 14; intLen 3 or less gives zero or a negative budget, so any
            // non-empty input becomes just "...".
            intLen = intLen * 2 - 6;
            // Trim throws on null input; trimming first means surrounding spaces are not counted
            // or kept.
            strInput = strInput.Trim();
            // Bytes are counted with Encoding.Default, so how many bytes one character uses
            // depends on that encoding.
            byte[] byt = Encoding.Default.GetBytes(strInput);
            if (byt.Length > intLen)
            {
                string result = "";
                for (int i = 0; i < strInput.Length; i++)
                {
                    byte[] b = Encoding.Default.GetBytes(result);
                    // The size is checked before each append, so the last character added may push
                    // the result past the budget. Example: intLen 5 gives budget 4, and "abcdefg"
                    // yields "abcd" and then "...".
                    if (b.Length >= intLen)
                    {
                        break;
                    }
                    result += strInput.Substring(i, 1);
                }
                return result + "...";
            }
            else
            {
                // Text within the budget comes back trimmed and without an ellipsis.
                return strInput;
            }
        }

        /// <summary>
        /// 函数功能：得到一个通用的分页导航条
        /// 参数：string url链接地址，
        /// int pageSize页面大小，
        /// int currentPage当前页面，
        /// int totalCount记录总数
        /// string listId列表ID， string listChiId子栏目ID,string showId详细页ID
        /// </summary>
        public static string ShowPageNavigate(string url, int pageSize, int currentPage, int totalCount, string listId, string listChiId, string showId)
        {
            // A listId whose first two comma-separated parts are equal collapses to the first
            // part, e.g. "5,5" becomes "5"; "5,6" stays as is.
            if (listId != null && listId.Contains(','))
            {
                string[] tmpArr = listId.Split(',');
                if (tmpArr.Length > 1 && tmpArr[0] == tmpArr[1])
                {
                    listId = tmpArr[0];
                }
            }
            string urlStr = url;
            // A non-positive page size falls back to 5, so the division below never divides by
            // zero.
            pageSize = (pageSize <= 0) ? 5 : pageSize;
            // Ceiling division with a floor of 1. For example, 23 records at 10 per page give
            // (23+9)/10 = 3 pages, and 0 records give 1 page, which produces empty markup below.
            int pageCount = Math.Max((totalCount + pageSize - 1) / pageSize, 1);

            StringBuilder tmp = new StringBuilder();
            // With a single page, no navigation is emitted and an empty string is returned.
            if (pageCount > 1)
            {
                if (currentPage != 1)
                {
                    // If showId equals "?Ct=dyh", it goes after ".html" as a query string;
                    // otherwise it becomes part of the file name before ".html". E.g. url
                    // "/list/", pageSize 10, listId "5" and showId "_x" give
                    // "/list/1_10_5_x.html", while the mobile form gives
                    // "/list/1_10_5.html?Ct=dyh".
                    if (showId == "?Ct=dyh")//手机URL跳转
                    {
                        tmp.AppendFormat(@"<li><a class='pageLink' href='{0}1_{1}_{2}.html{4}'><<</a></li> ", urlStr, pageSize, listId, listChiId, showId);
                    }
                    else
                    {
                        tmp.AppendFormat(@"<li><a class='pageLink' href='{0}1_{1}_{2}{4}.html'><<</a></li> ", urlStr, pageSize, listId, listChiId, showId);
                    }
                }
                else
                {
                    // On the first page the "<<" item is still written but points to
                    // javascript:void(0), so the bar keeps the same number of items.
                    tmp.AppendFormat(@"<li><a class='pageLink' href='javascript:void(0)'><<</a></li> ");
                }
                if (currentPage > 1)
                {

                    if (showId == "?Ct=dyh")//手机URL跳转
                    {
                        tmp.AppendFormat(@"<li><a class='pageLink' href='{0}{1}_{2}_{3}.html{5}'><</a></li> ", urlStr, currentPage - 1, pageSize, listId, listChiId, showId);
                    }
                    else
                    {
                        tmp.AppendFormat(@"<li><a class='pageLink' href='{0}{1}_{2}_{3}{5}.html'><</a></li> ", urlStr, currentPage - 1, pageSize, listId, listChiId, showId);
                    }
                }
                else
                {
                    tmp.AppendFormat(@"<li><a class='pageLink' href='javascript:void(0)'><</a></li> ");
                }
                tmp.Append(" ");


                // k is the position of the current page in a nine-slot window: i from 0 to 8 maps
                // to pages currentPage-4 through currentPage+4.
                int k = 4;
                for (int i = 0; i <= 8; i++)
                {
                    // Slots outside 1..pageCount are skipped, so fewer numbers appear near either
                    // end; e.g. currentPage 2 of 3 pages shows 1, 2 and 3.
                    if (currentPage + i - k >= 1 && currentPage + i - k <= pageCount)
                    {
                        // The middle slot is the current page; it gets the 'cpb' class with inline
                        // highlight styling and still links to itself.
                        if (k == i)
                        {
                            if (showId == "?Ct=dyh")
                            {
                                tmp.AppendFormat(@"<li><a class='cpb' style='color:#fff; font-size:12px; font-weight:bold; background:#999' href='{0}{1}_{2}_{4}.html{6}'>{3}</a></li> ", urlStr, currentPage, pageSize, currentPage, listId, listChiId, showId);
                            }
                            else
                            {
                                tmp.AppendFormat(@"<li><a class='cpb' style='color:#fff; font-size:12px; font-weight:bold; background:#999' href='{0}{1}_{2}_{4}{6}.html'>{3}</a></li> ", urlStr, currentPage, pageSize, currentPage, listId, listChiId, showId);
                            }
                        }
                        else
                        {
                            if (showId == "?Ct=dyh")
                            {
                                tmp.AppendFormat(@"<li><a class='pageLink' href='{0}{1}_{2}_{4}.html{6}'>{3}</a></li> ", urlStr, currentPage + i - k, pageSize, currentPage + i - k, listId, listChiId, showId);
                            }
                            else
                            {
                                tmp.AppendFormat(@"<li><a class='pageLink' href='{0}{1}_{2}_{4}{6}.html'>{3}</a></li> ", urlStr, currentPage + i - k, pageSize, currentPage + i - k, listId, listChiId, showId);
                            }
                        }
                    }
                    // A space is appended for every slot, including skipped ones.
                    tmp.Append(" ");
                }

                // The next and last links mirror the previous and first ones: real links when not
                // on the last page, void links otherwise.
                if (currentPage < pageCount)
                {
                    if (showId == "?Ct=dyh")//手机URL跳转
                    {
                        tmp.AppendFormat(@"<li><a class='pageLink' href='{0}{1}_{2}_{3}.html{5}'>></a></li> ", urlStr, currentPage + 1, pageSize, listId, listChiId, showId);
                    }
                    else
                    {
                        tmp.AppendFormat(@"<li><a class='pageLink' href='{0}{1}_{2}_{3}{5}.html'>></a></li> ", urlStr, currentPage + 1, pageSize, listId, listChiId, showId);
                    }
                }
                else
                {
                    tmp.AppendFormat(@"<li><a class='pageLink' href='javascript:void(0)'>></a></li> ");
                }
                tmp.Append(" ");
                if (currentPage != pageCount)
                {
                    if (showId == "?Ct=dyh")//手机URL跳转
                    {
                        tmp.AppendFormat(@"<li><a class='pageLink' href='{0}{1}_{2}_{3}.html{5}'>>></a></li> ", urlStr, pageCount, pageSize, listId, listChiId, showId);
                    }
                    else
                    {
                        tmp.AppendFormat(@"<li><a class='pageLink' href='{0}{1}_{2}_{3}{5}.html'>>></a></li> ", urlStr, pageCount, pageSize, listId, listChiId, showId);
                    }
                }
                else
                {
                    tmp.AppendFormat(@"<li><a class='pageLink' href='javascript:void(0)'>>></a></li> ");
                }
                tmp.Append(" ");

            }
            return tmp.ToString();
        }


        /// <summary>
        /// 函数功能：得到一个论坛用的分页导航条
        /// 参数：int pageSize页面大小，
        /// int currentPage当前页面，
        /// int totalCount记录总数
        /// string listId列表ID， id详细页
        /// string showId详细页更多参数
        /// </summary>
        public static string ForumShowPageNavigate(int pageSize, int currentPage, int totalCount, string listId, string id, string showId)
        {
            // With an empty prefix every href starts with "?", so links resolve against the
            // current page's path and only the query string changes.
            string urlStr = "";//还原SEO

            // Same page-size fallback and page-count rule as ShowPageNavigate.
            pageSize = (pageSize <= 0) ? 5 : pageSize;
            int pageCount = Math.Max((totalCount + pageSize - 1) / pageSize, 1);

            StringBuilder tmp = new StringBuilder();
            if (pageCount > 1)
            {
                if (currentPage != 1)
                {
                    // showId is appended raw after id, so any extra parameters in it need their
                    // own leading "&"; none of the values are URL-encoded.
                    tmp.AppendFormat(@"<li><a class='pageLink' href='{0}?pageIndex=1&pageSize={1}&listId={2}&id={3}{4}'><<</a></li> ", urlStr, pageSize, listId, id, showId);
                }
                else
                {
                    tmp.AppendFormat(@"<li><a class='pageLink' href='javascript:void(0)'><<</a></li> ");
                }
                if (currentPage > 1)
                {
                    tmp.AppendFormat(@"<li><a class='pageLink' href='{0}?pageIndex={1}&pageSize={2}&listId={3}&id={4}{5}'><</a></li> ", urlStr, currentPage - 1, pageSize, listId, id, showId);
                }
                else
                {
                    tmp.AppendFormat(@"<li><a class='pageLink' href='javascript:void(0)'><</a></li> ");
                }
                tmp.Append(" ");

                int k = 4;
                // Same nine-slot window centred on the current page, with the middle slot
                // highlighted.
                for (int i = 0; i <= 8; i++)
                {
                    if (currentPage + i - k >= 1 && currentPage + i - k <= pageCount)
                    {
                        if (k == i)
                        {
                            tmp.AppendFormat(@"<li><a class='cpb' style='color:#fff; font-size:12px; font-weight:bold; background:#999' href='{0}?pageIndex={1}&pageSize={2}&listId={4}&id={5}{6}'>{3}</a></li> ", urlStr, currentPage, pageSize, currentPage, listId, id, showId);
                        }
                        else
                        {
                            tmp.AppendFormat(@"<li><a class='pageLink' href='{0}?pageIndex={1}&pageSize={2}&listId={4}&id={5}{6}'>{3}</a></li> ", urlStr, currentPage + i - k, pageSize, currentPage + i - k, listId, id, showId);
                        }
                    }
                    tmp.Append(" ");
                }

                if (currentPage < pageCount)
                {
                    tmp.AppendFormat(@"<li><a class='pageLink' href='{0}?pageIndex={1}&pageSize={2}&listId={3}&id={4}{5}'>></a></li> ", urlStr, currentPage + 1, pageSize, listId, id, showId);
                }
                else
                {
                    tmp.AppendFormat(@"<li><a class='pageLink' href='javascript:void(0)'>></a></li> ");
                }
                tmp.Append(" ");
                if (currentPage != pageCount)
                {
                    tmp.AppendFormat(@"<li><a class='pageLink' href='{0}?pageIndex={1}&pageSize={2}&listId={3}&id={4}{5}'>>></a></li> ", urlStr, pageCount, pageSize, listId, id, showId);
                }
                else
                {
                    tmp.AppendFormat(@"<li><a class='pageLink' href='javascript:void(0)'>>></a></li> ");
                }
                tmp.Append(" ");
            }
            return tmp.ToString();
        }


        /// <summary>
        /// Minimal pager with only previous and next anchors and no list items; unlike the other
        /// pagers, links that do not apply are left out rather than written as void links.
        /// </summary>
        public static string ShowPageNavigate2(int pageSize, int currentPage, int totalCount, string listId, string listChiId)
        {
            string urlStr = "";//还原SEO

            pageSize = (pageSize <= 0) ? 5 : pageSize;
            int pageCount = Math.Max((totalCount + pageSize - 1) / pageSize, 1);

            StringBuilder tmp = new StringBuilder();
            if (pageCount > 1)
            {
                // On page 1 no "<" anchor is written, only the separating space.
                if (currentPage > 1)
                {
                    tmp.AppendFormat(@"<a class='pageLink' href='{0}?pageIndex={1}&pageSize={2}&listId={3}&listChiId={4}'><</a> ", urlStr, currentPage - 1, pageSize, listId, listChiId);
                }
                tmp.Append(" ");

                // On the last page no ">" anchor is written, only the separating space.
                if (currentPage < pageCount)
                {
                    tmp.AppendFormat(@"<a class='pageLink' href='{0}?pageIndex={1}&pageSize={2}&listId={3}&listChiId={4}'>></a> ", urlStr, currentPage + 1, pageSize, listId, listChiId);
                }
                tmp.Append(" ");
            }
            return tmp.ToString();
        }

        /// <summary>
        /// Lowercases the text, then blanks or deletes a fixed set of substrings: quotes, "=", ";",
        /// comment markers, "script" and several SQL keywords, some of them only when a space comes
        /// before them. Null or empty input is returned unchanged.
        /// </summary>
        public static string PreventSql(string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                // Lowercasing first lets the lowercase patterns below match any casing; the
                // returned text stays lowercase.
                str = str.ToLower();
                str = str.Replace("'", " ");
                str = str.Replace("delete", " ");
                str = str.Replace("update", " ");
                // Replacements run in order on the updated string, some with " " and some with "",
                // so words can merge or gain extra spaces; e.g. "a and b" becomes "a b".
                str = str.Replace(" or", " ");
                str = str.Replace(" and", "");
                str = str.Replace(" drop", "");
                str = str.Replace(" exec", " ");
                str = str.Replace(" execute ", "");
                str = str.Replace(" create", "");
                str = str.Replace(" insert", " ");
                str = str.Replace(" grant", " ");
                str = str.Replace("=", " ");
                str = str.Replace("--", " ");
                str = str.Replace("/*", " ");
                str = str.Replace("*/", "");
                str = str.Replace(";", " ");
                str = str.Replace("script", "");



            }
            return str;
        }
        
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        private static string connstr = ConfigurationManager.ConnectionStrings["CCEF"].ConnectionString;


        public static string GetCrmExhidByExhid(string exhid)
        {
            // exhid is bound as the @exhid parameter, and a null value is sent as DBNull.
            string sql = "select crmexhid from ef_exh where exhid=@exhid";
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connstr))
                {
                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, conn);
                    cmd.Parameters.AddWithValue("@exhid", (object)exhid ?? DBNull.Value);
                    conn.Open();
                    // ExecuteScalar returns null when no row matches, and calling ToString on null
                    // throws, which the catch turns into "". A NULL column comes back as DBNull,
                    // whose ToString is also "".
                    return cmd.ExecuteScalar().ToString();
                }
            }
            catch (System.Exception)
            {
                // Every failure, including connection errors and missing rows, yields an empty
                // string, so callers cannot tell an error from an empty value.
                return "";
            }
        }


        /// <summary>
        /// Runs the given SQL text unchanged on a new connection and returns the first column of
        /// the first row, or null when there are no rows. Exceptions reach the caller, and the
        /// using block disposes the connection after the value is read.
        /// </summary>
        public static object ExecuteScalar(string sql)
        {
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connstr))
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, conn);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }



        /// <summary>
        /// Net result of the checks below: true only if the user agent contains neither "Windows
        /// NT" nor "Macintosh" and does contain one of the keywords. A missing user agent is
        /// treated as empty and gives false.
        /// </summary>
        public static bool CheckAgent()
        {
            bool iscontain = false;
            string ua = System.Web.HttpContext.Current.Request.UserAgent ?? "";
            string[] keywords = { "Android", "iPhone", "iPod", "iPad", "Windows Phone", "UCBrowser" };

            //排除 Windows 桌面系统 
            if (!(ua.Contains("Windows NT") && !ua.Contains("compatible; MSIE 9.0;")))
            {

                //排除 苹果桌面系统 
                if (!ua.Contains("Windows NT") && !ua.Contains("Macintosh"))
                {

                    // Matching is a case-sensitive substring search and stops at the first hit;
                    // e.g. an agent containing "(iPhone; CPU iPhone OS" gives true, while an iPad
                    // that sends a "Macintosh" agent gives false.
                    foreach (string item in keywords)
                    {

                        if (ua.Contains(item))

                        { iscontain = true; break; }
                    }

                }


            }
            return iscontain;
        }




    }
}
