/*
 * Builds one page of forum entries as HTML table rows and a pager, and sets the page's title,
 * keyword and description from a list record. On the first request Page_Load calls ShowTxt.
 * ShowTxt reads the exhibition suffix from SeForCommon and the list metadata for the listid query
 * value. It then fetches a page of forum rows for a fixed category and renders each one into txt.
 * Last, it counts the same category and stores the navigation HTML in page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;
using Common;

namespace Web
{
    public class ForumMgr : System.Web.UI.Page
    {
        /// <summary>
        /// bllList is used only for the list record that supplies the page metadata. bllFE supplies
        /// both the forum rows and their total count.
        /// </summary>
        BLL.ListBLL bllList = new BLL.ListBLL();
        BLL.Forum_ExhBLL bllFE = new BLL.Forum_ExhBLL();

        /// <summary>
        /// These three stay empty when listid matches no list row, so the markup must cope with
        /// empty metadata.
        /// </summary>
        protected string title = "";
        protected string keyword = "";
        protected string description = "";

        /// <summary>
        /// txt holds the generated rows and page holds the pager HTML. Both stay null on a
        /// postback, because ShowTxt does not run then.
        /// </summary>
        protected string txt;
        protected string page;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }

        public void ShowTxt()
        {                       
            SeForCommon sfc = new SeForCommon();
            // The suffix is used twice: in the internal forum links and in the pager call at the
            // end.
            string exhid = sfc.ShowUrlExhid();

            // listid is taken raw from the request and used only for the metadata lookup and the
            // pager. The forum query itself is filtered by the fixed category, not by listid.
            string listid = Request["listid"];
            string listtopid="";
            DataTable dtlist = bllList.GetListByListid(listid);
            if (dtlist != null && dtlist.Rows.Count > 0)
            {
                listtopid = dtlist.Rows[0]["listtopid"].ToString();
                // Each of the three texts falls back to the list name plus a fixed site suffix
                // when its own column is empty. For example, listname "A" with an empty listtitle
                // gives a title of "A" followed by that suffix.
                title = (dtlist.Rows[0]["listtitle"].ToString() == "" ? dtlist.Rows[0]["listname"].ToString() + "|电子展|星河博览会" : dtlist.Rows[0]["listtitle"].ToString());
                keyword = (dtlist.Rows[0]["listkeyword"].ToString() == "" ? dtlist.Rows[0]["listname"].ToString() + "|电子展|星河博览会" : dtlist.Rows[0]["listkeyword"].ToString());
                description = (dtlist.Rows[0]["listdescription"].ToString() == "" ? dtlist.Rows[0]["listname"].ToString() + "|电子展|星河博览会" : dtlist.Rows[0]["listdescription"].ToString());   
            }            
            // A pageIndex or pageSize that is missing or not numeric falls back to 1 or 22.
            int pageIndex = int.TryParse(Request["pageIndex"], out pageIndex) ? pageIndex : 1;
            int pageSize = int.TryParse(Request["pageSize"], out pageSize) ? pageSize : 22;
            // This category string must match the one passed to GetFECount below, or the pager
            // total will not agree with the listing.
            DataTable dt = bllFE.GetFEByExhid(pageIndex, pageSize, "论坛");
            StringBuilder sb = new StringBuilder();
            // Rewriting '&' to '?' lets the suffix start a query string when it is added after
            // ".html" in the forum links below. Only this exact value is rewritten, which the
            // "?Ct=dyh" test below relies on.
            if (exhid == "&Ct=dyh")
            {
                exhid = exhid.Replace('&', '?');
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Even-index rows get a plain row and odd-index rows get the tr_ba class, so i=0
                // is plain and i=1 is striped.
                if (i % 2 == 0)
                {
                    sb.Append("<tr >");
                }
                else
                {
                    sb.Append("<tr  class='tr_ba' >");
                }
                string isOpen = "";
                // "True" is the text a boolean true gives from ToString, so only a true foralone
                // opens the link in a new window.
                if (dt.Rows[i]["foralone"].ToString() == "True")
                {
                    isOpen = "target='_blank'";
                }

                // A non-empty forurl links straight to that address and leaves exhid out.
                // Otherwise the link points to a generated ForumShow page.
                if (!string.IsNullOrEmpty(dt.Rows[i]["forurl"].ToString()))
                {
                    // The visible texts go through Common.GetLength with limits 30, 10 and 10,
                    // while the title attributes carry the full values. The date text in {2}
                    // serves as both content and title.
                    sb.AppendFormat(@"     <li><a href='{3}' {5} class='tooltip'><p class='qp' title='{8}'>{0}</p><p title='{6}'>{1}</p><p title='{2}'>{2}</p><p title='{7}'>{4}</p></a></li>
",
                                 HttpUtility.HtmlEncode(Common.Common.GetLength(dt.Rows[i]["forumtitle"].ToString(), 30)),
                                 HttpUtility.HtmlEncode(Common.Common.GetLength(dt.Rows[i]["theme"].ToString(), 10)),
                                 GetForumTime(Convert.ToDateTime(dt.Rows[i]["fortime"]).ToString("MM月dd日"), Convert.ToDateTime(dt.Rows[i]["forendtime"]).ToString("MM月dd日")),                                                                  
                                  HttpUtility.HtmlEncode(dt.Rows[i]["forurl"].ToString()),
                                 HttpUtility.HtmlEncode(Common.Common.GetLength(dt.Rows[i]["forroom"].ToString(), 10)),
                                 isOpen,
                                 HttpUtility.HtmlEncode(dt.Rows[i]["theme"].ToString()), 
                                 HttpUtility.HtmlEncode(dt.Rows[i]["forroom"].ToString()),
                                 HttpUtility.HtmlEncode(dt.Rows[i]["forumtitle"].ToString()));
                }
                else
                {
                // With the rewritten suffix, it follows ".html" as a query string: forumid 5 gives
                // ForumShow5.html?Ct=dyh.
                if(exhid=="?Ct=dyh"){
                    sb.AppendFormat(@"     <li><a href='ForumShow{4}.html{5}' {6}  class='tooltip'><p class='qp' title='{9}'>{0}</p><p title='{7}'>{1}</p><p title='{2}'>{2}</p><p title='{8}'>{3}</p></a></li>
",

                                 HttpUtility.HtmlEncode(Common.Common.GetLength(dt.Rows[i]["forumtitle"].ToString(), 30)),
                                 HttpUtility.HtmlEncode(Common.Common.GetLength(dt.Rows[i]["theme"].ToString(), 10)),
                                 GetForumTime(Convert.ToDateTime(dt.Rows[i]["fortime"]).ToString("MM月dd日"), Convert.ToDateTime(dt.Rows[i]["forendtime"]).ToString("MM月dd日")),
                                 HttpUtility.HtmlEncode(Common.Common.GetLength(dt.Rows[i]["forroom"].ToString(), 10)),
                                 HttpUtility.HtmlEncode(dt.Rows[i]["forumid"].ToString()),
                                 HttpUtility.HtmlEncode(exhid),
                                 isOpen,
                                 HttpUtility.HtmlEncode(dt.Rows[i]["theme"].ToString()),
                                 HttpUtility.HtmlEncode(dt.Rows[i]["forroom"].ToString()),
                                 HttpUtility.HtmlEncode(dt.Rows[i]["forumtitle"].ToString()));
                }else{
                        // Any other suffix goes between the id and ".html": forumid 5 with an
                        // empty exhid gives ForumShow5.html.
                        sb.AppendFormat(@"     <li><a href='ForumShow{4}{5}.html' {6}  class='tooltip'><p class='qp' title='{9}'>{0}</p><p title='{7}'>{1}</p><p title='{2}'>{2}</p><p title='{8}'>{3}</p></a></li>
",

                                 HttpUtility.HtmlEncode(Common.Common.GetLength(dt.Rows[i]["forumtitle"].ToString(), 30)),
                                 HttpUtility.HtmlEncode(Common.Common.GetLength(dt.Rows[i]["theme"].ToString(), 10)),
                                 GetForumTime(Convert.ToDateTime(dt.Rows[i]["fortime"]).ToString("MM月dd日"), Convert.ToDateTime(dt.Rows[i]["forendtime"]).ToString("MM月dd日")),
                                 HttpUtility.HtmlEncode(Common.Common.GetLength(dt.Rows[i]["forroom"].ToString(), 10)),
                                 HttpUtility.HtmlEncode(dt.Rows[i]["forumid"].ToString()),
                                 HttpUtility.HtmlEncode(exhid),
                                 isOpen,
                                 HttpUtility.HtmlEncode(dt.Rows[i]["theme"].ToString()),
                                 HttpUtility.HtmlEncode(dt.Rows[i]["forroom"].ToString()),
                                 HttpUtility.HtmlEncode(dt.Rows[i]["forumtitle"].ToString()));

                }
                 
                }                 
                sb.Append("</tr>");
            }
            txt = sb.ToString();


            int count = bllFE.GetFECount("论坛");
            // exhid is passed after the rewrite above, so for that one value the pager receives
            // "?Ct=dyh" rather than the original text.
            page = Common.Common.ShowPageNavigate("ForumMgr", pageSize, pageIndex, count, listid, listid,exhid);
        }

        /// <summary>
        /// Both arguments are already formatted as month and day, so the comparison is textual. The
        /// same day shows once, as in "03月05日", and different days are joined, as in
        /// "03月05日-03月07日". Dates in different years with the same month and day also collapse to
        /// one.
        /// </summary>
        private string GetForumTime(string btime,string etime)
        {
            string txttime = "";
            if (btime == etime)
            {
                txttime = btime;
            }
            else
            {
                txttime = btime + "-" + etime;
            }
            return txttime;
        }
       
    }
}
