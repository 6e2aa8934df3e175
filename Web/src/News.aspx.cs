/*
 * Shows one news article and a sidebar of headline lists. On first load, ShowTxt reads the newsid
 * request value and loads that article into protected string fields that the markup reads. If the
 * id is missing or matches no row, it redirects to the configured index page. It then turns the
 * top entries of several configured news lists into HTML list-item strings, each linking to a
 * static news page whose name ends with the suffix from SeForCommon.ShowUrlExhid. The search
 * button redirects to a static list URL built from the list's top id and the escaped search text.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BLL;
using Common;
using System.Text;

namespace Web
{
	public partial class News : System.Web.UI.Page
	{
		ListBLL bllList = new ListBLL();
		NewsBLL bllNews = new NewsBLL();

		#region 属性

		/// <summary>
		/// Each of the *Txt fields holds prebuilt list-item HTML. It stays empty when its list name
		/// finds no list or the list has no news.
		/// </summary>
		protected string newsTxt = "";

		protected string time = "";
		protected string source = "";
		protected string mediaTxt = "";
		protected string exHiReportTxt = "";
		protected string exViewTxt = "";
		protected string inFocusTxt = "";
		protected string inforReportTxt = "";
        protected string type="";
        protected string title="";
        protected string content = "";

		/// <summary>
		/// dtNl is reassigned in both ShowTxt and search_Click. dtEP, dtEV, dtIF and dtFP keep the
		/// list rows that ShowTxt found.
		/// </summary>
		protected DataTable dtNl = new DataTable();
		protected DataTable dtEP = new DataTable();
		protected DataTable dtEV = new DataTable();
		protected DataTable dtIF = new DataTable();
		protected DataTable dtFP = new DataTable();

        protected string indexPage = ConfigurationSettings.AppSettings["DefaultIndex"];
        protected string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];

		#endregion

        #region page event

		protected void Page_Load(object sender, EventArgs e)
		{
			// Postbacks skip ShowTxt, so the fields stay empty then; search_Click redirects away
			// rather than rendering the page.
			if (!IsPostBack)
			{
				ShowTxt();
			}
		}

        #endregion 

        #region method

        public void ShowTxt()
        {
            SeForCommon fc = new SeForCommon();
            // This suffix is placed in every generated link through the {2} format slot.
            string url = fc.ShowUrlExhid();
            string newsId = Request["newsid"];
            if (string.IsNullOrEmpty(newsId))
            {
                // Response.Redirect(string) ends the response by default, so the lines after it do
                // not run.
                Response.Redirect(indexPage);
                Response.End();
            }
            DataTable dt = bllNews.GetNewsByNewsId(newsId);
            if (dt == null || dt.Rows.Count == 0)
            {
                Response.Redirect(indexPage);
                Response.End();
                return;
            }
            // Only the first row is read, even if the query returns more than one.
            type = dt.Rows[0]["newsname"].ToString();
            title = dt.Rows[0]["newstitle"].ToString();
            content = dt.Rows[0]["newscontent"].ToString();
            if (!string.IsNullOrEmpty(dt.Rows[0]["newstime"].ToString()))
            {
                // The "yyyy-MM-dd" format keeps only the date and drops the time of day.
                time ="时间："+ Convert.ToDateTime(dt.Rows[0]["newstime"]).ToString("yyyy-MM-dd");
            }
            if (!string.IsNullOrEmpty(dt.Rows[0]["newsource"].ToString()))
            {
                source = "来源："+dt.Rows[0]["newsource"].ToString();
            }
			// 行业动态/党建要闻/展会资讯
			string NewsListName = ConfigurationSettings.AppSettings["NewsListName"];
			// Each sidebar block uses only the first list row whose name matches the configured
			// app setting.
			dtNl = bllList.GetListByListName(NewsListName);
			if (dtNl.Rows.Count > 0)
			{
                // The count is passed as the string "5", the same for every block.
                DataTable dtN = bllNews.GetTopNews("5", dtNl.Rows[0]["listid"].ToString());
				if (dtN.Rows.Count > 0)
				{
					StringBuilder sb = new StringBuilder();
					for (int i = 0; i < dtN.Rows.Count; i++)
					{
						// For example, newsid 12 with suffix S gives href 'news12S.html'. The
						// title goes through Common.GetLength with 17 as its limit.
						sb.AppendFormat("<li><a href='news{0}{2}.html'> {1}</a></li>", dtN.Rows[i]["newsid"].ToString(), Common.Common.GetLength(dtN.Rows[i]["newstitle"].ToString(), 17),url);
					}
					newsTxt = sb.ToString();
				}
			}
			// 展馆报道
			string ExHiReport = ConfigurationSettings.AppSettings["ExhiReport"];
			dtEP = bllList.GetListByListName(ExHiReport);
			if (dtEP.Rows.Count > 0)
			{
				DataTable dt1 = bllNews.GetTopNews("5", dtEP.Rows[0]["listid"].ToString());
				if (dt1.Rows.Count > 0)
				{
					StringBuilder sb = new StringBuilder();
					for (int i = 0; i < dt1.Rows.Count; i++)
					{
						sb.AppendFormat("<li><a href='news{0}{2}.html'> {1}</a></li>", dt1.Rows[i]["newsid"].ToString(), Common.Common.GetLength(dt1.Rows[i]["newstitle"].ToString(), 17),url);
					}
					exHiReportTxt = sb.ToString();
				}
			}
			// 展馆视讯
			string ExView = ConfigurationSettings.AppSettings["ExView"];
			dtEV = bllList.GetListByListName(ExView);
			if (dtEV.Rows.Count > 0)
			{
				DataTable dt1 = bllNews.GetTopNews("5", dtEV.Rows[0]["listid"].ToString());
				if (dt1.Rows.Count > 0)
				{
					StringBuilder sb = new StringBuilder();
					for (int i = 0; i < dt1.Rows.Count; i++)
					{
						sb.AppendFormat("<li><a href='news{0}{2}.html'> {1}</a></li>", dt1.Rows[i]["newsid"].ToString(), Common.Common.GetLength(dt1.Rows[i]["newstitle"].ToString(), 17),url);
					}
					exViewTxt = sb.ToString();
				}
			}
			// 聚焦私享
			string InFocus = ConfigurationSettings.AppSettings["InFocus"];
			dtIF = bllList.GetListByListName(InFocus);
			if (dtIF.Rows.Count > 0)
			{
                DataTable dt1 = bllNews.GetTopNews("5", dtIF.Rows[0]["listid"].ToString());
				if (dt1.Rows.Count > 0)
				{                                                                                                                                                              
					StringBuilder sb = new StringBuilder();
					for (int i = 0; i < dt1.Rows.Count; i++)
					{
						sb.AppendFormat("<li><a href='news{0}{2}.html'> {1}</a></li>", dt1.Rows[i]["newsid"].ToString(), Common.Common.GetLength(dt1.Rows[i]["newstitle"].ToString(), 17),url);
					}
					inFocusTxt = sb.ToString();
				}
			}
			// 行业报告
			string EPet = ConfigurationSettings.AppSettings["EPet"];
			// sbinfor is shared by the EPet block and the ForumReport block. inforReportTxt
			// therefore lists the EPet entries first, then the ForumReport entries.
			StringBuilder sbinfor = new StringBuilder();
			DataTable dtve = bllList.GetListByListName(EPet);
			if (dtve.Rows.Count > 0)
			{
                DataTable dt1 = bllNews.GetTopNews("5", dtve.Rows[0]["listid"].ToString());
				if (dt1.Rows.Count > 0)
				{					
					for (int i = 0; i < dt1.Rows.Count; i++)
					{
						sbinfor.AppendFormat("<li><a href='news{0}{2}.html'> {1}</a></li>", dt1.Rows[i]["newsid"].ToString(), Common.Common.GetLength(dt1.Rows[i]["newstitle"].ToString(), 17),url);
					}					
				}
			}
			string ForumReport = ConfigurationSettings.AppSettings["ForumReport"];
			dtFP = bllList.GetListByListName(ForumReport);
			if (dtFP.Rows.Count > 0)
			{
                DataTable dt1 = bllNews.GetTopNews("5", dtFP.Rows[0]["listid"].ToString());
				if (dt1.Rows.Count > 0)
				{
					for (int i = 0; i < dt1.Rows.Count; i++)
					{
						sbinfor.AppendFormat("<li><a href='news{0}{2}.html'> {1}</a></li>", dt1.Rows[i]["newsid"].ToString(), Common.Common.GetLength(dt1.Rows[i]["newstitle"].ToString(), 17),url);
					}
				}
			}
			// This is assigned even when neither list yields rows, which leaves it an empty
			// string.
			inforReportTxt = sbinfor.ToString();
        }

        /// <summary>
        /// Builds a static list URL in the form NewsList{topid}_{escaped title}{suffix}.html. For
        /// example, topid 8 and the text "a b" give NewsList8_a%20b followed by the suffix and
        /// .html.
        /// </summary>
        protected void search_Click(object sender, EventArgs e)
        {
            SeForCommon fc = new SeForCommon();
            string url = fc.ShowUrlExhid();
            string NewsListName = ConfigurationSettings.AppSettings["NewsListName"];
            dtNl = bllList.GetListByListName(NewsListName);
            // "8" is the fallback used when the configured news list name finds no list.
            string topid = "8";
            if (dtNl.Rows.Count > 0)
            {
                topid = dtNl.Rows[0]["listtopid"].ToString();
            }
            // This local variable hides the page's title field. The text is trimmed before it is
            // escaped.
            string title = article.Text.Trim();
            // Uri.EscapeDataString percent-encodes characters such as spaces, so "a b" becomes
            // "a%20b" in the file name.
            string newsListUrl = string.Format("NewsList{0}_{1}{2}.html",topid,Uri.EscapeDataString(title),url);
            Response.Redirect(newsListUrl);
        }
        #endregion
    }
}
