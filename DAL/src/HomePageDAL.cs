/*
 * Returns the ef_homepage rows for the ExhIDList setting's exhibition id through DBHelper, with
 * the id formatted unquoted into the query.
 */
using System.Linq;
using System.Data;
using System.Configuration;

namespace DAL
{
    public class HomePageDAL
    {
        private string exhid = ConfigurationSettings.AppSettings["ExhIDList"];
        /// <summary>
        /// 根据exhid得到首页
        /// </summary>
        /// <returns></returns>
        public DataTable GetHomePageByExhid()
        {
            string sql = string.Format(" select * from ef_homepage where exhid={0} ", this.exhid);
            return DBHelper.SelectCommand(sql);
        }
    }
}
