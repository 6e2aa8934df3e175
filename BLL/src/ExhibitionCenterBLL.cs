/*
 * Returns the exhibition introduction table by forwarding to ExhibitionCenterDAL, with no
 * parameters.
 */
using System.Data;
using DAL;
namespace BLL
{
   public class ExhibitionCenterBLL
    {
       ExhibitionCenterDAL dalExhibitionCenter = new ExhibitionCenterDAL();
       /// <summary>
       /// 查询展会介绍
       /// </summary>
       /// <returns></returns>
       public DataTable GetExhibitionCenter() {
           return dalExhibitionCenter.GetExhibitionCenter();
       }
    }
}
