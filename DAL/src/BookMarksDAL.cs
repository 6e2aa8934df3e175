/*
 * Reads the visible bookmark rows for the configured exhibition through DBHelper, ordered by their
 * sort column.
 */
using System.Linq;
using System.Data;
using Common;
using System.Configuration;

namespace DAL
{
    public class BookMarksDAL
    {
        /// <summary>
        /// The raw ExhIDList app setting, read once per instance and placed unquoted into the SQL
        /// text.
        /// </summary>
        private string exhid = ConfigurationManager.AppSettings["ExhIDList"];
        /// <summary>
        /// 链接
        /// </summary>
        /// <returns></returns>
        public DataTable GetBookMark()
        {
            string sql = string.Format(@" select * from ef_bookmarks where bmifshow=1 and exhid={0} order by bmsort ",exhid);
            return DBHelper.SelectCommand(sql);
        }
    }
}
