/*
 * Answers exhibitor (参展商) queries by forwarding each request to an ActorDAL instance and returning
 * its DataSet, DataTable, string or count unchanged. GetClgPdtTypeByAtrid is the one method with
 * logic of its own. It reads an exhibitor's catalog rows, takes the ClgPdtType value of the first
 * row, resolves it into type rows through TypeInfoDAL and joins their names with commas. Each
 * ActorBLL creates its own two DAL objects, so calls share no state and can be made in any order.
 */
using System.Data;
using DAL;
namespace BLL
{
   public class ActorBLL
    {
        /// <summary>
        /// Created per ActorBLL instance; every method here reads through this object, and
        /// GetClgPdtTypeByAtrid also uses dalTypeInfo.
        /// </summary>
        ActorDAL dalActor=new ActorDAL();
        /// <summary>
        /// Used only by GetClgPdtTypeByAtrid to turn the catalog's type value into type names; it
        /// is separate from the instance a TypeInfoBLL holds.
        /// </summary>
        TypeInfoDAL dalTypeInfo=new TypeInfoDAL();
        public DataSet GetExhiBussList(string listid)
        {
            // Returns a DataSet rather than a DataTable, exactly as the DAL builds it.
            return dalActor.GetExhiBussList(listid);
        }
        /// <summary>
        /// 根据参展商编号查询路径。
        /// </summary>
        /// <param name="artlogo"></param>
        /// <returns></returns>
        public DataTable GetActorPathByAtrLogo(string artlogo)
        {
            return dalActor.GetActorPathByAtrLogo(artlogo);
        }
       /// <summary>
       /// 根据产品编号查询参展商信息。
       /// </summary>
       /// <param name="pid"></param>
       /// <returns></returns>
        public DataTable GetAtrByProductId(string pid)
        {
            return dalActor.GetAtrByProductId(pid);
           
        }

        /// <summary>
        /// 根据产品ID编号获取参展商的信息。
        /// </summary>
        /// <param name="atrId"></param>
        /// <returns></returns>
        public DataTable GetActorByAtrId(string atrId)
        {
            return dalActor.GetActorByAtrId(atrId);
        }
        /// <summary>
        /// 根据参展商编号查询参展商简介信息。
        /// </summary>
        /// <param name="atrId"></param>
        /// <returns></returns>
        public string GetCompanyShowByAtrId(string atrId)
        {
            return dalActor.GetCompanyShowByAtrId(atrId);
        }


        /// <summary>
        /// 根据参展商编号页大类类型。
        /// </summary>
        /// <param name="atrid"></param>
        /// <returns></returns>
        public string GetTypKeyByAtrid(string atrid) {
            return dalActor.GetTypKeyByAtrid(atrid);
            
        }

        /// <summary>
        /// Forwards the exhibitor id to the DAL's booth lookup and returns its string without
        /// change.
        /// </summary>
        public string GetBoothInfo(string atrid) { 
            return dalActor.GetBoothInfo(atrid);
        }

        /// <summary>
        /// 根据参展商编号查询所属类别清单。
        /// </summary>
        /// <param name="atrid"></param>
        /// <returns></returns>
        public string GetClgPdtTypeByAtrid(string atrid)
        {
            // Reads the same catalog rows that GetCatalogByAtrid returns, but only the first row
            // is used below. Any further catalog rows for the exhibitor are ignored.
            DataTable dt = dalActor.GetCatalogByAtrid(atrid);
            // No catalog row yields an empty string rather than null, so callers can display the
            // result directly.
            if (dt.Rows.Count > 0)
            {
                // The ClgPdtType value is passed whole to GetTypeByTypids, which decides how it
                // maps to type rows. A DBNull value becomes an empty string here.
                string typid = dt.Rows[0]["ClgPdtType"].ToString();
                DataTable dtType = dalTypeInfo.GetTypeByTypids(typid);
                if (dtType.Rows.Count > 0)
                {
                    string showType = "";
                    // Adds a comma after every row except the last, so there is no trailing
                    // separator. For example, rows A, B and C give "A,B,C", and a single row A
                    // gives "A".
                    for (int i = 0; i < dtType.Rows.Count; i++)
                    {
                        if (i != dtType.Rows.Count - 1)
                        {
                            showType = showType + dtType.Rows[i]["typname"] + ",";
                        }
                        else
                        {
                            showType = showType + dtType.Rows[i]["typname"];
                        }
                    }
                    return showType;
                }
                else
                {
                    // Catalog found but no matching type rows also gives an empty string.
                    return "";
                }
            }
            else
            {
                return "";
            }
        }
        
