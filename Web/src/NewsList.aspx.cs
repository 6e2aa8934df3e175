/*
 * Renders one page of a news search: it matches news titles against the title query parameter and
 * writes list items plus a pager into the txt and page fields. The page index and page size come
 * from the query string, falling back to 1 and 20 when a value is missing or not numeric. The
 * result count is fetched separately so Common.ShowPageNavigate can build the page links.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL;
using System.Text;
using Common;


namespace Web
{
    public class NewsList : Page
    {
        NewsBLL bllNews = new NewsBLL();
        #region 所有资讯列表页
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }
        /// <summary>
        /// HTML list items and pager markup written out by the page; both stay "" when the search
        /// finds no rows.
        /// </summary>
        protected string txt = "";
        protected string page = "";
        /// <summary>
        /// 显示所有资讯列表页
        /// </summary>
        public void ShowTxt()
        {
            var commonUrl = new SeForCommon();
            string showId = commonUrl.ShowUrlExhid();
            string listId = Request["listId"];
            string title = Request["title"];//按标题查询的关键字
            // A missing or non-numeric value falls back to the default, e.g. pageIndex=abc gives
            // page 1.
            int pageIndex = Int32.TryParse(Request["pageIndex"], out int index) ? index : 1;   //当前页
            int pageSize = Int32.TryParse(Request["pageSize"], out int size) ? size : 20; //每页个数
            // title may be null when the parameter is absent; it is passed as it is, together with
            // the paging values.
            DataTable dt = bllNews.GetNewsLikeNewsTitle(title, pageIndex, pageSize);
            if (dt.Rows.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each item links to the static page "news{id}{showId}.html" and shows its
                    // date as yyyy-MM-dd.
                    str.AppendFormat(" <li><a href='news{0}{3}.html' target='_blank'>{1}</a><span>{2}</span></li>", dt.Rows[i]["newsid"].ToString(), dt.Rows[i]["newstitle"].ToString(), Convert.ToDateTime(dt.Rows[i]["newstime"]).ToString("yyyy-MM-dd"),showId);
                }
                txt = str.ToString();
                #region 总条数
                // The total is counted with the same title filter so the pager matches the listed
                // rows.
                int count = bllNews.GetNewsCountLikeNewsTitle(title);
                #endregion
                #region 分页
                // listId comes from the query string and is passed through to the pager with
                // showId so its links keep both.
                page = Common.Common.ShowPageNavigate("NewsList", pageSize, pageIndex, count, listId, "", showId);
                #endregion
            }
        }
        #endregion
    }
}
