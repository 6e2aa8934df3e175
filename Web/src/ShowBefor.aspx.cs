/*
 * Code-behind for the paged list of past exhibitions. On first load it reads the list row named by
 * `listid` to set the SEO fields. It then renders one table row per exhibition on the requested
 * page into `txt`, and builds pager markup into `page` from the total exhibition count. Each row
 * carries a detail link, and it carries an entry link only when the exhibition has its own URL.
 */
using System;
using System.Text;
using Common;
using System.Data;
using System.Web;

namespace Web
{
    public partial class ShowBefor : System.Web.UI.Page
    {
        /// <summary>
        /// Exhibition data source: despite its name, it supplies the past exhibitions and their
        /// count, while `blllist` supplies the list metadata.
        /// </summary>
        BLL.ExhiBLL bllList = new BLL.ExhiBLL();
        BLL.ListBLL blllist = new BLL.ListBLL();
        protected string txt = null;
        protected string page = null;
        /// <summary>
        /// Set inside the loop, so after rendering it holds the URL of the last row that has one,
        /// or "" if no row has one.
        /// </summary>
        protected string url = "";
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

        /// <summary>
        /// 显示内容
        /// </summary>
        public void ShowTxt()
        {
            SeForCommon sc = new SeForCommon();
            string showid = sc.ShowUrlExhid();
            // TryParse makes a missing or non-numeric value fall back to page 1 and a page size of
            // 15.
            int pageIndex = int.TryParse(Request["pageIndex"], out int index) ? index : 1;
            int showNum = int.TryParse(Request["pageSize"], out int size) ? size : 15;
            string listtopid = "0";
            string listid = Request["listid"];
            DataTable dtList = blllist.GetListByListid(listid);
            if (dtList != null && dtList.Rows.Count>0)
            {
                listtopid = dtList.Rows[0]["listtopid"].ToString();
                // Each SEO field falls back to the bare list name when its own column is empty.
                title = dtList.Rows[0]["listtitle"].ToString() == "" ? dtList.Rows[0]["listname"].ToString() : dtList.Rows[0]["listtitle"].ToString();
                keyword = dtList.Rows[0]["listkeyword"].ToString() == "" ? dtList.Rows[0]["listname"].ToString() : dtList.Rows[0]["listkeyword"].ToString();
                description = dtList.Rows[0]["listdescription"].ToString() == "" ? dtList.Rows[0]["listname"].ToString() : dtList.Rows[0]["listdescription"].ToString();
            }

            DataTable dtEP = bllList.GetPastExhi(pageIndex, showNum); //展会的altid


            StringBuilder sb = new StringBuilder();
            // `listid` comes from the query string, so it is HTML-encoded once before being placed
            // into every row's href.
            string listidAttr = HttpUtility.HtmlEncode(listid);
            int i = 0;
            for (; i < dtEP.Rows.Count; i++)
            {
                // A row with an exhibition URL gets a working entry link to that URL; otherwise
                // the entry cell is plain text.
                if (!string.IsNullOrEmpty(dtEP.Rows[i]["exhurl"].ToString()))
                {
                    url = dtEP.Rows[i]["exhurl"].ToString();
                    // The date cell shows the start date with its year and the end date as
                    // month.day only, in the form yyyy.MM.dd-MM.dd. The address is cut to 16
                    // characters, and the detail link is ExEdite{exhid}_{listid}{showid}.html.
                    sb.AppendFormat(@"<tr><td height='32' align='center'>{0}</td><td align='center'>{1}</td>
                                        <td align='center'>{2}</td><td align='center'><a href='ExEdite{3}_{4}{6}.html'>查看</a></td>
                                        <td align='center'><a href='{5}'>点击进入&nbsp;&nbsp;>></a></td></tr>", dtEP.Rows[i]["exhname"].ToString(),
                            (Convert.ToDateTime(dtEP.Rows[i]["exhbgtime"]).ToString("yyyy.MM.dd")) +
                            "-" + (Convert.ToDateTime(dtEP.Rows[i]["exhendtime"]).ToString("MM.dd")),
                            Common.Common.GetLength(dtEP.Rows[i]["exhadress"].ToString(),16), dtEP.Rows[i]["exhid"].ToString(), listidAttr, url,showid);
                }
                else
                {
                    // This format has one argument fewer, so `showid` is placeholder {5} here
                    // rather than {6}.
                    sb.AppendFormat(@"<tr><td height='32' align='center'>{0}</td><td align='center'>{1}</td>
                                        <td align='center'>{2}</td><td align='center'><a href='ExEdite{3}_{4}{5}.html'>查看</a></td>
                                        <td align='center'>点击进入&nbsp;&nbsp;>></td></tr>", dtEP.Rows[i]["exhname"].ToString(),
                          (Convert.ToDateTime(dtEP.Rows[i]["exhbgtime"]).ToString("yyyy.MM.dd")) +
                          "-" + (Convert.ToDateTime(dtEP.Rows[i]["exhendtime"]).ToString("MM.dd")),
                          Common.Common.GetLength(dtEP.Rows[i]["exhadress"].ToString(),16), dtEP.Rows[i]["exhid"].ToString(), listidAttr,showid);
                }
            }

            txt = sb.ToString();

            // The count of all past exhibitions lets the pager compute the page total for
            // `showNum` rows per page.
            int countpage = bllList.GetExhiCount();
            page = Common.Common.ShowPageNavigate("ShowBefor", showNum, pageIndex, countpage, listid, listid,showid);
        }
    }
}
