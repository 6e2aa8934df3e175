/*
 * Returns the home page announcement table from HomePageDAL. The method takes no arguments, so row
 * selection is done by the DAL.
 */
using System.Data;
using DAL;
namespace BLL
{
   public class HomePageBLL
    {
        HomePageDAL dalHomePage=new HomePageDAL();
        /// <summary>
        /// 根据exhid获得首页的公告。
        /// </summary>
        /// <returns></returns>
       public DataTable GetHomePageByExhid()
       {
           return dalHomePage.GetHomePageByExhid();
       }
    }
}
