/*
 * Mirrors GroupBuyerBLL for exhibition group buys, forwarding every query to GroupBuyer_ExhDAL.
 * The count method turns the DAL's object result into an int, using 0 for null.
 */
using System.Data;
using DAL;
namespace BLL
{
    public class GroupBuyer_ExhBLL
    {
        GroupBuyer_ExhDAL dalGroupBuyer_Exh = new GroupBuyer_ExhDAL();
        /// <summary>
        /// Uses the same two filters as GetGBExhCount. Keep the arguments identical so paging
        /// totals agree with the rows returned.
        /// </summary>
        public DataTable GetGBExh(int pageIndex, int pageSize, string gbComName, string gbContent)
        {
            return dalGroupBuyer_Exh.GetGBExh(pageIndex, pageSize, gbComName, gbContent);
        }
        public int GetGBExhCount(string gbComName, string gbContent)
        {
            // Only null becomes 0. Any non-null value, including DBNull, goes straight to an
            // unboxing cast to int.
            object obj = dalGroupBuyer_Exh.GetGBExhCount(gbComName, gbContent);
            if (obj != null)
            {
                return (int)obj;
            }
            else
            {
                return 0;
            }
        }
        public DataTable GetGBExhByExhid(string num) { 
            return dalGroupBuyer_Exh.GetGBExhByExhid(num);
        }
        public DataTable GetGbExhByGbClafiy(string num, string gbClafiy) { 
            return dalGroupBuyer_Exh.GetGbExhByGbClafiy(num,gbClafiy);
        }
        public DataTable GetGBExhNotTop1(string num, string gbClafiy)
        {
            return dalGroupBuyer_Exh.GetGBExhNotTop1(num, gbClafiy);
        }
        public DataTable GetGroupBuyerByid(string Gbid)
        {
            return dalGroupBuyer_Exh.GetGroupBuyerByid(Gbid);
        }
        /// <summary>
        /// 根据codrank查询获取首页团购
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public DataTable GetGBExhIndex(string num)
        {
            return dalGroupBuyer_Exh.GetGBExhIndex(num);
        }
    }
}
