/*
 * Reads the ef_other rows for the configured exhibition that have a given numeric sort value.
 */
using System.Linq;
using System.Data;
using Common;
using System.Configuration;
using System.Globalization;

namespace DAL
{
    public class OtherDAL
    {
        private string exhid = ConfigurationManager.AppSettings["ExhIDList"];

        private static string NumberList(string value)
        {
            // Each comma-separated part must parse as a long, and the rebuilt text is placed
            // unquoted in the query.
            return string.Join(",", value.Split(',').Select(v => long.Parse(v.Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)).ToArray());
        }

        /// <summary>
        /// 根据sort来获取相应数据
        /// </summary>
        /// <param name="sort">类型</param>
        /// <returns>datatable</returns>
        public DataTable GetOtherBySort(string sort)
        {
            // exhid and sort are both unquoted. sort goes through NumberList, so a non-numeric
            // value throws FormatException before the query runs.
            string sql = string.Format(@" select * from ef_other where exhid={0} and sort={1} ", exhid,NumberList(sort));
            return DBHelper.SelectCommand(sql);
        }

    }
}
