/*
 * Reads rows of ef_file through DBHelper using parameterized queries. It can fetch one file by id,
 * all files of a list newest first, one page of a list's files, or the file count that paging
 * needs.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Common;

namespace DAL
{
   public  class  FileDAL
    {
        
        /// <summary>
        /// 根据文件ID查询
        /// </summary>
        /// <param name="fileid">文件ID</param>
        public DataTable GetFileByFileid(string fileid)
        {
            string sql = "select * from ef_file where fileid=@fileid";
                // A null fileid becomes DBNull.Value. Because "= NULL" matches nothing, the result
                // is an empty table rather than an exception.
                return DBHelper.SelectCommand(sql, new SqlParameter("@fileid", (object)fileid ?? DBNull.Value));
        }

        public DataTable GetFileByListId(string listid, int pageIndex, int pageSize)
        {
            // Pages by excluding the first (pageIndex-1)*pageSize ids and taking the next pageSize
            // rows, with the same order in both queries. For example, pageIndex 3 and pageSize 10
            // skip 20 rows and return rows 21–30; pageIndex 1 gives TOP 0, so nothing is excluded.
            // pageIndex must be at least 1, because SQL Server rejects a negative TOP.
            string sql = string.Format(@"select top {0} * from dbo.ef_file where fileid 
                not in (select top {1} fileid from ef_file where listid=@listid order by filesort asc, filetime desc  )
                       and listid=@listid order by filesort asc, filetime desc  ", pageSize, (pageIndex - 1) * pageSize);
            return DBHelper.SelectCommand(sql, new SqlParameter("@listid", (object)listid ?? DBNull.Value));
        }

        public object GetFileCountByListId(string listid)
        {
            string sql = "select count(*) from ef_file where listid=@listid";
            DataTable dt = DBHelper.SelectCommand(sql, new SqlParameter("@listid", (object)listid ?? DBNull.Value));
            // count(*) yields one row even when nothing matches, so this normally returns a boxed
            // int. The null branch only covers an empty table.
            return dt.Rows.Count > 0 ? dt.Rows[0][0] : null;
        }
        /// <summary>
        /// 根据栏目的ID查询新闻数据
        /// </summary>
        /// <param name="listid">栏目ID</param>
        public DataTable GetFileByListId(string listid)
        {
            string sql = "select  * from dbo.ef_file where listid=@listid order by filetime desc ";
            return DBHelper.SelectCommand(sql, new SqlParameter("@listid", (object)listid ?? DBNull.Value));
        }

        


    }
}
