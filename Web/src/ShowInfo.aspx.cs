/*
 * Chooses which content template a list page shows. ShowTxt loads the list row named by the listid
 * query value and sets the SEO strings from it. It then writes modelUrl as a URL to one of the
 * Type*.aspx pages with the SeForCommon suffix appended. A list with a non-zero listtopid goes to
 * TypeBook when ShowList returns rows for it; otherwise listtype picks the page. When the list is
 * not found, or listtype is outside "1" to "5", modelUrl stays null.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BLL;
using System.Data;

namespace Web
{
    public class ShowInfo : System.Web.UI.Page
    {
        protected string text;
        protected string modelUrl;
        protected string listName;
        protected string listType;
        protected BLL.ListBLL bll = new ListBLL();
        /// <summary>
        /// Starts as an empty table and is replaced only when the requested list has a non-zero
        /// listtopid.
        /// </summary>
        protected DataTable dtGrandParent = new DataTable();

        protected string title = "";
        protected string keyword = "";
        protected string description = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }

        private void ShowTxt()
        {
            Common.SeForCommon sf = new Common.SeForCommon();
            string showid = sf.ShowUrlExhid();

            string listId = Request["listid"];

            DataTable dtList = bll.GetListByListid(listId);
            if (dtList != null)
            {
                if (dtList.Rows.Count > 0)
                {
                    // When a metadata column is empty, the list name followed by the fixed suffix
                    // is used, so the three values are never empty once a row is found.
                    this.title = dtList.Rows[0]["listtitle"].ToString() == "" ? (dtList.Rows[0]["listname"].ToString() + "|电子展|dralelor") : dtList.Rows[0]["listtitle"].ToString();
                    this.keyword = dtList.Rows[0]["listkeyword"].ToString() == "" ? (dtList.Rows[0]["listname"].ToString() + "|电子展|dralelor") : dtList.Rows[0]["listkeyword"].ToString();
                    this.description = dtList.Rows[0]["listdescription"].ToString() == "" ? (dtList.Rows[0]["listname"].ToString() + "|电子展|dralelor") : dtList.Rows[0]["listdescription"].ToString();

                    // A listtopid of "0" marks a top-level list, which is handled in the else
                    // branch without the ShowList check.
                    if (dtList.Rows[0]["listtopid"].ToString() != "0")
                    {
                        dtGrandParent = bll.ShowList(listId);

                        // Any row from ShowList makes the book template take precedence over
                        // listtype; listid 12 with an empty suffix gives TypeBook.aspx?chilid=12.
                        if (dtGrandParent.Rows.Count > 0)
                        {
                            modelUrl = string.Format("TypeBook.aspx?chilid={0}{1}", listId, showid);
                        }
                        else
                        {
                            listType = dtList.Rows[0]["listtype"].ToString();
                            if (!string.IsNullOrEmpty(listType))
                            {
                                // The checks are separate ifs on distinct values, so at most one
                                // matches: 1 TypeText, 2 TypeList, 3 TypeUpLoad, 4 TypeImg, 5
                                // TypeShow; the text page also receives the list id as lid.
                                if (listType == "1")
                                {
                                    modelUrl = string.Format("TypeText.aspx?infoid={0}&lid={1}{2}", dtList.Rows[0]["infoid"].ToString(), dtList.Rows[0]["listid"].ToString(), showid);
                                }
                                if (listType == "2")
                                {
                                    modelUrl = string.Format("TypeList.aspx?listid={0}{1}", dtList.Rows[0]["listid"].ToString(), showid);
                                }
                                if (listType == "3")
                                {
                                    modelUrl = string.Format("TypeUpLoad.aspx?listid={0}{1}", dtList.Rows[0]["listid"].ToString(), showid);
                                }
                                if (listType == "4")
                                {
                                    modelUrl = string.Format("TypeImg.aspx?listid={0}{1}", dtList.Rows[0]["listid"].ToString(), showid);
                                }
                                if (listType == "5")
                                {
                                    modelUrl = string.Format("TypeShow.aspx?listid={0}{1}", dtList.Rows[0]["listid"].ToString(), showid);
                                }
                            }
                        }
                    }
                    else
                    {
                        listType = dtList.Rows[0]["listtype"].ToString();
                        if (!string.IsNullOrEmpty(listType))
                        {
                            if (listType == "1")
                            {
                                // Unlike the sub-list branch, the text page for a top-level list
                                // gets only infoid, without lid.
                                modelUrl = string.Format("TypeText.aspx?infoid={0}{1}", dtList.Rows[0]["infoid"].ToString(), showid);
                            }
                            if (listType == "2")
                            {
                                modelUrl = string.Format("TypeList.aspx?listid={0}{1}", dtList.Rows[0]["listid"].ToString(), showid);
                            }
                            if (listType == "3")
                            {
                                modelUrl = string.Format("TypeUpLoad.aspx?listid={0}{1}", dtList.Rows[0]["listid"].ToString(), showid);
                            }
                            if (listType == "4")
                            {
                                modelUrl = string.Format("TypeImg.aspx?listid={0}{1}", dtList.Rows[0]["listid"].ToString(), showid);
                            }
                            if (listType == "5")
                            {
                                modelUrl = string.Format("TypeShow.aspx?listid={0}{1}", dtList.Rows[0]["listid"].ToString(), showid);
                            }
                        }
                    }
                }
            }
        }
    }
}
