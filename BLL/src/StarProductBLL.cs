/*
 * Forwards star product queries to StarProductDAL. Both methods pass the top count and star list
 * id through as strings and differ only in the DAL query they call.
 */
using DAL;
using System.Data;
namespace BLL
{
  public  class StarProductBLL
    {
        StarProductDAL dalStarProduct=new StarProductDAL();
        public DataTable GetStarProductByTypIdNO(string topCount, string starListid) {
            return dalStarProduct.GetStarProductByTypIdNO(topCount,starListid);
        }
       public DataTable GetStarProductByTypId(string topCount, string starListid)
       {
           return dalStarProduct.GetStarProductByTypId(topCount, starListid);
       }
    }
}
