/*
 * Handles forum topic queries by forwarding them to ForumDAL. It adds a count conversion and a
 * guard that skips the database when the forum id is empty.
 */
using System.Data;
using DAL;
namespace BLL
{
   public class ForumBLL
    {
       ForumDAL dalForum = new ForumDAL();
       public DataTable GetForumByExhid(int pageIndex, int pageSize) {
           return dalForum.GetForumByExhid(pageIndex, pageSize);
       }
       public int GetForumCount() { 
           // The count comes back as an untyped object.
           object result=dalForum.GetForumCount();
           if (!string.IsNullOrEmpty(result.ToString()))
           {
               // Unboxes directly, so the object must be a boxed Int32; any other numeric type
               // throws InvalidCastException.
               return (int)result;
           }
           else {
               // An empty string result, which is what DBNull.ToString gives, is reported as 1
               // rather than 0.
               return 1;
           }
       }

       /// <summary>
       /// 根据条数，获得指定条数的论坛话题。
       /// </summary>
       /// <param name="count"></param>
       public DataTable GetForumByExhid(int count) { 
           return dalForum.GetForumByExhid(count);
       }



       /// <summary>
       /// 根据forumid查询论坛详细信息
       /// </summary>
       /// <param name="forumid"></param>
       /// <returns></returns>
       public DataTable GetForumByForumid(string forumid) { 
           // A null or empty forumid returns null without querying, so callers must check for null
           // before reading rows.
           if (!string.IsNullOrEmpty(forumid))
           {
               return dalForum.GetForumByForumid(forumid);
           }
           else {
               return null;
           }
       }

       /// <summary>
       /// 查询团购主题。
       /// </summary>
       /// <param name="num"></param>
       /// <returns></returns>
       public DataTable GetForGroup(string num) { 
           // num is a string and is forwarded unchanged to the DAL.
           return dalForum.GetForGroup(num);
       }
       /// <summary>
       /// 根据editor查询团购专家。
       /// </summary>
       /// <returns></returns>
       public DataTable GetNotTop(string num) { 
           return dalForum.GetNotTop(num);
       }
    }
}
