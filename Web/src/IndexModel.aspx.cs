/*
 * Builds the HTML fragments for a home page shell and stores them as strings in protected fields
 * for the page to render. On the first request, ShowTxt loads, in order, the two-level menu, text
 * friend links, image friend links, the bottom navigation, home page settings, the logo and a
 * traffic-statistics snippet. Each section reads DataTables from the BLL objects and assembles
 * markup with StringBuilder. The exhibition query suffix from SeForCommon is appended to most
 * generated links. A section whose query returns no rows leaves its field unset.
 */
using System;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

namespace Web
{
    public partial class IndexModel : System.Web.UI.Page
    {
        private BLL.ListBLL bllList = new BLL.ListBLL();
        private BLL.LinkBLL bllLink = new BLL.LinkBLL();
        private BLL.OtherBLL bllOther = new BLL.OtherBLL();
        private BLL.HomePageBLL bllHomePage = new BLL.HomePageBLL();
        private BLL.InfoBLL bllinfo = new BLL.InfoBLL();

        /// <summary>
        /// Starts as an empty string, unlike the other fragment fields, which stay null when their
        /// section finds no data.
        /// </summary>
        protected string bottomListTxt = "";

        /// <summary>
        /// Prefix placed in front of the relative image paths stored in the database for logos and
        /// image links.
        /// </summary>
        private string imgRoot = System.Configuration.ConfigurationSettings.AppSettings["ImgRoot"];

