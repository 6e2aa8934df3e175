using DAL;
using System.Data;

namespace BLL
{
   /// <summary>
   /// Expert boards; the count and page overloads must get the same forumid.
   /// </summary>
   public class ExpertBLL
    {
       ExpertDAL dalExpert = new ExpertDAL();

       /// <summary>
       /// 查询专家信息。
       /// </summary>
       /// <param name="pageIndex"></param>
       /// <param name="pageSize"></param>
       /// <returns></returns>
       public DataTable GetExpert(int pageIndex, int pageSize) { 
           return dalExpert.GetExpert(pageIndex,pageSize);
       }
       /// <summary>
       /// 获得不是专家的数据
       /// </summary>
       /// <param name="pageIndex"></param>
       /// <param name="pageSize"></param>
       /// <returns></returns>
       public DataTable GetNoExpert(int pageIndex, int pageSize) { 
           return dalExpert.GetNoExpert(pageIndex,pageSize);
       }
       /// <summary>
       /// 根据forumid查询论坛详细信息
       /// </summary>
       /// <param name="forumid"></param>
       /// <returns></returns>
       public DataTable GetForumByForumid(string forumid)
       {
           // Null or empty forumid returns null without calling the data layer.
           if (!string.IsNullOrEmpty(forumid))
           {
               return dalExpert.GetForumByForumid(forumid);
           }
           else
           {
               return null;
           }
       }
       /// <summary>
       /// 查询专家人数.
       /// </summary>
       /// <returns></returns>
       public int GetExpertCount() { 
           return dalExpert.GetExpertCount();
       }

       /// <summary>
       /// 根据论坛类型来查询专家版块。
       /// </summary>
       /// <param name="pageIndex"></param>
       /// <param name="pageSize"></param>
       /// <param name="forumid"></param>
       /// <returns></returns>
       public DataTable GetExpert(int pageIndex, int pageSize,string forumid) { 
           // Pair it with GetExpertCount(forumid) for the total.
           return dalExpert.GetExpert(pageIndex,pageSize,forumid);
       }

       /// <summary>
       /// 根据栏目类型查询专家主题总数。
       /// </summary>
       /// <returns></returns>
       public int GetExpertCount(string forumid) { 
           return dalExpert.GetExpertCount(forumid);
       }
       /// <summary>
       /// 根据栏目类型分页查询专家主题。
       /// </summary>
       /// <param name="pageIndex"></param>
       /// <param name="pageSize"></param>
       /// <param name="forumid"></param>
       /// <returns></returns>
       public DataTable GetNewPageExpert(int pageIndex, int pageSize, string forumid) { 
           // Pair it with GetNewExpertCount(forumid) so the total matches these pages.
           return dalExpert.GetNewPageExpert(pageIndex,pageSize,forumid);
       }
       /// <summary>
       ///根据栏目类型查询专家主题总数
       /// </summary>
       /// <param name="forumid"></param>
       /// <returns></returns>
       public int GetNewExpertCount(string forumid)
       {
           return dalExpert.GetNewExpertCount(forumid);
       }


    }
}
