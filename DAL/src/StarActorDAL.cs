/*
 * Builds SQL for star exhibitors: staractor rows joined to actor, product, Fileinfo and typeinfo.
 * The query is capped by a TOP count, limited to actors in the exhid list and to the configured
 * efexhid, optionally filtered to one list id, and ordered by stratrsort. The text is built in a
 * StringBuilder and run through SqlHelper.SelectCommand. The two methods differ only in whether a
 * row qualifies by stratrsort below 1000 or by strifshow not 0.
 */
using Common;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;

namespace DAL
{
    public class StarActorDAL
    {
        /// <summary>
        /// Static fields are set before any instance field, so exh already holds its value when
        /// exhid is computed from it.
        /// </summary>
        private static string exh = ConfigurationSettings.AppSettings["ExhIDList"];
        /// <summary>
        /// Holds the value Common.Common.GetCrmExhidByExhid returns for the configured exh. It
        /// fills the IN list on a.exhid, while exh itself is compared with s.efexhid.
        /// </summary>
        private string exhid =Common.Common.GetCrmExhidByExhid(exh);
 
        /// <summary>
        /// 根据栏目编号取得明星参展商
        /// </summary>
        /// <param name="topCount">取得条数</param>
        /// <param name="listid">栏目编号</param>
        public DataTable GetStarActorByTypIdNO(string topCount, string listid)
        {
            StringBuilder sql = new StringBuilder();
            // int.Parse turns topCount into a number before it reaches TOP; non-numeric text
            // throws FormatException and null throws ArgumentNullException. The join to product
            // can repeat an actor once per product, and distinct collapses those copies because no
            // product column is selected.
            sql.AppendFormat(@"select distinct top {0} a.atrname,a.atrid,f.FilPath,s.stratrsort,a.atrsaledate,a.comid  from staractor as s left join actor as a on a.atrid=s.atrid  
                            left join product as p on p.comid =a.comid left join Fileinfo as f on f.filid=a.atrlogo
                            left join typeinfo t on t.typid =p.typid    ", int.Parse(topCount));
            sql.AppendFormat(@" where a.exhid in ({0}) and  a.bthcode!='' and stratrsort<1000  and s.efexhid={1}  ", exhid, exh);

            if (!string.IsNullOrEmpty(listid))
            {
                // Wrapping starlistid in commas matches whole ids in a comma list. For example,
                // starlistid '3,12,7' becomes ',3,12,7,', which matches listid '12' through ',12,'
                // but not listid '1'.
                sql.AppendFormat(" and ','+s.starlistid+',' like '%,'+'{0}'+',%'", Common.Common.PreventSql(listid));
                sql.Append(" order by s.stratrsort");
            }
            else
            {
                // Both branches append the same ordering, so results always come by stratrsort
                // ascending.
                sql.Append(" order by s.stratrsort ");
            }
            return SqlHelper.SelectCommand(sql.ToString());
        }
        /// <summary>
        /// 根据栏目编号取得明星参展商
        /// </summary>
        /// <param name="topCount">取得条数</param>
        /// <param name="listid">栏目编号</param>
        public DataTable GetStarActorByTypId(string topCount, string listid)
        {

            StringBuilder sql = new StringBuilder();
            sql.AppendFormat(@"select distinct top {0} a.atrname,a.atrid,f.FilPath,s.stratrsort,a.atrsaledate,a.comid  from staractor as s left join actor as a on a.atrid=s.atrid  
                            left join product as p on p.comid =a.comid left join Fileinfo as f on f.filid=a.atrlogo
                            left join typeinfo t on t.typid =p.typid    ", int.Parse(topCount));
            // Rows qualify by strifshow not 0, instead of the stratrsort-below-1000 rule used
            // above.
            sql.AppendFormat(@" where a.exhid in ({0}) and  a.bthcode!='' and s.strifshow!=0 and s.efexhid={1}", exhid,exh);
            if (!string.IsNullOrEmpty(listid))
            {
                sql.AppendFormat(" and ','+s.starlistid+',' like '%,'+'{0}'+',%'", Common.Common.PreventSql(listid));
                sql.Append(" order by s.stratrsort");
            }
            else
            {
                sql.Append(" order by s.stratrsort ");
            }
            return SqlHelper.SelectCommand(sql.ToString());
        }




    }
}