        protected void Page_Load(object sender, EventArgs e)
        {
            // Fragments are built only on the first request, so a postback renders with these
            // fields unset.
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }
        public void ShowTxt()
        {
            Common.SeForCommon seC = new Common.SeForCommon();
            // The suffix is appended as-is to every menu and bottom link below, and gets a leading
            // '?' only later, when the home page model URL is built.
            string urlExhId = seC.ShowUrlExhid();//判断是否有传Exhid
            #region 栏目显示
            //栏目导航
            System.Data.DataTable dt = bllList.ShowList("0");
            // Parent id "0" selects the top-level menu entries.
            System.Text.StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Class choice by position: with 3 entries, index 0 gets no class, index 1 gets
                // li1 and index 2 gets li3. The last-entry test runs last, so with 1 or 2 entries
                // the final one gets li3 instead.
                string cssli = "class='li2'";
                if (i == 0)
                {
                    cssli = "";
                }
                if (i == 1)
                {
                    cssli = "class='li1' id='first-menubj' ";
                }
                if (i == dt.Rows.Count - 1)
                {
                    cssli = " class='li3' id='first-menubj' ";
                }
                string tid = dt.Rows[i]["listid"].ToString();
                // A listfile that contains '?' is used as the full link plus the suffix. Otherwise
                // the id and ".html" are appended, so listfile "list" with id 7 and an empty
                // suffix becomes list7.html.
                if (dt.Rows[i]["listfile"].ToString().Split('?').Length > 1)
                {
                    sb.AppendFormat(@"  <li {3}><a href='{0}{4}' target='_self'>{2}</a>", dt.Rows[i]["listfile"].ToString(), tid, HttpUtility.HtmlEncode(dt.Rows[i]["listname"].ToString()), cssli, urlExhId);
                }
                else
                {
                    sb.AppendFormat(@"  <li {3}><a href='{0}{1}{4}.html' target='_self'>{2}</a>", dt.Rows[i]["listfile"].ToString(), tid, HttpUtility.HtmlEncode(dt.Rows[i]["listname"].ToString()), cssli, urlExhId);
                }

                // Only the last top-level entry's submenu gets the alternate id subMusic1.
                string cssChild = "subMusic";
                if (i == dt.Rows.Count - 1)
                {
                    cssChild = "subMusic1";
                }
                // One extra query per top-level entry: a hidden second-level ul is emitted only
                // when that entry has children, and the outer li is closed either way.
                System.Data.DataTable dtSj = bllList.ShowList(tid);
                if (dtSj.Rows.Count > 0)
                {
                    sb.AppendFormat("<ul style='display: none;' id='{0}' class='second-menu'>", cssChild);
                    for (int j = 0; j < dtSj.Rows.Count; j++)
                    {
                        if (dtSj.Rows[j]["listfile"].ToString().Split('?').Length > 1)
                        {
                            sb.AppendFormat(@"<li><a href='{0}{4}' class='mobanwang' target='_self'>{3}</a><ul class='third-menu' ></ul></li>", dtSj.Rows[j]["listfile"].ToString(), tid, dtSj.Rows[j]["listid"].ToString(), HttpUtility.HtmlEncode(dtSj.Rows[j]["listname"].ToString()), urlExhId);
                        }
                        else 
                        {
                            // Child links use the child's own listid, not the parent tid, and each
                            // carries an empty third-menu list.
                            sb.AppendFormat(@"<li><a href='{0}{2}{4}.html' class='mobanwang' target='_self'>{3}</a><ul class='third-menu' ></ul></li>", dtSj.Rows[j]["listfile"].ToString(), tid, dtSj.Rows[j]["listid"].ToString(), HttpUtility.HtmlEncode(dtSj.Rows[j]["listname"].ToString()), urlExhId);
                        }
                    }
                    sb.Append(" </ul>");
                }
                sb.Append(" </li>");
            }
            this.txt = sb.ToString();
            #endregion
            // 友情链接
            string friendlistName = System.Configuration.ConfigurationSettings.AppSettings["FriendListName"];
            // The friend-link list is found by a name from configuration, and only the first
            // matching row is used.
            System.Data.DataTable dlink = bllList.GetListByListName(friendlistName);
            if (dlink.Rows.Count > 0)
            {
                // At most 50 links are fetched for that list.
                System.Data.DataTable dtlink = bllLink.GetTopLinkByListId(50, dlink.Rows[0]["listid"].ToString());
                StringBuilder sb1 = new StringBuilder();
                for (int i = 0; i < dtlink.Rows.Count; i++)
                {
                    if (i == 0)
                    {
                        // The label cell opens the first table row only.
                        sb1.Append("<tr><td  class='font12' style='font-size:12px; color:#000; font-weight:bold'>友情链接:</td>");
                    }
                    //判断是否最后一个友情链接如果不是最后一个加入(|)
                    if (i != dtlink.Rows.Count - 1)
                    {
                        // Every link except the last has its title shortened by GetLength to 12
                        // and is followed by a '|' separator. The last link keeps its full title
                        // and gets a non-breaking space.
                        sb1.AppendFormat("<td><a href='{0}' target='_black'>{1}</a><span>|</span></td>", dtlink.Rows[i]["imgcontent"].ToString(), HttpUtility.HtmlEncode(Common.Common.GetLength(dtlink.Rows[i]["imgtitle"].ToString(), 12)));
                    }
                    else
                    {
                        sb1.AppendFormat("<td><a href='{0}' target='_black'>{1}</a><span>&nbsp</span></td>", dtlink.Rows[i]["imgcontent"].ToString(), HttpUtility.HtmlEncode(dtlink.Rows[i]["imgtitle"].ToString()));
                    }
                    // Wraps after every 12th link unless it is the last. With 25 links, new rows
                    // start after i = 11 and i = 23, and each new row opens with a spacer cell in
                    // the label column.
                    if ((i + 1) % 12 == 0 && i != dtlink.Rows.Count - 1)
                    {
                        sb1.Append("</tr><tr><td >&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp</td>");
                    }
                    // The closing tag is written only after the last link, so the loop closes
                    // whatever row is open.
                    if (i == dtlink.Rows.Count - 1)
                    {
                        sb1.Append("</tr>");
                    }
                }
                this.titleTxt = sb1.ToString();
            }
            // 图片友链
            string otherListName = System.Configuration.ConfigurationSettings.AppSettings["OtherListName"];
            System.Data.DataTable dtOther = bllList.GetListByListName(otherListName);
            if (dtOther.Rows.Count > 0)
            {
                // At most 8 image links are shown.
                System.Data.DataTable dtotherlink = bllLink.GetTopLinkByListId(8, dtOther.Rows[0]["listid"].ToString());
                StringBuilder sb2 = new StringBuilder();
                for (int i = 0; i < dtotherlink.Rows.Count; i++)
                {
                    string isAlone = "";
                    // Only the literal value 是 opens the link in a new window. Any other value
                    // leaves the target attribute out.
                    if (dtotherlink.Rows[i]["imgalone"].ToString() == "是")
                    {
                        isAlone = " target='_blank' ";
                    }
                    // A hg.jpg image precedes each link, and one more follows the last, so n links
                    // give n + 1 decorative images.
                    sb2.AppendFormat("<span><img src='images/hg.jpg'></span> <a href='{0}' {2} ><img style='height:40px;width:75px' src='{1}' /></a>", dtotherlink.Rows[i]["imgcontent"].ToString(), imgRoot + dtotherlink.Rows[i]["imgpath"].ToString(), isAlone);
                    if (i == dtotherlink.Rows.Count - 1)
                    {
                        sb2.Append("<span><img src='images/hg.jpg'></span>");
                    }
                }
                this.imgTxt = sb2.ToString();
            }

