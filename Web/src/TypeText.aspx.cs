/*
 * Puts the stored HTML content of one info record into txt on the first non-postback request.
 * Normally the record comes from the infoid query value. When lid names a list titled with either
 * of the two contact names, it first looks for a list named 联系人 plus the Ct value and uses that
 * list's info record instead. If no such list is found, or lid matches no list, it falls back to
 * infoid.
 */
using System;
using System.Data;
using System.Configuration;

namespace Web
{
    public partial class TypeText : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected string txt;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string txtid = Request["infoid"];
                // lid chooses the list, and Ct is appended to the contact list name.
                string listId = Request["lid"];
                string ct = Request["Ct"];
                BLL.ListBLL bllListName = new BLL.ListBLL();
                DataTable dtlist = bllListName.GetListByListid(listId);
                if (dtlist.Rows.Count > 0)
                {
                    if (dtlist.Rows[0]["Listname"].ToString() == "联系方式" || dtlist.Rows[0]["Listname"].ToString() == "报展联系")
                    {
                        // For example, Ct "dyh" looks up the list named 联系人dyh; a missing Ct
                        // leaves just 联系人.
                        DataTable dtList = bllListName.GetListByListName("联系人" + ct);
                        if (dtList.Rows.Count > 0)
                        {
                            DataTable dtlist1 = bllInfo.GetInfoByInfoId(dtList.Rows[0]["infoid"].ToString());
                            // If the contact list's info record is missing, txt is set to "" with
                            // no fallback to infoid.
                            txt = dtlist1.Rows.Count > 0 ? dtlist1.Rows[0]["infocontent"].ToString() : "";
                        }
                        else
                        {
                            // When no matching contact list exists, the page falls back to the
                            // infoid from the request.
                            DataTable dtlist2 = bllInfo.GetInfoByInfoId(txtid);
                            if (dtlist2.Rows.Count > 0)
                            {
                                txt = dtlist2.Rows[0]["infocontent"].ToString();
                            }
                        }
                    }
                    else
                    {
                        DataTable dtlist3 = bllInfo.GetInfoByInfoId(txtid);
                        if (dtlist3.Rows.Count > 0)
                        {
                            txt = dtlist3.Rows[0]["infocontent"].ToString();
                        }
                    }
                   
                }
                else
                {
                    // When lid matches no list, the infoid from the request is used directly.
                    DataTable dtlist1 = bllInfo.GetInfoByInfoId(txtid);
                    if (dtlist1.Rows.Count > 0)
                    {
                        txt = dtlist1.Rows[0]["infocontent"].ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Field initializers run when the page object is built, so bllInfo is ready before
        /// Page_Load uses it.
        /// </summary>
        protected BLL.InfoBLL bllInfo = new BLL.InfoBLL();
        protected string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
    }
}
