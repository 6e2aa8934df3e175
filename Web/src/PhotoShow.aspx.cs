/*
 * Renders one page of a photo gallery for the list given by the listid request value. It sets the
 * page's SEO title, keywords and description from that list's row, falling back to the list name
 * plus a fixed suffix. It fetches one page of images into fancybox gallery items in imgTxt, then
 * builds the pager markup in page from the total image count.
 */
using System;
using System.Text;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Web
{
    public partial class PhotoShow : System.Web.UI.Page
    {
        BLL.Link_ListBLL bllLL = new BLL.Link_ListBLL();
        BLL.ListBLL blllist = new BLL.ListBLL();

        protected string imgTxt = "";
        protected string page = "";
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
        private string imgRoot = System.Configuration.ConfigurationSettings.AppSettings["ImgRoot"];
        private void ShowTxt()
        {

            Common.SeForCommon uc = new Common.SeForCommon();
            string showId = uc.ShowUrlExhid();
            // Request[] also searches form, cookie and server values. The result is null when no
            // listid is supplied.
            string listid = Request["listid"];
            string topid = "";
            DataTable ltable = blllist.GetListByListid(listid);
            if (ltable != null && ltable.Rows.Count > 0)
            {
                topid = ltable.Rows[0]["listtopid"].ToString();
                // An empty listtitle falls back to listname plus a fixed suffix; keyword and
                // description below follow the same rule.
                title = ltable.Rows[0]["listtitle"].ToString() == "" ? ltable.Rows[0]["listname"].ToString() + "|电子展|dralelor" : ltable.Rows[0]["listtitle"].ToString();
                keyword = ltable.Rows[0]["listkeyword"].ToString() == "" ? ltable.Rows[0]["listname"].ToString() + "|电子展|dralelor" : ltable.Rows[0]["listkeyword"].ToString();
                description = ltable.Rows[0]["listdescription"].ToString() == "" ? ltable.Rows[0]["listname"].ToString() + "|电子展|dralelor" : ltable.Rows[0]["listdescription"].ToString();
            }
            // Missing or non-numeric values fall back to the defaults: "?pageIndex=abc" gives page
            // 1 and a missing pageSize gives 12. Zero or negative numbers are passed through
            // unchanged.
            int pageindex = int.TryParse(Request["pageIndex"], out pageindex) ? pageindex : 1;
            int pagesize = int.TryParse(Request["pageSize"], out pagesize) ? pagesize : 12;

            DataTable dt = bllLL.GetLLByListid(pageindex, pagesize, listid);
            // With no rows on this page, imgTxt stays "".
            if (dt.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string strTarget = "";
                    // An imgalone value of "是" (yes) makes the link open in a new window.
                    if (dt.Rows[i]["imgalone"].ToString() == "是")
                    {
                        strTarget = " target='_blank' ";
                    }
                    // The same imgRoot-prefixed path serves as both the fancybox target and the
                    // thumbnail src. The caption is shortened by GetLength to 16.
                    sb.AppendFormat(@"<li><a   class='fancybox' data-fancybox-group='gallery'  rel='example_group' href='{0}' title=''{3}><img alt=''  src='{0}' /></a><p>{1}</p></li>", imgRoot + dt.Rows[i]["imgpath"].ToString(), Common.Common.GetLength(dt.Rows[i]["imgtitle"].ToString(), 16), dt.Rows[i]["imgcontent"], strTarget);
                }
                imgTxt = sb.ToString();
            }


            int sum = bllLL.GetLLCount(listid);

            // Only the exact value "&Ct=dyh" is changed, becoming "?Ct=dyh". Every other showId is
            // passed on unchanged.
            if (showId == "&Ct=dyh") { showId = showId.Replace('&', '?'); }
            page = Common.Common.ShowPageNavigate("PhotoShow", pagesize, pageindex, sum, listid, listid,showId);
        }
    }
}
