/*
 * Forwards exhibitor category queries to a TypeInfoDAL owned by each TypeInfoBLL and returns the
 * results unchanged. These include the category list, child categories of a parent split into
 * exhibitor and non-exhibitor types, a parent check and a name lookup. No method filters or
 * converts data, so empty or invalid ids are handled entirely by the DAL.
 */
using DAL;
using System.Data;
namespace BLL
{
   public class TypeInfoBLL
    {
        TypeInfoDAL dalTypeInfo=new TypeInfoDAL();
        /// <summary>
        /// 查询参展商的所属类别信息。
        /// </summary>
        /// <returns></returns>
       public DataTable GetActorType() { 
           return dalTypeInfo.GetActorType();
       }

        /// <summary>
        /// 根据父类id获得子类展商类别信息。
        /// </summary>
        /// <param name="typparentid"></param>
        /// <returns></returns>
        public DataTable GetParentType(string typparentid)
        {
            return dalTypeInfo.GetParentType(typparentid);
        }

        /// <summary>
        /// 根据父类id获得子类非展商类别信息。
        /// </summary>
        /// <param name="typparentid"></param>
        /// <returns></returns>
        public DataTable GetNoParentType(string typparentid) {
            return dalTypeInfo.GetNoParentType(typparentid);
        }
        /// <summary>
        /// 获得所有父类类别。根据父类id获得展商信息。
        /// </summary>
        /// <returns></returns>
        public DataTable GetTypeByParentId(string typid) { 
            return dalTypeInfo.GetTypeByParentId(typid);
        }

        /// <summary>
        /// Takes no arguments; the DAL alone decides which categories count as having exhibitors.
        /// </summary>
        public DataTable GetHaveActorTypeInfo() { 
            return dalTypeInfo.GetHaveActorTypeInfo();
        }
        /// <summary>
        /// Returns the DAL's int as is; whether it is a flag or a count is defined by the DAL.
        /// </summary>
        public int IfHaveParent(string typid) {
            return dalTypeInfo.IfHaveParent(typid);
        
        }

        /// <summary>
        /// 根据typid获得基类名称。
        /// </summary>
        /// <param name="typId"></param>
        /// <returns></returns>
        public string  GetTypNameByTypid(string typId) { 
            // Returns the DAL's string directly, so the result for an unknown typId is whatever
            // the DAL returns.
            return dalTypeInfo.GetTypNameByTypid(typId);
        }


    }
}