            //底部类型导航
            System.Data.DataTable dtBottomList = bllList.GetBottomList();
            // Bottom navigation covers every row from GetBottomList, both top-level rows
            // (listtopid "0") and child rows.
            StringBuilder sbType = new StringBuilder();
            for (int i = 0; i < dtBottomList.Rows.Count; i++)
            {
                // Both branches produce the same link shape built from the row's own listid. The
                // last row of the table gets a non-breaking space instead of '|'.
                if (dtBottomList.Rows[i]["listtopid"].ToString() == "0")
                {
                    string separator = "|";
                    if (i == dtBottomList.Rows.Count - 1)
                    {
                        separator = "&nbsp";
                    }
                    // Unlike the top menu, a listfile that already ends in ".html" is also used as
                    // the complete link.
                    if (dtBottomList.Rows[i]["listfile"].ToString().Split('?').Length > 1 || dtBottomList.Rows[i]["listfile"].ToString().EndsWith(".html"))
                    {
                        sbType.AppendFormat(@"<li><a href='{0}{4}' target='_black'>{2}</a><span>{3}</span></li>", dtBottomList.Rows[i]["listfile"].ToString(), dtBottomList.Rows[i]["listid"].ToString(), HttpUtility.HtmlEncode(dtBottomList.Rows[i]["listname"].ToString()), separator, urlExhId);
                    }
                    else 
                    {
                        sbType.AppendFormat(@"<li><a href='{0}{1}{4}.html' target='_black'>{2}</a><span>{3}</span></li>", dtBottomList.Rows[i]["listfile"].ToString(), dtBottomList.Rows[i]["listid"].ToString(), HttpUtility.HtmlEncode(dtBottomList.Rows[i]["listname"].ToString()), separator, urlExhId);
                    }
                }
                else
                {
                    string separator = "|";
                    if (i == dtBottomList.Rows.Count - 1)
                    {
                        separator = "&nbsp";
                    }
                    if (dtBottomList.Rows[i]["listfile"].ToString().Split('?').Length > 1 || dtBottomList.Rows[i]["listfile"].ToString().EndsWith(".html"))
                    {
                        sbType.AppendFormat(@"<li><a href='{0}{5}' target='_black'>{3}</a><span>{4}</span></li>", dtBottomList.Rows[i]["listfile"].ToString(), dtBottomList.Rows[i]["listtopid"].ToString(), dtBottomList.Rows[i]["listid"].ToString(), HttpUtility.HtmlEncode(dtBottomList.Rows[i]["listname"].ToString()), separator, urlExhId);
                    }
                    else 
                    {
                        sbType.AppendFormat(@"<li><a href='{0}{2}{5}.html' target='_black'>{3}</a><span>{4}</span></li>", dtBottomList.Rows[i]["listfile"].ToString(), dtBottomList.Rows[i]["listtopid"].ToString(), dtBottomList.Rows[i]["listid"].ToString(), HttpUtility.HtmlEncode(dtBottomList.Rows[i]["listname"].ToString()), separator, urlExhId);
                    }
                }

            }
            this.bottomListTxt = sbType.ToString();

