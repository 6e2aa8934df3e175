/*
 * Handles group-buy (团购) queries by passing them through to GroupBuyerDAL. Only the count method
 * adds logic, converting the DAL's object result into an int.
 */
using System.Data;
using DAL;
namespace BLL
{
    public class GroupBuyerBLL
    {
        GroupBuyerDAL dalGroupBuyer = new GroupBuyerDAL();
        public DataTable GetGroupBuyerByExhid(string num) { 
            return dalGroupBuyer.GetGroupBuyerByExhid(num);
        }
        public DataTable GetGroupBuyerByGbClafiy(string num, string gbClafiy) { 
            return dalGroupBuyer.GetGroupBuyerByGbClafiy(num,gbClafiy);
        }
        public DataTable GetGroupBuyerNotTop1(string num, string gbClafiy)
        {
            return dalGroupBuyer.GetGroupBuyerNotTop1(num, gbClafiy);
        }
        public DataTable GetGroupBuyerByid(string Gbid)
        {
            return dalGroupBuyer.GetGroupBuyerByid(Gbid);
        }
        /// <summary>
        /// Takes the same gbComName and gbContent filters as GetGroupCount. Pass identical values
        /// to both so the count matches the paged rows.
        /// </summary>
        public DataTable GetGroup(int pageIndex, int pageSize, string gbComName, string gbContent)
        {
            return dalGroupBuyer.GetGroup(pageIndex, pageSize, gbComName, gbContent);
        }
        public int GetGroupCount(string gbComName, string gbContent)
        {
            object obj = dalGroupBuyer.GetGroupCount(gbComName, gbContent);
            // Only a null object maps to 0. Any other value is unboxed directly and must be a
            // boxed Int32.
            if (obj != null)
            {
                return (int)obj;
            }
            else
            {
                return 0;
            }
        }
        // 根据codrank查询获取首页团购
        public DataTable GetGroupBuyerIndex(string num)
        {
            return dalGroupBuyer.GetGroupBuyerIndex(num);
        }
    }
}
