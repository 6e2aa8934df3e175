/*
 * Renders a tab strip for the children of the list given by chilid. Each child yields a header li
 * whose mouseover calls setTab, plus a matching con_taba_N content div. The body of that div is
 * chosen by the child's listtype, 1 to 6. ShowTxt stores showId in a field before it calls the
 * helper methods, because the news and upload helpers append it to their links. Headers go into
 * title and bodies into the sbContent field, which ends up in content.
 */
using System;
using System.Text;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Web
{
    public partial class TypeBook : System.Web.UI.Page
    {
        BLL.ListBLL listBll = new BLL.ListBLL();
        BLL.InfoBLL bllInfo = new BLL.InfoBLL();
        BLL.Link_ListBLL bllLL = new BLL.Link_ListBLL();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }

        public void ShowTxt()
        {
            Common.SeForCommon uc = new Common.SeForCommon();
            // Kept in a field so ShowType2List and ShowType3Upload can add it to their URLs. Those
            // helpers must therefore run after this assignment.
            showId = uc.ShowUrlExhid();
            string chilid = Request["chilid"];

            // The raw chilid request value is used as the parent id.
            DataTable typeTable = listBll.ShowList(chilid);

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < typeTable.Rows.Count; i++)
            {
                // The total tab count is passed to setTab so the script can switch every tab. Ids
                // are 1-based: taba1 to tabaN pair with con_taba_1 to con_taba_N.
                int aLength = typeTable.Rows.Count;

                // Only the first tab gets hover1, and only its content div is left visible. For 3
                // tabs, con_taba_2 and con_taba_3 start with display:none.
                if (i == 0)
                {
                    sb.AppendFormat(@"<li class='hover1' id=taba{0} onMouseOver=""setTab('taba',{0},{1})"">{2}</li>", i + 1, aLength, typeTable.Rows[i]["listname"].ToString());
                }
                else {
                    sb.AppendFormat(@"<li  id=taba{0} onMouseOver=""setTab('taba',{0},{1})"">{2}</li>", i + 1, aLength, typeTable.Rows[i]["listname"].ToString());
                
                }


                string listType = typeTable.Rows[i]["listtype"].ToString();
                string show = "";
                if (i != 0)
                {
                    show = "style='display:none'";
                }


                // Type 1 shows info HTML, 2 a news list, 3 downloads through UpLoad.ashx, 4 image
                // links, 5 direct file links and 6 a photo album. Other values produce an empty
                // div, so ids still line up with their headers.
                if (listType == "1")
                {
                    DataTable infoTable = bllInfo.GetInfoByInfoId(typeTable.Rows[i]["infoid"].ToString());
                    string infoContent = "";
                    if (infoTable.Rows.Count > 0)
                    {
                        infoContent = infoTable.Rows[0]["infocontent"].ToString();
                    }
                    // infocontent is inserted unchanged as HTML; when the info record is missing
                    // the div is empty.
                    sbContent.AppendFormat("  <div id='con_taba_{0}' {1} class=''><div class='pdiv'>{2}</div></div>", i + 1, show, infoContent);


                }
                else if (listType == "2")
                {
                    string htmlList = ShowType2List(typeTable.Rows[i]["listid"].ToString());
                    sbContent.AppendFormat("  <div id='con_taba_{0}' {1} class=''>    <div class='newsList'><ul class='mian-ul' >{2}</ul></div>  </div>", i + 1, show, htmlList);
                }
                else if (listType == "3")
                {
                    string htmlList = ShowType3Upload(typeTable.Rows[i]["listid"].ToString());
                    sbContent.AppendFormat("  <div id='con_taba_{0}' {1} class=''>    <div class='newsList'><ul class='mian-ul' >{2}</ul></div>  </div>", i + 1, show, htmlList);
                }
                else if (listType == "4")
                {
                    string htmlList = ShowType4Img(typeTable.Rows[i]["listid"].ToString());

                    sbContent.AppendFormat("  <div id='con_taba_{0}' {1} class='con_taba_ulm'>    {2}  </div>", i + 1, show, htmlList);
                }
                else if (listType == "5")
                {
                    string htmlList = ShowType5Upload(typeTable.Rows[i]["listid"].ToString());
                    sbContent.AppendFormat("  <div id='con_taba_{0}' {1} class=''>    <div class='newsList'><ul class='mian-ul' >{2}</ul></div>  </div>", i + 1, show, htmlList);
                }
                else if (listType == "6")
                {//相册
                    string htmlList = ShowType6Photo(typeTable.Rows[i]["listid"].ToString());

                    sbContent.AppendFormat("  <div id='con_taba_{0}' {1} class='con_taba_ulm'>    {2}  </div>", i + 1, show, htmlList);
                }

                else
                {
                    sbContent.AppendFormat("  <div id='con_taba_{0}' {1} class=''></div>", i + 1, show);
                }

            }
            // Holds the tab-header HTML, not the page title.
            title = sb.ToString();
            content = sbContent.ToString();
        }


        ////2新闻列表
        public string ShowType2List(string listId)
        {
            // A null or empty table gives "".
            BLL.NewsBLL bll = new BLL.NewsBLL();
            DataTable dt = bll.GetNewsByListId(listId);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        string strTarget = "";

                        string newalone = dt.Rows[j]["newalone"].ToString();
                        // A newalone of "True" opens the link in a new window; any other value
                        // targets the parent frame.
                        if (newalone == "True")
                        {
                            strTarget = "  target='_blank' ";
                        }
                        else
                        {
                            strTarget = "target='_parent'";
                        }

                        // A stored newurl is used as is; otherwise the link becomes
                        // news{newsid}{showId}.html. Titles are shortened to 40, and times use the
                        // "g" short date-time pattern of the current culture.
                        if (!string.IsNullOrEmpty(dt.Rows[j]["newurl"].ToString()))
                        {
                            sb.AppendFormat(@" <li><a href='{0}' {3} >{1}</a><span>{2}</span></li>", dt.Rows[j]["newurl"].ToString(), Common.Common.GetLength(dt.Rows[j]["newstitle"].ToString(), 40), Convert.ToDateTime(dt.Rows[j]["newstime"]).ToString("g"), strTarget);
                        }
                        else
                        {
                            sb.AppendFormat(@" <li><a href='news{0}{3}.html' {4} >{1}</a><span>{2}</span></li>", dt.Rows[j]["newsid"].ToString(), Common.Common.GetLength(dt.Rows[j]["newstitle"].ToString(), 40), Convert.ToDateTime(dt.Rows[j]["newstime"]).ToString("g"),showId,strTarget);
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
        /// Each file links to UpLoad.ashx with its fileid and the showId suffix. An empty table
        /// gives "".
        /// </summary>
        public string ShowType3Upload(string ListId)
        {
            BLL.FileBLL bll = new BLL.FileBLL();
            DataTable dt = bll.GetFileByListId(ListId);
            StringBuilder sbFile = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sbFile.AppendFormat(@"<li><a href='UpLoad.ashx?fileid={0}{3}' target='_blank'>{1}</a><span>{2}</span></li>", dt.Rows[i]["fileid"].ToString(), dt.Rows[i]["filetitle"].ToString(), Convert.ToDateTime(dt.Rows[i]["filetime"]).ToString("g"),showId);
            }
            return sbFile.ToString();
        }


        /// <summary>
        /// Shows the first 12 links of the list. Each image path serves as both href and src, and
        /// the onclick returning false keeps the browser from following the link. Captions are
        /// shortened to 15.
        /// </summary>
        private string ShowType4Img(string listId)
        {
            BLL.LinkBLL bll = new BLL.LinkBLL();

            DataTable dt = bll.GetTopLinkByListId(12, listId);
            if (dt.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(@" <ul>");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sb.AppendFormat(@"<li><a href='{0}' onclick='javascript:return false;'  class='preview' target='_blank'><img  src='{0}'  /></a><p>{1}</p></li>",imgRoot+dt.Rows[i]["imgpath"].ToString(), Common.Common.GetLength(dt.Rows[i]["imgtitle"].ToString(), 15));
                }
                sb.Append(@" </ul> ");
                return sb.ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Links straight to the imgRoot-prefixed file path, with no showId suffix.
        /// </summary>
        public string ShowType5Upload(string ListId)
        {
            BLL.FileBLL bll = new BLL.FileBLL();
            DataTable dt = bll.GetFileByListId(ListId);
            StringBuilder sbFile = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sbFile.AppendFormat(@"<li><a href='{0}' target='_blank'>{1}</a><span>{2}</span></li>", imgRoot + dt.Rows[i]["filepath"].ToString(), dt.Rows[i]["filetitle"].ToString(), Convert.ToDateTime(dt.Rows[i]["filetime"]).ToString("g"));
            }
            return sbFile.ToString();
        }

        /// <summary>
        /// Takes page 1 with 12 items from the list's photo rows and renders them with the same
        /// markup as type 4.
        /// </summary>
        private string ShowType6Photo(string listId)
        {
            DataTable dt = bllLL.GetLLByListid(1, 12, listId);
            if (dt.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(@" <ul>");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sb.AppendFormat(@"<li><a href='{0}' onclick='javascript:return false;'  class='preview' target='_blank'><img  src='{0}'  /></a><p>{1}</p></li>", imgRoot + dt.Rows[i]["imgpath"].ToString(), Common.Common.GetLength(dt.Rows[i]["imgtitle"].ToString(), 15));
                }
                sb.Append(@" </ul> ");
                return sb.ToString();
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// Tab bodies, copied from sbContent at the end of ShowTxt.
        /// </summary>
        protected string content;
        protected string title;
        private string imgRoot = System.Configuration.ConfigurationSettings.AppSettings["ImgRoot"];

        /// <summary>
        /// The same ImgRoot setting, exposed to the markup.
        /// </summary>
        protected string iRoot = System.Configuration.ConfigurationSettings.AppSettings["ImgRoot"];
        /// <summary>
        /// Created with each page instance, and ShowTxt only appends to it. A second ShowTxt call
        /// on the same instance would repeat every body.
        /// </summary>
        StringBuilder sbContent = new StringBuilder();
        /// <summary>
        /// Null until ShowTxt assigns it.
        /// </summary>
        private string showId;
    }
}
