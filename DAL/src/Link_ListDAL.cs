/*
 * Reads links attached to lists through DBHelper by joining ef_link_list to ef_link and, for named
 * lists, ef_list. It offers a paged list by listid with its count, plus the links of a named list
 * filtered by ifindex for the exhibition in the ExhIDList setting.
 */
using System;
using System.Linq;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
namespace DAL
{
    public class Link_ListDAL
    {
        private string exhid = ConfigurationSettings.AppSettings["ExhIDList"];
        /// <summary>
        /// 根据listId查询关联的links数据
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="listId"></param>
        /// <returns></returns>
        public DataTable GetLLByListid(int pageIndex,int pageSize,string listId)
        {
            // Numbers rows by sort and then llid, both descending. Page 2 of size 8 keeps No above
            // 8 and up to 16. The bounds are quoted, so SQL Server converts them to int to compare
            // with No.
            string sql = string.Format(@"select * from ( select ROW_NUMBER() OVER (ORDER BY sort desc, llid desc) as No,l.imgtitle,l.imgpath,l.imgcontent,l.imgalone,l.imgid from ef_link_list as ll left join ef_link as l on ll.imgid=l.imgid where ll.listid='{1}'  )  bb where bb.No>'{0}' and bb.No<='{2}'  ", pageSize * (pageIndex - 1), Common.Common.PreventSql(listId), pageSize * pageIndex);
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 根据listId得到条数
        /// </summary>
        /// <param name="listId"></param>
        /// <returns></returns>
        public int GetLLCount(string listId)
        {
            // Counts ef_link_list rows alone. Because the page query uses a left join, this gives
            // the same row total.
            string sql = " select count(*) from ef_link_list where listid=@listid ";
            return (int)DBHelper.ExecuteScalar(sql, new SqlParameter("@listid", (object)listId ?? DBNull.Value));
        }

        public DataTable GetLL(string ifIndex, string listname)
        {
            // ifIndex is bound as a parameter, listname is quoted after PreventSql, and lt.exhid
            // takes the setting unquoted.
            string sql = string.Format(" select * from ef_link_list as ll left join ef_link as l on ll.imgid=l.imgid left join ef_list as lt on ll.listid=lt.listid where ifindex=@ifindex and listname='{0}' and lt.exhid={1} order by sort ", Common.Common.PreventSql(listname), this.exhid);
            return DBHelper.SelectCommand(sql, new SqlParameter("@ifindex", (object)ifIndex ?? DBNull.Value));
        }
    }
}
