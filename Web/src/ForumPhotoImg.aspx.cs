/*
 * Renders one page of images for a list as a fancybox gallery in imgTxt, with pager markup in
 * page, on the first non-postback request. ShowTxt reads rows through bllLL.GetLLByListid, 15 per
 * page by default, and gets the total count for ForumShowPageNavigate. Unlike the plain image list
 * page, it does not stop the response when listid is empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Configuration;
using System.Text;

namespace Web
{
    public partial class ForumPhotoImg : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }
        private BLL.Link_ListBLL bllLL = new BLL.Link_ListBLL();
        protected string imgTxt = "";
        protected string page = "";
        private string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];

        private void ShowTxt()
        {
            Common.SeForCommon common = new Common.SeForCommon();
            string ShowUrlExhid = common.ShowUrlExhid();
            string listid = Request["listid"];
            int pageIndex = int.TryParse(Request["pageIndex"], out pageIndex) ? pageIndex : 1;
            // Missing or non-numeric values fall back to page 1 and 15 images per page.
            int pageSize = int.TryParse(Request["pageSize"], out pageSize) ? pageSize : 15;
            DataTable linkdt = bllLL.GetLLByListid(pageIndex, pageSize, listid);
            if (linkdt.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < linkdt.Rows.Count; i++)
                {
                    string GetAlone = "";
                    // An imgalone value of exactly 是 adds target='_blank' to the anchor.
                    if (linkdt.Rows[i]["imgalone"].ToString() == "是")
                    {
                        GetAlone = " target='_blank' ";
                    }
                    // Both href and src are imgRoot plus imgpath, so the link opens the full
                    // image, and the shared data-fancybox-group puts every item in one gallery.
                    sb.AppendFormat("<li><a  class='fancybox' data-fancybox-group='gallery'   href='{0}' title=''{3}><img alt=''  src='{0}' /></a><p>{1}</p></li>",
                       imgRoot + linkdt.Rows[i]["imgpath"].ToString(),Common.Common.GetLength( linkdt.Rows[i]["imgtitle"].ToString(),16), linkdt.Rows[i]["imgcontent"],GetAlone);
                }
                imgTxt = sb.ToString();
            }
            int rowCount = bllLL.GetLLCount(listid);
            // The forum id from the request is URL-encoded for the pager, with listid and
            // ShowUrlExhid.
            page = Common.Common.ForumShowPageNavigate(pageSize, pageIndex, rowCount, listid, HttpUtility.UrlEncode(Request["id"]), ShowUrlExhid);
        }
    }
}
