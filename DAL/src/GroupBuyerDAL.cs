/*
 * Reads ef_groupbuyer rows for the configured exhibition. The short lists filter on GbIfShow='1'
 * and one of two fixed gbifcom values, ordering by GbSort with the higher gbid first among ties.
 * GetGroup and GetGroupCount form a search pair with optional company-name and content filters
 * passed as SQL parameters. Those filters must stay identical in both methods, or the count will
 * not match the pages.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Globalization;
using Common;

namespace DAL
{
    public  class GroupBuyerDAL
    {
        private string exhid = ConfigurationManager.AppSettings["ExhIDList"];

        private static string NumberList(string value)
        {
            // Each comma-separated part must parse as a long, so a non-numeric num throws
            // FormatException before the query is built.
            return string.Join(",", value.Split(',').Select(v => long.Parse(v.Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)).ToArray());
        }

        /// <summary>
        /// 获取指定条数的采购团队 按排序字段排序
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public DataTable GetGroupBuyerByExhid(string num)
        {
            // Uses the first fixed gbifcom value. gbid desc orders rows that share a GbSort value.
            string sql = string.Format(@"select top {0} * from ef_groupbuyer where exhid='{1}' and GbIfShow='1'  and gbifcom='采购信息' order by GbSort,gbid desc", NumberList(num), exhid);
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 根据gbClafiy 获取num条数据
        /// </summary>
        /// <param name="num">条数</param>
        /// <param name="gbClafiy">类型</param>
        /// <returns></returns>
        public DataTable GetGroupBuyerByGbClafiy(string num,string gbClafiy)
        {
            // GbClafiy is compared as a quoted literal after passing through PreventSql, and rows
            // must also carry the second fixed gbifcom value.
            string sql = string.Format(@"select top {0} * from ef_groupbuyer where exhid='{1}' and GbIfShow='1'and GbClafiy='{2}' and gbifcom='买家信息'  order by GbSort,gbid desc", NumberList(num),exhid,Common.Common.PreventSql( gbClafiy));
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 返回根据gbClafiy 顺移一条
        /// </summary>
        /// <param name="num"></param>
        /// <param name="gbClafiy"></param>
        /// <returns></returns>
        public DataTable GetGroupBuyerNotTop1(string num, string gbClafiy)
        {
            string sql = string.Format(@"select top {0} * from ef_groupbuyer where gbid not in (select top 0 gbid from ef_groupbuyer where exhid='{1}' and GbIfShow='1'and GbClafiy='{2}' and gbifcom='买家信息'  order by GbSort,gbid desc) and  exhid='{1}' and GbIfShow='1'and GbClafiy='{2}' and gbifcom='买家信息'  order by GbSort,gbid desc", NumberList(num),exhid,Common.Common.PreventSql( gbClafiy));
            return DBHelper.SelectCommand(sql);
        }

        public DataTable GetGroupBuyerByid(string Gbid)
        {
            // Matches on both gbid and exhid, so an id belonging to another exhibition returns an
            // empty table.
            string sql = string.Format(@"select  * from ef_groupbuyer where gbid='{0}' and exhid='{1}' ", Common.Common.PreventSql(Gbid), exhid);
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 根据条件来获取datatable
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="gbComName"></param>
        /// <param name="gbContent"></param>
        /// <returns></returns>
        public DataTable GetGroup(int pageIndex, int pageSize, string gbComName, string gbContent)
        {
            //定义变量
            StringBuilder sb = new StringBuilder();
            // The subquery and the outer query receive the same optional filters, which is why
            // each filter is appended twice below. That keeps the skipped gbid set drawn from the
            // same filtered rows as the page. Example: pageIndex 2 with pageSize 15 skips 15 rows
            // and returns rows 16–30.
            sb.AppendFormat("select top {0} * from ef_groupbuyer where gbid not in (select top {1} gbid from ef_groupbuyer where  exhid='{2}'", pageSize, (pageIndex - 1) * pageSize, exhid);
            //判断两个条件是否为空
            if (!string.IsNullOrEmpty(gbComName))
            {
                // The filter text is added only for a non-empty argument, while the value itself
                // always travels as @gbComName.
                sb.Append("  and gbcomName like '%'+@gbComName+'%' ");
            }
            if (!string.IsNullOrEmpty(gbContent))
            {

                sb.Append(" and gbpurmsg like '%'+@gbContent+'%' ");
            }

            // Closes the subquery. The filters appended after this line belong to the outer WHERE
            // clause, which began with gbid not in.
            sb.Append("order by gbsort,gbcomname,gbclafiy) ");
            if (!string.IsNullOrEmpty(gbComName))
            {

                sb.Append("  and gbcomName like '%'+@gbComName+'%' ");
            }
            if (!string.IsNullOrEmpty(gbContent))
            {

                sb.Append(" and gbpurmsg like '%'+@gbContent+'%' ");
            }
            // The outer exhid test comes last, after any optional filters that begin with and.
            sb.AppendFormat("and exhid='{0}' order by gbsort,gbcomname,gbclafiy ", exhid);

            // Both parameters are always passed. ?? DBNull.Value gives a null argument a value,
            // and a parameter that the text does not reference goes unused.
            return DBHelper.SelectCommand(sb.ToString(), new SqlParameter("@gbComName", (object)gbComName ?? DBNull.Value), new SqlParameter("@gbContent", (object)gbContent ?? DBNull.Value));
        }

        /// <summary>
        /// 条数
        /// </summary>
        /// <param name="gbComName"></param>
        /// <param name="gbContent"></param>
        /// <returns></returns>
        public object GetGroupCount(string gbComName, string gbContent)
        {
            StringBuilder sb = new StringBuilder();
            // Starts from the same exhid filter as GetGroup, without GbIfShow, and appends the
            // same optional LIKE clauses.
            sb.AppendFormat(" select count(*) from ef_groupbuyer where exhid='{0}' ", exhid);
            if (!string.IsNullOrEmpty(gbComName))
            {

                sb.Append("  and gbcomName like '%'+@gbComName+'%' ");
            }
            if (!string.IsNullOrEmpty(gbContent))
            {

                sb.Append(" and gbpurmsg like '%'+@gbContent+'%' ");
            }
            // Returns the boxed count as object, so callers convert it.
            return DBHelper.ExecuteScalar(sb.ToString(), new SqlParameter("@gbComName", (object)gbComName ?? DBNull.Value), new SqlParameter("@gbContent", (object)gbContent ?? DBNull.Value));
        }

        /// <param name="num">条数</param>
        /// <returns>datatable</returns>
        public DataTable GetGroupBuyerIndex(string num)
        {
            // Same as GetGroupBuyerByGbClafiy without the GbClafiy filter.
            string sql = string.Format(@"select top {0} * from ef_groupbuyer where   exhid='{1}' and GbIfShow='1' and gbifcom='买家信息'  order by GbSort,gbid desc", NumberList(num), exhid);
            return DBHelper.SelectCommand(sql);
        }



    }
}
