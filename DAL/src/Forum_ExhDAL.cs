/*
 * Reads forum entries linked to the configured exhibition through ef_forum_exh joined to ef_forum,
 * filtered by a forclass given by the caller. GetFEByExhid and GetFECount form a paged list and
 * its matching count. GetTopFE and GetIndexFE return short lists of pinned (fetop=1) or home-page
 * (feindex=1) entries, ordered by fesort.
 */
using System.Linq;
using System.Data;
using Common;
using System.Configuration;
using System.Globalization;

namespace DAL
{
    public class Forum_ExhDAL
    {
        private string exhid = ConfigurationManager.AppSettings["ExhIDList"];

        private static string NumberList(string value)
        {
            // Each comma-separated part must parse as a long, or FormatException is thrown before
            // any query runs. "3, 8" is rebuilt as "3,8".
            return string.Join(",", value.Split(',').Select(v => long.Parse(v.Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)).ToArray());
        }

        /// <summary>
        ///  根据展会ID获取论坛中间表分页
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns>datatable</returns>
        public DataTable GetFEByExhid(int pageIndex, int pageSize, string forclass)
        {
            // forumtitle is not null drops link rows whose forum row is missing, because the left
            // join leaves those columns null. The subquery repeats that filter and the
            // fortime,fesort order so the skipped feids match the page: pageIndex 2 with pageSize
            // 8 returns rows 9–16.
            string sql = string.Format(@"select top {0} * from ef_forum_exh as fe left join  dbo.ef_forum as f on fe.forumid=f.forumid  where fe.exhid='{1}' and forclass='{3}' and forumtitle is not null and feid not in
                           (select top {2}  feid from  ef_forum_exh as fe left join  dbo.ef_forum as f on fe.forumid=f.forumid where fe.exhid='{1}' and forclass='{3}' and forumtitle is not null  order by fortime,fesort) order by fortime,fesort ", pageSize, exhid, (pageIndex - 1) * pageSize, Common.Common.PreventSql(forclass));

            return DBHelper.SelectCommand(sql);
        }

        public int GetFECount(string forclass)
        {
            // Uses the same join and filters as GetFEByExhid, so dividing this total by pageSize
            // gives that method's page count.
            string sql = string.Format(@"select count(*) from  ef_forum_exh as fe left join  dbo.ef_forum as f on fe.forumid=f.forumid where fe.exhid='{0}' and forclass='{1}' and forumtitle is not null  ",exhid,Common.Common.PreventSql(forclass));
            return (int)DBHelper.ExecuteScalar(sql);
        }

        /// <summary>
        /// 获取前*条 置顶中的数据
        /// </summary>
        /// <param name="num">条数</param>
        /// <returns>datatable</returns>
        public DataTable GetTopFE(string num,string forclass)
        {
            // Unlike the paged query, only rows with fetop=1 qualify, and forumtitle is not
            // tested. num sets the row limit.
            string sql = string.Format(@" select top {0} * from ef_forum_exh as fe left join  dbo.ef_forum as f on fe.forumid=f.forumid where forclass='{1}' and fe.exhid={2} and fetop=1 order by fesort ", NumberList(num),Common.Common.PreventSql(forclass), exhid);
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 获取前*条数据 - 显示在首页
        /// </summary>
        /// <param name="num">条数</param>
        /// <param name="forclass">类型</param>
        /// <returns>datatable</returns>
        public DataTable GetIndexFE(string num, string forclass)
        {
            // Same shape as GetTopFE, with feindex=1 in place of fetop=1.
            string sql = string.Format(@" select top {0} * from ef_forum_exh as fe left join  dbo.ef_forum as f on fe.forumid=f.forumid where forclass='{1}' and fe.exhid={2} and feindex=1 order by fesort ", NumberList(num), Common.Common.PreventSql(forclass), exhid);
            return DBHelper.SelectCommand(sql);
        }
    }
}
