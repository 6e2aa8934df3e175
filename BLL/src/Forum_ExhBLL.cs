using System.Data;
using DAL;
namespace BLL
{
   /// <summary>
   /// Forum lookups filtered by forum class; paging and counts come from Forum_ExhDAL.
   /// </summary>
   public class Forum_ExhBLL
    {
       Forum_ExhDAL dalFE = new Forum_ExhDAL();

       /// <summary>
       /// 根据exhid查询数据并且分页。
       /// </summary>
       /// <param name="pageIndex"></param>
       /// <param name="pageSize"></param>
       /// <param name="forclass"></param>
       /// <returns></returns>
       public DataTable GetFEByExhid(int pageIndex, int pageSize, string forclass)
       {
           return dalFE.GetFEByExhid(pageIndex, pageSize, forclass);
       }
       /// <summary>
       /// 根据论坛类型来查询论坛信息。
       /// </summary>
       /// <param name="forclass"></param>
       /// <returns></returns>
       public int GetFECount(string forclass) 
       {
           // The count is returned as it comes, with no null or default handling here.
           return dalFE.GetFECount(forclass);
       }
       /// <summary>
       /// 获取首页论坛 。论坛首页包括热门论坛和专家论坛。
       /// </summary>
       /// <param name="num"></param>
       /// <param name="forclass"></param>
       /// <returns></returns>
       public DataTable GetTopFE(string num, string forclass) {
           return dalFE.GetTopFE(num,forclass);
       }
       /// <summary>
       /// 根据栏目名称
       /// </summary>
       /// <param name="num"></param>
       /// <param name="forclass"></param>
       /// <returns></returns>
       public DataTable GetIndexFE(string num, string forclass) { 
           // num is a string row limit passed through without parsing.
           return dalFE.GetIndexFE(num,forclass);
       }
    }
}
