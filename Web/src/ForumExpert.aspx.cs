/*
 * Renders the experts linked to one forum, whose id comes from the id query value, as cards in
 * txt, with pager markup in page. It follows the same card and forum-link loop as the general
 * expert page. The differences are that every forum id on an expert is linked, not just the first
 * two, and that both the listing and the count are filtered by the forum id. ShowTxt runs only on
 * the first, non-postback request.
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
    public partial class ForumExpert : System.Web.UI.Page
    {
        protected string txt;
        protected string page;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }
        protected BLL.ExpertBLL bllList = new BLL.ExpertBLL();
        private string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
        public void ShowTxt()
        {
            SeForCommon common = new SeForCommon();
            string ShowUrlExhid = common.ShowUrlExhid();
            // forid filters the page query and the count, and is URL-encoded before it goes into
            // the pager.
            string forid = Request["id"];
            int pageIndex = int.TryParse(Request["pageIndex"], out pageIndex) ? pageIndex : 1;
            // Missing or non-numeric values fall back to page 1 and 4 rows; other integers,
            // including 0, pass through.
            int pageSize = int.TryParse(Request["pageSize"], out pageSize) ? pageSize : 4;
            string listId = Request["listid"];
            string listChiId = Request["listChiId"];
            DataTable dtlist = bllList.GetNewPageExpert(pageIndex, pageSize, forid);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dtlist.Rows.Count; i++)
            {
                sb.AppendFormat(@"<div class='jt62'><div class='zj1'><div><p><img style='height:175px;width:150px' src='{0}'></p></div><div class='zj11'><p style='float:left; width:55px; text-align:left; '>{1}</p><p style='float:right;'>{7}</p></div></div><div class='jt10' style='margin-top:15px'>
                 <div class='jt8'>{1}</div><p class='jt10p'>{2}</p><p><b>主讲题目：{3}</b></p>
                 <div class='jt9'> {4}</div>
	               <p id='jt12' style=' position:auto; top:404px; left:1090px; display:inline;'></p>

                 ", imgRoot + dtlist.Rows[i]["exppic"].ToString(), dtlist.Rows[i]["expname"], dtlist.Rows[i]["expcompany"], dtlist.Rows[i]["exptitle"].ToString(),
                     Common.Common.GetLength(dtlist.Rows[i]["expsynopsis"].ToString(), 127), dtlist.Rows[i]["expid"].ToString(),listId, Common.Common.GetLength(dtlist.Rows[i]["exppost"].ToString(), 9));
                if (dtlist.Rows[i]["expforumtype"].ToString() == "1")
                {
                    string forums = dtlist.Rows[i]["forumid"].ToString();
                    if (!string.IsNullOrEmpty(forums))
                    {
                        string[] arrForum = forums.Split(',');
                        sb.Append("<p style='margin-top:5px;' >论坛：");
                        // Every id in forumid is looked up with a separate query, with no cap.
                        for (int j = 0; j < arrForum.Length; j++)
                        {
                            DataTable dt = bllList.GetForumByForumid(arrForum[j]);
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                string Alone = "";
                                if (dt.Rows[0]["foralone"].ToString() == "True")
                                {
                                    Alone = "target='_blank'";
                                }
                                string Fil = ",";
                                // The comma is left off only after the id at the last array
                                // position; a trailing comma stays if that last id returns no
                                // forum row.
                                if (j == arrForum.Length - 1)
                                {
                                    Fil = "";
                                }
                                if (!string.IsNullOrEmpty(dt.Rows[0]["forurl"].ToString()))
                                {
                                    sb.AppendFormat("<a href='{0}' {3}>{1}</a>{2}", dt.Rows[0]["forurl"].ToString(), dt.Rows[0]["forumtitle"], Fil, Alone);
                                }
                                else
                                {
                                    // When forurl is empty, the link is built from forumid and
                                    // ShowUrlExhid as forumshow{id}{exhid}.html.
                                    sb.AppendFormat("<a href='forumshow{2}{3}.html' {4} >{0}</a>{1}", dt.Rows[0]["forumtitle"], Fil, dt.Rows[0]["forumid"], ShowUrlExhid, Alone);
                                }
                            }
                        }
                        sb.Append("</p>");
                    }
                }
                sb.Append("</div> </div>");

            }
            txt = sb.ToString();
            // The count uses the same forid as the listing, so the pager total matches the
            // filtered rows.
            int rowcount = bllList.GetNewExpertCount(forid);
            page = Common.Common.ForumShowPageNavigate(pageSize, pageIndex, rowcount, listId, HttpUtility.UrlEncode(forid), ShowUrlExhid);
        }
    }
}
