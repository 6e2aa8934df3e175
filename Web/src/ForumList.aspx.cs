/*
 * Builds the side menu of lists for one forum and picks which content page to show for the
 * selected list. ShowTxt turns each list from GetListByForumid into a static ForumList link in
 * listTxt. If the request has no listid, the first list is chosen. That list's listtype then picks
 * a content page address, stored in modelUrl. Runs only on the first, non-postback request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
 

using System.Text;

namespace Web
{
    public partial class ForumList : System.Web.UI.Page
    {
        protected BLL.ListBLL bll = new BLL.ListBLL();
        protected DataTable dtGrandParent = new DataTable();  //存储分类信息
        protected string text;
        protected string modelUrl;
        protected string listName;
        protected string listType;

        protected string listTxt;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }

        }
        private void ShowTxt()
        {
            Common.SeForCommon common = new Common.SeForCommon();
            string ShowUrlExhid = common.ShowUrlExhid();
            string id = Request["id"];   //论坛ID
            string listid = Request["listid"];                  //列表ID
            // Each row becomes a link of the form ForumList{encoded
            // id}_{listid}{ShowUrlExhid}.html.
            DataTable dta = bll.GetListByForumid(id);
            if (dta.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < dta.Rows.Count; i++)
                {
                    sb.AppendFormat(@"     <li><a href='ForumList{0}_{1}{3}.html'>{2}</a></li>", HttpUtility.UrlEncode(id), dta.Rows[i]["listid"],
                        dta.Rows[i]["listname"], ShowUrlExhid);
                }
                listTxt = sb.ToString();
                // With no listid in the request, the first list returned is selected; for id=7
                // with lists 31 and 32, listid becomes 31.
                if (string.IsNullOrEmpty(listid))
                {
                    listid = dta.Rows[0]["listid"].ToString();
                }
            }
            if (!string.IsNullOrEmpty(listid))
            {
                DataTable dt = bll.GetListByListid(listid);
                // listType is "" when the list row is not found, so modelUrl is left null.
                listType = dt.Rows.Count > 0 ? dt.Rows[0]["listtype"].ToString() : "";
                if (!string.IsNullOrEmpty(listType))
                {
                    // listtype "1" links by the list's infoid; types "2" to "4" link by listid.
                    // Any other value leaves modelUrl null.
                    if (listType == "1")
                    {
                        modelUrl = string.Format("TypeText.aspx?infoid={0}{1}", dt.Rows[0]["infoid"].ToString(), ShowUrlExhid);
                    }
                    if (listType == "2")
                    {
                        modelUrl = string.Format("TypeList.aspx?listid={0}{1}", dt.Rows[0]["listid"].ToString(), ShowUrlExhid);
                    }
                    if (listType == "3")
                    {
                        modelUrl = string.Format("TypeUpLoad.aspx?listid={0}{1}", dt.Rows[0]["listid"].ToString(), ShowUrlExhid);
                    }
                    if (listType == "4")
                    {
                        modelUrl = string.Format("TypeImg.aspx?listid={0}{1}", dt.Rows[0]["listid"].ToString(), ShowUrlExhid);
                    }
                }

            }

        }
    }
}
