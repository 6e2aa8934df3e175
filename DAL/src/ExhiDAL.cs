/*
 * Reads past exhibitions from ef_exh through DBHelper, for a paged list of ended exhibitions and
 * for a lookup by id. The ExhIDList and ExhClass settings, read per instance, exclude the
 * configured exhibition and limit the list to one class.
 */
using System;
using System.Linq;
using System.Data;
using System.Configuration;
namespace DAL
{
    public class ExhiDAL
    {
        /// <summary>
        /// 以往展会
        /// </summary>
        private string exhId = ConfigurationSettings.AppSettings["ExhIDList"];
        private string exhClass = ConfigurationSettings.AppSettings["ExhClass"];
        /// <summary>
        /// 分页过程表中数据
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public DataTable GetPastExhi(int start, int end)
        {
            // Numbers exhibitions by start time, newest first. It keeps those that ended before
            // now, belong to the configured class, have ifeng 0 and are not the configured exhid.
            // start and end are inclusive row numbers, for example 1 and 10 for the first page.
            string sql = @"select * from (select *,row_number() over(order by  exhbgtime desc) as e from dbo.ef_exh where exhid!={2} and exhclass='{4}'  and exhendtime<'{3}' and ifeng=0 ) as a
                                   where a.e between {0} and {1}  order by  exhbgtime desc ";
            // DateTime.Now is written with the current culture's date format, inside quotes.
            sql = string.Format(sql, start, end, exhId, DateTime.Now, exhClass);
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 过程表总条数
        /// </summary>
        /// <returns></returns>
        public int GetExhiCount()
        {
            // Uses the same filters as GetPastExhi, so it gives the total that GetPastExhi pages
            // over.
            string sql = string.Format("select count(*) from dbo.ef_exh where exhid!={0} and exhendtime<'{1}' and exhclass='{2}' and ifeng=0 ", exhId, DateTime.Now, exhClass);
            return (int)DBHelper.ExecuteScalar(sql);
        }

        /// <summary>
        /// 更具展会id得到展会信息
        /// </summary>
        /// <param name="exhid"></param>
        /// <returns></returns>
        public DataTable GetExhiByExhId(string exhid)
        {
            string sql = string.Format("select * from dbo.ef_exh where exhid='{0}' ",Common.Common.PreventSql(exhid));
            return DBHelper.SelectCommand(sql);
        }
    }
}
