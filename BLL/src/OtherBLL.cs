using System.Data;
using DAL;
namespace BLL
{
    /// <summary>
    /// 获取相关栏目。
    /// </summary>
   public class OtherBLL
    {
        /// <summary>
        /// Related sections looked up by sort key.
        /// </summary>
        OtherDAL dalOther = new OtherDAL();
        /// <summary>
        /// 根据sort获得相关栏目的信息。
        /// </summary>
        /// <param name="sort"></param>
        /// <returns></returns>
       public DataTable GetOtherBySort(string sort) {
           return dalOther.GetOtherBySort(sort);
       }


    }
}
