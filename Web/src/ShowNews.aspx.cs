/*
 * Code-behind for a single news article page. On first load it resolves the site index URL and
 * redirects there when the `newsid` query value is missing or unknown. Otherwise it fills the
 * article fields and two configurable sidebar image links, then builds five sidebar lists of up to
 * seven headlines each. Each list is found by a list name taken from configuration, so a name
 * missing in configuration or in the data leaves that list empty. The search button redirects to
 * the news list page with the trimmed search text.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data;
using Common;
namespace Web
{
    public partial class ShowNews : System.Web.UI.Page
    {

        BLL.ListBLL bllList = new BLL.ListBLL();
        BLL.NewsBLL bllNews = new BLL.NewsBLL();
        BLL.OtherBLL bllOther = new BLL.OtherBLL();
        protected string newsTxt = "";
        protected string time = "";
        protected string source = "";
        protected string mediaTxt = "";
        protected string exHiReportTxt = "";
        protected string exViewTxt = "";
        protected string inFocusTxt = "";
        protected string inforReportTxt = "";
        protected string keyword = "";
        protected string description = "";
        /// <summary>
        /// These list tables are exposed to the markup and stay empty when their configured list
        /// name does not match.
        /// </summary>
        protected DataTable dtNl = new System.Data.DataTable();
        protected DataTable dtEP = new System.Data.DataTable();
        protected DataTable dtEV = new System.Data.DataTable();
        protected DataTable dtIF = new System.Data.DataTable();
        protected DataTable dtFP = new System.Data.DataTable();
        /// <summary>
        /// Prefix for image paths stored in the database and for relative image sources inside the
        /// article body.
        /// </summary>
        protected string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];

        protected string type;
        protected string imgLeftFirUrl;
        protected string imgLeftFirAlone;
        protected string imgLeftFir;
        protected string imgLeftSecUrl;
        protected string imgLeftSecAlone;
        protected string imgLeftSec;
        protected string title;
        protected string content;
        /// <summary>
        /// Default redirect target from configuration, replaced by the URL of the first row with
        /// sort "1" when such a row exists.
        /// </summary>
        protected string indexPage = ConfigurationSettings.AppSettings["DefaultIndex"];
        protected string showId;

        protected string txtVoid;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }

        public void ShowTxt()
        {
            SeForCommon sc = new SeForCommon();
            // `showId` is appended to every news link and to sidebar URLs that already contain a
            // query string.
            showId = sc.ShowUrlExhid();

            DataTable otherTable = bllOther.GetOtherBySort("1");
            if (otherTable.Rows.Count > 0)
            {
                indexPage = otherTable.Rows[0]["otherurl"].ToString();
            }
            string idNews = Request["newsid"];
            if (string.IsNullOrEmpty(idNews))
            {
                // Response.Redirect ends the response, so the code below does not run when no id
                // is given.
                Response.Redirect(indexPage);
                Response.End();
            }
            DataTable newsDetail = bllNews.GetNewsByNewsId(idNews);
            // An unknown id also redirects, which keeps the Rows[0] reads below from failing.
            if (newsDetail.Rows.Count == 0)
            {
                Response.Redirect(indexPage);
                Response.End();
            }
            type = newsDetail.Rows[0]["newsname"].ToString();

            title = newsDetail.Rows[0]["newstitle"].ToString();
            keyword = newsDetail.Rows[0]["newskeyword"].ToString() == "" ? title : newsDetail.Rows[0]["newskeyword"].ToString();
            description = newsDetail.Rows[0]["newsdescription"].ToString() == "" ? title : newsDetail.Rows[0]["newsdescription"].ToString();
            txtVoid = newsDetail.Rows[0]["newvoid"].ToString();
            // Restores the escaped angle brackets so the stored HTML renders. It also prefixes
            // only double-quoted relative sources, turning src="../a.jpg" into
            // src="<imgRoot>../a.jpg".
            content = newsDetail.Rows[0]["newscontent"].ToString().Replace("&lt;", "<").Replace("&gt;",">").Replace("src=\"../","src=\""+imgRoot+"../");

            // Date and source markup are produced only when their columns hold text; otherwise
            // they stay empty strings.
            if (!String.IsNullOrEmpty(newsDetail.Rows[0]["newstime"].ToString()))
            {
                time = "<div style='color:black;'>" + Convert.ToDateTime(newsDetail.Rows[0]["newstime"]).ToString("yyyy年MM月dd日") + "</div>";
            }
            if (!String.IsNullOrEmpty(newsDetail.Rows[0]["newsource"].ToString()))
            {
                source = "来源：" + newsDetail.Rows[0]["newsource"].ToString();
            }

            // The first sidebar image comes from the rows with sort "2" and the second from those
            // with sort "4", and each uses only its first row.
            DataTable dtLeftFir = bllOther.GetOtherBySort("2");
            if (dtLeftFir.Rows.Count > 0)
            {
                imgLeftFirUrl = dtLeftFir.Rows[0]["otherurl"].ToString();
                // `showId` is concatenated straight onto a URL that already has a query string, so
                // it is expected to begin with its own separator.
                if (imgLeftFirUrl.Contains("?"))
                {
                    imgLeftFirUrl += showId;
                }
                imgLeftFir = imgRoot + dtLeftFir.Rows[0]["otherimgpath"].ToString();
                imgLeftFirAlone = dtLeftFir.Rows[0]["otheralone"].ToString();
                // The stored flag is turned into a target attribute only when it equals the fixed
                // text; any other value is left in the field unchanged.
                if (imgLeftFirAlone == "是")
                    imgLeftFirAlone = "target='_blank'";
            }
            DataTable dtLeftSec = bllOther.GetOtherBySort("4");
            if (dtLeftSec.Rows.Count > 0)
            {
                imgLeftSecUrl = dtLeftSec.Rows[0]["otherurl"].ToString();
                if (imgLeftSecUrl.Contains("?"))
                {
                    imgLeftSecUrl += showId;
                }
                imgLeftSec = imgRoot + dtLeftSec.Rows[0]["otherimgpath"].ToString();
                imgLeftSecAlone = dtLeftSec.Rows[0]["otheralone"].ToString();
                if (imgLeftSecAlone == "是")
                    imgLeftSecAlone = "target='_blank'";
            }

            string newsList = ConfigurationSettings.AppSettings["NewsListName"];
            dtNl = bllList.GetListByListName(newsList);
            if (dtNl.Rows.Count > 0)
            {
                // Asks for the top 7 news items of the list named by the NewsListName setting.
                DataTable dtNews = bllNews.GetTopNews("7", dtNl.Rows[0]["listid"].ToString());
                if (dtNews != null)
                {
                    if (dtNews.Rows.Count > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < dtNews.Rows.Count; i++)
                        {
                            // Each item links to news{newsid}{showId}.html and shows the title cut
                            // to 19 characters, while the full title goes, attribute-encoded, into
                            // the tooltip.
                            sb.AppendFormat("<li><a title='{3}' href='news{0}{2}.html'> {1}</a></li>", dtNews.Rows[i]["newsid"].ToString(), Common.Common.GetLength(dtNews.Rows[i]["newstitle"].ToString(), 19), showId, HttpUtility.HtmlAttributeEncode(dtNews.Rows[i]["newstitle"].ToString()));
                        }
                        newsTxt = sb.ToString();
                    }
                }
            }

            string exhiReport = ConfigurationSettings.AppSettings["ExhiReport"];
            dtEP = bllList.GetListByListName(exhiReport);
            if (dtEP.Rows.Count > 0)
            {
                DataTable dtNews = bllNews.GetTopNews("7", dtEP.Rows[0]["listid"].ToString());
                if (dtNews != null)
                {
                    if (dtNews.Rows.Count > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < dtNews.Rows.Count; i++)
                        {
                            sb.AppendFormat("<li><a title='{3}' href='news{0}{2}.html'> {1}</a></li>", dtNews.Rows[i]["newsid"].ToString(), Common.Common.GetLength(dtNews.Rows[i]["newstitle"].ToString(), 19), showId, HttpUtility.HtmlAttributeEncode(dtNews.Rows[i]["newstitle"].ToString()));
                        }
                        exHiReportTxt = sb.ToString();
                    }
                }
            }

            string exView = ConfigurationSettings.AppSettings["ExView"];
            dtEV = bllList.GetListByListName(exView);
            if (dtEV.Rows.Count > 0)
            {
                DataTable dtNews = bllNews.GetTopNews("7",dtEV.Rows[0]["listid"].ToString());
                if (dtNews != null)
                {
                    if (dtNews.Rows.Count > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < dtNews.Rows.Count; i++)
                        {
                            sb.AppendFormat("<li><a title='{3}' href='news{0}{2}.html'> {1}</a></li>", dtNews.Rows[i]["newsid"].ToString(), Common.Common.GetLength(dtNews.Rows[i]["newstitle"].ToString(), 19), showId, HttpUtility.HtmlAttributeEncode(dtNews.Rows[i]["newstitle"].ToString()));
                        }
                        exViewTxt = sb.ToString();
                    }
                }
            }

            string inFocus = ConfigurationSettings.AppSettings["InFocus"];
            string newExh = "展会新闻";
            string newExhid = "";
            // With no list of that fixed name, Rows[0] throws, and the catch leaves the parent id
            // empty for the lookup below.
            try { newExhid = bllList.GetListByListName(newExh).Rows[0]["listid"].ToString(); }
            catch { newExhid = ""; }
            // The InFocus list is matched both by name and by this parent list id.
            dtIF = bllList.GetListByListNameAndListTopID(inFocus, newExhid);
            if (dtIF.Rows.Count > 0)
            {
                DataTable dtNews = bllNews.GetTopNews("7",dtIF.Rows[0]["listid"].ToString());
                if (dtNews != null)
                {
                    if (dtNews.Rows.Count > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < dtNews.Rows.Count; i++)
                        {
                            sb.AppendFormat("<li><a title='{3}' href='news{0}{2}.html'> {1}</a></li>", dtNews.Rows[i]["newsid"].ToString(), Common.Common.GetLength(dtNews.Rows[i]["newstitle"].ToString(), 19), showId, HttpUtility.HtmlAttributeEncode(dtNews.Rows[i]["newstitle"].ToString()));
                        }
                        inFocusTxt = sb.ToString();
                    }
                }
            }

            string ePet = ConfigurationSettings.AppSettings["EPet"];
            string forReport = ConfigurationSettings.AppSettings["ForumReport"];
            dtFP = bllList.GetListByListName(forReport);

            StringBuilder sbinfor = new StringBuilder();
            DataTable dtrt = bllList.GetListByListName(ePet);
            if (dtrt.Rows.Count > 0)
            {
                // Passes a comma-joined id string such as "12,34" so that one query covers both
                // the EPet list and the ForumReport list; without a ForumReport row only "12" is
                // sent.
                DataTable dtNews = bllNews.GetTopNews("7",dtrt.Rows[0]["listid"].ToString() + (dtFP.Rows.Count > 0 ? "," + dtFP.Rows[0]["listid"].ToString() : ""));
                if (dtNews != null)
                {
                    if (dtNews.Rows.Count > 0)
                    {

                        for (int i = 0; i < dtNews.Rows.Count; i++)
                        {
                            sbinfor.AppendFormat("<li><a title='{3}' href='news{0}{2}.html'> {1}</a></li>", dtNews.Rows[i]["newsid"].ToString(), Common.Common.GetLength(dtNews.Rows[i]["newstitle"].ToString(), 19), showId, HttpUtility.HtmlAttributeEncode(dtNews.Rows[i]["newstitle"].ToString()));
                        }
                        inforReportTxt = sbinfor.ToString();
                    }
                }
            }

        }

        /// <summary>
        /// Search handler: the target list is the one with the fixed news list name, or an empty id
        /// when that list is absent. The query text is trimmed and URL-encoded before the redirect.
        /// </summary>
        protected void search_Click(object sender, EventArgs e)
        {
            SeForCommon sf = new SeForCommon();
            string showid = sf.ShowUrlExhid();
            string newExh = "展会新闻";
            dtNl = bllList.GetListByListName(newExh);
            string listid = "";
            if (dtNl.Rows.Count > 0)
            {
                listid = dtNl.Rows[0]["listid"].ToString();
            }
            string txt = article.Text.Trim();
            // `showid` is passed as a plain query value here rather than appended as a suffix.
            string url = string.Format("NewsList.aspx?listId={0}&title={1}&showid={2}",listid,Server.UrlEncode(txt),showid);
            Response.Redirect(url);
        }
    }
}
