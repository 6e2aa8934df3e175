/*
 * Pages and counts the expert entries linked to the configured exhibition, joining the
 * ef_expert_exh link table to ef_expert. Both page queries use a top/not-in scheme: the inner
 * query picks the eids of all earlier pages, and the outer query takes the next pageSize rows in
 * the same order. GetExpertCount counts the same set as GetNoExpert, so it gives the total for its
 * page count. GetExpert narrows both halves to eindex='1'.
 */
using System.Linq;
using System.Data;
using Common;
using System.Configuration;

namespace DAL
{
    public class Expert_ExhDAL
    {
        private string exhid = ConfigurationManager.AppSettings["ExhIDList"];

        /// <summary>
        /// 分页获取展会专家数据 - 中间表 - 在详情页使用
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetNoExpert(int pageIndex,int pageSize)
        {
            // Example: pageIndex 3 and pageSize 10 skip the first 20 eids and return rows 21–30.
            // With pageIndex 1 the subquery is top 0, so nothing is skipped. Subquery and outer
            // query must keep the same filter and order, or pages overlap.
            string sql = string.Format(@"select top {0} * from ef_expert_exh as ee left join  dbo.ef_expert as e on ee.expid=e.expid where eid not in 
                       (select top {1} eid from  ef_expert_exh as ee left join  dbo.ef_expert as e on ee.expid=e.expid where  ee.exhid={2} order by esort,expname  )  and ee.exhid={2} order by esort,expname  ", pageSize, (pageIndex - 1) * pageSize, exhid);
            return DBHelper.SelectCommand(sql);

        }

        public int GetExpertCount()
        {
            string sql = string.Format(@"select count(*) from ef_expert_exh as ee left join  dbo.ef_expert as e on ee.expid=e.expid where  ee.exhid={0}",exhid);
            // count(*) comes back as a boxed int, so the direct cast holds.
            return (int)DBHelper.ExecuteScalar(sql);
        }

        /// <summary>
        /// 获取展会专家数据 
        /// </summary>
        /// <param name="pageIndex">当前页数据</param>
        /// <param name="pageSize">每页所取条数</param>
        /// <returns></returns>
        public DataTable GetExpert(int pageIndex,int pageSize)
        {
            // Same paging as GetNoExpert, but both halves filter on eindex='1' and order only by
            // esort.
            string sql = string.Format(@"select top {0} * from ef_expert_exh as ee left join  dbo.ef_expert as e on ee.expid=e.expid   where eid not in 
                       (select top {1} eid from  ef_expert_exh as ee left join  dbo.ef_expert as e on ee.expid=e.expid  where eindex='1' and ee.exhid={2} order by esort  ) and  eindex='1' and ee.exhid={2} order by esort  ", pageSize, (pageIndex - 1) * pageSize, exhid);
            return DBHelper.SelectCommand(sql);
        }


    }
}
