/*
 * Reads the configured exhibition's group-buyer entries through DBHelper by joining
 * ef_groupbuyer_exh to ef_groupbuyer. It offers a filtered paged list with its count, home-page
 * picks by gbifcom and GbClafiy, and a lookup by gbid. The ExhIDList setting is read per instance
 * and quoted into each query. Name and content filters are bound as parameters, while row counts
 * and ids are formatted in after PreventSql.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
namespace DAL
{
    public class GroupBuyer_ExhDAL
    {
        private string exhid = ConfigurationSettings.AppSettings["ExhIDList"];
        /// <summary>
        /// 分页得到数据
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetGBExh(int pageIndex, int pageSize,string gbComName,string gbContent)
        {
            StringBuilder sb = new StringBuilder();
            // Skips the first (pageIndex-1)*pageSize geid values under the same filters and order,
            // then takes pageSize more. The subquery's WHERE opens here and closes at the
            // parenthesis after its ORDER BY.
            sb.AppendFormat(@"select top {0} * from ef_groupbuyer_exh as ge left join ef_groupbuyer as g on ge.gbid=g.gbid where geid not in (select top {1} geid from ef_groupbuyer_exh as ge left join ef_groupbuyer as g on ge.gbid=g.gbid where  ge.exhid='{2}' and gbcomName is not null ", pageSize, (pageIndex - 1) * pageSize, this.exhid);
            // Each optional filter is added only when its text is non-empty. It appears once
            // inside the skip subquery and again, in the same form, in the outer WHERE, so both
            // parts select the same rows.
            if (!string.IsNullOrEmpty(gbComName))
            {
                sb.Append(@"  and gbcomName like '%'+@gbComName+'%' ");
            }
            if (!string.IsNullOrEmpty(gbContent))
            {
                sb.Append(" and gbpurmsg like '%'+@gbContent+'%' ");
            }
            sb.Append("order by gesort,gbcomname,gbclafiy) ");
		
	
	
	
	
            // These outer filters follow the closing parenthesis and continue the WHERE that began
            // with geid not in.
            if (!string.IsNullOrEmpty(gbComName))
            {
                sb.Append(@"  and gbcomName like '%'+@gbComName+'%' ");
            }
            if (!string.IsNullOrEmpty(gbContent))
            {
                sb.Append(" and gbpurmsg like '%'+@gbContent+'%' ");
            }
            // The outer order matches the subquery order. Without that match, the skipped ids
            // would not be the rows that come before this page.
            sb.AppendFormat("and ge.exhid='{0}' and gbcomName is not null order by gesort,gbcomname,gbclafiy ", this.exhid);


            // Both parameters are attached whether or not their text was used. Nulls are sent as
            // DBNull.
            return DBHelper.SelectCommand(sb.ToString(), new SqlParameter("@gbComName", (object)gbComName ?? DBNull.Value), new SqlParameter("@gbContent", (object)gbContent ?? DBNull.Value));
        }

        /// <summary>
        /// 数据的总数
        /// </summary>
        /// <returns></returns>
        public object GetGBExhCount(string gbComName, string gbContent)
        {
            StringBuilder sb = new StringBuilder();
            // Counts with the same filters as GetGBExh and returns the raw scalar object without a
            // cast.
            sb.AppendFormat(@" select count(*) from  ef_groupbuyer_exh as ge left join ef_groupbuyer as g on ge.gbid=g.gbid where ge.exhid='{0}' and gbcomName is not null  ", this.exhid);
            if (!string.IsNullOrEmpty(gbComName))
            {
                sb.Append(@"  and gbcomName like '%'+@gbComName+'%' ");
            }
            if (!string.IsNullOrEmpty(gbContent))
            {
                sb.Append(" and gbpurmsg like '%'+@gbContent+'%' ");
            }
            return DBHelper.ExecuteScalar(sb.ToString(), new SqlParameter("@gbComName", (object)gbComName ?? DBNull.Value), new SqlParameter("@gbContent", (object)gbContent ?? DBNull.Value));
        }
        /// <summary>
        /// 根据exhid和数量得到信息
        /// </summary>
        /// <param name="num">数量</param>
        /// <returns></returns>
        public DataTable GetGBExhByExhid(string num)
        {

            // num goes into top, so it must be numeric text. The query picks home-flagged entries
            // with one fixed gbifcom value, by GeSort and then newest geid.
            string sql = string.Format("select top {0} * from ef_groupbuyer_exh as ge left join ef_groupbuyer as g on ge.gbid=g.gbid  where ge.exhid='{1}' and GeIfIndex='1'  and gbifcom='采购信息' order by GeSort,geid desc", Common.Common.PreventSql(num), this.exhid);
            return DBHelper.SelectCommand(sql);
        }

        //根据类型得到一条信息
        public DataTable GetGbExhByGbClafiy(string num, string gbClafiy)
        {
            // Sorts by GbSort rather than GeSort. It is limited to one GbClafiy and to a different
            // fixed gbifcom value from GetGBExhByExhid.
            string sql = string.Format("select top {0} * from ef_groupbuyer_exh as ge left join ef_groupbuyer as g on ge.gbid=g.gbid  where ge.exhid='{1}' and GeIfIndex='1'and GbClafiy='{2}' and gbifcom='买家信息'  order by GbSort,geid desc", Common.Common.PreventSql(num), this.exhid,Common.Common.PreventSql( gbClafiy ));
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 得到数据需要
        /// </summary>
        /// <param name="num">推荐首页推进栏</param>
        /// <param name="gbClafiy">仕女/名包</param>
        /// <returns></returns>
        public DataTable GetGBExhNotTop1(string num, string gbClafiy)
        {
            // The skip subquery uses top 0, so it excludes nothing, and the result equals the
            // plain top num query with the same filters.
            string sql = string.Format("select top {0} * from ef_groupbuyer_exh as ge left join ef_groupbuyer as g on ge.gbid=g.gbid where geid not in (select top 0 geid from ef_groupbuyer_exh as ge left join ef_groupbuyer as g on ge.gbid=g.gbid where ge.exhid='{1}' and GeIfIndex='1'and GbClafiy='{2}' and gbifcom='买家信息'  order by GeSort,geid desc) and  ge.exhid='{1}' and GeIfIndex='1'and GbClafiy='{2}' and gbifcom='买家信息'  order by GeSort,geid desc", Common.Common.PreventSql(num), this.exhid, Common.Common.PreventSql(gbClafiy));
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 得到详细的信息
        /// </summary>
        /// <param name="Gbid"></param>
        /// <returns></returns>
        public DataTable GetGroupBuyerByid(string Gbid) {
            // Matches on gbid, not geid, so a buyer linked more than once to the exhibition
            // returns several rows.
            string sql = string.Format("select  * from ef_groupbuyer_exh as ge left join ef_groupbuyer as g on ge.gbid=g.gbid where ge.gbid='{0}' and ge.exhid='{1}' ", Common.Common.PreventSql( Gbid),this.exhid);
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 获取推荐首页的数据源
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public DataTable GetGBExhIndex(string num)
        {
            // Uses the same filters as GetGBExhNotTop1 but without the GbClafiy test.
            string sql = string.Format(@"select top {0} * from ef_groupbuyer_exh as ge left join ef_groupbuyer as g on ge.gbid=g.gbid where   ge.exhid='{1}' and GeIfIndex='1' and gbifcom='买家信息'  order by GeSort,geid desc", Common.Common.PreventSql(num), this.exhid);
            return DBHelper.SelectCommand(sql);
        }
    }
}