            //显示首页样式
            System.Data.DataTable dtHomePage = bllHomePage.GetHomePageByExhid();
            // Only the first home page settings row is read.
            if (dtHomePage.Rows.Count > 0)
            {
                this.topTxt = dtHomePage.Rows[0]["titlesize"].ToString();
                this.botTxt = dtHomePage.Rows[0]["toopsize"].ToString();
                this.loginUrl = dtHomePage.Rows[0]["homelogin"].ToString();
                this.regUrl = dtHomePage.Rows[0]["homereg"].ToString();
                this.engUrl = dtHomePage.Rows[0]["homeeng"].ToString();

                string indexModel = dtHomePage.Rows[0]["indexmodel"].ToString();
                if (!string.IsNullOrEmpty(urlExhId))
                {
                    // The '?' is added here, after all earlier links have already used the raw
                    // suffix, so moving this earlier would change those links.
                    urlExhId = "?" + urlExhId;
                }
                // Values 1 to 4 pick the matching page, and any other value, including empty,
                // falls back to IndexModel1.aspx.
                switch (indexModel)
                {
                    case "1":
                        this.modelUrl = string.Format("IndexModel1.aspx{0}", urlExhId); break;
                    case "2":
                        this.modelUrl = string.Format("IndexModel2.aspx{0}", urlExhId); break;
                    case "3":
                        this.modelUrl = string.Format("IndexModel3.aspx{0}", urlExhId); break;
                    case "4":
                        this.modelUrl = string.Format("IndexModel4.aspx{0}", urlExhId); break;
                    default:
                        this.modelUrl = string.Format("IndexModel1.aspx{0}", urlExhId); break;
                }
            }

            // 获取LOGO
            System.Data.DataTable logodt = bllOther.GetOtherBySort("1");
            // Sort value "1" is read as the logo entry. Its URL fills index and its image path is
            // joined to imgRoot.
            if (logodt.Rows.Count > 0)
            {
                this.index = logodt.Rows[0]["otherurl"].ToString();
                this.imgLogo = imgRoot + logodt.Rows[0]["otherimgpath"].ToString();
            }
            // The traffic snippet is found through a list with a fixed name, whose infoid points
            // to an info record. That record's content is emitted as stored, without encoding.
            System.Data.DataTable typedt = bllList.GetListByListName("流量统计");
            if (typedt.Rows.Count > 0)
            {
                string typeinfo = typedt.Rows[0]["infoid"].ToString();
                System.Data.DataTable infoDt = bllinfo.GetInfoByInfoId(typeinfo);
                if (infoDt.Rows.Count > 0)
                {
                    this.liuliangTxt = infoDt.Rows[0]["infocontent"].ToString();
                }
            }
        }
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected string imgLogo, txt;
        protected string titleTxt;
        protected string imgTxt;
        protected string topTxt;
        protected string liuliangTxt;
        protected string botTxt;
        protected string index;
        /// <summary>
        /// These fields are exposed to the page for rendering and keep their null default when
        /// their section finds no row.
        /// </summary>
        protected string loginUrl, regUrl, engUrl, modelUrl;//我要登录地址/注册地址/英文版会刊地址/首页模式
    }
}
