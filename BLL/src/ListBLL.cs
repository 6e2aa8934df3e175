using DAL;
using System.Data;
namespace BLL
{
   /// <summary>
   /// Wraps ListDAL; the three ShowList overloads are told apart only by their parameter types.
   /// </summary>
   public class ListBLL
    {
        ListDAL dalList=new ListDAL();
        /// <summary>
        /// 显示列表下所有的第二等级子列表。
        /// </summary>
        /// <param name="listtopid"></param>
        /// <returns></returns>
       public DataTable ShowList(string listtopid) { 
         return dalList.ShowList(listtopid);
       }


        /// <summary>
        /// Same as ShowList(listtopid) but also passes a count that limits the rows returned.
        /// </summary>
        public DataTable ShowList(string listtopid, int count)
        {
            return dalList.ShowList(listtopid, count);
        }

        /// <summary>
        /// 根据大类id和小类名称找到小类。
        /// </summary>
        /// <param name="listtopid"></param>
        /// <param name="listname"></param>
        /// <returns></returns>
        public DataTable ShowList(string listtopid,string listname) { 
            // The string second argument selects this name-lookup overload instead of the count
            // overload.
            return dalList.ShowList(listtopid,listname);
        }

        /// <summary>
        /// 根据列表名称查询列表。
        /// </summary>
        /// <param name="listName"></param>
        /// <returns></returns>
        public  DataTable GetListByListName(string listName) { 
            return dalList.GetListByListName(listName);
        
        }

        /// <summary>
        /// 根据列表名称和所属父列表名称查询列表。
        /// </summary>
        /// <param name="listName"></param>
        /// <param name="listTopId"></param>
        /// <returns></returns>
        public  DataTable GetListByListNameAndListTopID(string listname,string listtopid) { 
            return dalList.GetListByListNameAndListTopID(listname,listtopid);
        }

        
        /// <summary>
        /// 获取底部
        /// </summary>
        /// <returns></returns>
        public DataTable  GetBottomList()
        {
            return dalList.GetBottomList();
        }


        /// <summary>
        /// 根据listid获得列表的名称等相关信息。
        /// </summary>
        /// <param name="listid"></param>
        /// <returns></returns>
        public DataTable GetListByListid(string listid) {
            return dalList.GetListByListid(listid);
        }


        /// <summary>
        /// 显示大类列表。
        /// </summary>
        /// <param name="listid"></param>
        /// <returns></returns>
        public DataTable ShowUList(string listtopid)
        {
            return dalList.ShowUList(listtopid);
        }

        /// <summary>
        /// 根据论坛id获得列表信息。
        /// </summary>
        /// <param name="forumid"></param>
        /// <returns></returns>
        public DataTable GetListByForumid(string forumid) { 
           return dalList.GetListByForumid(forumid);
        }

    
        /// <summary>
        /// 带有listfid
        /// </summary>
        /// <param name="listName"></param>
        /// <returns></returns>
        public DataTable GetListByListName(string listName,string forumid) {
            // Passes forumid as the second argument of the two-argument data-layer name lookup.
            return dalList.GetListByListName(listName,forumid);
        }

        /// <summary>
        /// Calls the same data-layer overload as GetListByListName(listName, forumid), so exhid
        /// lands in the same slot forumid fills there.
        /// </summary>
        public DataTable GetListByListName1(string listName, string exhid) {
            return dalList.GetListByListName(listName, exhid);
        }

        
    }
}
