/*
 * Reads exhibition records through ExhiDAL: a page of past exhibitions, the total count, and one
 * record by exhid. Only the paging method does work of its own, turning a page number into row
 * bounds.
 */
using System.Data;
using DAL;

namespace BLL
{
   public class ExhiBLL
    {
       ExhiDAL dalExhi = new ExhiDAL();
       /// <summary>
       /// 根据按照exhid降序排列，并且选择分页。
       /// </summary>
       /// <param name="pageIndex"></param>
       /// <param name="pageSize"></param>
       /// <returns></returns>
        public DataTable GetPastExhi(int pageIndex, int pageSize)
        {
            // Turns a 1-based page into start and end row numbers. For example, pageIndex 3 with
            // pageSize 10 gives start 21 and end 30, and pageIndex 1 starts at row 1.
            int pageStart = (pageIndex - 1) * pageSize+1;
            int pageEnd = pageIndex * pageSize;
            return dalExhi.GetPastExhi(pageStart,pageEnd);
        }
        /// <summary>
        /// 获得展商总数。
        /// </summary>
        /// <returns></returns>
        public int GetExhiCount()
        {
            return dalExhi.GetExhiCount();
        }
        /// <summary>
        /// 根据exhid查询exhi表。
        /// </summary>
        /// <param name="exhid"></param>
        /// <returns></returns>
        public DataTable GetExhiByExhId(string exhid)
        {
            return dalExhi.GetExhiByExhId(exhid);
        }
    }
}
