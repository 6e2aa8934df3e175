/*
 * Builds a media page for the list given by listid, with one block for each child list returned by
 * ShowUList. Each block shows the child's name and up to 50 image links in rows of five. When the
 * child has images, a text-link list follows them. The page's SEO fields use the same fallback to
 * the list name plus a fixed suffix. All block HTML is collected into txt, which stays "" when the
 * list has no children.
 */
using System;
using System.Text;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Common;
using System.Data.SqlClient;
namespace Web
{
    public partial class TogMedia : System.Web.UI.Page
    {
        protected string togTxt;
        protected string txt = "";
        protected string title = "";
        protected string keyword = "";
        protected string description = "";
        string imgRoot = System.Configuration.ConfigurationSettings.AppSettings["ImgRoot"];
        BLL.ListBLL bllList = new BLL.ListBLL();
        BLL.InfoBLL bllInfo = new BLL.InfoBLL();
        BLL.LinkBLL bllLink = new BLL.LinkBLL();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }

        public void ShowTxt()
        {
            // The raw request value, used unchanged as the list id for all the lookups below.
            string id = Request["listid"];

            DataTable listTable = bllList.GetListByListid(id);
            if (listTable != null && listTable.Rows.Count > 0)
            {
                title = listTable.Rows[0]["listtitle"].ToString() == "" ? listTable.Rows[0]["listname"].ToString() + "|电子展|dralelor" : listTable.Rows[0]["listtitle"].ToString();
                keyword = listTable.Rows[0]["listkeyword"].ToString() == "" ? listTable.Rows[0]["listname"].ToString() + "|电子展|dralelor" : listTable.Rows[0]["listkeyword"].ToString();
                description = listTable.Rows[0]["listdescription"].ToString() == "" ? listTable.Rows[0]["listname"].ToString() + "|电子展|dralelor" : listTable.Rows[0]["listdescription"].ToString();
            }

            DataTable list = bllList.GetListByListid(id);
            string infoId = list.Rows.Count > 0 ? list.Rows[0]["infoid"].ToString() : "";
            // Child lists of id; each one becomes a separate block.
            DataTable toplist = bllList.ShowUList(id);

            if (toplist.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int j = 0; j < toplist.Rows.Count; j++)
                {
                    string topid = toplist.Rows[j]["listid"].ToString();


                    // At most 50 image links are fetched for this child.
                    DataTable dt = bllLink.GetTopLinkByListId(50, topid);
                    sb.AppendFormat(" <div class='rgbb'><h5><div>{0}</div></h5>", toplist.Rows[j]["listname"].ToString());
                    if (dt.Rows.Count > 0)
                    {
                        sb.Append(@"<ul class='con_taba_ulb'>");

                        int i = 1;
                        // The counter i is 1-based, so rows are read at i - 1. After every fifth
                        // image the ul is closed and a new one opened. With 7 images the output is
                        // ul(1–5), ul(6–7). With exactly 10, a new ul is opened after the tenth
                        // image and closed empty below.
                        for (; i <= dt.Rows.Count; i++)
                        {
                            string strTarget = "";
                            if (dt.Rows[i - 1]["imgalone"].ToString() == "是")
                            {
                                strTarget = " target='_blank' ";
                            }
                            // imgcontent is the link target and the imgRoot-prefixed imgpath is
                            // the 130×80 thumbnail.
                            sb.AppendFormat(@"<li><a href='{0}' {2} ><img style='height:80px;width:130px' src='{1}'></a></li>", dt.Rows[i - 1]["imgcontent"].ToString(), imgRoot + dt.Rows[i - 1]["imgpath"].ToString(), strTarget);

                            if (i % 5 == 0 && i > 0)
                            {
                                sb.Append(@" </ul>");

                                sb.Append(@"<ul class='con_taba_ulb'>");
                            }

                        }
                        sb.Append(@" </ul>");

                        int linkSum = bllLink.GetLinkCountByListId(topid);
                        // The text links, with titles shortened to 9, are written only inside the
                        // branch that has images. A child with no image rows gets no text links at
                        // all.
                        DataTable linkTable = bllLink.GetOtherTopLinkByListid(topid);
                        sb.Append(@" <ul class='con_taba_ulc'>");
                        for (int k = 0; k < linkTable.Rows.Count; k++)
                        {
                            sb.AppendFormat("<li><a href='{0}' target='_blank'>{1}</a></li>", linkTable.Rows[k]["imgcontent"].ToString(), Common.Common.GetLength(linkTable.Rows[k]["imgtitle"].ToString(), 9));
                        }
                        sb.Append(@"  </ul>");

                    }
                    // Closes the block in every case, so each child shows at least its heading.
                    sb.Append(@"  <div class='koko'></div></div>");
                }
                txt = sb.ToString();
            }
        }
    }
}
