/*
 * Reads exhibitor products through SqlHelper, using two exhibition ids. exhid, the value
 * GetCrmExhidByExhid returns for the raw setting, filters the product, actor and booth tables.
 * exh, the raw setting, filters the efexhid columns. GetExhiProductList builds a featured list of
 * up to 24 items in two result sets, using GetExhiProductListCount to size the second.
 * GetProductCount and GetProductList form a search pair whose filters must stay alike so the count
 * matches the pages.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Common;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;

namespace DAL
{
    public class ProductDAL
    {
        /// <summary>
        /// Static exh is assigned at type initialization, before this instance initializer runs, so
        /// the order in which the two fields are written does not matter.
        /// </summary>
        private string exhid = Common.Common.GetCrmExhidByExhid(exh);
        private static string  exh = ConfigurationManager.AppSettings["ExhIDList"];

        private static string NumberList(string value)
        {
            // Each comma-separated part must parse as a long, so listid or typid must be numeric
            // here or FormatException is thrown.
            return string.Join(",", value.Split(',').Select(v => long.Parse(v.Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)).ToArray());
        }

        /// <summary>
        /// 获取 展会英雄展品库 的展品信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetExhiProductList(string listid)
        {
            StringBuilder sb = new StringBuilder();
            // The first result set holds products with pdtsort below 1000, in display order.
            // Wrapping s.listid in commas matches listid only as a whole element: a stored "3,12"
            // becomes ",3,12,", which contains ",12," but not ",1,".
            sb.AppendFormat(@"select distinct     sp.pid,a.atrid,p.pdtname,sp.pdtsort,f.FilPath from dbo.starproduct sp
                           left join dbo.product p
                           on   sp.pid =p.id 
                           left join dbo.actor a
                           on p.comid=a.comid 
                           left join dbo.staractor s
                           on  s.atrid=a.atrid  
                           left join dbo.Fileinfo f
                             on  p.PdtField11=f.filid
                          left join typeinfo t on t.typid=p.typid
                      where  p.exhid in ({0})  and a.exhid in ({0})
                    and  ( sp.listid={1} or sp.listid is  null or sp.listid='')   and    a.bthcode!='' and t.typtype='展品'  and  ','+s.listid+',' like  '%,'+'{1}'+',%' and pdtsort<1000 and s.efexhid={2} and sp.efexhid={2} order by sp.pdtsort  ", exhid, NumberList(listid), exh);

            // Total number of slots in the featured list.
            int topcount = 24;

            // Subtracting the count of pdtsort<1000 rows leaves the slots still to fill. 20 found
            // leaves 4, while 24 or more leaves zero or less, and then no second query is added.
            topcount -= GetExhiProductListCount(listid);
            //判断是否必须要补齐
            if (topcount > 0)
            {
                // The second result set fills the remaining topcount slots with the newest
                // products whose pdtsort is 1000 or more. It selects pdtcreatetime as an extra
                // column.
                sb.AppendFormat(@"select distinct top {2} sp.pid,a.atrid,p.pdtname,sp.pdtsort,f.FilPath,pdtcreatetime from dbo.starproduct sp
                                       left join dbo.product p
                                       on   sp.pid =p.id 
                                       left join dbo.actor a
                                       on p.comid=a.comid 
                                       left join dbo.staractor s
                                       on  s.atrid=a.atrid  
                                       left join dbo.Fileinfo f
                                         on  p.PdtField11=f.filid
                                        left join typeinfo t on t.typid=p.typid
                                  where  p.exhid in ({0})  
                     and  ( sp.listid={1} or sp.listid is  null or sp.listid='')            and   a.bthcode!=''  and t.typtype='展品'   and ','+s.listid+',' like  '%,'+'{1}'+',%' and pdtsort>=1000 and s.efexhid={3} and sp.efexhid={3}  order by pdtcreatetime desc  ", exhid,NumberList(listid), topcount, exh);
            }

            // Both SELECTs run in one batch, so the DataSet holds one table per statement: two
            // when filler rows were requested, otherwise one.
            return SqlHelper.SelectDataSet(sb.ToString());

        }

        /// <summary>
        /// 获取展会英雄列表展品信息的个数
        /// </summary>
        /// <param name="listid">列表id</param>
        /// <returns>无ID则无</returns>
        public int GetExhiProductListCount(string listid)
        {
                // Counts the rows behind the first featured query. distinct applies to the single
                // count value, so one row comes back.
                string sql = string.Format(@"select distinct count(*) from dbo.starproduct sp
                           left join dbo.product p
                           on   sp.pid =p.id 
                           left join dbo.actor a
                           on p.comid=a.comid 
                           left join dbo.staractor s
                           on  s.atrid=a.atrid  
                           left join dbo.Fileinfo f
                             on  p.PdtField11=f.filid
                            left join typeinfo t on t.typid=p.typid
                     where  p.exhid in ({0}) and a.exhid in ({0})   and  ','+s.listid+',' like '%,'+'{1}'+',%'   and s.efexhid={2} and sp.efexhid={2}
                     and   a.bthcode!='' and t.typtype='展品' and pdtsort<1000  ", exhid, Common.Common.PreventSql(listid), exh);
           // count(*) comes back as a boxed int, so the cast holds.
           return (int)SqlHelper.ExecuteScalar(sql);
        }

        /// <summary>
        /// 获取 produc 图片路径
        /// </summary>
        /// <param name="pdtfild"></param>
        public DataTable  GetProductImgPath(string pdtfild)
        {
            // Limits the search to product images: FilSource and FilType are fixed literals, and
            // the caller's value is matched against FilsourceID.
            string sql = "select * from Fileinfo where FilsourceID='" + Common.Common.PreventSql(pdtfild) + "'   and FilSource='Product' and FilType='展商上传产品图片'   ";
            return  SqlHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 根据条件来得到数量
        /// </summary>
        /// <param name="pdtname">产品名称</param>
        /// <param name="atrname">企业名称</param>
        /// <param name="pdtkey">产品关键字</param>
        /// <param name="typid">类别</param>
        /// <param name="panDuan">判断种类：1根据大类ID来查询，2根据ID查询,3表示只根据三个参数来查询</param>
        /// <returns></returns>
        public int GetProductCount(string pdtname, string atrname, string pdtkey, string typid, string panDuan)
        {
            //定义一个变量
            StringBuilder sb = new StringBuilder();
            // Base filters shared with GetProductList: the configured exhibitions, companies whose
            // actor row has a non-empty booth code, and typeinfo rows of the exhibit type.
            sb.AppendFormat(@"select Count(*) from product where exhid in ({0}) and comid in (select comid from actor where bthcode!='') 
                            and  typid in (select typid from typeinfo where typtype='展品' )", exhid);
                         
            //判断产品名称是否为空
            if (!string.IsNullOrEmpty(pdtname))
            {
                // Each optional filter is appended only when its argument is non-empty, and its
                // value is bound as a parameter.
                sb.Append("and pdtname like '%'+@pdtname+'%'");
            }
            //判断
            if (!string.IsNullOrEmpty(atrname))
            {
                sb.Append("and comid in (select comid from actor where atrname like '%'+@atrname+'%' )");
            }
            if (!string.IsNullOrEmpty(pdtkey))
            {
                sb.Append("and comid in (select comid from catalog where ClgPdtKey like '%'+@pdtkey+'%' )");
            }
            if (!string.IsNullOrEmpty(typid))
            {
                // panDuan "2" matches one typid exactly. "1" matches that typid and its direct
                // children through typparentid. Any other value, such as "3", adds no type filter.
                if (panDuan == "2")
                {
                    sb.AppendFormat("and typid = '{0}'", Common.Common.PreventSql(typid));
                }
                if (panDuan == "1")
                {
                    sb.AppendFormat("and typid in ( select typid from typeinfo where typparentid= {0} or  typid={0} )", NumberList(typid));
                }
            }
            // All three parameters are always passed. ?? DBNull.Value gives null arguments a
            // value, and parameters that the text does not reference go unused.
            return (int)SqlHelper.ExecuteScalar(sb.ToString(), new SqlParameter("@pdtname", (object)pdtname ?? DBNull.Value), new SqlParameter("@atrname", (object)atrname ?? DBNull.Value), new SqlParameter("@pdtkey", (object)pdtkey ?? DBNull.Value));

        }

        /// <summary>
        /// 根据条件来分页获取数据DataTable
        /// </summary>
        /// <param name="pageindex">当前页数</param>
        /// <param name="pagesize">每页条数</param>
        /// <param name="pdtname">产品名称</param>
        /// <param name="atrname">企业名称</param>
        /// <param name="pdtkey">产品关键字</param>
        /// <param name="typid">类别</param>
        /// <param name="panDuan">判断种类：1根据大类ID来查询，2根据ID查询,3表示只根据三个参数来查询</param>
        /// <returns></returns>
        public DataTable GetProductList(int pageindex, int pagesize, string pdtname, string atrname, string pdtkey, string typid, string panDuan)
        {
            StringBuilder sb = new StringBuilder();
            // row_number ranks products by the total BthArea of their company's actors in the
            // configured exhibitions, largest first, then by id. A company with no booth gets a
            // null sum, which sorts last in descending order.
            sb.AppendFormat(@" select * from (select *,row_number() over(
                order by  (
                        SELECT  SUM(BthArea) FROM dbo.Booth WHERE exhid in ({0}) AND AtrID IN(SELECT AtrID FROM dbo.Actor WHERE exhid in ({0}) AND actor.ComID=dbo.Product.ComID GROUP BY AtrID)
                       ) DESC,id ASC
                ) as a from product where  exhid in ({0}) and  typid in (select typid from typeinfo where typtype='展品' )  and comid in (select comid from actor where bthcode!='' )   ", exhid);

            if (!string.IsNullOrEmpty(pdtname))
            {
                sb.Append("and pdtname like '%'+@pdtname+'%'");
            }
            //判断
            if (!string.IsNullOrEmpty(atrname))
            {
                sb.Append("and comid in (select comid from actor where atrname like '%'+@atrname+'%' )");
            }
            if (!string.IsNullOrEmpty(pdtkey))
            {
                sb.Append("and comid in (select comid from catalog where ClgPdtKey like '%'+@pdtkey+'%' )");
            }
            if (!string.IsNullOrEmpty(typid))
            {
                if (panDuan == "2")
                {
                    sb.AppendFormat("and typid = '{0}'", Common.Common.PreventSql(typid));
                }
                if (panDuan == "1")
                {
                    sb.AppendFormat("and typid in ( select typid from typeinfo where typparentid= {0} or  typid={0} )", NumberList(typid));
                }
            }
            // Page bounds are 1-based and inclusive: pageindex 2 with pagesize 12 selects ranks
            // 13–24.
            sb.AppendFormat(" ) as t where t.a between {0} and {1}", (pageindex - 1) * pagesize + 1, pageindex * pagesize);

            return SqlHelper.SelectCommand(sb.ToString(), new SqlParameter("@pdtname", (object)pdtname ?? DBNull.Value), new SqlParameter("@atrname", (object)atrname ?? DBNull.Value), new SqlParameter("@pdtkey", (object)pdtkey ?? DBNull.Value));
        }

        /// <summary>
        /// 根据comid来获取相应的 展位号 -- 注意处理异常机制
        /// </summary>
        /// <param name="comid"></param>
        /// <returns></returns>
        public string GetBoothInfo(string comid)
        {
            // There is no order by, so when a company has several booths, the first row is
            // whichever one the server returns.
            string sql = string.Format(@"SELECT BthCode FROM Booth WHERE Booth.AtrID  in (select atrid from actor where comid='{0}' and exhid in ({1}))",Common.Common.PreventSql(comid),exhid);
            DataTable dt = SqlHelper.SelectCommand(sql);
            // An empty result returns a fixed message string instead of a booth code, so callers
            // receive text either way.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["BthCode"].ToString();
            }
            else
            {
                return "暂时没有展位号";
            }
        }
    }
}
