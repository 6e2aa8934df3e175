/*
 * Serves news-style content (资讯, previews, activities, directories) by list id. Paging, detail and
 * title searches pass straight to NewsDAL. The two count methods convert the DAL's object result
 * with different fallbacks: 0 for null in one, 1 for empty or failed in the other. The five
 * related-news methods share one pattern. Each reads the list row through ListDAL and takes its
 * newsid column. When that is non-empty, it queries NewsDAL with both that news id and the list
 * id; otherwise it returns null.
 */
using System;
using DAL;
using System.Data;

namespace BLL
{
   /// <summary>
    /// 管理新闻等普通消息集合（如：资讯、预告、活动、名录 等等）。
   /// </summary>
   public class NewsBLL
    {
       NewsDAL dalNews = new NewsDAL();
       /// <summary>
       /// Used only to read a list row's newsid before the related-news queries.
       /// </summary>
       ListDAL dalList = new ListDAL();
       /// <summary>
       ///  根据listId分页显示新闻内容。
       /// </summary>
       /// <param name="listId"></param>
       /// <param name="pageIndex"></param>
       /// <param name="pageSize"></param>
       /// <returns></returns>
       public DataTable GetNewsIdByListId(string listid, int pageIndex, int pageSize)
       {
           return dalNews.GetNewsIdByListId(listid, pageIndex, pageSize);
       }
       /// <summary>
       /// 根据listId查询总数。
       /// </summary>
       /// <param name="listid"></param>
       /// <returns></returns>
       public int GetNewsIdCountByListId(string listid)
       {
           // The count arrives as an untyped object.
           object obj= dalNews.GetNewsIdCountByListId(listid);
           // Only null maps to 0. A non-null value is unboxed directly, so it must be a boxed
           // Int32.
           if (obj != null)
           {
               return (int)obj;
           }
           else {
               return 0;
           }
       }
       /// <summary>
       /// 根据listId 选择栏目的内容。
       /// </summary>
       /// <param name="listId"></param>
       /// <returns></returns>
       public DataTable GetNewsByListId(string listId)
       {
           return dalNews.GetNewsByListId(listId);
       }
       /// <summary>
       /// 根据newsId查询新闻详细信息。
       /// </summary>
       /// <param name="newsId"></param>
       /// <returns></returns>
       public DataTable GetNewsByNewsId(string newsId)
       { 
           return dalNews.GetNewsByNewsId(newsId);
       }


       /// <summary>
       /// 获取首页新闻。
       /// </summary>
       /// <param name="topCount"></param>
       /// <param name="listId"></param>
       /// <returns></returns>
       public DataTable GetTopNews(string topCount, string listId)
       {
           return dalNews.GetTopNews(topCount, listId);
       }
       /// <summary>
       /// 根据news_title查询新闻。
       /// </summary>
       /// <param name="title"></param>
       /// <returns></returns>
       public DataTable GetNewsLikeNewsTitle(string title,int pageIndex,int pageSize)
       { 
           return dalNews.GetNewsLikeNewsTitle(title,pageIndex,pageSize);
       }
       /// <summary>
       /// 根据news_title查询新闻总数。
       /// </summary>
       /// <param name="title"></param>
       /// <returns></returns>
       public int GetNewsCountLikeNewsTitle(string title)
       {
          // Unlike GetNewsIdCountByListId, every fallback here is 1.
          object result= dalNews.GetNewsCountLikeNewsTitle(title);
          try
          {
              // An empty ToString, as with DBNull, skips the cast and returns 1.
              if (!string.IsNullOrEmpty(result.ToString()))
              {
                  return (int)result;
              }
              else
              {
                  return 1;
              }
          }
          catch (Exception) {
              // Any exception returns 1, including a null result (ToString throws) or a boxed
              // value that is not Int32.
              return 1;
          }
       }


       /// <summary>
       /// 根据listId获得newsId，比较相似度.查询一条。
       /// </summary>
       /// <param name="listId"></param>
       /// <returns></returns>
       public DataTable GetFirstNews(string listid)
       {
           // Precondition: the list id must match at least one row, because Rows[0] on an empty
           // table throws IndexOutOfRangeException before the newsid check.
           DataTable dt = dalList.GetListByListid(listid);
           string newsId = dt.Rows[0]["newsid"].ToString();
           // An empty newsid, which is also what DBNull.ToString gives, returns null instead of a
           // table, so callers must null-check.
           if (!string.IsNullOrEmpty(newsId))
           {
               // The DAL receives the list's newsid as the reference item and the list id as a
               // separate filter.
               return dalNews.GetFirstNews(newsId, listid);
           }
           else {
               return null;
           }
       }
       /// <summary>
       /// 根据listId获得newsId，比较相似度.查询一定条数。
       /// </summary>
       /// <param name="listId"></param>
       /// <returns></returns>
       public DataTable GetNoFirstNews(string listid, int count)
       {
           // Uses the same list-row lookup and precondition as GetFirstNews; count is forwarded to
           // the DAL unchanged.
           DataTable dt = dalList.GetListByListid(listid);
           string newsId = dt.Rows[0]["newsid"].ToString();
           if (!string.IsNullOrEmpty(newsId))
           {
               return dalNews.GetNoFirstNews(newsId, count,listid);

           }
           else
           {
               return null;
           } 
       }



       /// <summary>
       /// 根据list表中的newsid来获取相关图片新闻。
       /// </summary>
       /// <returns></returns>
       public DataTable GetFocusNews(string listid, int count) { 
           // Same list-row precondition and null fallback as GetFirstNews, with count passed
           // through to the DAL.
           DataTable dt=dalList.GetListByListid(listid);
           string newsid=dt.Rows[0]["newsid"].ToString();
           if (!string.IsNullOrEmpty(newsid))
           {
               return dalNews.GetFocusNews(newsid, count,listid);
           }
           else {
               return null;
           }
       
       }
       /// <summary>
       /// 根据list表中的newsid来获取相关非图片新闻。
       /// </summary>
       /// <returns></returns>
       public DataTable GetNoFocusNews(string listid, int topCount, int notTopCount)
       {
           // Same lookup pattern; topCount and notTopCount are both forwarded unchanged, and the
           // DAL decides how they combine.
           DataTable dt = dalList.GetListByListid(listid);
           string newsid = dt.Rows[0]["newsid"].ToString();
           if (!string.IsNullOrEmpty(newsid))
           {
               return dalNews.GetNoFocusNews(newsid, topCount, notTopCount, listid);
           }
           else
           {
               return null;
           }

       }


       /// <summary>
       /// 根据list表中的newsid来获取相关文字新闻。
       /// </summary>
       /// <returns></returns>
       public DataTable GetSNews( string listid,int count) { 
           // Same list-row precondition and null-on-empty-newsid rule as the other related-news
           // methods.
           DataTable dt=dalList.GetListByListid(listid);
           string newsId=dt.Rows[0]["newsid"].ToString();
           if (!string.IsNullOrEmpty(newsId))
           {
               return dalNews.GetSNews(newsId, count, listid);
           }
           else {
               return null;
           }
       }

     
    }
}
