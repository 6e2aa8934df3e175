/*
 * Builds the HTML fragments of the master page and stores each in a protected string field.
 * ShowTxt runs on the first request and reads list, link, home page, image and info rows through
 * the BLL objects. It writes the two-level top menu into txt, the text friend links into titleTxt,
 * the image friend links into imgTxt and the footer links into bottomListTxt. A suffix from
 * SeForCommon.ShowUrlExhid, held in exhid, is appended to many local links. A Ct request value of
 * "dyh" makes submenu links carry "?Ct=dyh" instead. Fields that no row fills keep their initial
 * values.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Configuration;
using BLL;
using System.Data;
using Common;

namespace Web
{
    public partial class Index : System.Web.UI.MasterPage
    {
        ListBLL bllList = new ListBLL();
        LinkBLL bllLink = new LinkBLL();
        OtherBLL bllOther = new OtherBLL();
        HomePageBLL bllHomePage = new HomePageBLL();
        InfoBLL bllinfo = new InfoBLL();
        protected string bottomListTxt = "";
        protected string imgLogo;
        /// <summary>
        /// Holds the finished top menu HTML: one li per top-level list, each with an optional
        /// second-level ul.
        /// </summary>
        protected string txt;
        protected string titleTxt;
        protected string imgTxt;
        protected string topTxt;
        protected string liuliangTxt;
        protected string botTxt;
        protected string index;
        protected string loginUrl;
        protected string regUrl;
        protected string engUrl;
        /// <summary>
        /// These three start empty rather than null, so they stay empty strings when no home page
        /// row is found.
        /// </summary>
        protected string title="";
        protected string keyword="";
        protected string description = "";
        protected string code;
        /// <summary>
        /// Prefix for the image paths stored in the rows, used for the logo and for the image
        /// friend links.
        /// </summary>
        string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
        //首页地址
        protected string topIndex = System.Configuration.ConfigurationManager.AppSettings["TopIndex"];
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // On a postback ShowTxt is skipped, so for that request every fragment field keeps its
            // initial value.
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }
        public void ShowTxt()
        {
            //生成页头底部内容
            SeForCommon se = new SeForCommon();
            // Suffix appended to many generated links. The footer code below tests for the exact
            // values "&Ct=dyh" and "?Ct=dyh".
            string exhid = se.ShowUrlExhid();
            // Rows whose parent is "0" are the top-level menu items.
            DataTable dt = bllList.ShowList("0");
            StringBuilder sb = new StringBuilder();
            //顶部大菜单
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Class choice by position, with later tests winning: the first item gets no
                // class, the second gets li1, the last gets li3 and all others get li2. With 4
                // items this gives none, li1, li2, li3. With 2 items the second gets li3, and with
                // 1 item that item gets li3.
                string classString = "class='li2'";
                if (i == 0)
                {
                    classString = "";
                }
                if (i == 1)
                {
                    classString = "class='li1' id='first-menubj' ";
                }
                if (i == dt.Rows.Count - 1)
                {
                    classString = " class='li3' id='first-menubj' ";
                }
                string topId = dt.Rows[i]["listid"].ToString();

                // A listfile that contains '?' (Split yields more than one part) or ends in .html
                // is a ready target. Any other listfile is treated as a prefix, and the list id
                // and .html are added to it.
                if (dt.Rows[i]["listfile"].ToString().Split('?').Length > 1 || dt.Rows[i]["listfile"].ToString().EndsWith(".html"))
                {
                    if (dt.Rows[i]["listfile"].ToString().EndsWith(".html"))
                    {
                        // A ready .html target is used unchanged, because the fifth format
                        // argument is empty.
                        sb.AppendFormat("  <li {3}><a href='{0}{4}' target='_self'>{2}</a>", dt.Rows[i]["listfile"].ToString(), topId, dt.Rows[i]["listname"].ToString(), classString, "");
                    }
                    else
                    {
                        // A target with a query gets exhid appended directly after it.
                        sb.AppendFormat("  <li {3}><a href='{0}{4}' target='_self'>{2}</a>", dt.Rows[i]["listfile"].ToString(), topId, dt.Rows[i]["listname"].ToString(), classString, exhid);
                    }
                }
                else
                {
                    // Builds prefix + list id + exhid + ".html". For example, prefix "list", id
                    // "5" and an empty exhid give "list5.html".
                    sb.AppendFormat("  <li {3}><a href='{0}{1}{4}.html' target='_self'>{2}</a>", dt.Rows[i]["listfile"].ToString(), topId, dt.Rows[i]["listname"].ToString(), classString, exhid);
                }
                // The last top item's submenu gets id subMusic1 and every other submenu gets
                // subMusic, so that id repeats across submenus.
                string ulId = "subMusic";
                if (i == dt.Rows.Count - 1)
                {
                    ulId = "subMusic1";
                }
                // Child rows of this top item. With none, no ul is written and the li closes with
                // no submenu.
                DataTable dtType = bllList.ShowList(topId);
                if (dtType.Rows.Count > 0)
                {
                    sb.AppendFormat("<ul style='display: none;' id='{0}' class='second-menu'>", ulId);
                    // Only the exact value "dyh" changes the link forms below.
                    string ct = this.Request["Ct"];
                    for (int j = 0; j < dtType.Rows.Count; j++)
                    {
                        //判断是否是URL或者页面
                        if (dtType.Rows[j]["listfile"].ToString().Split('?').Length > 1 || dtType.Rows[j]["listfile"].ToString().EndsWith(".html"))
                        {
                            // With Ct=dyh, a local .html target gets "?Ct=dyh" added and one with a
                            // query the suffix; an external one opens unchanged in a new window.
                            if (ct == "dyh")
                            {
                                //如果url中包含com或者cn则url新窗口打开
                                if (dtType.Rows[j]["listfile"] != null && (dtType.Rows[j]["listfile"].ToString().Contains(".com") || dtType.Rows[j]["listfile"].ToString().Contains(".cn")))
                                {
                                    sb.AppendFormat("<li><a href='{0}' class='mobanwang' target='blank'>{3}</a><ul class='third-menu' ></ul>", dtType.Rows[j]["listfile"].ToString(), topId, dtType.Rows[j]["listid"].ToString(), dtType.Rows[j]["listname"].ToString(), exhid);
                                }
                                else if (dtType.Rows[j]["listfile"].ToString().EndsWith(".html"))
                                {
                                    sb.AppendFormat("<li><a href='{0}{4}?Ct={5}' class='mobanwang' target='_self'>{3}</a><ul class='third-menu' ></ul></li>", dtType.Rows[j]["listfile"].ToString(), topId, dtType.Rows[j]["listid"].ToString(), dtType.Rows[j]["listname"].ToString(), "", ct);
                                }
                                else
                                {
                                    sb.AppendFormat("<li><a href='{0}{4}' class='mobanwang' target='_self'>{3}</a><ul class='third-menu' ></ul></li>", dtType.Rows[j]["listfile"].ToString(), topId, dtType.Rows[j]["listid"].ToString(), dtType.Rows[j]["listname"].ToString(), exhid, ct);
                                }
                            }
                            else
                            {
                                //如果url中包含com或者cn则url新窗口打开
                                if (dtType.Rows[j]["listfile"] != null && (dtType.Rows[j]["listfile"].ToString().Contains(".com") || dtType.Rows[j]["listfile"].ToString().Contains(".cn")))
                                {
                                    // Without Ct=dyh, an external (.com/.cn) target opens
                                    // unchanged in a new window, a local .html target stays
                                    // unchanged, and a target with a query gets exhid appended.
                                    sb.AppendFormat("<li><a href='{0}' class='mobanwang' target='blank'>{3}</a><ul class='third-menu' ></ul></li>", dtType.Rows[j]["listfile"].ToString(), topId, dtType.Rows[j]["listid"].ToString(), dtType.Rows[j]["listname"].ToString(), exhid);
                                }
                                else if (dtType.Rows[j]["listfile"].ToString().EndsWith(".html"))
                                {
                                    sb.AppendFormat("<li><a href='{0}{4}' class='mobanwang' target='_self'>{3}</a><ul class='third-menu' ></ul></li>", dtType.Rows[j]["listfile"].ToString(), topId, dtType.Rows[j]["listid"].ToString(), dtType.Rows[j]["listname"].ToString(), "");
                                }
                                else
                                {
                                    sb.AppendFormat("<li><a href='{0}{4}' class='mobanwang' target='_self'>{3}</a><ul class='third-menu' ></ul></li>", dtType.Rows[j]["listfile"].ToString(), topId, dtType.Rows[j]["listid"].ToString(), dtType.Rows[j]["listname"].ToString(), exhid);
                                }
                            }
                        }
                        else
                        {
                            //如果url中包含com或者cn则url新窗口打开
                            if (dtType.Rows[j]["listfile"] != null && (dtType.Rows[j]["listfile"].ToString().Contains(".com") || dtType.Rows[j]["listfile"].ToString().Contains(".cn")))
                            {
                                // For a plain prefix, a .com/.cn value opens unchanged in a new
                                // window.
                                sb.AppendFormat("<li><a href='{0}' class='mobanwang' target='blank'>{3}</a><ul class='third-menu' ></ul>", dtType.Rows[j]["listfile"].ToString(), topId, dtType.Rows[j]["listid"].ToString(), dtType.Rows[j]["listname"].ToString(), exhid);
                            }
                            else
                            {
                                // Other plain prefixes get the child's own list id and .html.
                                // Prefix "list" and id "12" give "list12.html?Ct=dyh" under
                                // Ct=dyh, or "list12.html" plus exhid before .html otherwise.
                                if (ct == "dyh")
                                {
                                    sb.AppendFormat("<li><a href='{0}{2}.html?Ct={5}' class='mobanwang' target='_self'>{3}</a><ul class='third-menu' ></ul></li>", dtType.Rows[j]["listfile"].ToString(), topId, dtType.Rows[j]["listid"].ToString(), dtType.Rows[j]["listname"].ToString(), exhid, ct);
                                }
                                else
                                {
                                    sb.AppendFormat("<li><a href='{0}{2}{4}.html' class='mobanwang' target='_self'>{3}</a><ul class='third-menu' ></ul></li>", dtType.Rows[j]["listfile"].ToString(), topId, dtType.Rows[j]["listid"].ToString(), dtType.Rows[j]["listname"].ToString(), exhid);
                                }
                            }
                        }
                    }
                    // Closes the submenu before the top item's li is closed, so the ul nests
                    // inside that li.
                    sb.Append(" </ul>");
                }
                sb.Append(" </li>");
            }
            txt = sb.ToString();


            //友情链接
            string friendListName = ConfigurationSettings.AppSettings["FriendListName"];
            // Only the first row whose name matches the FriendListName setting is used. If none
            // matches, titleTxt stays null.
            DataTable dtFriend = bllList.GetListByListName(friendListName);
            if (dtFriend.Rows.Count > 0)
            {
                DataTable dtImg = bllLink.GetTopLinkByListId(50, dtFriend.Rows[0]["listid"].ToString());
                StringBuilder sbImg = new StringBuilder();
                for (int i = 0; i < dtImg.Rows.Count; i++)
                {
                    // The first link opens a row with a label cell. Every link except the last
                    // shows its title passed through Common.GetLength with 12 and a '|' separator,
                    // while the last shows the full title. After each 12th link a new row starts
                    // with an indent cell. For 30 links, rows break after the 12th and 24th,
                    // giving three rows, and the final </tr> closes the third.
                    if (i == 0)
                    {
                        sbImg.Append("<tr><td  class='font12' style='font-size:12px; color:#000; font-weight:bold'>友情链接:</td>");
                    }
                    if (i != dtImg.Rows.Count - 1)
                    {
                        sbImg.AppendFormat("<td><a href='{0}' target='_black'>{1}</a><span>|</span></td>", dtImg.Rows[i]["imgcontent"].ToString(), Common.Common.GetLength(dtImg.Rows[i]["imgtitle"].ToString(), 12));
                    }
                    else
                    {
                        sbImg.AppendFormat("<td><a href='{0}' target='_black'>{1}</a><span>&nbsp</span></td>", dtImg.Rows[i]["imgcontent"].ToString(), dtImg.Rows[i]["imgtitle"].ToString());
                    }
                    if ((i + 1) % 12 == 0 && i != dtImg.Rows.Count)
                    {
                        sbImg.Append("</tr><tr><td >&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp</td>");
                    }
                    if (i == dtImg.Rows.Count - 1)
                    {
                        sbImg.Append("</tr>");
                    }
                }
                titleTxt = sbImg.ToString();
            }
            //生成图片友联
            string tpLinkListName = ConfigurationSettings.AppSettings["OtherListName"];
            // Image friend links come from the list named by the OtherListName setting. If that
            // list is missing, imgTxt stays null.
            DataTable dtImgFriendList = bllList.GetListByListName(tpLinkListName);
            if (dtImgFriendList.Rows.Count > 0)
            {
                DataTable dtImgFriend = bllLink.GetTopLinkByListId(8, dtImgFriendList.Rows[0]["listid"].ToString());
                StringBuilder sbImgFriend = new StringBuilder();
                for (int i = 0; i < dtImgFriend.Rows.Count; i++)
                {
                    string url = "";
                    // imgalone is compared with a fixed marker value. On a match the link opens in
                    // a new window, otherwise in the same window.
                    if (dtImgFriend.Rows[i]["imgalone"].ToString() == "是")
                    {
                        url=" target='_blank' ";
                    }
                    // Each image is preceded by a separator image and one more follows the last,
                    // so n links give n+1 separators. The src is imgRoot plus imgpath.
                    sbImgFriend.AppendFormat("<span><img src='images/hg.jpg'></span> <a href='{0}' {2} ><img style='height:40px;width:75px' src='{1}' /></a>", dtImgFriend.Rows[i]["imgcontent"].ToString(), imgRoot + dtImgFriend.Rows[i]["imgpath"].ToString(), url);
                    if (i == dtImgFriend.Rows.Count - 1)
                    {
                        sbImgFriend.Append("<span><img src='images/hg.jpg'></span>");
                    }
                }
                imgTxt = sbImgFriend.ToString();
            }
            DataTable dtBottomList = bllList.GetBottomList();
            StringBuilder sbBottomList = new StringBuilder();
            //生成底部列表的文字信息
            if(exhid=="&Ct=dyh")
            {
                // An exhid of exactly "&Ct=dyh" becomes "?Ct=dyh" so it can start a query string.
                // The branches below test for that exact value and turn '?' back into '&' where
                // the target already has a query.
                exhid = exhid.Replace('&', '?');
            }
            for (int i = 0; i < dtBottomList.Rows.Count; i++)
            {
                // Top-level rows (listtopid "0") and child rows differ only in how ready targets
                // with a '?' are handled. Top-level rows always swap exhid's '?' for '&', while
                // child rows do so only when exhid is "?Ct=dyh".
                if (dtBottomList.Rows[i]["listtopid"].ToString() == "0")
                {
                    string str = "|";
                    // Each entry gets a '|' separator except the last row of the whole table,
                    // which gets a non-breaking space. If that last row is a child row, the last
                    // top-level entry still shows '|'.
                    if (i == dtBottomList.Rows.Count - 1)
                    {
                        str = "&nbsp";
                    }
                    //判断是否是URL或者页面
                    
                    if (dtBottomList.Rows[i]["listfile"].ToString().Split('?').Length > 1 || dtBottomList.Rows[i]["listfile"].ToString().EndsWith(".html"))
                    {
                        // With exhid "?Ct=dyh", "a.aspx?x=1" becomes "a.aspx?x=1&Ct=dyh" and
                        // "about.html" becomes "about.html?Ct=dyh".
                        sbBottomList.AppendFormat("<li><a href='{0}{4}' target='_black'>{2}</a><span>{3}</span></li>",
                        dtBottomList.Rows[i]["listfile"].ToString(), dtBottomList.Rows[i]["listid"].ToString(),
                        dtBottomList.Rows[i]["listname"].ToString(), str, dtBottomList.Rows[i]["listfile"].ToString().Contains("?") ? exhid.Replace('?', '&') : exhid);
                    }
                    else
                    {
                        // For a plain prefix the Ct form must come after .html, so prefix "page"
                        // and id "7" give "page7.html?Ct=dyh". Any other exhid is placed before
                        // .html.
                        if (exhid == "?Ct=dyh")
                        {
                            sbBottomList.AppendFormat("<li><a href='{0}{1}.html{4}' target='_black'>{2}</a><span>{3}</span></li>",
                            dtBottomList.Rows[i]["listfile"].ToString(), dtBottomList.Rows[i]["listid"].ToString(),
                            dtBottomList.Rows[i]["listname"].ToString(), str,exhid);
                        }
                        else
                        {
                            sbBottomList.AppendFormat("<li><a href='{0}{1}{4}.html' target='_black'>{2}</a><span>{3}</span></li>",
                            dtBottomList.Rows[i]["listfile"].ToString(), dtBottomList.Rows[i]["listid"].ToString(),
                            dtBottomList.Rows[i]["listname"].ToString(), str,exhid);
                        }
                    }
                }
                else
                {
                    string str = "|";
                    if (i == dtBottomList.Rows.Count - 1)
                    {
                        str = "&nbsp";
                    }
                    //判断是否是URL或者页面
                    if (dtBottomList.Rows[i]["listfile"].ToString().Split('?').Length > 1 || dtBottomList.Rows[i]["listfile"].ToString().EndsWith(".html"))
                    {
                        // Same Ct handling as for top-level rows. Otherwise a child's ready target
                        // gets exhid appended unchanged, even when the target already contains
                        // '?'.
                        if (exhid == "?Ct=dyh")
                        {
                            sbBottomList.AppendFormat("<li><a href='{0}{5}' target='_black'>{3}</a><span>{4}</span></li>",
                           dtBottomList.Rows[i]["listfile"].ToString(), dtBottomList.Rows[i]["listtopid"].ToString(), dtBottomList.Rows[i]["listid"].ToString(),
                           dtBottomList.Rows[i]["listname"].ToString(), str, dtBottomList.Rows[i]["listfile"].ToString().Contains("?") ? exhid.Replace('?', '&') : exhid);
                        }
                        else
                        {
                            sbBottomList.AppendFormat("<li><a href='{0}{5}' target='_black'>{3}</a><span>{4}</span></li>",
                            dtBottomList.Rows[i]["listfile"].ToString(), dtBottomList.Rows[i]["listtopid"].ToString(), dtBottomList.Rows[i]["listid"].ToString(),
                            dtBottomList.Rows[i]["listname"].ToString(), str,exhid);
                        }
                    }
                    else
                    {
                        if (exhid == "?Ct=dyh")
                        {
                            // Child rows also use their own listid, not listtopid, to name the
                            // .html page.
                            sbBottomList.AppendFormat("<li><a href='{0}{2}.html{5}' target='_black'>{3}</a><span>{4}</span></li>",
                           dtBottomList.Rows[i]["listfile"].ToString(), dtBottomList.Rows[i]["listtopid"].ToString(), dtBottomList.Rows[i]["listid"].ToString(),
                           dtBottomList.Rows[i]["listname"].ToString(), str,exhid);
                        }
                        else
                        {
                            sbBottomList.AppendFormat("<li><a href='{0}{2}{5}.html' target='_black'>{3}</a><span>{4}</span></li>",
                            dtBottomList.Rows[i]["listfile"].ToString(), dtBottomList.Rows[i]["listtopid"].ToString(), dtBottomList.Rows[i]["listid"].ToString(),
                            dtBottomList.Rows[i]["listname"].ToString(), str,exhid);
                        }
                    }
                }
            }
            bottomListTxt = sbBottomList.ToString();
            //生成首页配置信息
            DataTable dtSet = bllHomePage.GetHomePageByExhid();
            if (dtSet.Rows.Count > 0)
            {
                topTxt = dtSet.Rows[0]["titlesize"].ToString();
                botTxt = dtSet.Rows[0]["toopsize"].ToString();
                loginUrl = dtSet.Rows[0]["homelogin"].ToString();
                regUrl = dtSet.Rows[0]["homereg"].ToString();
                engUrl = dtSet.Rows[0]["homeeng"].ToString();
                title = dtSet.Rows[0]["hometitle"].ToString();
                keyword = dtSet.Rows[0]["homekeyword"].ToString();
                description = dtSet.Rows[0]["homedescription"].ToString();
            }
            //首页图片链接配置信息
            DataTable dtOther = bllOther.GetOtherBySort("1");
            // The first row for sort "1" supplies the logo link target and the logo image, whose
            // path is prefixed with imgRoot.
            if (dtOther.Rows.Count > 0)
            {
                index = dtOther.Rows[0]["otherurl"].ToString();
                imgLogo = imgRoot + dtOther.Rows[0]["otherimgpath"].ToString();
            }
            //生成流量统计
            DataTable dtlist = bllList.GetListByListName("流量统计");
            StringBuilder sblist = new StringBuilder();
            if (dtlist.Rows.Count > 0)
            {
                string id = dtlist.Rows[0]["infoid"].ToString();
                DataTable dtinfo = bllinfo.GetInfoByInfoId(id);
                if (dtinfo.Rows.Count > 0)
                {
                    liuliangTxt = dtinfo.Rows[0]["infocontent"].ToString();
                }
            }
        }
    }
}
