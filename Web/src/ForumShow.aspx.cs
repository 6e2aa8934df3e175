/*
 * Builds the search-engine metadata and the content-page address for one list, chosen by the
 * listid query parameter. On the first request, ShowTxt loads the list row through ListBLL. It
 * then fills title, keyword and description, using the row's listname plus a fixed suffix wherever
 * a column is empty. For a list that is not top-level, it maps listtype 1 to 4 to one of four
 * detail pages and stores the result in modelUrl, which the page markup reads.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL;
using Common;


namespace Web
{
    public class ForumShow : System.Web.UI.Page
    {
        protected string text;
        /// <summary>
        /// Address of the content page for the current list; stays null for a top-level list, an
        /// unknown listtype or a missing row.
        /// </summary>
        protected string modelUrl;
        protected string listName;
        protected string listType;
        protected string listTxt;
        protected ListBLL bll = new ListBLL();
        protected DataTable dtGrandParent = new DataTable();
        /// <summary>
        /// SEO values read by the markup; they keep their empty defaults when listid is absent or
        /// matches no row.
        /// </summary>
        protected string title = "";
        protected string keyword = "";
        protected string description = "";
        #region 推广列表页

        protected void Page_Load(object sender, EventArgs e)
        {
            // The fields are filled only on the initial request, so a postback renders them with
            // their defaults.
            if (!IsPostBack)
            {

                ShowTxt();
            }
        }

        /// <summary>
        /// 根据栏目设置页面的检索信息和内容页地址
        /// </summary>
        private void ShowTxt()
        {
            #region 显示不同的类列表页
            var commonUrl = new SeForCommon();
            // The value returned here is appended directly after the id in every model URL built
            // below.
            var showId = commonUrl.ShowUrlExhid();
            string listid = Request["listid"];
            if (!string.IsNullOrEmpty(listid))
            {
                if (!string.IsNullOrEmpty(listid))
                {
                    DataTable dt = bll.GetListByListid(listid);
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            #region seo检索优化
                            // Each of the three SEO values falls back separately, e.g. listtitle
                            // "" with listname "A" gives "A" plus the suffix, while a non-empty
                            // listtitle is used as it is.
                            title = dt.Rows[0]["listtitle"].ToString() == "" ? dt.Rows[0]["listname"].ToString() + "|电子展|dralelor" : dt.Rows[0]["listtitle"].ToString();
                            keyword = dt.Rows[0]["listkeyword"].ToString() == "" ? dt.Rows[0]["listname"].ToString() + "|电子展|dralelor" : dt.Rows[0]["listkeyword"].ToString();
                            description = dt.Rows[0]["listdescription"].ToString() == "" ? dt.Rows[0]["listname"].ToString() + "|电子展|dralelor" : dt.Rows[0]["listdescription"].ToString();
                            #endregion

                            // A listtopid of "0" marks a top-level list, and such a list gets no
                            // modelUrl.
                            if (dt.Rows[0]["listtopid"].ToString() != "0")    //当前页面不是父节点
                            {
                                listType = dt.Rows[0]["listtype"].ToString();
                                #region 分页显示的地址
                                if (!string.IsNullOrEmpty(listType))
                                {
                                    if (listType == "1")
                                    {
                                        // Type 1 links by the list's infoid, while types 2 to 4
                                        // link by its listid.
                                        modelUrl = string.Format("TypeText.aspx?infoid={0}{1}", dt.Rows[0]["infoid"].ToString(),showId);
                                    }
                                    if (listType == "2")
                                    {
                                        modelUrl = string.Format("TypeList.aspx?listid={0}{1}", dt.Rows[0]["listid"].ToString(), showId);
                                    }
                                    if (listType == "3")
                                    {
                                        modelUrl = string.Format("TypeUpLoad.aspx?listid={0}{1}", dt.Rows[0]["listid"].ToString(), showId);
                                    }
                                    if (listType == "4")
                                    {
                                        modelUrl = string.Format("ForumImg.aspx?listid={0}{1}", dt.Rows[0]["listid"].ToString(), showId);
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
