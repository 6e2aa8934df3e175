/*
 * Renders a tabbed page for one parent list. ShowTxt reads the child lists of the listChiId
 * request value and writes one tab title per child into title and one content panel per child into
 * content. It picks a helper by each child's listtype to fill the panel. Types 1 to 6 give an info
 * body, news links, download links, image links, file links and a second image set, and any other
 * type gets an empty panel. ShowTxt sets showId first because the news and download helpers append
 * it.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Text;
using System.Data;
using Common;
using BLL;

namespace Web
{
    public partial class VisualFeast : System.Web.UI.Page
    {
        ListBLL listBll = new ListBLL();
        InfoBLL bllInfo = new InfoBLL();
        Link_ListBLL bllLL = new Link_ListBLL();
        /// <summary>
        /// This is a field, not a local variable: ShowTxt appends to it and never clears it, so it
        /// relies on one ShowTxt call per page instance.
        /// </summary>
        StringBuilder sbContent = new StringBuilder();
        string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
        protected string content;
        protected string title;
        /// <summary>
        /// Suffix from SeForCommon.ShowUrlExhid, set at the start of ShowTxt. Before that it is
        /// null, which AppendFormat writes as nothing.
        /// </summary>
        string showId;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }
        public void ShowTxt()
        {
            SeForCommon se = new SeForCommon();
            showId = se.ShowUrlExhid();
            // Each child row becomes one tab and one panel, and the two are matched by the same
            // 1-based index.
            string listid = Request["listChiId"];
            DataTable dt = listBll.ShowList(listid);
            StringBuilder sbTitle = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int len = dt.Rows.Count;
                // Tab ids run taba1 to tabaN, and each tab passes its index and N to setTab. Only
                // the first gets hover1, so 3 children give taba1, taba2 and taba3, each calling
                // setTab('taba',k,3).
                if (i == 0)
                {
                    sbTitle.AppendFormat("<li class='hover1' id=taba{0} onMouseOver=\"setTab('taba',{0},{1})\">{2}</li>", i + 1, len, dt.Rows[i]["listname"].ToString());
                }
                else
                {
                    sbTitle.AppendFormat("<li  id=taba{0} onMouseOver=\"setTab('taba',{0},{1})\">{2}</li>", i + 1, len, dt.Rows[i]["listname"].ToString());
                }
                //判断列表类型
                string type = dt.Rows[i]["listtype"].ToString();
                string sty = "";
                // Only the first panel is visible at load and the rest get display:none, matching
                // the highlighted first tab.
                if (i != 0)
                {
                    sty = "style='display:none'";
                }

                if (type == "1")
                {
                    // Type 1 shows the raw infocontent of the row's infoid, or an empty panel if
                    // no info row exists.
                    DataTable dtInfo = bllInfo.GetInfoByInfoId(dt.Rows[i]["infoid"].ToString());
                    string txt = "";
                    if (dtInfo.Rows.Count > 0)
                    {
                        txt = dtInfo.Rows[0]["infocontent"].ToString();
                    }
                    sbContent.AppendFormat("  <div id='con_taba_{0}' {1} class=''><div class='pdiv'>{2}</div></div>", i + 1, sty, txt);
                }
                else if (type == "2")
                {
                    string txt = ShowType2List(dt.Rows[i]["listid"].ToString());
                    sbContent.AppendFormat("  <div id='con_taba_{0}' {1} class=''>    <div class='newsList'><ul class='mian-ul' >{2}</ul></div>  </div>", i + 1, sty, txt);
                }
                else if (type == "3")
                {
                    string txt = ShowType3Upload(dt.Rows[i]["listid"].ToString());
                    sbContent.AppendFormat("  <div id='con_taba_{0}' {1} class=''>    <div class='newsList'><ul class='mian-ul' >{2}</ul></div>  </div>", i + 1, sty, txt);
                }
                else if (type == "4")
                {
                    string txt = ShowType4Img(dt.Rows[i]["listid"].ToString());
                    sbContent.AppendFormat("  <div id='con_taba_{0}' {1} class='con_taba_ulm'>    {2}  </div>", i + 1, sty, txt);
                }
                else if (type == "5")
                {
                    string txt = ShowType5Upload(dt.Rows[i]["listid"].ToString());
                    sbContent.AppendFormat("  <div id='con_taba_{0}' {1} class=''>    <div class='newsList'><ul class='mian-ul' >{2}</ul></div>  </div>", i + 1, sty, txt);
                }
                else if (type == "6")
                {
                    string txt = ShowType6Photo(dt.Rows[i]["listid"].ToString());
                    sbContent.AppendFormat("  <div id='con_taba_{0}' {1} class='con_taba_ulm'>    {2}  </div>", i + 1, sty, txt);
                }
                else
                {
                    // An unknown or empty listtype still gets a panel, so panel numbers stay
                    // aligned with tab numbers.
                    sbContent.AppendFormat("  <div id='con_taba_{0}' {1} class=''></div>", i + 1, sty);
                }
            }
            title = sbTitle.ToString();
            content = sbContent.ToString();
        }
        /// <summary>
        /// 展示
        /// </summary>
        /// <param name="listId"></param>
        /// <returns></returns>
        public string ShowType2List(string listId)
        {
            NewsBLL bll = new NewsBLL();
            DataTable dt = bll.GetNewsByListId(listId);
            // A null table or one with no rows returns an empty string, which leaves the panel's
            // ul empty.
            if (dt != null&&dt.Rows.Count>0)
            {

                if (dt.Rows.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A non-empty newurl is used as the link. Otherwise a local page name is
                        // built, so newsid "42" with an empty showId gives "news42.html". Times
                        // use the "g" format, short date plus short time in the current culture.
                        if (!string.IsNullOrEmpty(dt.Rows[i]["newurl"].ToString()))
                        {
                            sb.AppendFormat(" <li><a href='{0}' target='_blank'>{1}</a><span>{2}</span></li>", dt.Rows[i]["newurl"].ToString(), dt.Rows[i]["newstitle"].ToString(), Convert.ToDateTime(dt.Rows[i]["newstime"]).ToString("g"));
                        }
                        else
                        {
                            sb.AppendFormat(" <li><a href='news{0}{3}.html' target='_blank'>{1}</a><span>{2}</span></li>", dt.Rows[i]["newsid"].ToString(), dt.Rows[i]["newstitle"].ToString(), Convert.ToDateTime(dt.Rows[i]["newstime"]).ToString("g"),showId);
                        }
                    }
                    return sb.ToString();
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }


        }
        /// <summary>
        /// 列表下载
        /// </summary>
        /// <param name="ListId"></param>
        /// <returns></returns>
        public string ShowType3Upload(string ListId)
        {
            FileBLL bll = new FileBLL();
            DataTable dt = bll.GetFileByListId(ListId);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each file links to UpLoad.ashx with its fileid, and showId is appended directly
                // after the id.
                sb.AppendFormat("<li><a href='UpLoad.ashx?fileid={0}{3}' target='_blank'>{1}</a><span>{2}</span></li>", dt.Rows[i]["fileid"].ToString(), dt.Rows[i]["filetitle"].ToString(), Convert.ToDateTime(dt.Rows[i]["filetime"]).ToString("g"),showId);
            }
            return sb.ToString();

        }
        private string ShowType4Img(string listId)
        {
            LinkBLL bll = new LinkBLL();
            // With no rows this returns "" rather than an empty ul.
            DataTable dt = bll.GetTopLinkByListId(21, listId);
            if (dt.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" <ul>");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each image links to its own full path under imgRoot, and all share
                    // rel='example_group'. The caption is imgtitle passed through Common.GetLength
                    // with 15.
                    sb.AppendFormat("<li><a rel='example_group' href='{0}' title=''><img alt=''  src='{0}' /></a><p>{1}</p></li>", imgRoot + dt.Rows[i]["imgpath"].ToString(), Common.Common.GetLength(dt.Rows[i]["imgtitle"].ToString(), 15));
                }
                sb.Append(" </ul> ");
                return sb.ToString();
            }
            else
            {
                return "";
            }
        }
        public string ShowType5Upload(string ListId)
        {
            FileBLL bll = new FileBLL();
            DataTable dt = bll.GetFileByListId(ListId);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Links go straight to imgRoot plus filepath, unlike ShowType3Upload, which goes
                // through UpLoad.ashx. showId is not added here.
                sb.AppendFormat("<li><a href='{0}' target='_blank'>{1}</a><span>{2}</span></li>", imgRoot + dt.Rows[i]["filepath"].ToString(), dt.Rows[i]["filetitle"].ToString(), Convert.ToDateTime(dt.Rows[i]["filetime"]).ToString("g"));
            }
            return sb.ToString();

        }
        /// <summary>
        /// 图片展示
        /// </summary>
        /// <param name="listId"></param>
        /// <returns></returns>
        private string ShowType6Photo(string listId)
        {
            // Produces the same markup as ShowType4Img, but the rows come from bllLL.GetLLByListid
            // with 1, 12 and the list id.
            DataTable dt = bllLL.GetLLByListid(1,12,listId);
            if (dt.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" <ul>");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sb.AppendFormat("<li><a rel='example_group' href='{0}' title=''><img alt=''  src='{0}' /></a><p>{1}</p></li>", imgRoot + dt.Rows[i]["imgpath"].ToString(), Common.Common.GetLength(dt.Rows[i]["imgtitle"].ToString(), 15));
                }
                sb.Append(" </ul> ");
                return sb.ToString();
            }
            else
            {
                return "";
            }
        }
    }
}
