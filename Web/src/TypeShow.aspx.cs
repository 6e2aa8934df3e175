/*
 * Lists one page of downloadable files for a list as li items in loadTxt, with pager markup in
 * page, on the first non-postback request. Each row links to imgRoot plus filepath in a new window
 * and shows its time. The total from GetFileCountByListId sizes the pager.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Common;
using System.Data;
using BLL;
using System.Text;
using System.Configuration;

namespace Web
{
    public partial class TypeShow : System.Web.UI.Page
    {
        private BLL.FileBLL bllFile = new BLL.FileBLL();
        string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
        protected string loadTxt;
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
            SeForCommon common = new SeForCommon();
            string ShowUrlExhid = common.ShowUrlExhid();
            string listid = Request["listid"];
            // A missing value defaults to page 1 and 20 rows, but a present non-numeric value
            // makes int.Parse throw.
            int pageIndex = Request["pageIndex"] == null ? 1 : int.Parse(Request["pageIndex"]);
            int pageSize = Request["pageSize"] == null ? 20 : int.Parse(Request["pageSize"]);
            DataTable dt = bllFile.GetFileByListId(listid, pageIndex, pageSize);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // filetime is converted with Convert.ToDateTime and shown in the "g" format, the
                // short date and time of the current culture.
                sb.AppendFormat("<li><a href='{0}' target='_blank'>{1}</a><span>{2}</span></li>", imgRoot + dt.Rows[i]["filepath"].ToString(), dt.Rows[i]["filetitle"].ToString(),Convert.ToDateTime( dt.Rows[i]["filetime"]).ToString("g"));
            }
            loadTxt = sb.ToString();
            int rowcount = bllFile.GetFileCountByListId(listid);
            // An empty string fills the pager's second list argument.
            page = Common.Common.ShowPageNavigate("TypeShow", pageSize, pageIndex, rowcount, listid, "", ShowUrlExhid);
        }
    }
}
