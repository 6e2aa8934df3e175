/*
 * On the first non-postback request, ShowTxt builds the HTML fragments the forum master page
 * renders. These are the two-level top menu, the bottom navigation, header sizes and login,
 * register and English links, the logo, and a forum's extension-list tabs with a breadcrumb. It
 * also builds the sponsor, link, partner-media, contact, traffic and header-image blocks. ShowTxt
 * reads rows through the BLL objects, formats them with StringBuilder and stores each result in a
 * protected string field for the markup to emit. The id and listid request values select the
 * forum-specific blocks, and a missing listid redirects to the forum's first extension list when
 * one exists.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;
using System.Configuration;
using Common;
using BLL;


namespace Web
{
    public partial class ForumList1 : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Set only when GetOtherBySort("1") returns a row, as is index; otherwise both stay null.
        /// </summary>
        protected string imgLogo;
        protected string txt;//一级栏目
        protected string titleTxt;//页面标头
        protected string imgTxt;//标头图片
        protected string topTxt;//头栏目字体大小
        protected string liuliangTxt;//流量
        protected string BussTxt;//赞助商
        protected string bottomTxt;//尾栏目
        protected string botTxt;//尾栏目字体大小
        protected string index;//首页链接地址
        protected string listTxt;//扩展栏目
        protected string weiTxt;//位置显示
        protected string togMedia;//合作媒体
        protected string telTxt;//联系我们
        protected string titleImg;//页面标题图片
        protected string loginUrl;//登录链接
        protected string regUrl;//注册链接
        protected string enUrl;//English链接
        /// <summary>
        /// Initialised to an empty string, unlike the other fragments; ShowTxt reassigns it on
        /// every run, even when GetBottomList returns no rows.
        /// </summary>
        protected string bottomListTxt = "";
        ListBLL bllList = new ListBLL();
        LinkBLL bllLink = new LinkBLL();
        InfoBLL bllinfo = new InfoBLL();
        HomePageBLL bllHomePage = new HomePageBLL();
        OtherBLL bllOther = new OtherBLL();
        /// <summary>
        /// Prefix joined to relative image paths read from the database (otherimgpath, imgpath) to
        /// form the logo, sponsor, media and header image URLs.
        /// </summary>
        private string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
        protected string topIndex = ConfigurationManager.AppSettings["TopIndex"];

        /// <summary>
        /// ShowTxt runs only on the first request, not on postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }

        /// <summary>
        /// Fills the fragment fields in a fixed order. The redirect for a missing listid ends the
        /// response, so the blocks after it are built only when listid is present or the forum has
        /// no extension lists.
        /// </summary>
        public void ShowTxt()
        {
            SeForCommon ser = new SeForCommon();
            // The exhid string is appended to the menu, bottom, extension-list and redirect URLs
            // built below.
            string exhid = ser.ShowUrlExhid();
            // ShowList takes a parent list id: "0" yields the first-level columns, and each row's
            // listid is passed back in below to fetch its second-level children.
            DataTable dt = bllList.ShowList("0");
            StringBuilder sbTop = new StringBuilder();
            int j = 0;
            String classname;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Later checks override earlier ones: the first row gets no class, the second li1,
                // the last li3 and the rest li2. With one row that row gets li3, and with two rows
                // the second gets li3 instead of li1.
                classname = "class='li2'";
                if (i == 0)
                {
                    classname = "";
                }
                if (i == 1)
                {
                    classname = "class='li1' id='first-menubj' ";
                }
                if (i == dt.Rows.Count - 1)
                {
                    classname = " class='li3' id='first-menubj'";
                }
                string id = dt.Rows[i]["listid"].ToString();
                // A listfile containing '?' or ending in .html is used as given with exhid
                // appended. Otherwise listid, exhid and .html are appended, so listfile "news"
                // with listid 12 gives "news12", then exhid, then ".html".
                if (dt.Rows[i]["listfile"].ToString().Split('?').Length > 1 || dt.Rows[i]["listfile"].ToString().EndsWith(".html"))
                {
                    sbTop.AppendFormat("  <li {3}><a href='{0}{4}' target='_self'>{2}</a>", dt.Rows[i]["listfile"].ToString(), id, dt.Rows[i]["listname"].ToString(), classname, exhid);
                }
                else
                {
                    sbTop.AppendFormat("  <li {3}><a href='{0}{1}{4}.html' target='_self'>{2}</a>", dt.Rows[i]["listfile"].ToString(), id, dt.Rows[i]["listname"].ToString(), classname, exhid);
                }

                // Only the last first-level item's submenu gets subMusic1; all others share
                // subMusic.
                string idstr = "subMusic";
                if (i == dt.Rows.Count - 1)
                {
                    idstr = "subMusic1";
                }

                DataTable dtList = bllList.ShowList(id);//根据每个一级栏目id获取二级栏目信息
                // One query runs per first-level row, and the hidden submenu is emitted only when
                // it returns rows.
                if (dtList.Rows.Count > 0)
                {
                    sbTop.AppendFormat("<ul style='display: none;' id='{0}' class='second-menu'>", idstr);
                    for (j = 0; j < dtList.Rows.Count; j++)
                    {
                        // Same URL rule as the first level, but the generated page name uses the
                        // child's own listid.
                        if (dtList.Rows[j]["listfile"].ToString().Split('?').Length > 1 || dtList.Rows[j]["listfile"].ToString().EndsWith(".html"))
                        {
                            sbTop.AppendFormat("<li><a href='{0}{4}' class='mobanwang' target='_self'>{3}</a><ul class='third-menu' ></ul></li>", dtList.Rows[j]["listfile"].ToString(), id, dtList.Rows[j]["listid"].ToString(),
                            dtList.Rows[j]["listname"].ToString(), exhid);
                        }
                        else
                        {
                            sbTop.AppendFormat("<li><a href='{0}{2}{4}.html' class='mobanwang' target='_self'>{3}</a><ul class='third-menu' ></ul></li>", dtList.Rows[j]["listfile"].ToString(), id, dtList.Rows[j]["listid"].ToString(),
                            dtList.Rows[j]["listname"].ToString(), exhid);
                        }
                    }
                    sbTop.Append(" </ul>");
                }

                // The closing li is appended after the optional submenu, so the second-level ul
                // nests inside its parent item.
                sbTop.Append(" </li>");
            }
            this.txt = sbTop.ToString();


            //获取底部栏目导航 2012-1-18
            DataTable dt1 = bllList.GetBottomList();
            StringBuilder sb = new StringBuilder();
            // Both branches yield the same href shape from the row's own listid; they differ only
            // in which format argument carries it. Every item is followed by "|" except the last
            // row, which gets &nbsp.
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                if (dt1.Rows[i]["listtopid"].ToString() == "0")
                {
                    string grid = "|";
                    if (i == dt1.Rows.Count - 1)
                    {
                        grid = "&nbsp";
                    }
                    if (dt1.Rows[i]["listfile"].ToString().Split('?').Length > 1 || dt1.Rows[i]["listfile"].ToString().EndsWith(".html"))
                    {
                        sb.AppendFormat("<li><a href='{0}{4}' target='_black'>{2}</a><span>{3}</span></li>", dt1.Rows[i]["listfile"].ToString(), dt1.Rows[i]["listid"].ToString(),
                      dt1.Rows[i]["listname"].ToString(), grid, exhid);
                    }
                    else
                    {
                        sb.AppendFormat("<li><a href='{0}{1}{4}.html' target='_black'>{2}</a><span>{3}</span></li>", dt1.Rows[i]["listfile"].ToString(), dt1.Rows[i]["listid"].ToString(),
                   dt1.Rows[i]["listname"].ToString(), grid, exhid);
                    }
                }
                else
                {
                    string grid = "|";
                    if (i == dt1.Rows.Count - 1)
                    {
                        grid = "&nbsp";
                    }
                    if (dt1.Rows[i]["listfile"].ToString().Split('?').Length > 1 || dt1.Rows[i]["listfile"].ToString().EndsWith(".html"))
                    {
                        sb.AppendFormat("<li><a href='{0}{5}' target='_black'>{3}</a><span>{4}</span></li>", dt1.Rows[i]["listfile"].ToString(), dt1.Rows[i]["listtopid"].ToString(),
                     dt1.Rows[i]["listid"].ToString(), dt1.Rows[i]["listname"].ToString(), grid, exhid);
                    }
                    else
                    {
                        sb.AppendFormat("<li><a href='{0}{2}{5}.html' target='_black'>{3}</a><span>{4}</span></li>", dt1.Rows[i]["listfile"].ToString(), dt1.Rows[i]["listtopid"].ToString(),
                     dt1.Rows[i]["listid"].ToString(), dt1.Rows[i]["listname"].ToString(), grid, exhid);
                    }
                }

            }
            bottomListTxt = sb.ToString();



            //获取网站标题、选择语言 2012-01-06
            DataTable dt_module = bllHomePage.GetHomePageByExhid();
            // Header sizes and the login, register and English links are set only when a home-page
            // row exists; otherwise they stay null.
            if (dt_module.Rows.Count > 0)
            {
                this.topTxt = dt_module.Rows[0]["titlesize"].ToString();
                this.botTxt = dt_module.Rows[0]["toopsize"].ToString();
                this.loginUrl = dt_module.Rows[0]["homelogin"].ToString();
                this.regUrl = dt_module.Rows[0]["homereg"].ToString();
                this.enUrl = dt_module.Rows[0]["homeeng"].ToString();
            }

            //获取首页LOGO的链接，图片地址
            DataTable dtOther = bllOther.GetOtherBySort("1");
            // The sort "1" entry supplies the home link and logo; StarExhiMgr reads the same entry
            // for its home redirect.
            if (dtOther.Rows.Count > 0)
            {
                this.index = dtOther.Rows[0]["otherurl"].ToString();
                this.imgLogo = imgRoot + dtOther.Rows[0]["otherimgpath"].ToString();

            }


            // Both values come from Request's combined collections and may be null; forumId is
            // URL-encoded where it is written into tab links.
            string forumId = Request["id"];
            string listId = Request["listid"];
            //获取扩展栏目
            DataTable listLink = bllList.GetListByForumid(forumId); //判断当前页面是哪一个一级栏目
            // With no extension lists the tab strip stays null and no redirect happens, so listId
            // may still be null in the lookups that follow.
            if (listLink.Rows.Count > 0)
            {
                StringBuilder sbList = new StringBuilder();
                for (int i = 0; i < listLink.Rows.Count; i++)
                {
                    // The tab whose listid equals the requested listid, compared as strings, gets
                    // the current class.
                    if (listId == listLink.Rows[i]["listid"].ToString())
                    {
                        // For listfile "page", forumId 3 and listid 7 the href is
                        // "page.aspx?id=3&listid=7" followed by exhid.
                        sbList.AppendFormat("     <li class='current'><a href='{3}.aspx?id={0}&listid={1}{4}'>{2}</a></li>", HttpUtility.UrlEncode(forumId), listLink.Rows[i]["listid"],
                      listLink.Rows[i]["listname"], listLink.Rows[i]["listfile"], exhid);
                    }
                    else
                    {
                        sbList.AppendFormat("     <li><a href='{3}.aspx?id={0}&listid={1}{4}'>{2}</a></li>", HttpUtility.UrlEncode(forumId), listLink.Rows[i]["listid"],
                     listLink.Rows[i]["listname"], listLink.Rows[i]["listfile"], exhid);
                    }
                }
                this.listTxt = sbList.ToString();
                // Response.Redirect ends the response here, so none of the later blocks run for
                // this request.
                if (String.IsNullOrEmpty(listId)) //如果二级栏目listid为null，则跳转到一级栏目的第一个二级栏目
                {
                    listId = listLink.Rows[0]["listid"].ToString();
                    Response.Redirect(string.Format("{2}.aspx?id={0}&listid={1}{3}", forumId, listId, listLink.Rows[0]["listfile"], exhid));
                }
            }

            //获取页面标头,大标头
            ForumBLL bllForum = new ForumBLL(); //新建正式论坛的业务对象
            DataTable dtForum = bllForum.GetForumByForumid(forumId);
            DataTable dtChiList = bllList.GetListByListid(listId);
            // The breadcrumb is set only when both the forum and the list are found, e.g. forum
            // title "A" and list name "B" give "A > B".
            if (dtForum.Rows.Count > 0)
            {
                if (dtChiList.Rows.Count > 0)
                {
                    this.weiTxt = dtForum.Rows[0]["forumtitle"].ToString() + " > " + dtChiList.Rows[0]["listname"].ToString();
                }
            }


            //获取赞助商
            DataTable dt2 = bllList.GetListByListName("赞助商", forumId);
            StringBuilder sbBuss = new StringBuilder();
            if (dt2.Rows.Count > 0)
            {
                String listid = dt2.Rows[0]["listid"].ToString();
                DataTable links = bllLink.GetLinkByListid(listid);
                for (int n = 0; n < links.Rows.Count; n++)
                {
                    String target = "";
                    // Only links whose imgalone field equals "是" get a new-window target; the rest
                    // carry no target attribute.
                    if (links.Rows[n]["imgalone"].ToString() == "是")
                    {
                        target = " target='_blank' ";
                    }
                    sbBuss.AppendFormat("<li><a href='{0}' {3} ><div class='pia5'><div><p><img src='{1}' onload=javascript:DrawImage(this,85,57);   /></p></div></div></a><p style='width:'91px' class='pu' ><a href='{0}' target='_blank' style='border:0px;width:93px;height:25px'>{2}</a></p></li>"
                        , links.Rows[n]["imgcontent"], imgRoot + links.Rows[n]["imgpath"], Common.Common.GetLength(links.Rows[n]["imgtitle"].ToString(), 9), target);
                }
            }
            this.BussTxt = sbBuss.ToString();

            //获取底部的链接 2012-4-16
            DataTable dt3 = bllList.GetListByListName("友情链接", forumId);
            StringBuilder sbBottom = new StringBuilder();
            if (dt3.Rows.Count > 0)
            {
                String listid = dt3.Rows[0]["listid"].ToString();
                DataTable links = bllLink.GetLinkByListid(listid);
                if (links.Rows.Count > 0)
                {
                    for (int n = 0; n < links.Rows.Count; n++)
                    {
                        // A "|" separator follows every link, including the last.
                        sbBottom.AppendFormat("  <a href='{0}' target='_blank'>{1}</a><span>|</span>", links.Rows[n]["imgcontent"], links.Rows[n]["imgtitle"]);
                    }
                }
            }
            this.bottomTxt = sbBottom.ToString();


            //获取合作媒体 2012-4-24
            DataTable dt4 = bllList.GetListByListName("合作媒体", forumId);
            // togMedia is set only when the list and at least one link exist; otherwise it stays
            // null.
            if (dt4.Rows.Count > 0)
            {
                String listid = dt4.Rows[0]["listid"].ToString();
                DataTable links = bllLink.GetLinkByListid(listid);
                if (links.Rows.Count > 0)
                {
                    StringBuilder sb2 = new StringBuilder();
                    for (int n = 0; n < links.Rows.Count; n++)
                    {
                        String target = "";
                        if (links.Rows[n]["imgalone"].ToString() == "是")
                        {
                            target = " target='_blank' ";
                        }
                        sb2.AppendFormat("<span><img src='images/hg.jpg'></span> <a href='{0}' {2} ><img style='height:40px;width:75px' src='{1}' /></a>"
                            , links.Rows[n]["imgcontent"].ToString(), imgRoot + links.Rows[n]["imgpath"].ToString(), target);
                        // A separator image precedes each link and one more follows the last, so
                        // three links produce four separators.
                        if (n == links.Rows.Count - 1) //在最后添加一个分隔图片
                        {
                            sb2.Append("<span><img src='images/hg.jpg'></span>");
                        }
                    }
                    this.togMedia = sb2.ToString();
                }
            }


            //读取联系我们模块
            DataTable dt5 = bllList.GetListByListName("联系我们", forumId);
            StringBuilder sbTel = new StringBuilder();

            // telTxt is set whenever the list row exists, and is empty when the info row is
            // missing; otherwise the stored content is wrapped in a form element.
            if (dt5.Rows.Count > 0)
            {
                String infoid = dt5.Rows[0]["infoid"].ToString();
                DataTable info = bllinfo.GetInfoByInfoId(infoid);

                //获取联系我们模块
                if (info.Rows.Count > 0)
                {
                    sbTel.AppendFormat("<form id='form1' runat='server' >{0}</form>", info.Rows[0]["infocontent"].ToString());
                }
                this.telTxt = sbTel.ToString();
            }

            //获取流量统计
            DataTable dt7 = bllList.GetListByListName("流量统计");
            StringBuilder sbLiuliang = new StringBuilder();
            if (dt7.Rows.Count > 0)
            {
                String infoid = dt7.Rows[0]["infoid"].ToString();
                DataTable info = bllinfo.GetInfoByInfoId(infoid);
                if (info.Rows.Count > 0)
                {
                    this.liuliangTxt = info.Rows[0]["infocontent"].ToString();
                }
            }

            //获取标头图片
            DataTable dt6 = bllList.GetListByListName("论坛标头图片", forumId);
            // Only the first link of the header-image list is used.
            if (dt6.Rows.Count > 0)
            {
                DataTable image = bllLink.GetLinkByListid(dt6.Rows[0]["listid"].ToString());
                if (image.Rows.Count > 0)
                {
                    this.titleImg = imgRoot + image.Rows[0]["imgpath"].ToString();
                }
            }
        }






    }
}
