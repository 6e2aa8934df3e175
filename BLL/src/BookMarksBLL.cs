/*
 * Returns the home page friendly-link table by forwarding to a BookMarksDAL created with each
 * BookMarksBLL.
 */
using System.Data;
using DAL;
namespace BLL
{
    /// <summary>
    /// 获得友情链接
    /// </summary>
   public class BookMarksBLL
    {
        BookMarksDAL dalBookMark = new BookMarksDAL();
        /// <summary>
        /// 获取首页的友情链接。
        /// </summary>
        /// <returns></returns>
        public DataTable GetBookMark()
        {
            return dalBookMark.GetBookMark();
        }
    }
}
