/*
 * Lists the image links of one list as li items in imgTxt, with pager markup in page, on the first
 * non-postback request. ShowTxt stops the response when listid is absent or empty. Otherwise it
 * reads a page of links through bllLink (12 per page by default) and gets the total count for
 * ForumShowPageNavigate.
 */
using System;
using System.Data;
using System.Configuration;
using System.Text;

namespace Web
{
    public partial class ForumImg : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }
        private BLL.LinkBLL bllLink = new BLL.LinkBLL();
        protected string imgTxt = "";
        protected string page = "";
        private string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];

        private void ShowTxt()
        {
            Common.SeForCommon common = new Common.SeForCommon();
            string ShowUrlExhid = common.ShowUrlExhid();
            string listid = Request["listid"];
            if (string.IsNullOrEmpty(listid))
            {
                // Response.End ends the response, so no query or markup code below runs without a
                // listid.
                Response.End();
            }
            // pageIndex and pageSize fall back to 1 and 12 when missing or non-numeric.
            int pageIndex = int.TryParse(Request["pageIndex"], out pageIndex) ? pageIndex : 1;
            int pageSize = int.TryParse(Request["pageSize"], out pageSize) ? pageSize : 12;
            DataTable linkdt = bllLink.GetPageLinkByListId(pageIndex, pageSize, listid);
            if (linkdt.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < linkdt.Rows.Count; i++)
                {
                    string GetAlone = "";
                    // An imgalone value of exactly 是 adds target='_blank', opening the link in a
                    // new window.
                    if (linkdt.Rows[i]["imgalone"].ToString() == "是")
                    {
                        GetAlone = " target='_blank' ";
                    }
                    // The anchor points at imgcontent, the image source is imgRoot plus imgpath,
                    // and imgtitle goes through GetLength with 16.
                    sb.AppendFormat("<li><a href='{2}'{3} onclick='javascript:void(0)'><img src='{0}' /></a><p>{1}</p></li>",
                       imgRoot + linkdt.Rows[i]["imgpath"].ToString(),
                        Common.Common.GetLength(linkdt.Rows[i]["imgtitle"].ToString(), 16), linkdt.Rows[i]["imgcontent"], GetAlone);
                }
                // imgTxt stays "" when the page has no rows, but the pager is still built.
                imgTxt = sb.ToString();
            }
            int rowCount = bllLink.GetLinkCountByListId(listid);
            // An empty string is passed where the forum-style pager takes its encoded id.
            page = Common.Common.ForumShowPageNavigate(pageSize, pageIndex, rowCount, listid, "", ShowUrlExhid);
        }
    }
}
