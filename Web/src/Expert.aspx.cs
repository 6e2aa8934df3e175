/*
 * Builds one page of expert cards as an HTML string in txt and pager markup in page, and only does
 * so on the first, non-postback request. ShowTxt first reads the list row named by listid to set
 * title, keyword and description and to get listtopid. It then asks bllExpExh.GetNoExpert for the
 * requested page of experts and appends one card per row. For rows whose expforumtype is "1", it
 * adds at most two forum links, each looked up one at a time through bllList. The total from
 * GetExpertCount, with the same pageSize and pageIndex, is passed to ShowPageNavigate to fill
 * page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Text;
using System.Configuration;
using Common;

namespace Web
{
    public partial class Expert : System.Web.UI.Page
    {
        /// <summary>
        /// title, keyword and description stay empty strings when the listid lookup returns no
        /// rows.
        /// </summary>
        protected string title = "";
        protected string keyword = "";
        protected string description = "";
        private BLL.ListBLL listbll = new BLL.ListBLL();


        protected string txt;
        protected string page;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Page fields are rebuilt for every request, so on a postback txt and page stay null
            // because ShowTxt does not run.
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }
        protected BLL.ExpertBLL bllList = new BLL.ExpertBLL();
        BLL.Expert_ExhBLL bllExpExh = new BLL.Expert_ExhBLL();
        private string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
        public void ShowTxt()
        {
            SeForCommon common = new SeForCommon();
            string ShowUrlExhid = common.ShowUrlExhid();
            // A missing or non-numeric value makes TryParse fail, so the default is used:
            // pageIndex=abc gives 1. Zero or negative numbers parse and pass through unchanged.
            int pageIndex = int.TryParse(Request["pageIndex"], out pageIndex) ? pageIndex : 1;
            int pageSize = int.TryParse(Request["pageSize"], out pageSize) ? pageSize : 4;
            string listtopid = "";
            string listId = Request["listid"];
            #region 查询当前栏目
            DataTable dtlist = listbll.GetListByListid(listId);
            if (dtlist != null && dtlist.Rows.Count > 0)
            {
                listtopid = dtlist.Rows[0]["listtopid"].ToString();
                // An empty column falls back to listname plus a fixed suffix; for example,
                // listtitle "" with listname "News" gives "News|" followed by the suffix. The same
                // rule sets keyword and description below.
                title = dtlist.Rows[0]["listtitle"].ToString() == "" ? dtlist.Rows[0]["listname"].ToString() + "|电子展|星海展会" : dtlist.Rows[0]["listtitle"].ToString();
                keyword = dtlist.Rows[0]["listkeyword"].ToString() == "" ? dtlist.Rows[0]["listname"].ToString() + "|电子展|星海展会" : dtlist.Rows[0]["listkeyword"].ToString();
                description = dtlist.Rows[0]["listdescription"].ToString() == "" ? dtlist.Rows[0]["listname"].ToString() + "|电子展|星海展会" : dtlist.Rows[0]["listdescription"].ToString();
            }
            #endregion
            DataTable dtlist1 = bllExpExh.GetNoExpert(pageIndex, pageSize);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dtlist1.Rows.Count; i++)
            {
                sb.AppendFormat(@"<div class='jt62'><div class='zj1'><div><p><img style='height:175px;width:150px' src='{0}'></p></div><div class='zj11'><p style='float:left; width:145px; text-align:left; '>{1}&nbsp&nbsp{7}</p></div></div><div class='jt10' style='margin-top:15px'>
                 <div class='jt8'>{1}</div><p class='jt10p'>{2}</p><p><b>主讲题目：{3}</b></p>
                 <div class='jt9'> {4}</div>
	               <p id='jt12' style=' position:auto; top:404px; left:1090px; display:inline;'></p>

                 ", imgRoot + dtlist1.Rows[i]["exppic"].ToString(), dtlist1.Rows[i]["expname"], dtlist1.Rows[i]["expcompany"], dtlist1.Rows[i]["exptitle"].ToString(),
                     Common.Common.GetLength(dtlist1.Rows[i]["expsynopsis"].ToString(), 127), dtlist1.Rows[i]["expid"].ToString(),listtopid,Common.Common.GetLength(dtlist1.Rows[i]["exppost"].ToString(),12));
                // forumid holds a comma-separated list of forum ids, used only when expforumtype
                // is the text "1".
                if (dtlist1.Rows[i]["expforumtype"].ToString() == "1")
                {
                    string forums = dtlist1.Rows[i]["forumid"].ToString();
                    if (!string.IsNullOrEmpty(forums))
                    {
                        string[] arrForum = forums.Split(',');
                        sb.Append("<p style='margin-top:5px;' >论坛：");
                        int jLength = arrForum.Length;
                        // No more than two forums are linked; for forumid "5,9,12", only 5 and 9
                        // are looked up.
                        if (jLength > 2)
                        {
                            jLength = 2;
                        }
                        for (int j = 0; j < jLength; j++)
                        {
                            DataTable dt = bllList.GetForumByForumid(arrForum[j]);
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                string Alone = "";
                                // foralone is compared to "True", the text a boolean column gives
                                // from ToString.
                                if (dt.Rows[0]["foralone"].ToString() == "True")
                                {
                                    Alone = "target='_blank'";
                                }
                                string Fil = ",";
                                // Every link except the one at index jLength-1 gets a trailing
                                // comma. If that last id has no forum row, the link before it
                                // keeps its comma.
                                if (j == jLength - 1)
                                {
                                    Fil = "";
                                }
                                // A non-empty forurl is used as the link as stored. Otherwise a
                                // static address is built, such as forumshow7 followed by
                                // ShowUrlExhid and .html for forum 7.
                                if (!string.IsNullOrEmpty(dt.Rows[0]["forurl"].ToString()))
                                {
                                    sb.AppendFormat("<a href='{0}' {3}>{1}</a>{2}", dt.Rows[0]["forurl"].ToString(), dt.Rows[0]["forumtitle"], Fil, Alone);
                                }
                                else
                                {
                                    sb.AppendFormat("<a href='forumshow{2}{3}.html' {4} >{0}</a>{1}", dt.Rows[0]["forumtitle"], Fil, dt.Rows[0]["forumid"], ShowUrlExhid, Alone);
                                }
                            }
                        }
                        sb.Append("</p>");
                    }
                }
                // Closes the two divs that the card template left open.
                sb.Append("</div> </div>");

            }
            txt = sb.ToString();
            int rowcount = bllExpExh.GetExpertCount();
            // listId is passed in two argument positions, along with ShowUrlExhid.
            page = Common.Common.ShowPageNavigate("Expert", pageSize, pageIndex, rowcount, listId, listId, ShowUrlExhid);
        }
    }
}
