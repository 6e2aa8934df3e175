using System.Data;
using DAL;
namespace BLL
{
   /// <summary>
   /// 友情链接列表业务逻辑层
   /// </summary>
   public class Link_ListBLL
   {
       /// <summary>
       /// Friendly-link list logic; paging and counting go straight to Link_ListDAL.
       /// </summary>
       Link_ListDAL dalLL=new Link_ListDAL();
       /// <summary>
       /// 根据listid获得列表内容。
       /// </summary>
       /// <param name="listid"></param>
       /// <returns>列表内容</returns>
       public DataTable GetLLByListid(int pageIndex,int pageSize, string listId)
       {
           // pageIndex and pageSize go to the data layer unchanged.
           return dalLL.GetLLByListid(pageIndex, pageSize, listId);
       }

       /// <summary>
       /// 根据listid查询该友情详细列表的记录数。
       /// </summary>
       /// <param name="listid"></param>
       /// <returns></returns>
       public int GetLLCount(string listId) { 
           return dalLL.GetLLCount(listId);
       
       }

       /// <summary>
       /// 查阅ifIndex字段是否为1，1表示首页显示。
       /// </summary>
       /// <param name="ifIndex"></param>
       /// <returns></returns>
       public DataTable GetLL(string ifIndex,string listname)
       {
           // ifIndex is passed as a string, so the caller supplies the flag text.
           return dalLL.GetLL(ifIndex,listname);
       }
   }
}
