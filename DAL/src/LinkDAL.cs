/*
 * Reads ef_link rows by listid, ordered by imgsort. It returns full lists, first-n lists, a count,
 * pages, rows flagged for the index, and the rows left after the first fifteen with an image path.
 * No exhibition filter applies. Some methods pass listid through NumberList and place it unquoted,
 * while others pass it through PreventSql and quote it.
 */
using System.Linq;
using Common;
using System.Data;
using System.Globalization;

namespace DAL
{
    public class LinkDAL
    {
        private static string NumberList(string value)
        {
            // Each comma-separated part must parse as a long, so a non-numeric listid or top
            // throws FormatException before any query runs.
            return string.Join(",", value.Split(',').Select(v => long.Parse(v.Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)).ToArray());
        }
        /// <summary>
        /// 获取前n条景点环游
        /// </summary>
        /// <param name="topCount">条数</param>
        /// <returns></returns>
        public DataTable GetTopLinkByListId(int topCount,string listid)
        {
            // listid is expected to be a single number; topCount is an int and goes into TOP as it
            // is.
            string sql = string.Format(@"select top {0} * from ef_link  where listid={1} order by imgsort", topCount,NumberList(listid));
            return DBHelper.SelectCommand(sql);

        }

        /// <summary>
        /// 根据listid获取imgid
        /// </summary>
        /// <param name="listId"></param>
        /// <returns></returns>
        public DataTable GetLinkByListid(string listId)
        {
            string sql = string.Format(@"select * from dbo.ef_link where listid='{0}' order by imgsort ", Common.Common.PreventSql(listId));
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 根据listid获取imgid - 返回多少条
        /// </summary>
        /// <param name="listId"></param>
        /// <returns></returns>
        public DataTable GetLinkByListid(string listId,string top)
        {
            // The placeholders are swapped: {1} is the row limit from top, and {0} is the list id.
            string sql = string.Format(@"select top {1} * from dbo.ef_link where listid='{0}' order by imgsort ", Common.Common.PreventSql(listId),NumberList(top));
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 根据listid获取 图库一共有多少条
        /// </summary>
        /// <param name="listId"></param>
        /// <returns></returns>
        public int GetLinkCountByListId(string listId)
        {
            string sql = string.Format(@"select count(*) from dbo.ef_link where listid='{0}'", Common.Common.PreventSql(listId));
            // count(*) comes back as a boxed int, so the cast holds; an unknown listid yields 0.
            return (int)DBHelper.ExecuteScalar(sql);
        }

        public DataTable GetOtherTopLinkByListid(string listId)
        {
            // The subquery picks the first 15 rows with a non-empty imgpath, in display order.
            // Everything else in the list is returned, including rows whose imgpath is empty or
            // null, since those never enter the subquery.
            string sql = string.Format(@"select  * from dbo.ef_link where listid='{0}' and imgid not in (
                        select top 15 imgid from dbo.ef_link  where imgpath!='' and listid='{0}' order by imgsort,imgtime desc) order by imgsort,imgtime desc", Common.Common.PreventSql(listId));
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 分页获取相应的link
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="listid"></param>
        /// <returns></returns>
        public DataTable GetPageLinkByListId(int pageIndex,int pageSize,string listid)
        {
            // {2} is pageSize*(pageIndex-1): pageIndex 3 with pageSize 6 skips 12 imgids and
            // returns rows 13–18.
            string sql = string.Format(@"select top {0} * from ef_link  where imgid not in ( select top {2} imgid from ef_link where listid={1} order by imgsort ) and listid={1} order by imgsort",pageSize,NumberList(listid),pageSize*(pageIndex-1));
            return DBHelper.SelectCommand(sql);
        }

        public DataTable GetIndexLinkByListid(string listId)
        {
            // Returns only rows with imgifindex=1, ordered by imgsort and then by newest imgtime.
            string sql = string.Format(@"select * from dbo.ef_link where listid='{0}' and imgifindex=1 order by imgsort,imgtime desc ", Common.Common.PreventSql(listId));
            return DBHelper.SelectCommand(sql);
        }

       
    }
}
