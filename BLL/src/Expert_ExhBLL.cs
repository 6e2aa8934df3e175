/*
 * Forwards expert queries to Expert_ExhDAL: a page of non-expert rows, a page of expert rows, and
 * the expert count. Paging arguments pass through unchanged, so the DAL decides how pageIndex and
 * pageSize map to rows.
 */
using DAL;
using System.Data;

namespace BLL
{
    public class Expert_ExhBLL
    {
        Expert_ExhDAL dalExpExh = new Expert_ExhDAL();
        /// <summary>
        /// 获取不是专家的数据。
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetNoExpert(int pageIndex, int pageSize)
        {
            return dalExpExh.GetNoExpert(pageIndex,pageSize);
        }
        /// <summary>
        /// 查询专家总数。
        /// </summary>
        /// <returns></returns>
        public int GetExpertCount()
        {
            return dalExpExh.GetExpertCount();
        }
        /// <summary>
        /// 查询专家数据。
        /// </summary>
        /// <returns></returns>
        public DataTable GetExpert(int pageIndex, int pageSize)
        {
            return dalExpExh.GetExpert(pageIndex,pageSize);
        }
    }
}
