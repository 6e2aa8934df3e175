/*
 * Reads ef_forum rows in several shapes: paged and counted lists for the configured exhibition
 * under one fixed forclass value, and a short top list. It also reads a single forum by id, and
 * lists under a second forclass value that are not limited to any exhibition. Numeric strings that
 * end up in TOP go through NumberList first.
 */
using System.Linq;
using System.Data;
using System.Configuration;
using System.Globalization;
using Common;

namespace DAL
{
    public class ForumDAL
    {
        private string exhid = ConfigurationManager.AppSettings["ExhIDList"];

        /// <summary>
        /// Splits on commas, parses each trimmed part as a long and rejoins them, so "5, 12"
        /// becomes "5,12". An empty or non-numeric part throws FormatException, and a null value
        /// throws before any parsing, so only digits and a leading minus reach the SQL.
        /// </summary>
        private static string NumberList(string value)
        {
            return string.Join(",", value.Split(',').Select(v => long.Parse(v.Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)).ToArray());
        }

        /// <summary>
        /// 根据展会ID获取论坛信息
        /// </summary>
        /// <returns>Table</returns>
        public DataTable GetForumByExhid(int pageIndex, int pageSize)
        {
            // Skips (pageIndex - 1) * pageSize forums in forsort order and takes the next
            // pageSize. Here exhid is quoted as a string literal.
            string sql = string.Format(@"select top {0} * from dbo.ef_forum  where exhid='{1}' and forclass='论坛'  and forumid not in
                           (select top {2}  forumid from dbo.ef_forum  where exhid='{1}' and forclass='论坛'  order by forsort) order by forsort", pageSize, exhid, (pageIndex - 1) * pageSize);

            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// Returns the boxed count as object rather than int, so callers convert it themselves.
        /// </summary>
        public object GetForumCount()
        {
            string sql = string.Format(@"select count(*) from dbo.ef_forum where exhid='{0}' and forclass='论坛'", exhid);
            return DBHelper.ExecuteScalar(sql);
        }

        public DataTable GetForumByExhid(int count)
        {
            // Takes the first count forums with fortype='1', in forsort order.
            string sql = string.Format(@"select top {0} * from dbo.ef_forum  where exhid='{1}' and fortype='1' and forclass='论坛' order by forsort ", count, exhid);
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 根据forumid获取论坛信息
        /// </summary>
        /// <param name="forumid">论坛ID</param>
        /// <returns>Datatable</returns>
        public DataTable GetForumByForumid(string forumid)
        {
            string sql = string.Format("select * from dbo.ef_forum where forumid='{0}' order by forsort", Common.Common.PreventSql(forumid));
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 根据 pageSiza 来获取 数据
        /// </summary>
        /// <param name="num">条数</param>
        /// <returns>Datable</returns>
        public DataTable GetForGroup(string num)
        {
            // num is expected to be a single number, since a list such as "5,12" would be placed
            // into TOP as it is.
            string sql = string.Format(@" select top {0} * from ef_forum where forclass='采购活动' and fortype='1' order by forsort,fortime ", NumberList(num));
            return DBHelper.SelectCommand(sql);
        }

        public DataTable GetNotTop(string num)
        {
            // The subquery removes the first row of the same ordering, so num=4 returns rows 2–5
            // of that list.
            string sql = string.Format(@" select top {0} * from ef_forum where forumid not in (select top 1 forumid from ef_forum  where forclass='采购活动' and fortype='1' order by forsort,fortime) and forclass='采购活动' and fortype='1' order by forsort,fortime  ", NumberList(num));
            return DBHelper.SelectCommand(sql);
        }

    }
}
