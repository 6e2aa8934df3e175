/*
 * Builds the HTML fragments for a home page. On the first, non-postback request it queries the
 * business-layer classes for ads, featured exhibitors and products, forum items, news, experts,
 * photos, theme links, a QR code, weibo content, group buyers and bookmarks, and stores each
 * rendered fragment in a protected string field. Each region of ShowTxt reads rows, shortens and
 * HTML-encodes text, and joins markup with StringBuilder.AppendFormat. The value held in showId is
 * appended to many generated links and to configured URLs that contain '?'. The bookmark region at
 * the end passes several earlier fragments to ShowBookTxt, so it must run after the regions that
 * fill them.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BLL;
using System.Configuration;
using Common;

namespace Web
{
    public partial class IndexThr : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer objects created with each page instance. Each region of ShowTxt queries
        /// one or more of them; some regions create further instances locally (LinkBLL, InfoBLL,
        /// BookMarksBLL).
        /// </summary>
        ListBLL bllList = new ListBLL();
        ActorBLL bllActor = new ActorBLL();
        /// <summary>
        /// Prefix from the ImgRoot app setting, prepended to stored relative image paths such as
        /// otherimgpath, newthumbnail, exppic and imgpath.
        /// </summary>
        private string imgRoot = System.Configuration.ConfigurationSettings.AppSettings["ImgRoot"];
        /// <summary>
        /// Prefix from the vActorServiceRoot setting, prepended only to FilSPath values for
        /// exhibitor logos and product images. It is protected, so the page's markup can also read
        /// it.
        /// </summary>
        protected string imgUpUrl = System.Configuration.ConfigurationManager.AppSettings["vActorServiceRoot"];
        StarActorBLL bllStActor = new StarActorBLL();
        StarProductBLL bllStProduct = new StarProductBLL();
        ProductBLL bllProduct = new ProductBLL();
        ForumBLL bllForum = new ForumBLL();
        NewsBLL bllNews = new NewsBLL();
        ExpertBLL bllExpert = new ExpertBLL();
        LinkBLL bllLink = new LinkBLL();
        OtherBLL bllOther = new OtherBLL();
        GroupBuyer_ExhBLL bllGBExh = new GroupBuyer_ExhBLL();
        Expert_ExhBLL bllExpExh = new Expert_ExhBLL();
        Forum_ExhBLL bllFE = new Forum_ExhBLL();
        Link_ListBLL bllLL = new Link_ListBLL();

        /// <summary>
        /// Filled from the first row of the list named by the SelectBuss setting. The parent id
        /// becomes the second segment of every ShowBuss link in bussTxt. If no list row is found it
        /// stays null, and string.Format renders a null argument as an empty string.
        /// </summary>
        private string selectBussListId;
        private string selectBussParentListId;

        /// <summary>
        /// Rendered fragments and URLs produced by ShowTxt. They are protected so the page markup
        /// can emit them. Any of them stays null when its query returns no rows.
        /// </summary>
        protected string bussTxt;
        protected string selectBussBtnUrl;
        protected string starBussTxt;
        protected string starExhiTxt;
        protected string forumTxt;
        protected string exViewTxt;
        protected string eVUrl;
        protected string newsUrl;
        protected string expertTxt;
        protected string firstNewsTxt;
        protected string secNewsTxt;
        protected string flashBackTxt;
        protected string exReportsTxt;
        protected string themeTxt;
        /// <summary>
        /// Full image paths (imgRoot + otherimgpath) for the ad slots. They are filled only when
        /// the slot's sort value returns a row.
        /// </summary>
        protected string imgLeftFir;
        protected string imgLeftSec;
        protected string imgRightFir;
        protected string imgRightSec;
        protected string imgFir;
        protected string imgSec;
        protected string imgThi;

        protected string timgFir;
        protected string timgSec;
        protected string timgThi;

        /// <summary>
        /// Link targets of the ad slots. The showId value is appended when the configured URL
        /// already contains '?'.
        /// </summary>
        protected string imgLeftFirUrl;
        protected string imgLeftSecUrl;
        protected string imgRightFirUrl;
        protected string imgRightSecUrl;
        protected string imgFirUrl;
        protected string imgSecUrl;
        protected string imgThiUrl;

        /// <summary>
        /// Holds "target='_blank'" when the slot's otheralone column equals "是". Otherwise it is
        /// null, and concatenation then inserts nothing.
        /// </summary>
        protected string imgLeftFirAlone;
        protected string imgLeftSecAlone;
        protected string imgRightFirAlone;
        protected string imgRightSecAlone;
        protected string imgFirAlone;
        protected string imgSecAlone;
        protected string imgThiAlone;

        /// <summary>
        /// Empty list-item placeholders, one per filled carousel slot (sort 6, 7, 8). The first
        /// carries class 'in', matching timgFir.
        /// </summary>
        protected string Fir;
        protected string Sec;
        protected string Thi;

        /// <summary>
        /// Carousel item and placeholder for sort values 10 and 11. They are built like timgSec and
        /// Sec, but their URL, image and target are kept in locals.
        /// </summary>
        protected string timgFor;
        protected string timgFive;
        protected string For;
        protected string Five;

        protected string weiboTxt;

        /// <summary>
        /// groupBuyer holds the group-buyer list items. shiUrl is the photo-review list link.
        /// showId is the suffix from SeForCommon.ShowUrlExhid appended to generated links.
        /// </summary>
        protected string groupBuyer;
        protected string shiUrl;
        protected string showId;

        /// <summary>
        /// Tab headers, one list item per bookmark row. The matching panels are in bookTxt.
        /// </summary>
        protected string bookMark;

        protected string bookTxt;
        /// <summary>
        /// Table cell holding the first QR-code image, if the QR list has links.
        /// </summary>
        protected string code;

        /// <summary>
        /// Fragments are built only on the initial GET. On a postback ShowTxt does not run, so
        /// every fragment field of the new page instance stays null.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }

        /// <summary>
        /// Fills every fragment field in a fixed order of regions. The order matters only at the
        /// end, where the bookmark region reads fields set by earlier regions through ShowBookTxt.
        /// Each lookup uses the first row when a single record is expected.
        /// </summary>
        private void ShowTxt()
        {
            SeForCommon common = new SeForCommon();
            // Computed once and reused as a suffix in almost every URL below, so all links carry
            // the same value.
            showId = common.ShowUrlExhid();
            
            #region 广告
            // The ad slots are keyed by sort values 2–8, 10 and 11. Each slot uses only row 0 of
            // its query. A slot with no rows leaves its fields null.
            DataTable dtotherfirst1 = bllOther.GetOtherBySort("2");
            if (dtotherfirst1.Rows.Count > 0)
            {
                imgLeftFirUrl = dtotherfirst1.Rows[0]["otherurl"].ToString();
                // The suffix is appended only to a URL that already has a query string. For
                // example, a configured "list.aspx?id=3" becomes "list.aspx?id=3" followed by
                // showId, while "about.html" is left unchanged.
                if (imgLeftFirUrl.Contains('?'))
                {
                    imgLeftFirUrl += showId;
                }
                imgLeftFir = imgRoot + dtotherfirst1.Rows[0]["otherimgpath"].ToString();
                string other = dtotherfirst1.Rows[0]["otheralone"].ToString();
                // The flag is compared to the literal stored text, not parsed, so any other value
                // (including an empty one) opens the link in the same window.
                if (other == "是")
                {
                    imgLeftFirAlone = "target='_blank'";
                }
            }
            DataTable dtotherfirst2 = bllOther.GetOtherBySort("3");
            if (dtotherfirst2.Rows.Count > 0)
            {
                imgLeftSecUrl = dtotherfirst2.Rows[0]["otherurl"].ToString();
                if (imgLeftSecUrl.Contains('?'))
                {
                    imgLeftSecUrl += showId;
                }
                imgLeftSec = imgRoot + dtotherfirst2.Rows[0]["otherimgpath"].ToString();
                string other = dtotherfirst2.Rows[0]["otheralone"].ToString();
                if (other == "是")
                {
                    imgLeftSecAlone = "target='_blank'";
                }
            }
            DataTable dtotherfirst3 = bllOther.GetOtherBySort("4");
            if (dtotherfirst3.Rows.Count > 0)
            {
                imgRightFirUrl = dtotherfirst3.Rows[0]["otherurl"].ToString();
                if (imgRightFirUrl.Contains('?'))
                {
                    imgRightFirUrl += showId;
                }
                imgRightFir = imgRoot + dtotherfirst3.Rows[0]["otherimgpath"].ToString();

                string other = dtotherfirst3.Rows[0]["otheralone"].ToString();
                if (other == "是")
                {
                    imgRightFirAlone = "target='_blank'";
                }
            }
            DataTable dtotherfirst4 = bllOther.GetOtherBySort("5");
            if (dtotherfirst4.Rows.Count > 0)
            {
                imgRightSecUrl = dtotherfirst4.Rows[0]["otherurl"].ToString();
                if (imgRightSecUrl.Contains('?'))
                {
                    imgRightSecUrl += showId;
                }
                imgRightSec = imgRoot + dtotherfirst4.Rows[0]["otherimgpath"].ToString();

                string other = dtotherfirst4.Rows[0]["otheralone"].ToString();
                if (other == "是")
                {
                    imgRightSecAlone = "target='_blank'";
                }
            }
            DataTable dtotherfirst5 = bllOther.GetOtherBySort("6");
            if (dtotherfirst5.Rows.Count > 0)
            {
                imgFirUrl = dtotherfirst5.Rows[0]["otherurl"].ToString();
                if (imgFirUrl.Contains('?'))
                {
                    imgFirUrl += showId;
                }
                imgFir = imgRoot + dtotherfirst5.Rows[0]["otherimgpath"].ToString();

                string other = dtotherfirst5.Rows[0]["otheralone"].ToString();
                if (other == "是")
                {
                    imgFirAlone = "target='_blank'";
                }
                // Sort 6 is the first carousel slide. It gets class 'in', which the other slides
                // lack. Each slide's image is fixed at 665×240 pixels.
                timgFir = "<li class='in'><a " + imgFirAlone +
                    " href='" + imgFirUrl + "'><img style='width:665px;height:240px' src='" + imgFir + "' alt=''/></a></li>";
            }
            DataTable dtotherfirst6 = bllOther.GetOtherBySort("7");
            if (dtotherfirst6.Rows.Count > 0)
            {
                imgSecUrl = dtotherfirst6.Rows[0]["otherurl"].ToString();
                if (imgSecUrl.Contains('?'))
                {
                    imgSecUrl += showId;
                }
                imgSec = imgRoot + dtotherfirst6.Rows[0]["otherimgpath"].ToString();

                string other = dtotherfirst6.Rows[0]["otheralone"].ToString();
                if (other == "是")
                {
                    imgSecAlone = "target='_blank'";
                }
                timgSec = "<li><a " + imgSecAlone + " href='" + imgSecUrl +
                    "'><img style='width:665px;height:240px' src='" + imgSec + "' alt=''/></a></li>";
            }
            DataTable dtotherfirst7 = bllOther.GetOtherBySort("8");
            if (dtotherfirst7.Rows.Count > 0)
            {
                imgThiUrl = dtotherfirst7.Rows[0]["otherurl"].ToString();
                if (imgThiUrl.Contains('?'))
                {
                    imgThiUrl += showId;
                }
                imgThi = imgRoot + dtotherfirst7.Rows[0]["otherimgpath"].ToString();
                string other = dtotherfirst7.Rows[0]["otheralone"].ToString();
                if (other == "是")
                {
                    imgThiAlone = "target='_blank'";
                }
                timgThi = "<li><a " + imgThiAlone + " href='" + imgThiUrl +
                    "'><img style='width:665px;height:240px' src='" + imgThi + "' alt=''/></a></li>";
            }


            // Sorts 10 and 11 are handled like 7 and 8, but the URL, image and target live in
            // locals. Only the finished list item is stored.
            DataTable dtotherfirst8 = bllOther.GetOtherBySort("10");
            if (dtotherfirst8.Rows.Count > 0)
            {
                string imgHeadUrl = dtotherfirst8.Rows[0]["otherurl"].ToString();
                if (imgHeadUrl.Contains('?'))
                {
                    imgHeadUrl += showId;
                }
                string imgHead = imgRoot + dtotherfirst8.Rows[0]["otherimgpath"].ToString();
                string other = dtotherfirst8.Rows[0]["otheralone"].ToString();
                string otherAlone = "";
                if (other == "是")
                {
                    otherAlone = "target='_blank'";
                }

                timgFor = "<li><a " + otherAlone + " href='" + imgHeadUrl +
                    "'><img style='width:665px;height:240px' src='" + imgHead + "' alt=''/></a></li>";
            }

            DataTable dtotherfirst9 = bllOther.GetOtherBySort("11");
            if (dtotherfirst9.Rows.Count > 0)
            {
                string imgHeadOneUrl = dtotherfirst9.Rows[0]["otherurl"].ToString();
                if (imgHeadOneUrl.Contains('?'))
                {
                    imgHeadOneUrl += showId;
                }
                string imgHeadOne = imgRoot + dtotherfirst9.Rows[0]["otherimgpath"].ToString();
                string other = dtotherfirst9.Rows[0]["otheralone"].ToString();
                string otherAlone = "";
                if (other == "是")
                {
                    otherAlone = "target='_blank'";
                }
                timgFive = "<li><a " + otherAlone + " href='" + imgHeadOneUrl + "'><img style='width:665px;height:240px' src='" + imgHeadOne + "' alt=''/></a></li>";
            }

            // One placeholder item is emitted per filled carousel slide, so the placeholder count
            // matches the slide count. For example, if sorts 6 and 8 have rows but 7 does not, Fir
            // and Thi are set and Sec stays null.
            if (dtotherfirst5.Rows.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                Fir = str.AppendFormat("<li class='in'></li>").ToString();
            }
            if (dtotherfirst6.Rows.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                Sec = str.AppendFormat("<li></li>").ToString();
            }
            if (dtotherfirst7.Rows.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                Thi = str.AppendFormat("<li></li>").ToString();
            }
            if (dtotherfirst8.Rows.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                For = str.AppendFormat("<li></li>").ToString();
            }
            if (dtotherfirst9.Rows.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                Five = str.AppendFormat("<li></li>").ToString();
            }
            #endregion

            #region 热点推荐
            // The SelectBuss list supplies the ids for the "more" button URL. The URL is formed
            // from "SelectBussMgr", the list id and showId. The parent id is passed to
            // string.Format, but the format string does not reference it.
            string busslistName = System.Configuration.ConfigurationSettings.AppSettings["SelectBuss"];
            DataTable dtbusslist = bllList.GetListByListName(busslistName);
            if (dtbusslist.Rows.Count > 0)
            {
                selectBussListId = dtbusslist.Rows[0]["listid"].ToString();
                selectBussParentListId = dtbusslist.Rows[0]["listtopid"].ToString();
                selectBussBtnUrl = string.Format("SelectBussMgr{1}{2}.html", selectBussParentListId, selectBussListId, showId);
            }
            // Loads up to 50 selected exhibitors (page 1, size 50) with a filter argument of "2".
            // Each becomes a link ShowBuss{AtrId}_{parentListId}{showId}.html.
            DataTable dtbuss = bllActor.GetSelectedActor(1, 50, "", "", "", "2", "");
            if (dtbuss.Rows.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                for (int i = 0; i < dtbuss.Rows.Count; i++)
                {
                    // The name is shortened through GetLength with 18 before HtmlEncode. The limit
                    // therefore applies to the raw text, and entities added by encoding do not
                    // count against it.
                    str.AppendFormat("<li> <a href='ShowBuss{0}_{1}{3}.html' target='_blank'>{2}</a></li>",
                        dtbuss.Rows[i]["AtrId"], selectBussParentListId, HttpUtility.HtmlEncode(Common.Common.GetLength(dtbuss.Rows[i]["atrname"].ToString(), 18)), showId);
                }
                bussTxt = str.ToString();
            }
            // The featured exhibitor and product grids are built only when the ExhiBuss list
            // exists. Its list id is the second segment of their ShowBuss links.
            string exhibusslistName = System.Configuration.ConfigurationSettings.AppSettings["ExhiBuss"];
            DataTable dtexhibusslist = bllList.GetListByListName(exhibusslistName);
            if (dtexhibusslist.Rows.Count > 0)
            {
                string exhibusslistId = dtexhibusslist.Rows[0]["listid"].ToString();
                // Featured exhibitors are type "24". For each, a separate query fetches the logo.
                // If there is no logo row or FilSPath is empty, imgstar stays empty and the img
                // tag gets an empty src.
                DataTable dtstar = bllStActor.GetStarActorByTypId("24", "");
                StringBuilder str = new StringBuilder();
                for (int i = 0; i < dtstar.Rows.Count; i++)
                {
                    string imgstar = "";
                    string comId = dtstar.Rows[i]["comid"].ToString();
                    DataTable dtaipath = bllActor.GetActorPathByAtrLogo(comId);
                    if (dtaipath.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(dtaipath.Rows[0]["FilSPath"].ToString()))
                        {
                            imgstar = imgUpUrl + dtaipath.Rows[0]["FilSPath"].ToString();
                        }
                    }
                    // The image is scaled on load by the client-side DrawImage(this,70,45). The
                    // name is shortened with limit 8 for the narrow 83px caption.
                    str.AppendFormat("<div class='pic'><div class='pic1'><div><p><a href='ShowBuss{0}_{1}{4}.html' target='_blank'><img onload=javascript:DrawImage(this,70,45) src='{2}' /></a></p></div></div>" +
                    "<div class='pic2' style='width:83px;'>{3}</div></div>",
                    dtstar.Rows[i]["atrid"], exhibusslistId, imgstar, HttpUtility.HtmlEncode(Common.Common.GetLength(dtstar.Rows[i]["atrname"].ToString(), 8)), showId);

                    // Closes the table row after every sixth exhibitor, except after the last one.
                    // With 13 rows, breaks follow indexes 5 and 11, giving rows of 6, 6 and 1.
                    // With 12 rows, only index 5 triggers, because index 11 is last.
                    if ((i + 1) % 6 == 0 && i != dtstar.Rows.Count - 1)
                    {
                        str.Append("</td></tr><tr><td>");
                    }
                }
                starBussTxt = str.ToString();

                // Featured products are type "15", five per row. They link to the owning
                // exhibitor's ShowBuss page (atrid), not to a product page.
                DataTable dtstarPdt = bllStProduct.GetStarProductByTypId("15", "");
                StringBuilder str2 = new StringBuilder();
                for (int i = 0; i < dtstarPdt.Rows.Count; i++)
                {
                    string imgstarpdt = "";
                    string pdtId = dtstarPdt.Rows[i]["id"].ToString();
                    // One image query per product. An empty or missing FilSPath leaves imgstarpdt
                    // empty.
                    DataTable dtpath = bllProduct.GetProductImgPath(pdtId);
                    if (dtpath.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(dtpath.Rows[0]["FilSPath"].ToString()))
                        {
                            imgstarpdt = imgUpUrl + dtpath.Rows[0]["FilSPath"].ToString();
                        }
                    }
                    str2.AppendFormat("<div class='picc'><div class='picc1'><div><p><a style='height:63px' href='ShowBuss{0}_{1}{4}.html' target='_blank'><img onload=javascript:DrawImage(this,100,70) src='{2}' /></a></div></p></div>" +
                    "<div class='picc2' style='width:118px'>{3}</div></div>",
                    dtstarPdt.Rows[i]["atrid"], exhibusslistId, imgstarpdt, HttpUtility.HtmlEncode(Common.Common.GetLength(dtstarPdt.Rows[i]["PdtName"].ToString(), 8)), showId);

                    // Same row-break rule as the exhibitor grid, with 5 per row. For example, 11
                    // products give rows of 5, 5 and 1.
                    if ((i + 1) % 5 == 0 && i != dtstarPdt.Rows.Count - 1)
                    {
                        str2.Append("</td></tr><tr><td>");
                    }
                }
                starExhiTxt = str2.ToString();
            }
            #endregion

            #region 论坛活动
            // Forum items are fetched with arguments "20" and "论坛". Each entry links straight to
            // its stored forurl, without showId.
            DataTable dtFor = bllFE.GetIndexFE("20", "论坛");
            if (dtFor.Rows.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                for (int i = 0; i < dtFor.Rows.Count; i++)
                {
                    str.AppendFormat("  <img src='images/dian.jpg'/><a href='{0}' target='_blank'>{1}</a><br />",
                        dtFor.Rows[i]["forurl"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtFor.Rows[i]["forumtitle"].ToString(), 30)));
                    // Splits the list into two columns once, after the 10th item, and only if more
                    // items follow. With 15 items the columns hold 10 and 5. With 25 they hold 10
                    // and 15, because the test is equality, not a modulus.
                    if ((i + 1) == 10 && i != dtFor.Rows.Count - 1)
                    {
                        str.Append(" </div> <div class='left3_c4' style='line-height:26px'>");
                    }
                }

                forumTxt = str.ToString();
            }
            #endregion

            #region  新闻公告（只显示10条）
            // The list named by NewsListName supplies both the "more" URL (ShowInfo + list id +
            // showId; listtopid is passed but not referenced) and up to 10 news rows.
            string newsListName1 = System.Configuration.ConfigurationSettings.AppSettings["NewsListName"];
            DataTable dtList1 = bllList.GetListByListName(newsListName1);
            if (dtList1.Rows.Count > 0)
            {
                eVUrl = string.Format("ShowInfo{1}{2}.html", dtList1.Rows[0]["listtopid"], dtList1.Rows[0]["listid"], showId);
                DataTable dtNews = bllNews.GetSNews(dtList1.Rows[0]["listid"].ToString(), 10);
                if (dtNews.Rows.Count > 0)
                {
                    StringBuilder str = new StringBuilder();
                    for (int i = 0; i < dtNews.Rows.Count; i++)
                    {
                        string newsAlone = "";
                        // The flag column is compared to the text "True", which is how a boolean
                        // field converts with ToString.
                        string newsAlonef = dtNews.Rows[i]["newalone"].ToString();
                        if (newsAlonef == "True")
                        {
                            newsAlone = "  target='_blank' ";
                        }
                        // An item with its own newurl links there directly, with the
                        // 30-character-shortened title. Otherwise it links to
                        // news{newsid}{showId}.html, with a 17-character limit. The full encoded
                        // title always goes in the title attribute.
                        if (!string.IsNullOrEmpty(dtNews.Rows[i]["newurl"].ToString()))
                        {
                            str.AppendFormat("   <li><a {2} title='{3}' href='{0}'>{1}</a> </li>",
                                dtNews.Rows[i]["newurl"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtNews.Rows[i]["newstitle"].ToString(), 30)), newsAlone, HttpUtility.HtmlEncode(dtNews.Rows[i]["newstitle"].ToString()));
                        }
                        else
                        {
                            str.AppendFormat("<li><a {3} title='{4}' href='news{0}{2}.html'> {1}</a></li>",
                                dtNews.Rows[i]["newsid"].ToString(), HttpUtility.HtmlEncode(Common.Common.GetLength(dtNews.Rows[i]["newstitle"].ToString(), 17)), showId, newsAlone,
                                HttpUtility.HtmlEncode(dtNews.Rows[i]["newstitle"].ToString()));
                        }
                    }
                    exViewTxt = str.ToString();
                }
            }
            #endregion

            #region 展商风采
            // This reads the same NewsListName setting as the previous region, so listId, and
            // newsUrl compared with eVUrl, come from the same list.
            string newsListName = System.Configuration.ConfigurationSettings.AppSettings["NewsListName"];
            DataTable dtList = bllList.GetListByListName(newsListName);
            if (dtList.Rows.Count > 0)
            {
                string listId = dtList.Rows[0]["listid"].ToString();
                newsUrl = string.Format("ShowInfo{1}{2}.html", dtList.Rows[0]["listtopid"], listId,showId);
                // The headline block is the first row of GetFirstNews. It has a title line (limit
                // 23) and a thumbnail with synopsis (limit 63). Its links follow the same
                // newurl-or-news-page choice as other news items.
                DataTable dt = bllNews.GetFirstNews(listId);
                StringBuilder str = new StringBuilder();
                if (dt != null && dt.Rows.Count > 0)
                {
                    string alone = "";
                    string newsAlone = dt.Rows[0]["newalone"].ToString();
                    string naHtml = "";
                    // ifcolor "True" turns the title red through an inline style. Like the target
                    // flag, it is a text comparison.
                    string isColor = dt.Rows[0]["ifcolor"].ToString();
                    if (newsAlone == "True")
                    {
                        alone = "  target='_blank' ";
                    }
                    if (isColor == "True")
                    {
                        naHtml = " style='color:red;' ";
                    }
                    if (!string.IsNullOrEmpty(dt.Rows[0]["newurl"].ToString()))
                    {
                        str.AppendFormat("  <div class='left1_d1'><strong><a {2} {3}  href='{0}'>{1}</a></strong></div>",
                            dt.Rows[0]["newurl"], HttpUtility.HtmlEncode(Common.Common.GetLength(dt.Rows[0]["newstitle"].ToString(), 23)),
                            alone, naHtml);
                        str.AppendFormat("  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>\r\n                          {1}<font color='#CCCCCC'><a  {3} href='{2}'>[详情]</a></font></p></div></div>",
                            imgRoot + dt.Rows[0]["newthumbnail"], HttpUtility.HtmlEncode(Common.Common.GetLength(dt.Rows[0]["newsynopsis"].ToString(), 63)),
                            dt.Rows[0]["newurl"], alone);
                    }
                    else
                    {
                        str.AppendFormat("  <div class='left1_d1'><strong><a {3} {4} href='news{0}{2}.html'>{1}</a></strong></div>",
                            dt.Rows[0]["newsid"], HttpUtility.HtmlEncode(Common.Common.GetLength(dt.Rows[0]["newstitle"].ToString(), 23)), showId, alone,
                            naHtml);
                        str.AppendFormat("  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>\r\n                          {1}<font color='#CCCCCC'><a {4} href='news{2}{3}.html'>[详情]</a></font></p></div></div>",
                            imgRoot + dt.Rows[0]["newthumbnail"], HttpUtility.HtmlEncode(Common.Common.GetLength(dt.Rows[0]["newsynopsis"].ToString(), 63)),
                            dt.Rows[0]["newsid"], showId, alone);
                    }
                }
                // Up to five focus items follow the headline in a left1_d3 list. The ul wrapper is
                // emitted even when there are no rows, so firstNewsTxt always holds at least an
                // empty list once the list exists.
                DataTable dt1 = bllNews.GetFocusNews(listId, 5);
                str.Append("   <div class='left1_d3'><ul>");
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        string alone = "";
                        string newsAlone = dt1.Rows[i]["newalone"].ToString();
                        string naHtml = "";
                        string isColor = dt1.Rows[i]["ifcolor"].ToString();
                        if (newsAlone == "True")
                        {
                            alone = "  target='_blank' ";
                        }
                        if (isColor == "True")
                        {
                            naHtml = " style='color:red;' ";
                        }
                        if (!string.IsNullOrEmpty(dt1.Rows[i]["newurl"].ToString()))
                        {
                            str.AppendFormat("   <li><a {2} {3} href='{0}'>{1}</a> </li>",
                                dt1.Rows[i]["newurl"], HttpUtility.HtmlEncode(Common.Common.GetLength(dt1.Rows[i]["newstitle"].ToString(), 30)),
                                alone, naHtml);
                        }
                        else
                        {
                            str.AppendFormat(" <li><a {3} {4} href='news{0}{2}.html'>{1}</a> </li>",
                                dt1.Rows[i]["newsid"], HttpUtility.HtmlEncode(Common.Common.GetLength(dt1.Rows[i]["newstitle"].ToString(), 30)),
                                 showId, alone, naHtml);
                        }
                    }
                }
                str.Append("</ul></div>");
                firstNewsTxt = str.ToString();

                // The second news block mirrors the first. Its headline comes from
                // GetNoFirstNews(listId, 1) and its list from GetNoFocusNews(listId, 5, 5). The
                // result goes to secNewsTxt.
                DataTable dtnoF = bllNews.GetNoFirstNews(listId, 1);
                StringBuilder strNof = new StringBuilder();
                if (dtnoF != null && dtnoF.Rows.Count > 0)
                {
                    string alone = "";
                    string newsAlone = dtnoF.Rows[0]["newalone"].ToString();
                    string naHtml = "";
                    string isColor = dtnoF.Rows[0]["ifcolor"].ToString();
                    if (newsAlone == "True")
                    {
                        alone = "  target='_blank' ";
                    }
                    if (isColor == "True")
                    {
                        naHtml = " style='color:red;' ";
                    }
                    if (!string.IsNullOrEmpty(dtnoF.Rows[0]["newurl"].ToString()))
                    {
                        strNof.AppendFormat("  <div class='left1_d1'><strong><a {2} {3} href='{0}'>{1}</a></strong></div>",
                            dtnoF.Rows[0]["newurl"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtnoF.Rows[0]["newstitle"].ToString(), 23)),
                            alone, naHtml);
                        strNof.AppendFormat("  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>\r\n                          {1}<font color='#CCCCCC'><a  {3} href='{2}'>[详情]</a></font></p></div></div>",
                            imgRoot + dtnoF.Rows[0]["newthumbnail"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtnoF.Rows[0]["newsynopsis"].ToString(), 63)),
                            dtnoF.Rows[0]["newurl"], alone);
                    }
                    else
                    {
                        strNof.AppendFormat("  <div class='left1_d1'><strong><a {3} {4} href='news{0}{2}.html'>{1}</a></strong></div>",
                            dtnoF.Rows[0]["newsid"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtnoF.Rows[0]["newstitle"].ToString(), 23)), showId,
                            alone, naHtml);
                        strNof.AppendFormat("  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>\r\n                          {1}<font color='#CCCCCC'><a {4} href='news{2}{3}.html'>[详情]</a></font></p></div></div>",
                            imgRoot + dtnoF.Rows[0]["newthumbnail"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtnoF.Rows[0]["newsynopsis"].ToString(), 63)),
                            dtnoF.Rows[0]["newsid"], showId, alone);
                    }
                }
                DataTable dtn = bllNews.GetNoFocusNews(listId, 5, 5);
                strNof.Append("   <div class='left1_d3'><ul>");
                if (dtn != null && dtn.Rows.Count > 0)
                {
                    for (int i = 0; i < dtn.Rows.Count; i++)
                    {
                        string alone = "";
                        string newsAlone = dtn.Rows[i]["newalone"].ToString();
                        string naHtml = "";
                        string isColor = dtn.Rows[i]["ifcolor"].ToString();
                        if (newsAlone == "True")
                        {
                            alone = "  target='_blank' ";
                        }
                        if (isColor == "True")
                        {
                            naHtml = " style='color:red;' ";
                        }
                        if (!string.IsNullOrEmpty(dtn.Rows[i]["newurl"].ToString()))
                        {
                            strNof.AppendFormat("   <li><a {2} {3} href='{0}'>{1}</a> </li>",
                                dtn.Rows[i]["newurl"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtn.Rows[i]["newstitle"].ToString(), 30)),
                                alone,naHtml);
                        }
                        else
                        {
                            strNof.AppendFormat(" <li><a {3} {4} href='news{0}{2}.html'>{1}</a> </li>",
                                dtn.Rows[i]["newsid"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtn.Rows[i]["newstitle"].ToString(), 30)),
                                showId, alone, naHtml);
                        }
                    }
                }
                strNof.Append("</ul></div>");
                secNewsTxt = strNof.ToString();
            }
            #endregion

            #region 专家风采
            // Experts come from GetExpert(1, 10). The list looked up by the Expert setting is not
            // used when building the markup below.
            string expListName = System.Configuration.ConfigurationSettings.AppSettings["Expert"];
            DataTable dtExpList = bllList.GetListByListName(expListName);
            DataTable dtExpert = bllExpExh.GetExpert(1, 10);
            if (dtExpert.Rows.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                for (int i = 0; i < dtExpert.Rows.Count; i++)
                {
                    // Each expert shows a 105×110 photo, the encoded name and a title shortened
                    // with limit 8, separated by two non-breaking spaces.
                    str.AppendFormat(" <div class='zjfc1'>\r\n                  <div><p><img style='height:110px;width:105px' src='{0}'/></p></div><div class='zj11'><p style='float:left; width:100px; text-align:left; '>{1}&nbsp&nbsp{2}</p></div>\r\n                  </div>", imgRoot + dtExpert.Rows[i]["exppic"].ToString(),
                        HttpUtility.HtmlEncode(dtExpert.Rows[i]["expname"].ToString()), HttpUtility.HtmlEncode(Common.Common.GetLength(dtExpert.Rows[i]["exppost"].ToString(), 8)));
                    // Starts a new table row after every fifth expert. This test has no last-item
                    // condition, so with exactly 10 experts a row break is also appended after the
                    // tenth.
                    if ((i + 1) % 5 == 0)
                    {
                        str.Append(" </td> </tr><tr><td>");
                    }
                }
                expertTxt = str.ToString();
            }

            //专家报道
            DataTable dtexpList = bllList.GetListByListName("专家报道");
            if (dtexpList.Rows.Count > 0)
            {
                string expListId = dtexpList.Rows[0]["listid"].ToString();
                // Lists up to six news items from the list titled "专家报道". Links always open in a
                // new window and use the news page form, not newurl.
                DataTable dtexpNews = bllNews.GetTopNews("6", expListId);
                StringBuilder strexp = new StringBuilder();
                for (int i = 0; i < dtexpNews.Rows.Count; i++)
                {
                    strexp.AppendFormat(" <li><a href='news{0}{2}.html' target='_blank'>{1}</a></li>", dtexpNews.Rows[i]["newsid"],
                        HttpUtility.HtmlEncode(Common.Common.GetLength(dtexpNews.Rows[i]["newstitle"].ToString(), 17)),showId);
                }
                exReportsTxt = strexp.ToString();
            }

            #endregion

            #region 热刷照片回顾

            // The photo-review list supplies the "more" URL (ShowInfo + list id + showId) from row
            // 0. Its rows' imgpath values form the slideshow.
            DataTable dtPhotos = bllLL.GetLL("1", "照片回顾");
            if (dtPhotos.Rows.Count > 0)
            {
                shiUrl = string.Format("ShowInfo{1}{2}.html", dtPhotos.Rows[0]["listtopid"], dtPhotos.Rows[0]["listid"], showId);
                StringBuilder str = new StringBuilder();
                for (int i = 0; i < dtPhotos.Rows.Count; i++)
                {
                    str.AppendFormat("<li><img src='{0}' /></li>", imgRoot + dtPhotos.Rows[i]["imgpath"]);
                    // Every sixth photo closes the current slide and opens a new one, unless it is
                    // the last photo. For example, 14 photos give slides of 6, 6 and 2.
                    if ((i + 1) % 6 == 0 && i != dtPhotos.Rows.Count - 1)
                    {
                        str.Append("</ul></div> </div><div class='slide'><div class='htnrr'><ul>");
                    }
                }
                flashBackTxt = str.ToString();
            }
            #endregion

            #region 计划（主题展区--友情链接）

            // Up to 10 links from the list named by the Theme setting, five per table row, using
            // the same break rule as the product grid.
            string themeListName = System.Configuration.ConfigurationSettings.AppSettings["Theme"];
            DataTable dtThemeList = bllList.GetListByListName(themeListName);
            if (dtThemeList.Rows.Count > 0)
            {
                string themeListId = dtThemeList.Rows[0]["listid"].ToString();
                StringBuilder str = new StringBuilder();
                LinkBLL bll = new LinkBLL();
                DataTable dt = bll.GetTopLinkByListId(10, themeListId);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string alone = "";
                    if (dt.Rows[i]["imgalone"].ToString() == "是")
                    {
                        alone = " target='_blank' ";
                    }

                    // The link target is the stored imgcontent. The showId value is appended as
                    // argument {4} only when imgcontent contains '?'. The title is shortened with
                    // limit 16 before encoding.
                    str.AppendFormat("<div class='picc'><div class='picc1'><div><p><a style='height:63px' href='{0}{4}' {3} target='_blank'><img onload=javascript:DrawImage(this,100,70) src='{1}'  /></a></div></p></div>" +
                    "<div class='picc2' style='width:118px'><a href='{0}{4}' {3} target='_blank' >{2}</a></div></div>",
                    dt.Rows[i]["imgcontent"], imgRoot + dt.Rows[i]["imgpath"].ToString(), HttpUtility.HtmlEncode(Common.Common.GetLength(dt.Rows[i]["imgtitle"].ToString(), 16)), alone, dt.Rows[i]["imgcontent"].ToString().Contains("?") ? showId : "");

                    if ((i + 1) % 5 == 0 && i != dt.Rows.Count - 1)
                    {
                        str.Append("</td></tr><tr><td>");
                    }
                }
                themeTxt = str.ToString();

            }
            #endregion

            #region 新浪微博
            //微博二维码
            DataTable dtcodeList = bllList.GetListByListName("微博微信二维码");
            if (dtcodeList.Rows.Count > 0)
            {
                // Fetches the QR-code list's links with a type argument of "2". The loop below
                // writes only index 0, so code holds one cell at most.
                DataTable dtcodelink = bllLink.GetLinkByListid(dtcodeList.Rows[0]["listid"].ToString(), "2");
                if (dtcodelink.Rows.Count > 0)
                {
                    StringBuilder str = new StringBuilder();
                    for (int i = 0; i < dtcodelink.Rows.Count; i++)
                    {
                        if (i == 0)//目前只显示一个二维码
                        {
                            str.AppendFormat("<td style=\"width:100%;text-align:center;\">&nbsp<img width='200px' height='100px' src='{0}' /></td>", imgRoot + dtcodelink.Rows[i]["imgpath"]);
                        }
                    }
                    code = str.ToString();
                }
            }
            InfoBLL bllinfo = new InfoBLL();
            DataTable dtWeibolist = bllList.GetListByListName("新浪微博");
            StringBuilder strWeibo = new StringBuilder();
            if (dtWeibolist.Rows.Count > 0)
            {
                // The weibo list row points to an info record through its infoid column. That
                // record's infocontent is stored as-is in weiboTxt.
                string weiboInfoId = dtWeibolist.Rows[0]["infoid"].ToString();
                DataTable dtinfoWeibo = bllinfo.GetInfoByInfoId(weiboInfoId);
                if (dtinfoWeibo.Rows.Count > 0)
                {
                    weiboTxt = dtinfoWeibo.Rows[0]["infocontent"].ToString();
                }
            }
            #endregion

            #region "个性化服务"（集团买家）

            // Group buyers are rendered only when both the PersonServe list and the
            // GetGBExhIndex("27") rows exist. The list id forms the middle of each ShowGroupBuyer
            // link.
            DataTable dtpersonServe = bllList.GetListByListName(System.Configuration.ConfigurationSettings.AppSettings["PersonServe"]);
            DataTable dt2 = bllGBExh.GetGBExhIndex("27");
            if (dt2.Rows.Count > 0 && dtpersonServe.Rows.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    str.AppendFormat(" <li><a href='ShowGroupBuyer{0}_{2}{3}.html' target='_blank'>{1}</a></li>",
                        dt2.Rows[i]["Gbid"].ToString(), HttpUtility.HtmlEncode(Common.Common.GetLength(dt2.Rows[i]["GbComName"].ToString(), 20)), dtpersonServe.Rows[0]["listid"], showId);
                    // Starts a new ul after every ninth buyer, except the last. For example, 20
                    // buyers give lists of 9, 9 and 2.
                    if ((i + 1) % 9 == 0 && i != dt2.Rows.Count - 1)
                    {
                        str.Append(" </ul><ul>");
                    }
                }
                groupBuyer = str.ToString();
            }
            #endregion

            #region 书签

            // Builds the tab strip and its panels together, so each header i+1 pairs with panel
            // con_taba_{i+1}. This must stay after the regions above, because ShowBookTxt reads
            // the fragments they produced.
            BLL.BookMarksBLL bookBLL = new BookMarksBLL();
            DataTable dtBook = bookBLL.GetBookMark();
            StringBuilder strBook = new StringBuilder();
            StringBuilder strBookTxt = new StringBuilder();
            for (int i = 0; i < dtBook.Rows.Count; i++)
            {
                string hover = "";
                string css = "display: none;";
                // Only the first tab starts highlighted with the hover class and its panel
                // visible. Every other panel gets display: none.
                if (i == 0)
                {
                    hover = "class='hover'";
                    css = "";
                }
                // setTab receives the id prefix, this tab's 1-based index and the total tab count.
                // With three bookmarks, the second header calls setTab('taba',2,3).
                strBook.AppendFormat("        <li id='taba{1}' {3} onmouseover=\"setTab('taba',{1},{2})\">{0}</li>",
                    HttpUtility.HtmlEncode(dtBook.Rows[i]["bmname"].ToString()), i + 1, dtBook.Rows.Count, hover);
                strBookTxt.Append(ShowBookTxt(dtBook.Rows[i]["bmname"].ToString(), i + 1, css));
            }

            bookMark = strBook.ToString();
            bookTxt = strBookTxt.ToString();
            #endregion

        }

        /// <summary>
        /// Wraps one previously built fragment in the panel for tab number, chosen by the exact
        /// bookmark name. The css string is inserted into the panel's style. A name with no
        /// matching case returns an empty string, so that tab gets a header but no panel.
        /// </summary>
        private string ShowBookTxt(string bmName, int number, string css)
        {
            string temp = "";
            switch (bmName)
            {
                case "主题展区":
                    // Braces in the verbatim format are placeholders: {0} is the tab number, {1}
                    // the fragment, {2} the visibility style. A null fragment formats as empty,
                    // leaving an empty table cell.
                    temp = string.Format(@"    <div id='con_taba_{0}' style='{2}'>
                    <table>
                        <tr>
                            <td>
                                {1}
                            </td>
                        </tr>
                    </table>
                </div>", number, themeTxt, css);
                    break;
                case "明星展商":
                    // The css value comes first in the style attribute. For a hidden tab the
                    // result starts "display: none; text-align: left;…", because css ends with its
                    // own semicolon.
                    temp = string.Format(@"       <div class='1mx1' style='{2} text-align: left; list-style: none; height: 260px;'
                    id='con_taba_{0}'>
                    <table width='100%' border='0' cellspacing='0' cellpadding='0'>
                        <tr>
                            <td>{1}
                            </td>
                        </tr>
                    </table>
                </div>", number, starBussTxt, css);
                    break;
                case "展品推荐":
                    // Here css is appended after padding-bottom, which already ends with a
                    // semicolon, so the declarations stay separated.
                    temp = string.Format(@"    <div class='1mx2' id='con_taba_{0}' style='text-align: left; list-style: none; min-height: 180px;
                    padding-bottom: 20px;{2}'>
                    <table>
                        <tr>
                            <td>{1}
                            </td>
                        </tr>
                    </table>
                </div> ", number, starExhiTxt, css);

                    break;
                case "论坛活动":
                    // The forum panel holds the first column div. The second column opened inside
                    // forumTxt after the tenth item sits inside this wrapper.
                    temp = string.Format(@" <div id='con_taba_{0}' style='{2}'>
                    <div class='left3_c3' style='line-height:26px'>{1}
                    </div>
                </div> ", number, forumTxt, css);
                    break;
                case "专家风采":
                    temp = string.Format(@"         <div id='con_taba_{0}' style='{2}'>
                    <div class='zjfc'>
                        <table>
                            <tr>
                                <td>{1}
                                </td>
                            </tr>
                        </table>
                    </div>
                </div>", number, expertTxt, css);
                    break;
                case "集团买家":
                    // The group-buyer fragment supplies list items and may contain "</ul><ul>"
                    // breaks. This wrapper supplies the outer ul tags that pair with them.
                    temp = string.Format(@"  <div id='con_taba_{0}' style='{2}'>
                    <div class='htnr' style='padding-left: 20px'>
                        <ul>{1}
                        </ul>
                    </div>
                </div>", number, groupBuyer, css);
                    break;
            }
            return temp;
        }
    }
}
