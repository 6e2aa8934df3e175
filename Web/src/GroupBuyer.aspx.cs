/*
 * Lists trade buyers as li links in txt, with pager markup in page, filtered by the company name
 * and purchase message typed into TxtComName and TxtContent. ShowTxt runs on every request, so the
 * exh_btn postback re-runs the search. Each run stores the current filters in Session. A later GET
 * that carries pageIndex, such as a pager link, restores them into the boxes before ShowTxt reads
 * them, so paging keeps the search. The same filters feed the page query and the count.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Text;

namespace Web
{
    //贸易买家
    public partial class GroupBuyer : System.Web.UI.Page
    {
        protected string txt;
        protected string page;
        protected string groupTxt;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.TextBox TxtComName;
        protected System.Web.UI.WebControls.TextBox TxtContent;
        protected System.Web.UI.WebControls.Button exh_btn;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Filters are restored only on GET requests with pageIndex. A plain visit starts
                // with empty boxes, and ShowTxt then overwrites the session with those empty
                // values.
                if (Request["pageIndex"] != null)
                {
                    if (Session["comName"] != null)
                    {
                        TxtComName.Text = Session["comName"].ToString();
                    }
                    if (Session["comPurMsg"] != null)
                    {
                        TxtContent.Text = Session["comPurMsg"].ToString();
                    }
                }
            }
            // On a button postback, this call runs before exh_btn_Click, so ShowTxt runs twice in
            // that request and the second run sets the final output.
            ShowTxt();

        }
        protected string title = "";
        protected string keyword = "";
        protected string description = "";
        private BLL.ListBLL blllist = new BLL.ListBLL();
        private void ShowTxt()
        {
            Common.SeForCommon common = new Common.SeForCommon();
            string ShowUrlExhid = common.ShowUrlExhid();
            string listid = Request["listid"];
            string listtopid = "";
            DataTable dtlist = blllist.GetListByListid(listid);
            #region 查询当前栏目
            if (dtlist != null && dtlist.Rows.Count > 0)
            {
                listtopid = dtlist.Rows[0]["listtopid"].ToString();
                title = dtlist.Rows[0]["listtitle"].ToString() == "" ? dtlist.Rows[0]["listname"].ToString() + "|电子展|星海展会" : dtlist.Rows[0]["listtitle"].ToString();
                keyword = dtlist.Rows[0]["listkeyword"].ToString() == "" ? dtlist.Rows[0]["listname"].ToString() + "|电子展|星海展会" : dtlist.Rows[0]["listkeyword"].ToString();
                description = dtlist.Rows[0]["listdescription"].ToString() == "" ? dtlist.Rows[0]["listname"].ToString() + "|电子展|星海展会" : dtlist.Rows[0]["listdescription"].ToString();

            }
            #endregion

            BLL.InfoBLL bllInfo = new BLL.InfoBLL();
            DataTable dt = blllist.GetListByListid(listid);
            string infoid = dt.Rows.Count > 0 ? dt.Rows[0]["infoid"].ToString() : "";


            string pageIndex = Request["pageIndex"];    //页码
            string pageSize = Request["pageSize"];      //每页行数
            // Repeated query keys arrive comma-joined, such as "3,3", and matching first parts
            // collapse to one value; "2,2,5" gives "2". A pair like "3,4" is kept, fails TryParse
            // and becomes page 1.
            if ((pageIndex != null) && (pageIndex.Contains(",")))
            {
                string[] indexArr = pageIndex.Split(',');
                if (indexArr[0] == indexArr[1])
                {
                    pageIndex = indexArr[0];
                }
            }
            if ((pageSize != null) && (pageSize.Contains(",")))
            {
                string[] sizeArr = pageSize.Split(',');
                if (sizeArr[0] == sizeArr[1])
                {
                    pageSize = sizeArr[0];
                }
            }
            int index = int.TryParse(pageIndex, out index) ? index : 1;    //页码
            // A missing or unparsable size falls back to 24 rows.
            int size = int.TryParse(pageSize, out size) ? size : 24;      //每页行数
            string name = TxtComName.Text.Trim();
            string purmsg = TxtContent.Text.Trim();
            // The session is written on every run, so an empty search clears the stored filters.
            Session["comName"] = name;
            Session["comPurMsg"] = purmsg;
           
            BLL.GroupBuyer_ExhBLL bll = new BLL.GroupBuyer_ExhBLL();
            DataTable dtGB = bll.GetGBExh(index, size, name, purmsg);
            // Only the exact value "&Ct=dyh" becomes "?Ct=dyh", so it can follow .html as a query
            // string; this converted value also reaches the pager.
            if (ShowUrlExhid == "&Ct=dyh")
            {
                ShowUrlExhid = ShowUrlExhid.Replace('&', '?');
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dtGB.Rows.Count; i++)
            {
                string gbName = dtGB.Rows[i]["gbclafiy"].ToString();
                // For rows in the overseas-buyer category, the label shown is GbOtherCla instead
                // of gbclafiy.
                if (gbName == "海外买家")
                {
                    gbName = dtGB.Rows[i]["GbOtherCla"].ToString();
                }
                // Company name and message are shortened by GetLength with 20 before encoding, and
                // all three shown texts are HTML-encoded.
                gbName = HttpUtility.HtmlEncode(gbName);
                string gbComName = HttpUtility.HtmlEncode(Common.Common.GetLength(dtGB.Rows[i]["gbcomname"].ToString(), 20));
                string gbPurMsg = HttpUtility.HtmlEncode(Common.Common.GetLength(dtGB.Rows[i]["gbpurmsg"].ToString(), 20));
                // With gbid 12 and listtopid 3, the address is ShowGroupBuyer12_3.html?Ct=dyh
                // here; otherwise it is ShowGroupBuyer12_3 followed by ShowUrlExhid and .html.
                if (ShowUrlExhid == "?Ct=dyh")
                {
                    sb.AppendFormat("<li><a href='ShowGroupBuyer{3}_{4}.html{5}'><p >{0}</p><p>{1}</p><p style='text-align:center;'>{2}</p></a></li>",
                                gbComName, gbPurMsg, gbName, dtGB.Rows[i]["gbid"], listtopid, ShowUrlExhid);
                }
                else
                {

                    sb.AppendFormat("<li><a href='ShowGroupBuyer{3}_{4}{5}.html'><p >{0}</p><p>{1}</p><p style='text-align:center;'>{2}</p></a></li>",
                                gbComName, gbPurMsg, gbName, dtGB.Rows[i]["gbid"], listtopid, ShowUrlExhid);
                }

            }
            txt = sb.ToString();

            // The count uses the same name and purmsg filters as the listing.
            int rowcount = bll.GetGBExhCount(name, purmsg);
            page = Common.Common.ShowPageNavigate("GroupBuyer", size, index, rowcount, listid, listid, ShowUrlExhid);
        }

        /// <summary>
        /// Running ShowTxt here repeats the search after Page_Load has already run it.
        /// </summary>
        protected void exh_btn_Click(object sender, EventArgs e)
        {
            ShowTxt();
        }
    }
}
