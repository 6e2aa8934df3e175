/*
 * Code-behind for a paged list of forum events of one fixed category. On first load it reads the
 * list row named by the `listid` query value and uses it to set the page title, keywords and
 * description. It then builds the list items for the requested page into `txt`, and builds the
 * pager markup into `page` from the total count of that same category. The markup reads `txt`,
 * `page`, `title`, `keyword` and `description`.
 */
using System;
using System.Linq;
using System.Text;
using Common;
using System.Data;
using System.Web.UI;

namespace Web
{
    public partial class Procurement : System.Web.UI.Page
    {
        /// <summary>
        /// Rendered list items for the current page; stays null until ShowTxt runs.
        /// </summary>
        protected string txt = null;
        protected string page = null;
        protected string title = "";
        protected string keyword = "";
        protected string description = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // The content is built only on the first GET, not when the form posts back.
            if (!IsPostBack)
            {
              
                    ShowTxt();
                
                
            }
        }

        /// <summary>
        /// Data sources: `bllList` supplies the SEO row for the list, and `bllFE` supplies the
        /// event rows and their count.
        /// </summary>
        BLL.ListBLL bllList = new BLL.ListBLL();
        BLL.Forum_ExhBLL bllFE = new BLL.Forum_ExhBLL();
        /// <summary>
        /// 显示内容
        /// </summary>
        public void ShowTxt()
        {
            SeForCommon sc = new SeForCommon();
            // `showid` is appended to every generated link and to the pager so that it carries
            // into the next request.
            string showid = sc.ShowUrlExhid();
            string listid = Request["listid"];
            string listtopid = "";
            // A missing or unknown `listid` gives no rows, and then the three SEO fields keep
            // their empty defaults.
            DataTable dt = bllList.GetListByListid(listid);
            if (dt != null && dt.Rows.Count>0)
            {
                listtopid = dt.Rows[0]["listtopid"].ToString();
                // Each SEO field falls back to the list name plus a fixed pipe-separated suffix
                // when its own column is empty.
                title = dt.Rows[0]["listtitle"].ToString() == "" ? dt.Rows[0]["listname"].ToString() + "|电子展|中电电子展" : dt.Rows[0]["listtitle"].ToString();
                keyword = dt.Rows[0]["listkeyword"].ToString() == "" ? dt.Rows[0]["listname"].ToString() + "|电子展|中电电子展" : dt.Rows[0]["listkeyword"].ToString();
                description = dt.Rows[0]["listdescription"].ToString() == "" ? dt.Rows[0]["listname"].ToString() + "|电子展|中电电子展" : dt.Rows[0]["listdescription"].ToString();
            }

            // The page index defaults to 1 and the page size defaults to 22 when absent; a value
            // that is present but not numeric makes int.Parse throw a FormatException.
            int pageIndex = Request["pageIndex"] == null ? 1 : int.Parse(Request["pageIndex"]);
            int showNum = Request["pageSize"] == null ? 22 : int.Parse(Request["pageSize"]);

            DataTable dtSE = bllFE.GetFEByExhid(pageIndex, showNum, "采购活动");
            StringBuilder sb = new StringBuilder();
            int i = 0;

            for (; i < dtSE.Rows.Count; i++)
            {
                // Even indexes get a plain row tag and odd ones get the 'tr_ba' class, so with i =
                // 0, 1, 2 the tags are plain, striped, plain.
                if (i % 2 == 0)
                {
                    sb.Append("<tr >");
                }
                else
                {
                    sb.Append("<tr  class='tr_ba' >");
                }
                string newwin = "";
                // A boolean column renders as "True" through ToString, and in that case the link
                // opens in a new window.
                if (dtSE.Rows[i]["foralone"].ToString() == "True")
                {
                    newwin = "target='_blank'";
                }
                // An event with its own URL links there directly. Placeholders {0}, {1} and {4}
                // are the title, theme and room cut to 30, 10 and 10, and {6} to {8} hold their
                // full text for the tooltips.
                if (!string.IsNullOrEmpty(dtSE.Rows[i]["forurl"].ToString()))
                {
                    sb.AppendFormat(@"     <li><a href='{3}' {5} class='tooltip'><p class='qp' title='{8}'>{0}</p><p title='{6}'>{1}</p><p title='{2}'>{2}</p><p title='{7}'>{4}</p></a></li>
", Common.Common.GetLength(dtSE.Rows[i]["forumtitle"].ToString(), 30), Common.Common.GetLength(dtSE.Rows[i]["theme"].ToString(), 10)
                        , GetForumTime(Convert.ToDateTime(dtSE.Rows[i]["fortime"]).ToString("MM月dd日"), Convert.ToDateTime(dtSE.Rows[i]["forendtime"]).ToString("MM月dd日")),
                        dtSE.Rows[i]["forurl"].ToString(), Common.Common.GetLength(dtSE.Rows[i]["forroom"].ToString(), 10), newwin,
                        dtSE.Rows[i]["theme"], dtSE.Rows[i]["forroom"], dtSE.Rows[i]["forumtitle"]);
                }
                else
                {
                    // Without its own URL, the link goes to a static page whose name joins the
                    // forum id and `showid`, for example ForumShow5 followed by the showid text
                    // and then .html.
                    sb.AppendFormat(@"     <li><a href='ForumShow{4}{5}.html' {6}  class='tooltip'><p class='qp' title='{9}'>{0}</p><p title='{7}'>{1}</p><p title='{2}'>{2}</p><p title='{8}'>{3}</p></a></li>
", Common.Common.GetLength(dtSE.Rows[i]["forumtitle"].ToString(), 30), Common.Common.GetLength(dtSE.Rows[i]["theme"].ToString(), 10)
                        , GetForumTime(Convert.ToDateTime(dtSE.Rows[i]["fortime"]).ToString("MM月dd日"), Convert.ToDateTime(dtSE.Rows[i]["forendtime"]).ToString("MM月dd日")),
                        Common.Common.GetLength(dtSE.Rows[i]["forroom"].ToString(), 10), dtSE.Rows[i]["forumid"], showid, newwin,
                        dtSE.Rows[i]["theme"], dtSE.Rows[i]["forroom"], dtSE.Rows[i]["forumtitle"]);
                }


            }

            txt = sb.ToString();

            // The total count covers the whole category, and the pager uses it together with
            // `showNum` to work out the number of pages.
            int countpage = bllFE.GetFECount("采购活动");
            page = Common.Common.ShowPageNavigate("Procurement", showNum, pageIndex, countpage, listid, listid,showid);
        }

        /// <summary>
        /// Turns two "MM月dd日" strings into one date label. Equal strings give a single date, and
        /// different ones give "begin-end". Because the format has no year, events on the same
        /// month and day in different years also collapse to one date.
        /// </summary>
        private string GetForumTime(string btime, string etime)
        {
            string retime = "";
            if (btime == etime)
            {
                retime = btime;
            }
            else
            {
                retime = btime + "-" + etime;
            }
            return retime;
        }
    }

}
