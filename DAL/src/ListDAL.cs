/*
 * Queries the ef_list table, filtered by the exhid held in configuration. Most methods build SQL
 * text by joining values passed through Common.Common.PreventSql with that exhid, then run it with
 * DBHelper.SelectCommand. The lookups by forumid, and by listname with forumid or listtopid, pass
 * their values as SqlParameters instead. The ShowList overloads and GetListByForumid leave out
 * rows whose listifshow is 3; ShowUList keeps them.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Common;
using System.Configuration;

namespace DAL
{
    public class ListDAL
    {
        /// <summary>
        /// Read from the ExhIDList app setting each time a ListDAL is constructed, and placed
        /// verbatim in the query text. Most queries wrap it in quotes; GetListByListName(string)
        /// and GetBottomList do not.
        /// </summary>
        private string exhid = ConfigurationSettings.AppSettings["ExhIDList"];

        /// <summary>
        /// 根据listtopid查
        /// </summary>
        /// <param name="listtopid">上级栏目ID</param>
        public DataTable ShowList(string listtopid)
        {
            string sql = "select * from ef_list " +
                 "  where listtopid='" + Common.Common.PreventSql(listtopid) + "' and " +
                    "exhid='" + exhid + "'  and listifshow!='3' order by listorder";
            return DBHelper.SelectCommand(sql);
        }
        public DataTable ShowList(string listtopid,int count)
        {
            // count goes straight into TOP, so it must be zero or more. The result is the first
            // count rows in listorder.
            string sql = "select top "+count+" * from ef_list " +
                 "  where listtopid='" + Common.Common.PreventSql(listtopid) + "' and " +
                    "exhid='" + exhid + "'  and listifshow!='3' order by listorder";
            return DBHelper.SelectCommand(sql);
        }
        /// <summary>
        /// listtopid、listname查询
        /// </summary>
        /// <param name="listtopid">上级栏目ID</param>
        /// <param name="listname">栏目名称</param>
        public DataTable ShowList(string listtopid, string listname)
        {
            string sql = "select * from ef_list " +
                 "  where listtopid='" + Common.Common.PreventSql(listtopid) + "' and " +
                   "listname='" + Common.Common.PreventSql(listname) + "' and " +
                    "exhid='" + exhid + "'  and listifshow!='3'";
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 根据listname查询
        /// </summary>
        /// <param name="listName">栏目名称</param>
        public DataTable GetListByListName(string listName)
        {
            // exhid is placed here without quotes, so the setting must be valid as a bare SQL
            // value. This query has no listifshow filter.
            string sql = string.Format("select * from ef_list where listname='{0}' and exhid={1}",Common.Common.PreventSql(listName),exhid);
            return DBHelper.SelectCommand(sql);
        }

        public DataTable GetListByListName(string listName, string forumid)
        {
            // Unlike the overload above, this one filters by forumid instead of exhid and passes
            // both values as parameters. A null argument becomes DBNull and matches no row.
            string sql = "select * from ef_list where listname=@listname and forumid=@forumid";
            return DBHelper.SelectCommand(sql,
                new SqlParameter("@listname", (object)listName ?? DBNull.Value),
                new SqlParameter("@forumid", (object)forumid ?? DBNull.Value));
        }

        /// <summary>
        /// 根据listname、listtopid查询
        /// </summary>
        /// <param name="listname">栏目名称</param>
        /// <param name="listtopid">上级栏目ID</param>
        public DataTable GetListByListNameAndListTopID(string listname, string listtopid)
        {
            // Only exhid is formatted into the text; listname and listtopid are passed as
            // parameters.
            string sql = string.Format("select * from ef_list where listname=@listname and listtopid=@listtopid and exhid='{0}'", exhid);
            return DBHelper.SelectCommand(sql,
                new SqlParameter("@listname", (object)listname ?? DBNull.Value),
                new SqlParameter("@listtopid", (object)listtopid ?? DBNull.Value));
        }
        /// <summary>
        /// 底部显示
        /// </summary>
        public DataTable GetBottomList()
        {
            // Returns at most twelve rows whose listgrandparentid is 0 and ifbottom is 1, in
            // listorder.
            string sql = string.Format("select top 12 * from ef_list where listgrandparentid =0 and ifbottom=1  and exhid={0} ORDER BY listorder",exhid);
            return DBHelper.SelectCommand(sql);
        }
        /// <summary>
        /// 根据栏目的id查
        /// </summary>
        /// <param name="listid">栏目ID</param>
        public DataTable GetListByListid(string listid)
        {

            // If the first two comma-separated parts are equal, the id collapses to the first
            // part: "8,8" and "8,8,9" both become "8". A value such as "8,9" is used whole, and a
            // null listid skips this check.
            if (listid != null && listid.Contains(','))
            {
                string[] ids = listid.Split(',');
                if (ids.Length > 1 && ids[0] == ids[1])
                {
                    listid = ids[0];
                }
            }
            string sql = string.Format("select * from ef_list where listid='{0}'", Common.Common.PreventSql(listid));
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 根据listtopid查
        /// </summary>
        /// <param name="listtopid">上级栏目ID</param>
        public DataTable ShowUList(string listtopid)
        {
            // Same query as the single-argument ShowList, but without the listifshow filter, so
            // rows with listifshow 3 are included.
            string sql = "select * from ef_list " +
              "  where listtopid='" + Common.Common.PreventSql(listtopid) + "' and " +
               "exhid='" + exhid + "' order by listorder ";
            return DBHelper.SelectCommand(sql);
        }
        /// <summary>
        /// 根据论坛的ID查询
        /// </summary>
        /// <param name="forumid">论坛ID</param>
        public DataTable GetListByForumid(string forumid)
        {
            // This query has no exhid filter. listifshow is compared with the number 3 here, not
            // with the string '3' used in the ShowList queries.
            string sql = " select * from ef_list where forumid=@forumid  and listifshow!=3 order by listorder ";
            return DBHelper.SelectCommand(sql, new SqlParameter("@forumid", (object)forumid ?? DBNull.Value));
        }

    }
}
