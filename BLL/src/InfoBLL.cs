/*
 * Looks up one notice by infoId through InfoDAL and returns the DAL's table unchanged.
 */
using System.Data;
using DAL;
namespace BLL
{
   public class InfoBLL
    {
       InfoDAL dalInfo = new InfoDAL();

       /// <summary>
        /// 根据infoId获得通知公告内容
       /// </summary>
       /// <param name="infoId"></param>
       /// <returns></returns>
       public DataTable GetInfoByInfoId(string infoId)
       {
           return dalInfo.GetInfoByInfoId(infoId);
       }
    }
}