        /// <summary>
        /// 根据公司编号查询出公司的推荐产品。
        /// </summary>
        /// <param name="atrid"></param>
        /// <param name="ifEng"></param>
        /// <returns></returns>
        public DataTable GetPdtShowByAtrId(string atrid,string ifEng)
        {
            // ifEng is a string and is forwarded unchanged; its accepted values are checked by the
            // DAL.
            return dalActor.GetPdtShowByAtrId(atrid,ifEng);
           
        }

        
        /// <summary>
        /// 根据Catalog查询参展商产品。
        /// </summary>
        /// <param name="atrid"></param>
        /// <returns></returns>
        public DataTable GetProductByAtrid(string atrid)
        {
            return dalActor.GetProductByAtrid(atrid);
        }
        /// <summary>
        /// 根据参展商编号查询_Catalog表中参展商所属的类别信息。
        /// </summary>
        /// <param name="atrid"></param>
        /// <returns></returns>
        public string GetTypNameByAtrId(string atrid)
        {
            return dalActor.GetTypNameByAtrId(atrid);
        }
        /// <summary>
        /// 根据参展商编号来查询精彩瞬间的图片信息。
        /// </summary>
        /// <param name="atrid"></param>
        /// <returns></returns>
        public DataTable GetAtrNowImg(string atrid)
        {
            return dalActor.GetAtrNowImg(atrid);
        }

        /// <summary>
        /// 模糊查询参展商总数。
        /// </summary>
        /// <param name="atrname"></param>
        /// <param name="pdtkey"></param>
        /// <param name="typid"></param>
        /// <param name="panDuan"></param>
        /// <param name="ehcid"></param>
        /// <returns></returns>
        public int GetSelectActorCount(string atrname, string pdtkey, string typid, string panDuan, string ehcid)
        {
            // Takes the same five filters as GetSelectedActor. Passing identical values to both
            // keeps the total count consistent with the paged rows.
            return dalActor.GetSelectActorCount(atrname, pdtkey, typid, panDuan, ehcid);
        }
        /// <summary>
        /// 模糊查询参展商，并且分页
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="atrname"></param>
        /// <param name="pdtkey"></param>
        /// <param name="typid"></param>
        /// <param name="panDuan"></param>
        /// <param name="ehcid"></param>
        /// <returns></returns>
        public DataTable GetSelectedActor(int pageIndex, int pageSize, string atrname, string pdtkey, string typid, string panDuan, string ehcid)
        {
            // pageIndex and pageSize go to the DAL as given. Unlike ExhiBLL.GetPastExhi, no row
            // range is computed in this layer.
            return dalActor.GetSelectedActor(pageIndex, pageSize, atrname, pdtkey, typid, panDuan, ehcid);
        }
        /// <summary>
        /// 根据编号查询参展商。
        /// </summary>
        /// <param name="comid"></param>
        /// <returns></returns>
        public DataTable GetActorByComid(string comid)
        {
            return dalActor.GetActorByComid(comid);
        }
        /// <summary>
        /// 根据fileid查询技术参数数据。
        /// </summary>
        /// <param name="filsourceid"></param>
        /// <returns></returns>
        public DataTable GetJiShuImg(string filsourceid)
        {
            return dalActor.GetJiShuImg(filsourceid);
        }
        /// <summary>
        /// 根据公司编号查询公司公司的相关信息。
        /// </summary>
        /// <param name="comid"></param>
        /// <returns></returns>
        public DataTable GetCompanyByComid(string comid)
        {
            return dalActor.GetCompanyByComid(comid);
        }

        /// <summary>
        /// 根据参展商编号查询Catalog表中和参展商相关的信息。
        /// </summary>
        /// <param name="atrid"></param>
        /// <returns></returns>
        public DataTable GetCatalogByAtrid(string atrid)
        {
            // Returns the raw catalog rows that GetClgPdtTypeByAtrid reads internally.
            return dalActor.GetCatalogByAtrid(atrid);
        }

    }
}
