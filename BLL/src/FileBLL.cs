/*
 * Reads file records through FileDAL, either by file id or by list id, with and without paging. It
 * also converts the DAL's untyped count into an int.
 */
using System.Data;
using DAL;
namespace BLL
{
    /// <summary>
    /// file业务逻辑。
    /// </summary>
   public class FileBLL
    {
        FileDAL dalFile=new FileDAL();
        /// <summary>
        ///根据fileId获得文档信
        /// </summary>
        /// <param name="fileid"></param>
        /// <returns></returns>
       public DataTable GetFileByFileid(string fileid) {
            return dalFile.GetFileByFileid(fileid);
       }

       /// <summary>
        /// 根据分页，获取FIle信息。
       /// </summary>
       /// <param name="listid"></param>
       /// <returns></returns>
        public DataTable GetFileByListId(string listid, int pageIndex, int pageSize)
        {
            return dalFile.GetFileByListId(listid, pageIndex, pageSize);
        }

        /// <summary>
        /// 根据栏目listid。
        /// </summary>
        /// <param name="listid"></param>
        /// <returns></returns>
        public int GetFileCountByListId(string listid)
        {
            object result= dalFile.GetFileCountByListId(listid);
            // The default of 1 survives only when result is null, because ToString then throws and
            // the empty catch swallows it. If the text does not parse, TryParse sets count to 0,
            // so the method returns 0.
            int count=1;
            try
            {
                int.TryParse(result.ToString(), out count);
            }
            catch
            {
            }
            return count;
        }



        /// <summary>
        /// Unpaged overload that returns every row the DAL finds for the list id.
        /// </summary>
        public DataTable GetFileByListId(string listid)
        {
            return dalFile.GetFileByListId(listid);
        }
    
    
    }
}
