using System.Data;
using DAL;
namespace BLL
{
   /// <summary>
   /// Product queries, all passed through to ProductDAL.
   /// </summary>
   public class ProductBLL
    {
        ProductDAL dalProduct = new ProductDAL();
       /// <summary>
       /// 截取路径。
       /// </summary>
       /// <param name="listid"></param>
       /// <returns></returns>
        public DataSet GetExhiProductList(string listid)
        {
            return dalProduct.GetExhiProductList(listid);
        }

        /// <summary>
        /// 根据产品附件编号pdtfild查询产品图片路径。
        /// </summary>
        /// <param name="pdtfild"></param>
        /// <returns></returns>
        public DataTable GetProductImgPath(string pdtfild)
        {
            return dalProduct.GetProductImgPath(pdtfild);
        }

        /// <summary>
        /// 不带模糊查询，多条件查询产品总数
        /// </summary>
        /// <param name="pdtname"></param>
        /// <param name="atrname"></param>
        /// <param name="pdtkey"></param>
        /// <param name="typid"></param>
        /// <param name="panDuan"></param>
        /// <returns></returns>
        public int GetProductCount(string pdtname, string atrname, string pdtkey, string typid, string panDuan)
        {
            // Pass the same filters as GetProductList so the page count agrees with the rows
            // shown.
            return dalProduct.GetProductCount(pdtname, atrname, pdtkey, typid, panDuan);
            

        }
        /// <summary>
        /// 带模糊查询多条件分页查询产品。
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="pdtname"></param>
        /// <param name="atrname"></param>
        /// <param name="pdtkey"></param>
        /// <param name="typid"></param>
        /// <param name="panDuan"></param>
        /// <returns></returns>
        public DataTable GetProductList(int pageindex, int pagesize, string pdtname, string atrname, string pdtkey, string typid, string panDuan)
        {
            // Takes pageindex and pagesize and forwards them unchanged.
            return dalProduct.GetProductList(pageindex, pagesize, pdtname, atrname, pdtkey, typid, panDuan);

        }
        /// <summary>
        /// 根据公司编号查询展位
        /// </summary>
        /// <param name="comid"></param>
        /// <returns></returns>
        public string GetBoothInfo(string comid)
        {
            // Booth lookup by company id, returned as text.
            return dalProduct.GetBoothInfo(comid);
        
        }
    }
}
