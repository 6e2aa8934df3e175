/*
 * Reads product types from typeinfo, and type data tied to exhibitors, through SqlHelper. Like
 * ActorDAL, it keeps the raw ExhIDList setting in a static field and an instance id list derived
 * from it by Common.GetCrmExhidByExhid, which filters catalog and typeinfo rows. Types form a tree
 * through typparentid, where an empty typparentid marks a top-level type. GetTypeByParentId
 * supplies the children that ActorDAL expands when it filters exhibitors by a parent type.
 */
using System;
using System.Linq;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
namespace DAL
{
    public class TypeInfoDAL
    {
        private string exhid = Common.Common.GetCrmExhidByExhid(exh);
        private static string exh= ConfigurationSettings.AppSettings["ExhIDList"];
        /// <summary>
        /// 根据typids得到对应的typeinfo
        /// </summary>
        /// <param name="typids"></param>
        /// <returns></returns>
        public DataTable GetTypeByTypids(string typids)
        {
            // typids is placed inside IN (...), so it must be a comma list of ids. An empty string
            // produces in (), which SQL Server treats as a syntax error.
            string sql = string.Format("select * from typeinfo where typid in ({0})",Common.Common.PreventSql(typids));
            return SqlHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 得到参展商的type
        /// </summary>
        /// <returns></returns>
        public DataTable GetActorType()
        {

            // Returns distinct pairs of catalog type list and actor id for actors with a booth
            // code. The atrid!='' test also drops catalogs with no matching actor, because NULL
            // fails it.
            string sql = string.Format(@"select distinct ClgPdtType,atrid from catalog c
                               left join  actor as a
                                 on a.comid=c.comid  where atrid!='' and  c.exhid in ({0}) and a.bthcode!=''", exhid);
            return SqlHelper.SelectCommand(sql);

        }

        /// <summary>
        /// 得到父级类型里面不为空的
        /// </summary>
        /// <param name="typparentid"></param>
        /// <returns></returns>
        public DataTable GetParentType(string typparentid)
        {
            // Returns each listed type whatever its typparentid. GetNoParentType keeps only the
            // top-level ones.
            string sql =string.Format( "select * from typeinfo where typid in ({0})  " ,Common.Common.PreventSql(typparentid));
            return SqlHelper.SelectCommand(sql);
        }

        public DataTable GetNoParentType(string typparentid)
        {
            // Keeps only top-level types, those with an empty typparentid. A NULL typparentid does
            // not equal ''.
            string sql = string.Format("select * from typeinfo where typid in ({0}) and  typparentid='' ",Common.Common.PreventSql(typparentid));
            return SqlHelper.SelectCommand(sql);
        }
         
        /// <summary>
        /// 根据typeid得到它的子类
        /// </summary>
        /// <param name="typid"></param>
        /// <returns></returns>
        public DataTable GetTypeByParentId(string typid)
        {
            // Returns direct children only, not grandchildren. A null typid is sent as DBNull and
            // matches nothing.
            string sql = " select * from typeinfo where typparentid =@typid";
            return SqlHelper.SelectCommand(sql, new SqlParameter("@typid", (object)typid ?? DBNull.Value));
        }


        /// <summary>
        /// 有展商的分类表的东西
        /// </summary>
        /// <returns></returns>
        public DataTable GetHaveActorTypeInfo()
        {
            // Returns types with at least one product whose company has an actor with a booth
            // code. The bthcode test in WHERE makes both left joins behave as inner matches.
            string sql = string.Format( @"select distinct typname,t.typid,t.typparentid  from typeinfo  as t
                              left join product  as p
                              on t.typid=p.typid
                              left join dbo.actor  as a
                              on a.comid=p.comid 
                              where t.exhid in ({0}) and a.bthcode!=''",exhid);
            return SqlHelper.SelectCommand(sql);
        }

        public int IfHaveParent(string typid)
        {
            string sql = "select count(*) from typeinfo where typid=@typid and typparentid=''";
            // Counts rows that have this typid and an empty typparentid, so the result is 0 for
            // unknown or child types.
            return (int)SqlHelper.ExecuteScalar(sql, new SqlParameter("@typid", (object)typid ?? DBNull.Value));

        }

        /// <summary>
        /// 根据typeId得到对应的typName
        /// </summary>
        /// <param name="typId"></param>
        /// <returns></returns>
        public string GetTypNameByTypid(string typId)
        {
            string sql = "select typname from typeinfo where typid = '" + Common.Common.PreventSql(typId) + "'";
            // Convert.ToString turns a null scalar (no such type) into an empty string.
            return Convert.ToString(SqlHelper.ExecuteScalar(sql));
        }
    }
}
