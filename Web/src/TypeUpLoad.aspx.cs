/*
 * Lists one page of downloadable files for the listid query value as HTML list items, each linking
 * to UpLoad.ashx, and builds the pager for that list's file count. Both are built in ShowTxt on
 * the first request only.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;
using Common;

namespace Web
{
    public class TypeUpLoad : System.Web.UI.Page
    {        
        BLL.FileBLL bllFile = new BLL.FileBLL();
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected string loadTxt;
        protected string page;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }

         public void ShowTxt()
        {
            SeForCommon sfc = new SeForCommon();
            string exhid = sfc.ShowUrlExhid();           
                
            string listid = Request["listid"];
            // A missing parameter defaults to page 1 and a page size of 20. A value that is
            // present but not numeric makes int.Parse throw a FormatException.
            int pageIndex = Request["pageIndex"] == null ? 1 : int.Parse(Request["pageIndex"]);
            int pageSize = Request["pageSize"] == null ? 20 : int.Parse(Request["pageSize"]);

            DataTable dt = bllFile.GetFileByListId(listid, pageIndex, pageSize);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The exhid suffix follows the fileid value directly, with no separator. The file
                // time uses the "g" format, which is the short date and time of the current
                // culture.
                sb.AppendFormat("<li><a href='UpLoad.ashx?fileid={0}{3}' target='_blank'>{1}</a><span>{2}</span></li>",
                HttpUtility.HtmlEncode(dt.Rows[i]["fileid"].ToString()),
                HttpUtility.HtmlEncode(dt.Rows[i]["filetitle"].ToString()),
                Convert.ToDateTime(dt.Rows[i]["filetime"]).ToString("g"),
                HttpUtility.HtmlEncode(exhid));
            }
            loadTxt = sb.ToString();

            int count = bllFile.GetFileCountByListId(listid);
            // Unlike ForumMgr, this call passes an empty string where ForumMgr passes listid a
            // second time.
            page = Common.Common.ShowPageNavigate("TypeUpLoad", pageSize, pageIndex, count, listid, "",exhid);
        }

    }
}
