/*
 * Looks up ef_info rows by infoid through DBHelper, quoting the id after Common.PreventSql. It
 * keeps no state and applies no exhibition filter.
 */
using System.Linq;
using System.Data;
using System.Data.SqlClient;
namespace DAL
{
    public class InfoDAL
    {
        /// <summary>
        /// 得到预登录的字段通过字段id
        /// </summary>
        /// <param name="infoId">字段id</param>
        /// <returns></returns>
        public DataTable GetInfoByInfoId(string infoId)
        {
            string sql = string.Format("select * from ef_info where infoid='{0}'", Common.Common.PreventSql(infoId));
            return DBHelper.SelectCommand(sql);
        }
    }
}
