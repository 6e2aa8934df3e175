/*
 * Builds the exhibition landing page's SEO strings and an HTML list of image links for the
 * sub-categories of the requested list. On the first GET, ShowTxt looks up the list named by the
 * listId query value and fills title, keyword and description from its row. It then lists the rows
 * returned for the parent id. Each row whose name matches one of eight fixed names becomes a link
 * with a fixed picture. The markup reads the protected strings; on a postback they keep their
 * empty initial values.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BLL;
using System.Data;
using System.Text;
using Common;

namespace Web
{
    public class ExhiMgr : System.Web.UI.Page
    {
        ListBLL bllList = new ListBLL();
        /// <summary>
        /// HTML fragment of &lt;li&gt; items; it stays empty until ShowTxt runs, and also when no
        /// row name matches.
        /// </summary>
        protected string txt = "";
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

        private void ShowTxt()
        {
            string listId = Request["listId"];

            DataTable dtUrl = bllList.GetListByListid(listId);
            if (dtUrl != null && dtUrl.Rows.Count > 0)
            {
                // From here on listId holds the row's listtopid, so ShowList below is queried with
                // the parent id rather than the requested one; if the lookup finds no row, listId
                // keeps the raw request value.
                listId = dtUrl.Rows[0]["listtopid"].ToString();
                // Each of the three metadata values falls back to listname plus the fixed
                // "|电子展|dralelor" suffix when its own column is empty; a row with listname "LED"
                // and an empty listtitle gives the title "LED|电子展|dralelor".
                this.title = dtUrl.Rows[0]["listtitle"].ToString() == "" ? (dtUrl.Rows[0]["listname"].ToString() + "|电子展|dralelor") : dtUrl.Rows[0]["listtitle"].ToString();
                this.keyword = dtUrl.Rows[0]["listkeyword"].ToString() == "" ? (dtUrl.Rows[0]["listname"].ToString() + "|电子展|dralelor") : dtUrl.Rows[0]["listkeyword"].ToString();
                this.description = dtUrl.Rows[0]["listdescription"].ToString() == "" ? (dtUrl.Rows[0]["listname"].ToString() + "|电子展|dralelor") : dtUrl.Rows[0]["listdescription"].ToString();
            }

            DataTable dt = bllList.ShowList(listId);

            StringBuilder str = new StringBuilder();

            #region 首页
            // Names are compared exactly, so a row whose listname differs in any character from
            // the eight literals produces no item; items follow the row order of dt, and the
            // branches differ only in the image number.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["listname"].ToString() == "锂电池")
                {
                    // Only the row's listid is placed in the link, so listid 42 gives
                    // infozp42.html.
                    str.AppendFormat("<li><a href='infozp{1}.html'><img src='images/images01.jpg' /></a></li>", listId, dt.Rows[i]["listid"].ToString());
                }
                else if (dt.Rows[i]["listname"].ToString() == "电子设备")
                {
                    str.AppendFormat("<li><a href='infozp{1}.html'><img src='images/images02.jpg' /></a></li>", listId, dt.Rows[i]["listid"].ToString());
                }
                else if (dt.Rows[i]["listname"].ToString() == "仪器仪表")
                {
                    str.AppendFormat("<li><a href='infozp{1}.html'><img src='images/images03.jpg' /></a></li>", listId, dt.Rows[i]["listid"].ToString());
                }
                else if (dt.Rows[i]["listname"].ToString() == "LED")
                {
                    str.AppendFormat("<li><a href='infozp{1}.html'><img src='images/images04.jpg' /></a></li>", listId, dt.Rows[i]["listid"].ToString());
                }
                else if (dt.Rows[i]["listname"].ToString() == "电容器")
                {
                    str.AppendFormat("<li><a href='infozp{1}.html'><img src='images/images05.jpg' /></a></li>", listId, dt.Rows[i]["listid"].ToString());
                }
                else if (dt.Rows[i]["listname"].ToString() == "半导体分立器件")
                {
                    str.AppendFormat("<li><a href='infozp{1}.html'><img src='images/images06.jpg' /></a></li>", listId, dt.Rows[i]["listid"].ToString());
                }
                else if (dt.Rows[i]["listname"].ToString() == "连接器及端子")
                {
                    str.AppendFormat("<li><a href='infozp{1}.html'><img src='images/images07.jpg' /></a></li>", listId, dt.Rows[i]["listid"].ToString());
                }
                else if (dt.Rows[i]["listname"].ToString() == "消费电子")
                {
                    str.AppendFormat("<li><a href='infozp{1}.html'><img src='images/images08.jpg' /></a></li>", listId, dt.Rows[i]["listid"].ToString());
                }
            }
            txt = str.ToString();
            #endregion
        }
    }
}
