/*
 * Lists one page of news items for the list given by listid and builds a pager under them. ShowTxt
 * reads listid, pageIndex and pageSize from the request, fetches that page of rows and turns each
 * row into an li with its title and time. A separate count query feeds Common.ShowPageNavigate.
 * Both fragments go into protected fields for the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

namespace Web
{
    public partial class TypeList : System.Web.UI.Page
    {
        protected BLL.NewsBLL bllNews = new BLL.NewsBLL();

        protected string txt;
        protected string page;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }
        public void ShowTxt()
        {
            Common.SeForCommon seC = new Common.SeForCommon();
            string urlExhId = seC.ShowUrlExhid();//判断是否有传Exhid

            string listId = Request["listid"];
            if (string.IsNullOrEmpty(listId))
            {
                // Response.End stops processing when listid is missing.
                Response.Redirect("Index.aspx");
                Response.End();
            }

            // Page defaults are index 1 and size 23. A non-numeric value makes int.Parse throw.
            int pagenow = Request["pageIndex"] == null ? 1 : int.Parse(Request["pageIndex"]);
            int pagesize = Request["pageSize"] == null ? 23 : int.Parse(Request["pageSize"]);
            // Only the exact suffix "&Ct=dyh" is rewritten to "?Ct=dyh", which selects a different
            // link format below and is also passed to the pager.
            if (urlExhId == "&Ct=dyh")
            {
                urlExhId = urlExhId.Replace('&', '?');
            }
            System.Data.DataTable typeDt = bllNews.GetNewsIdByListId(listId, pagenow, pagesize);
            if (typeDt != null)
            {
                if (typeDt.Rows.Count > 0)
                {
                    StringBuilder typeSb = new StringBuilder();
                    for (int i = 0; i < typeDt.Rows.Count; i++)
                    {
                        string isAlone = "";
                        var type = typeDt.Rows[i]["newalone"].ToString();
                        // Only the text "True" opens a new window. Every other value targets the
                        // parent frame.
                        if (type == "True")
                        { isAlone = "  target='_blank' "; }
                        else { isAlone = "target='_parent'"; }
                        // A stored external URL takes precedence over the generated news page
                        // link.
                        if (!string.IsNullOrEmpty(typeDt.Rows[i]["newurl"].ToString()))
                        {
                            // Titles are shortened by GetLength to 40, and the time is formatted
                            // with the "g" pattern, which gives short date and time in the current
                            // culture.
                            typeSb.AppendFormat(" <li><a href='{0}' {3} >{1}</a><span>{2}</span></li>", typeDt.Rows[i]["newurl"].ToString(), HttpUtility.HtmlEncode(Common.Common.GetLength(typeDt.Rows[i]["newstitle"].ToString(), 40)), Convert.ToDateTime(typeDt.Rows[i]["newstime"]).ToString("g"), isAlone);
                        }
                        else
                        {
                            if (urlExhId == "?Ct=dyh")
                            {
                                // With the rewritten suffix, the query follows the file name, for
                                // example news15.html?Ct=dyh. Otherwise the suffix sits before
                                // ".html", so id 15 with an empty suffix gives news15.html.
                                typeSb.AppendFormat(" <li><a href='news{0}.html{3}'  {4}  >{1}</a><span>{2}</span></li>", typeDt.Rows[i]["newsid"].ToString(), HttpUtility.HtmlEncode(Common.Common.GetLength(typeDt.Rows[i]["newstitle"].ToString(), 40)), Convert.ToDateTime(typeDt.Rows[i]["newstime"]).ToString("g"), urlExhId, isAlone);
                            }
                            else
                            {
                                typeSb.AppendFormat(" <li><a href='news{0}{3}.html'  {4}  >{1}</a><span>{2}</span></li>", typeDt.Rows[i]["newsid"].ToString(), HttpUtility.HtmlEncode(Common.Common.GetLength(typeDt.Rows[i]["newstitle"].ToString(), 40)), Convert.ToDateTime(typeDt.Rows[i]["newstime"]).ToString("g"), urlExhId, isAlone);
                            }
                        }
                    }
                    this.txt = typeSb.ToString();
                }
            }

            // The total count for the list sets the pager's page count independently of how many
            // rows this page returned.
            int typeCount = bllNews.GetNewsIdCountByListId(listId);
            this.page = Common.Common.ShowPageNavigate("TypeList", pagesize, pagenow, typeCount, listId, "",urlExhId);
        }
    }
}
