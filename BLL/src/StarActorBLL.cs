/*
 * Forwards star exhibitor queries to StarActorDAL. Both methods take the top count and list id as
 * strings and differ only in which DAL query they call.
 */
using DAL;
using System.Data;
namespace BLL
{
   public class StarActorBLL
    {
       StarActorDAL dalStarActor = new StarActorDAL();
       public DataTable GetStarActorByTypIdNO(string topCount,string listid) { 
           return dalStarActor.GetStarActorByTypIdNO(topCount,listid);
       }
       public DataTable GetStarActorByTypId(string topCount, string listid)
       {
           return dalStarActor.GetStarActorByTypId(topCount, listid);
       }
    }
}
