/*
 * Lists the distinct show rooms that have booths in the configured exhibitions as name/ID pairs,
 * using SqlHelper's connection.
 */
using System.Linq;
using System.Data;
using Common;
using System.Configuration;

namespace DAL
{
   public class ExhibitionCenterDAL
    {
       /// <summary>
       /// Static exh below is set when the type initializes, before any instance initializer runs,
       /// so this call sees the configured value.
       /// </summary>
       private string exhid = Common.Common.GetCrmExhidByExhid(exh);
        private static string exh = ConfigurationManager.AppSettings["ExhIDList"];
       /// <summary>
       /// 提供给展商中心 ddl使用
       /// </summary>
       /// <returns></returns>
        public DataTable GetExhibitionCenter()
        {
            string sql = string.Format(@"select distinct SrmName,s.SrmID from  ShowRoom as s left  join Booth as b on b.SrmID=s.SrmID where b.ExhID in ({0}) ",exhid);
            return SqlHelper.SelectCommand(sql);
        }
    }
}
