using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using DAL;

namespace BLL
{
    /// <summary>
    /// 链接业务逻辑
    /// </summary>
    public class LinkBLL
    {
        /// <summary>
        /// Each LinkBLL owns its own LinkDAL instance, created with the object; every method simply
        /// forwards to it.
        /// </summary>
        LinkDAL dalLink = new LinkDAL();
        /// <summary>
        /// 获取某栏目下的top条链接（用于友情链接的显示）
        /// </summary>
        /// <param name="listId"></param>
        /// <returns></returns>
        public DataTable GetTopLinkByListId(int topCount, string listid)
        {
            // topCount is passed on unchanged; no bound or zero check is made here.
            return dalLink.GetTopLinkByListId(topCount, listid);
        }
        /// <summary>
        /// 根据listid查询links
        /// </summary>
        /// <param name="listId"></param>
        /// <returns></returns>
        public DataTable GetLinkByListid(string listId)
        {
            return dalLink.GetLinkByListid(listId);
        }
        /// <summary>
        /// 根据top关键字，列表id查询links
        /// </summary>
        /// <param name="listId">列表中的id</param>
        /// <param name="top">返回记录条数</param>
        /// <returns></returns>
        public DataTable GetLinkByListid(string listId, string top)
        {
            // Overload taking the row limit as a string, forwarded as given without parsing or
            // validation.
            return dalLink.GetLinkByListid(listId,top);
        }

        /// <summary>
        /// 根据listid获得列表中其他栏目连接
        /// </summary>
        /// <param name="listId"></param>
        /// <returns></returns>
        public int GetLinkCountByListId(string listId)
        {
            return dalLink.GetLinkCountByListId(listId);
        }



        /// <summary>
        /// 根据listid获得列表中其他栏目连接
        /// </summary>
        /// <param name="listId"></param>
        /// <returns></returns>
        public DataTable GetOtherTopLinkByListid(string listId)
        {
            return dalLink.GetOtherTopLinkByListid(listId);
        }

        /// <summary>
        /// 根据分页获得链接。
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="listid"></param>
        /// <returns></returns>
        public DataTable GetPageLinkByListId(int pageIndex, int pageSize, string listid)
        { 
            // pageIndex and pageSize are forwarded raw; how they become a row range is left to the
            // data layer.
            return dalLink.GetPageLinkByListId(pageIndex,pageSize,listid);
        }

        /// <summary>
        /// Returns the links for the given list meant for the index page, as selected by the data
        /// layer.
        /// </summary>
        public DataTable GetIndexLinkByListid(string listId) { 
            return dalLink.GetIndexLinkByListid(listId);
        }

    }
}
