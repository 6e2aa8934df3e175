/*
 * Reads exhibitor (actor) data for the configured exhibitions through SqlHelper and returns
 * DataSets, DataTables, counts or single strings. Each instance holds two ids: exh, the raw
 * ExhIDList setting, and exhid, a list derived from exh by Common.GetCrmExhidByExhid. Most queries
 * filter actor, catalog, product or fileinfo rows by exhid, while staractor rows are matched on
 * efexhid against exh. Most statements format their arguments into the SQL text after
 * Common.PreventSql, and a few bind SqlParameters instead. GetExhiBussList uses
 * GetExhiBussListCount to size its second query, and GetSelectedActor and GetSelectActorCount
 * build the same filters and call TypeInfoDAL for child types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;

namespace DAL
{
    public class ActorDAL
    {
        /// <summary>
        /// Static fields are set before any instance field, so exh already holds the setting when
        /// this runs. The result is formatted unquoted into IN (...) clauses, so it has to be text
        /// that SQL accepts as a list.
        /// </summary>
        private string exhid = Common.Common.GetCrmExhidByExhid(exh);
        /// <summary>
        /// Raw ExhIDList setting. It is compared directly with staractor.efexhid and is the input
        /// to the exhid conversion above. A missing key leaves it null, which string.Format writes
        /// as empty text.
        /// </summary>
        private static string exh=ConfigurationSettings.AppSettings["ExhIDList"];
        /// <summary>
        /// 查询出当前参展商有的展台信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetExhiBussList(string listid)
        {
            //查询PC上有的信息
            StringBuilder sb = new StringBuilder();
            // First statement: starred actors whose staractor.listid comma list contains listid,
            // with atrsort below 1000, ordered by atrsort. Wrapping both sides in commas makes the
            // LIKE match only whole items: for listid 5, ',3,5,9,' matches '%,5,%' but ',15,' does
            // not.
            sb.AppendFormat(@" select  distinct    a.atrid,a.atrname,s.atrsort,f.FilPath,a.comid from dbo.actor a 
                        left join dbo.staractor s on a.atrid=s.atrid  
                       left join  dbo.Fileinfo f on  a.atrlogo=f.filid
                       left join  product p on p.comid=a.comid
                       left join typeinfo t on t.typid=p.typid
                       where a.exhid in ({1}) and   
                        a.bthcode!=''    and ','+s.listid+',' like '%,'+'{0}'+',%' and a.exhid in ({1})
                       and s.atrsort<1000 and s.efexhid={2} order by s.atrsort  "
                       , Common.Common.PreventSql(listid), exhid,exh);

            //查询出服乎的有的信息
            int num = 30;
            // Fills the result up to 30 rows. GetExhiBussListCount repeats the first statement's
            // filters, so with 12 starred rows num becomes 18 and the second statement takes top
            // 18.
            num = num - GetExhiBussListCount(listid);
            // With 30 or more starred rows, the command text carries only the first SELECT.
            // Otherwise a second SELECT follows it in the same batch.
            if (num > 0)
            {
                // Second statement: actors in the same list with atrsort of 1000 or more, newest
                // atrcreatetime first, capped at num. Its format indexes are shifted by one
                // because num takes {0}.
                sb.AppendFormat(@" select distinct top {0} a.atrid,a.atrname,s.atrsort,f.FilPath,a.comid,atrcreatetime from dbo.actor a 
                                    left join dbo.staractor s on a.atrid=s.atrid 
                                   left join  dbo.Fileinfo f on  a.atrlogo=f.filid
                                    left join  product p on p.comid=a.comid
                                   left join typeinfo t on t.typid=p.typid
                                   where a.exhid in ({2}) and  
                                    a.bthcode!=''   and a.exhid in ({2})  and ','+s.listid+','  like '%,'+'{1}'+',%'
                                   and s.atrsort >=1000  and s.efexhid={3}  order by a.atrcreatetime desc  "
                                , num, Common.Common.PreventSql(listid), exhid,exh);
            }

            return SqlHelper.SelectDataSet(sb.ToString());
        }
        /// <summary>
        /// 查询出当前参展商有的展台信息条数
        /// </summary>
        /// <returns></returns>
        public int GetExhiBussListCount(string listid)
        {
            //查询PC上有的信息
            string sql = string.Format(@"select count(distinct a.atrid) from dbo.actor a 
                        left join  staractor s on a.atrid=s.atrid 
                       left join  dbo.Fileinfo f on  a.atrlogo=f.filid
                       left join  product p on p.comid=a.comid
                       left join typeinfo t on t.typid=p.typid
                       where a.exhid in ({1}) and  
                          a.bthcode!=''   and a.exhid in ({1})  and ','+s.listid+',' like '%,'+'{0}'+',%'  and s.efexhid={2} 
                       and s.atrsort<1000   "
                      , Common.Common.PreventSql(listid), exhid, exh);
            // COUNT returns an int, so the direct cast holds, and the value is 0 when nothing
            // matches.
            return (int)SqlHelper.ExecuteScalar(sql);
        }
        /// <summary>
        /// 根据AtrLogo得到路径
        /// </summary>
        /// <param name="artlogo"></param>
        /// <returns></returns>
        public DataTable GetActorPathByAtrLogo(string artlogo)
        {
            // The argument is bound to @comid, so it is compared with the catalog's company id.
            // Fixed FilName and FilSource values limit the rows to one kind of catalog upload.
            string sql = "select * from Fileinfo  as f\r\n                            left join Catalog as c\r\n                          on FilSourceID=c.ClgID\r\n                         where FilName='会刊上传Logo图片' and FilSource='Catalog'  and c.comid =@comid  and c.exhid in (" + exhid + ")   ";
            // A null argument is sent as DBNull, and under the default ANSI_NULLS setting comid =
            // NULL matches no rows.
            SqlParameter sp = new SqlParameter("@comid", (object)artlogo ?? DBNull.Value);
            return SqlHelper.SelectCommand(sql, sp);
        }

        /// <summary>
        /// 根据productId得到公司
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public DataTable GetAtrByProductId(string pid)
        {
            // The a.exhid and a.bthcode tests in WHERE drop products that have no matching actor,
            // even though the join is a left join. The result has one row for each matching actor.
            string sql = string.Format(@"select * from product as p
                         left join actor as a
                     on  p.comid=a.comid where p.id='{0}' and a.exhid in ({1}) and a.bthcode!=''  ", Common.Common.PreventSql(pid),exhid);
            return SqlHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 根据atrId得到actor
        /// </summary>
        /// <param name="atrid">atrid</param>
        /// <returns></returns>
        public DataTable GetActorByAtrId(string atrId)
        {
            // Only actors with a non-empty bthcode are returned. A NULL bthcode also fails the !=
            // test.
            string sql = "select * from actor where atrid='"+Common.Common.PreventSql(atrId)+"' and exhid in ("+exhid+") and bthcode!='' ";
            return SqlHelper.SelectCommand(sql);
        }
        /// <summary>
        /// 根据atrId得到CompanyShow
        /// </summary>
        /// <param name="atrId">atrid</param>
        /// <returns></returns>
        public string GetCompanyShowByAtrId(string atrId)
        {
            // Convert.ToString turns a null scalar (no such actor) and a DBNull intro into an
            // empty string.
            string sql = string.Format("select ClgIntro from  actor a left join [catalog] c on c.exhid=a.exhid and c.comid=a.comid where a.exhid in ({0}) and  a.bthcode!='' and a.atrid='{1}'", exhid,Common.Common.PreventSql(atrId));
            return Convert.ToString(SqlHelper.ExecuteScalar(sql));
        }

        /// <summary>
        /// 根据atrid得到产品list 通过展商
        /// </summary>
        /// <param name="atrid"></param>
        /// <returns></returns>
        public string GetTypKeyByAtrid(string atrid)
        {
            // Unlike the neighbouring lookups, this query has no bthcode test.
            string sql = string.Format("select * from catalog as c left join actor as a on c.comid=a.comid and c.exhid=a.exhid where a.atrid ='{0}' and a.exhid in ({1})",Common.Common.PreventSql(atrid),exhid);
            DataTable dt = SqlHelper.SelectCommand(sql);
            // Only the first row's ClgPdtKey is used. An actor with no catalog row gives an empty
            // string.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["ClgPdtKey"].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Booth中有的信息
        /// </summary>
        /// <param name="atrid"></param>
        /// <returns></returns>
        public string GetBoothInfo(string atrid)
        {
            // Reads Booth directly with no exhibition filter. It returns the first row's BthCode,
            // or an empty string when the actor has no booth.
            string sql = string.Format("SELECT BthCode FROM Booth WHERE Booth.AtrID ='{0}'", Common.Common.PreventSql(atrid));
            DataTable dt = SqlHelper.SelectCommand(sql);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["BthCode"].ToString();
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 根据展商查询ClgCode和ClgName
        /// </summary>
        /// <param name="atrid"></param>
        /// <returns></returns>
        public DataTable GetCatalogByAtrid(string atrid)
        {
            // atrid is bound as a parameter, while exhid is formatted into the text.
            string sql = string.Format(@"select * from Catalog as c
                                      left join actor as a
                                     on c.comid=a.comid and c.exhid=a.exhid where atrid=@atrid and   a.exhid in ({0})", exhid);
            return SqlHelper.SelectCommand(sql, new SqlParameter("@atrid", (object)atrid ?? DBNull.Value));
        }

        /// <summary>
        /// Lists the type name for each TypeInfo id found in the company catalog's ClgAppRange.
        /// ifEng "0" selects TypName, and any other value, null included, selects TypEName.
        /// </summary>
        public DataTable GetPdtShowByAtrId(string atrid,string ifEng)
        {
            StringBuilder sb = new StringBuilder();
            if (ifEng == "0")
            {
                // ClgAppRange may use commas or semicolons, so two LIKE tests are needed: '3;12'
                // becomes ';3;12;', which matches TypID 12 through '%;12;%'. Because of the left
                // join, an actor with no matching type still gives one row with a null name.
                sb.AppendFormat(@"select t.TypName from  actor a left join [catalog] c on c.exhid=a.exhid and c.comid=a.comid
			left join TypeInfo t on ','+ClgAppRange+',' like '%,'+convert(varchar(20),t.TypID)+',%' or ';'+ClgAppRange+';' like '%;'+convert(varchar(20),t.TypID)+';%' 
			where AtrID='{0}'", Common.Common.PreventSql(atrid));
            }
            else
            {
                sb.AppendFormat(@"select t.TypEName from  actor a left join [catalog] c on c.exhid=a.exhid and c.comid=a.comid
			left join TypeInfo t on ','+ClgAppRange+',' like '%,'+convert(varchar(20),t.TypID)+',%'  or ';'+ClgAppRange+';' like '%;'+convert(varchar(20),t.TypID)+';%' 
			where AtrID='{0}'", Common.Common.PreventSql(atrid));   
            }
            return SqlHelper.SelectCommand(sb.ToString());
        }

        /// <summary>
        /// 根据公司通过product查询产品列表
        /// </summary>
        /// <param name="AtrId"></param>
        /// <returns></returns>
        public DataTable GetProductByAtrid(string atrid)
        {
            // Products are matched to the actor on both comid and exhid.
            string sql = "select * from product as p left join   actor as a  on p.comid=a.comid and p.exhid=a.exhid where atrid='" + Common.Common.PreventSql( atrid) +"' and a.exhid in ("+exhid+")";
            return SqlHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 根据atrid得到产品的typname
        /// </summary>
        /// <param name="atrid"></param>
        /// <returns></returns>
        public string GetTypNameByAtrId(string atrid)
        {
            // The lookup chains actor → product → typeinfo. Only the first type's name is
            // returned, and with no ORDER BY, which row comes first is not fixed.
            string sql = "select * from typeinfo where typid in (select typid from product where comid in (select comid from actor where atrid='" + Common.Common.PreventSql(atrid) + "')) and exhid in (" + exhid + ")";
            DataTable dt = SqlHelper.SelectCommand(sql);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["typName"].ToString();
            }
            else { return ""; }
        }
        /// <summary>
        /// 得到展商现场图片
        /// </summary>
        /// <param name="atrid"></param>
        /// <returns></returns>
        public DataTable GetAtrNowImg(string atrid)
        {
            string sql = string.Format("select * from fileinfo where filtype='现场图片' and ComID in (select comid from actor where atrid='{0}')  and ExhID in ({1})",Common.Common.PreventSql(atrid),exhid);
            return SqlHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 根据条件得到的展商的条数
        /// </summary>
        /// <param name="atrname"></param>
        /// <param name="pdtkey"></param>
        /// <param name="typid"></param>
        /// <param name="panDuan"></param>
        /// <param name="ehcid"></param>
        /// <returns></returns>
        public int GetSelectActorCount(string atrname, string pdtkey, string typid, string panDuan, string ehcid)
        {
            // Counts the rows that GetSelectedActor pages over, using the same optional filters. A
            // null or empty argument leaves its filter out.
            StringBuilder sb = new StringBuilder();
            // bthcode is tested on Booth here, not on actor as in the other methods, and the count
            // is taken over the joined rows.
            sb.Append(@"select count(*) from actor as a left join  Booth as b on a.AtrID=b.AtrID left join ShowRoom as s on b.SrmID=s.SrmID left join ExhibitionCenter as ec on s.EhcID=ec.EhcID where ");
            sb.AppendFormat(@" a.exhid in ({0}) and    b.bthcode!=''    ", exhid);//展商表,展位表中的展位代码不是空的
            if (!string.IsNullOrEmpty(atrname))
            {
                sb.Append(" and atrname like '%'+@atrname+'%' ");

            }
            if (!string.IsNullOrEmpty(ehcid))
            {
                // ehcid is compared with s.SrmID, the showroom id.
                sb.Append(" and s.SrmID=@ehcid ");
            }
            if (!string.IsNullOrEmpty(pdtkey))
            {
                sb.Append(" and comid in( select comid from catalog where ClgPdtKey like '%'+@pdtkey+'%' )");
            }
            if (!string.IsNullOrEmpty(typid))
            {
                // panDuan "2" matches typid as one whole item of the comma list ClgPdttype. Values
                // other than "1" and "2" add no type filter.
                if (panDuan == "2")
                {
                    sb.AppendFormat(" and comid in( select comid from catalog where ','+ClgPdttype+',' like '%,{0},%' )", Common.Common.PreventSql(typid));
                }
                //这种情况就是 得到是TypePar
                if (panDuan == "1")
                {
                    // panDuan "1" treats typid as a parent type. Each child returned by
                    // GetTypeByParentId becomes its own LIKE test.
                    TypeInfoDAL dalt = new TypeInfoDAL();
                    DataTable dt = dalt.GetTypeByParentId(typid);
                    //组合成",ClgPdttype,"like '%,10040200,%'" or ",ClgPdttype,"like '%,10040300,%' or ",ClgPdttype,"like '%,10040600,%' or ",ClgPdttype,"like '%,10045900,%'


                    StringBuilder sbs = new StringBuilder();

                    List<string> li = new List<string>();
                    // When the parent has no children, the whole-item match used for "2" is
                    // applied instead.
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            li.Add(string.Format("','+ClgPdttype+',' like '%,{0},%'", dt.Rows[i]["typid"]));
                        }


                        for (int i = 0; i < li.Count; i++)
                        {
                            sbs.Append(li[i]);
                            // Puts "or" only between tests: children 10 and 11 give "...like
                            // '%,10,%'  or ...like '%,11,%'".
                            if (i != li.Count - 1)
                            {
                                sbs.Append("  or ");
                            }
                        }
                        // The parent test uses '%{0}%' without the comma guards, so it matches
                        // typid anywhere in the wrapped text. The or terms sit unparenthesised in
                        // the subquery WHERE, so a catalog row qualifies when any single term
                        // matches.
                        sb.AppendFormat(" and comid in( select comid from catalog where  ','+ClgPdttype+',' like '%{0}%' or {1}   )", Common.Common.PreventSql(typid), sbs.ToString());
                    }
                    else { sb.AppendFormat(" and comid in( select comid from catalog where ','+ClgPdttype+',' like '%,{0},%' )", Common.Common.PreventSql(typid)); }


                }

            }
            // All three parameters are attached even when their filter text was left out. Null
            // values are sent as DBNull.
            return (int)SqlHelper.ExecuteScalar(sb.ToString(), new SqlParameter("@atrname", (object)atrname ?? DBNull.Value), new SqlParameter("@pdtkey", (object)pdtkey ?? DBNull.Value), new SqlParameter("@ehcid", (object)ehcid ?? DBNull.Value));
        }
        /// <summary>
        /// 根据选择的条件进行筛选
        /// </summary>
        /// <param name="atrname"></param>
        /// <param name="pdtkey"></param>
        /// <param name="typid"></param>
        /// <param name="panDuan">是par还是id查询</param>
        /// <returns></returns>
        public DataTable GetSelectedActor(int pageIndex, int pageSize, string atrname, string pdtkey, string typid, string panDuan, string ehcid)
        {
            // Numbers the filtered rows by btharea descending and then atrname. The outer query
            // keeps row numbers (pageIndex-1)*pageSize+1 through pageIndex*pageSize.
            StringBuilder sb = new StringBuilder();
            // The row-number column is aliased a, the same letter as the actor table alias, and
            // the outer query reads it as t.a.
            sb.AppendFormat(@" select * from (select a.AtrName,a.AtrId,b.BthCode,btharea,comid,row_number() over(order by btharea desc,atrname ) as a from actor as a left join  Booth as b on a.AtrID=b.AtrID left join ShowRoom as s on b.SrmID=s.SrmID left join ExhibitionCenter as ec on s.EhcID=ec.EhcID  where  a.exhid in ({0}) and b.bthcode!=''  ", exhid);//展商表,展位表中的展位代码不是空的
            if (!string.IsNullOrEmpty(atrname))
            {
                sb.Append(" and atrname like '%'+@atrname+'%'");
            }
            if (!string.IsNullOrEmpty(pdtkey))
            {
                sb.Append(" and comid in( select comid from catalog where ClgPdtKey like '%'+@pdtkey+'%')");
            }
            if (!string.IsNullOrEmpty(ehcid))
            {
                sb.Append(" and  s.SrmID=@ehcid  ");
            }
            if (!string.IsNullOrEmpty(typid))
            {
                if (panDuan == "2")
                {
                    sb.AppendFormat(" and comid in( select comid from catalog where ','+ClgPdttype+',' like '%,{0},%' )", Common.Common.PreventSql(typid));
                }
                //这种情况就是 得到是TypePar
                if (panDuan == "1")
                {
                    // This repeats the child-type expansion in GetSelectActorCount. The two
                    // methods must stay in step so that the count matches the pages.
                    TypeInfoDAL dalt = new TypeInfoDAL();
                    DataTable dt = dalt.GetTypeByParentId(typid);
                    //组合成",ClgPdttype,"like '%,10040200,%'" or ",ClgPdttype,"like '%,10040300,%' or ",ClgPdttype,"like '%,10040600,%' or ",ClgPdttype,"like '%,10045900,%'


                    StringBuilder sbs = new StringBuilder();

                    List<string> li = new List<string>();
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            li.Add(string.Format("','+ClgPdttype+',' like '%,{0},%'", dt.Rows[i]["typid"]));
                        }


                        for (int i = 0; i < li.Count; i++)
                        {
                            sbs.Append(li[i]);
                            if (i != li.Count - 1)
                            {
                                sbs.Append("  or ");
                            }
                        }
                        sb.AppendFormat(" and comid in( select comid from catalog where  ','+ClgPdttype+',' like '%{0}%' or {1} )", Common.Common.PreventSql(typid), sbs.ToString());
                    }
                    else
                    {
                        sb.AppendFormat(" and comid in( select comid from catalog where ','+ClgPdttype+',' like '%,{0},%' )", Common.Common.PreventSql(typid));
                    }
                }
            }

            // Page 2 of size 10 gives between 11 and 20. pageIndex 0 gives -9 to 0, which holds no
            // rows because numbering starts at 1.
            sb.AppendFormat(" ) as t where t.a between {0} and {1}  order by btharea  desc,atrname", (pageIndex - 1) * pageSize + 1, pageIndex * pageSize);
            return SqlHelper.SelectCommand(sb.ToString(), new SqlParameter("@atrname", (object)atrname ?? DBNull.Value), new SqlParameter("@pdtkey", (object)pdtkey ?? DBNull.Value), new SqlParameter("@ehcid", (object)ehcid ?? DBNull.Value));
        }

        /// <summary>
        /// 根据comid 得到actor
        /// </summary>
        /// <param name="comid"></param>
        /// <returns></returns>
        public DataTable GetActorByComid(string comid)
        {

            // comid is quoted and filtered to the configured exhibitions. bthcode is not tested
            // here.
            string sql = "select * from actor where comid='" + Common.Common.PreventSql(comid) + "' and exhid in (" + exhid + ")";
            return SqlHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 根据filsourceid得到技术参数的图片;
        /// </summary>
        /// <param name="filsourceid"></param>
        /// <returns></returns>
        public DataTable GetJiShuImg(string filsourceid)
        {
            // Matches files of one fixed FilType for the source id, with no exhibition filter.
            string sql = " select * from fileinfo where filsourceid=@filsourceid and FilType='展商上传技术参数'  ";
            SqlParameter sp = new SqlParameter("@filsourceid", filsourceid);
            return SqlHelper.SelectCommand(sql, sp);
        }

        /// <summary>
        /// 根据comid查询公司信息
        /// </summary>
        /// <param name="comid"></param>
        /// <returns></returns>
        public DataTable GetCompanyByComid(string comid)
        {
            // Reads the company row by comid, with no exhibition filter.
            string sql = "select * from company where comid=@comid ";
            SqlParameter sp = new SqlParameter("@comid", comid);
            return SqlHelper.SelectCommand(sql, sp);
        }
    }
}
