/*
 * Builds the HTML for a paged news list and a strip of image links, and hands both to the page
 * markup through protected strings. On first load it reads the child list id and the paging values
 * from the request. It renders one list item per news row, then gets the pager markup from the
 * shared helper using the total row count. Last, it looks up a configured list by name and renders
 * that list's link rows as images. Nothing is built on postback, so the fields keep their starting
 * values then.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Common;
using BLL;
using System.Text;

using System.Configuration;

namespace Web
{
    public partial class MediaPublish : System.Web.UI.Page
    {
        NewsBLL bllNews = new NewsBLL();
        ListBLL bllList = new ListBLL();
        LinkBLL bllLink = new LinkBLL();
        /// <summary>
        /// Name of the list whose link rows feed the image strip. It is read from AppSettings when
        /// the page object is constructed.
        /// </summary>
        string listName = ConfigurationSettings.AppSettings["ListName"];
        /// <summary>
        /// txt holds the news items, page the pager and link the image items. link starts empty so
        /// the markup writes nothing when no list matches; txt stays null when the news lookup
        /// returns no table.
        /// </summary>
        protected string txt;
        protected string page;
        protected string link = "";
        /// <summary>
        /// Prefix put in front of each stored image path to form the img src.
        /// </summary>
        string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                SeForCommon cm = new SeForCommon();

                // This value goes into generated news file names and into the pager, so links
                // built here carry it.
                string ExbId = cm.ShowUrlExhid();
                //信息ID
                //分页
                string listChiId = Request["listChiId"];
                // If pageIndex or pageSize is absent, the page shows page 1 with 10 rows. A value
                // that is present but not numeric makes int.Parse throw.
                int listpage = Request["pageIndex"] == null ? 1 : int.Parse(Request["pageIndex"]);
                int pagesize = Request["pageSize"] == null ? 10 : int.Parse(Request["pageSize"]);
                DataTable dstNews = bllNews.GetNewsIdByListId(listChiId, listpage, pagesize);
                if (dstNews != null)
                {
                    StringBuilder strbli = new StringBuilder();
                    for (int i = 0; i < dstNews.Rows.Count; i++)
                    {
                        string newtarget = "";
                        string newalone = dstNews.Rows[i]["newalone"].ToString();
                        // A boolean column's ToString gives "True", so only a true newalone opens
                        // in a new window. Any other value targets the parent frame.
                        if (newalone == "True")
                        {
                            newtarget = "  target='_blank' " ;
                        }
                        else
                        {
                            newtarget = "target='_parent'";
                        }
                        // A non-empty newurl is linked directly. Otherwise a static name is built
                        // from the id and the encoded ExbId, so id 42 with ExbId "x" gives
                        // news42x.html.
                        if (!string.IsNullOrEmpty(dstNews.Rows[i]["newurl"].ToString()))
                        {
                            strbli.AppendFormat(" <li><a href='{0}' {3} >{1}</a><span>{2}</span></li>", dstNews.Rows[i]["newurl"].ToString(), dstNews.Rows[i]["newstitle"].ToString(), Convert.ToDateTime(dstNews.Rows[i]["newstime"]).ToString("g"), newtarget);
                        }
                        else
                        {
                            strbli.AppendFormat(" <li><a href='news{0}{3}.html' {4} >{1}</a><span>{2}</span></li>", dstNews.Rows[i]["newsid"].ToString(), dstNews.Rows[i]["newstitle"].ToString(), Convert.ToDateTime(dstNews.Rows[i]["newstime"]).ToString("g"), HttpUtility.HtmlAttributeEncode(ExbId), newtarget);
                        }
                    }
                    txt = strbli.ToString();

                }
                //获取总记录
                int pageCount = bllNews.GetNewsIdCountByListId(listChiId);
                //显示分页导航
                page = Common.Common.ShowPageNavigate("MediaPublish", pagesize,listpage,  pageCount, listChiId, listChiId,ExbId);

                //图片连接
                DataTable dstList = bllList.GetListByListName(listName);
                // Only the first row that matches the configured name is used.
                if (dstList.Rows.Count > 0)
                {
                    DataTable dst = bllLink.GetLinkByListid(dstList.Rows[0]["listid"].ToString());
                    StringBuilder strbliLink = new StringBuilder();
                    for (int i = 0; i < dst.Rows.Count; i++)
                    {
                        string imgtarget = "";
                        // Only the literal value 是 opens the link in a new window. Any other value
                        // leaves the target empty.
                        if (dst.Rows[i]["imgalone"].ToString() == "是")
                        {
                            imgtarget = " target='_blank' ";
                        }

                        // Each image gets a fixed 225x138 box. The title is passed through
                        // GetLength with 17 before it is shown.
                        strbliLink.AppendFormat("<li> <a href='{0}' {3} ><img style='height:138px;width:225px' src='{1}'></a><p><b>{2}</b></p></li>", dst.Rows[i]["imgContent"].ToString(), imgRoot + dst.Rows[i]["imgpath"].ToString(), Common.Common.GetLength(dst.Rows[i]["imgtitle"].ToString(), 17), imgtarget);
                    }
                    link = strbliLink.ToString();
                }                               
            }
        }

    }
}
