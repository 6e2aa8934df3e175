/*
 * Pages the configured exhibition's experts and guests, and reads forums, from ef_expert, ef_forum
 * and ef_forum_expert through DBHelper. A page is taken as top pageSize rows whose id is not in
 * the top (pageIndex-1)*pageSize ids under the same filter and order. Each count method shares its
 * filters with one page method. The exhibition id comes from the ExhIDList setting and is
 * formatted into the text unquoted.
 */
using System;
using System.Linq;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
namespace DAL
{
    public class ExpertDAL
    {
        private string exhid = ConfigurationSettings.AppSettings["ExhIDList"];
        /// <summary>
        /// 获取专家类型的数据并分页
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetExpert(int pageIndex, int pageSize)
        {
            // Page 3 of size 10 skips the first 20 expid by exsort and takes the next 10. The
            // inner and outer queries need the same exptype and exhid filters for the skip to line
            // up. Page 1 puts top 0 in the subquery, which skips nothing.
            string sql = string.Format(@"select top {0} * from dbo.ef_expert  where expid not in 
                       (select top {1} expid from  dbo.ef_expert where exptype='1' and exhid={2} order by exsort  ) and  exptype='1' and exhid={2} order by exsort  ", pageSize, (pageIndex - 1) * pageSize,this.exhid);
            return DBHelper.SelectCommand(sql);
        }
        /// <summary>
        /// 获取普通嘉宾数据并分页
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetNoExpert(int pageIndex, int pageSize)
        {
            // Covers all experts of the exhibition, with no exptype filter.
            string sql = string.Format(@"select top {0} * from dbo.ef_expert  where expid not in 
                       (select top {1} expid from  dbo.ef_expert where  exhid={2} order by exsort  )  and exhid={2} order by exsort  ", pageSize, (pageIndex - 1) * pageSize,this.exhid);
            return DBHelper.SelectCommand(sql);
        }
        /// <summary>
        /// 获取会议forum
        /// </summary>
        /// <returns></returns>
        public DataTable GetForumByForumid(string forumid)
        {
            string sql = string.Format("select * from dbo.ef_forum where forumid='{0}' order by forsort", Common.Common.PreventSql(forumid));
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 得到数据记录总数
        /// </summary>
        /// <returns></returns>
        public int GetExpertCount()
        {
            // Counts every expert of the exhibition whatever its exptype, so it matches
            // GetNoExpert's filter rather than GetExpert's.
            string sql = string.Format("select count(*) from dbo.ef_expert where  exhid={0}", this.exhid);
            return (int)DBHelper.ExecuteScalar(sql) ;
        }

        /// <summary>
        /// 主要是这个用于区分
        /// 按照专题菜单获取专家类型的数据并分页
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetExpert(int pageIndex, int pageSize,string forumid)
        {
            // The LIKE pattern is built from the forumid column, and the argument wrapped in
            // commas is the tested text. With no wildcards in the column value, this acts as an
            // equality test: a column value '3,5' gives ',3,5,', which does not match ',3,'.
            string sql = string.Format(@"select top {0} * from dbo.ef_expert  where expid not in 
                       (select top {1} expid from  dbo.ef_expert where  exhid={2} and ','+'{3}'+',' like ','+forumid+',' order by exsort  )  and  ','+'{3}'+',' like ','+forumid+','  and exhid={2} order by exsort  ", pageSize, (pageIndex - 1) * pageSize, this.exhid,Common.Common.PreventSql(forumid));
            return DBHelper.SelectCommand(sql);
        }
        /// <summary>
        /// 这个是用通过专题菜单得到数据记录的总条数
        /// </summary>
        /// <returns></returns>
        public int GetExpertCount(string forumid)
        {
            // Uses the same forum test and exhibition filter as the forum overload of GetExpert.
            string sql = string.Format("select count(*) from dbo.ef_expert where   exhid={0} and ','+'{1}'+',' like ','+forumid+','", this.exhid, Common.Common.PreventSql(forumid));
            return (int)DBHelper.ExecuteScalar(sql);
        }

        /// <summary>
        /// 获取新专家类型的数据并分页
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetNewPageExpert(int pageIndex, int pageSize, string forumid)
        {
            // Pages by forum-expert link (feid) rather than expid, ordered by sort and then expid,
            // and keeps type-1 links of the forum. forumid is bound as a parameter, and no
            // exhibition filter applies.
            string sql = string.Format(@"select top {0} * from ef_expert as ex left join ef_forum_expert as fe on ex.expid=fe.expid where feid not in (select top {1} feid from ef_expert as ex left join ef_forum_expert as fe on ex.expid=fe.expid where  fe.forumid=@forumid and fetype=1 order by sort,fe.expid) and fe.forumid=@forumid and fetype=1 order by sort,fe.expid ", pageSize, (pageIndex - 1) * pageSize);
            return DBHelper.SelectCommand(sql, new SqlParameter("@forumid", (object)forumid ?? DBNull.Value));
        }
        /// <summary>
        /// 专家的总的条数新
        /// </summary>
        /// <returns></returns>
        public int GetNewExpertCount(string forumid)
        {
            // Counts the same link rows that GetNewPageExpert pages over.
            string sql = "select count(*) from ef_expert as ex left join ef_forum_expert as fe on ex.expid=fe.expid where  fe.forumid=@forumid and fetype=1";
            return (int)DBHelper.ExecuteScalar(sql, new SqlParameter("@forumid", (object)forumid ?? DBNull.Value));
        }
    }
}
