/*
 * Builds SQL for star products: starproduct rows joined to product, its Fileinfo image, the owning
 * actor, that actor's staractor row and typeinfo. Rows are kept to one literal typtype value, to
 * actors in the exhid list and to the configured efexhid. An optional list id filters on the
 * actor's staractor.starlistid, not on the product. The queries run through
 * SqlHelper.SelectCommand.
 */
using Common;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;

namespace DAL
{
    public class StarProductDAL
    {
        private static string exh = ConfigurationSettings.AppSettings["ExhIDList"];
        /// <summary>
        /// Computed from exh by Common.Common.GetCrmExhidByExhid. It fills both IN lists, on
        /// s.exhid and on a.exhid, while exh is compared with both efexhid columns.
        /// </summary>
        private string exhid =Common.Common.GetCrmExhidByExhid(exh);

        public DataTable GetStarProductByTypIdNO(string topCount, string starListid)
        {

            StringBuilder sql = new StringBuilder();
            // The format places exhid at {1} twice and exh at {2} twice. Fileinfo is joined on its
            // path (PdtField11 = FilPath), not on an id. int.Parse rejects a null or non-numeric
            // topCount.
            sql.AppendFormat(@"select distinct top {0}  p.pdtname,p.id,f.filpath,s.strpdtsort,p.pdtcreatetime,a.atrid,p.id from starproduct as s
                   left join product  as p on s.pid=p.id   left join Fileinfo as f on p.PdtField11=f.FilPath  
                    left join actor as a on a.comid=p.comid
                    left join dbo.staractor as sa on a.atrid=sa.atrid
                    left join typeinfo t on t.typid=p.typid
                   where s.exhid in ({1}) and a.exhid in ({1}) and  a.bthcode!='' and t.typtype='展品' and strpdtsort<1000 and sa.efexhid={2} and s.efexhid={2}  ", int.Parse(topCount), exhid, exh);
            // With a list id, rows are ordered by strpdtsort; without one, the newest products by
            // pdtcreatetime come first.
            if (!string.IsNullOrEmpty(starListid))
            {
                // The comma-wrapped match works as in StarActorDAL: ',12,' is found inside
                // ',3,12,7,', while '1' is not. This text follows directly after the trailing
                // spaces of the where clause.
                sql.AppendFormat("and  ','+sa.starlistid+',' like '%,'+'{0}'+',%'", Common.Common.PreventSql(starListid));
                sql.Append(" order by s.strpdtsort");
            }
            else
            {
                sql.Append(" order by p.pdtcreatetime desc");
            }

            return SqlHelper.SelectCommand(sql.ToString());

        }

        public DataTable GetStarProductByTypId(string topCount, string starListid)
        {
            StringBuilder sql = new StringBuilder();
            // Same query as GetStarProductByTypIdNO, except that rows qualify by strifshow not '0'
            // rather than by strpdtsort below 1000.
            sql.AppendFormat(@"select distinct top {0}  p.pdtname,p.id,f.filpath,s.strpdtsort,p.pdtcreatetime,a.atrid,p.id from starproduct as s
                   left join product  as p on s.pid=p.id   left join Fileinfo as f on p.PdtField11=f.FilPath  
                    left join actor as a on a.comid=p.comid
                    left join dbo.staractor as sa on a.atrid=sa.atrid
                    left join typeinfo t on t.typid=p.typid
                   where s.exhid in ({1}) and a.ExhID  in ({1}) and  a.bthcode!='' and t.typtype='展品'  and s.strifshow!='0' and sa.efexhid={2} and s.efexhid={2} ", int.Parse(topCount), exhid, exh);
            if (!string.IsNullOrEmpty(starListid))
            {
                sql.AppendFormat("and  ','+sa.starlistid+',' like '%,'+'{0}'+',%'", Common.Common.PreventSql(starListid));
                sql.Append(" order by s.strpdtsort");
            }
            else
            {
                // Rows are ordered by strpdtsort whether or not a list id is given.
                sql.Append(" order by s.strpdtsort ");
            }


            return SqlHelper.SelectCommand(sql.ToString());
        }



    }
}
