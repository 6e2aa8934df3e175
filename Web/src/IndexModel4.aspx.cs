/*
 * Builds the HTML fragments of an exhibition portal's home page and stores them in protected
 * string fields for the page markup to print. Page_Load calls ShowTxt, which runs a fixed sequence
 * of independent blocks: carousel and side images, a supplier list, news, forums, star exhibitors
 * and products, reports, flash-back photos, themes, and two raw info snippets. Each block asks a
 * BLL object for a DataTable, and most then check that it has rows before filling their fields, so
 * a missing source leaves its field null. A show id from SeForCommon is added to almost every
 * generated link.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BLL;
using Common;

namespace Web
{
    /// <summary>
    /// Page whose markup reads the protected fields below; all of them are filled by one ShowTxt
    /// pass per request.
    /// </summary>
    public class IndexModel4 : System.Web.UI.Page
    {
        /// <summary>
        /// One business-layer instance per data area, created with the page; some of them, such as
        /// bllForum and bllStActor's siblings, are only partly used by ShowTxt.
        /// </summary>
        ListBLL bllList = new ListBLL();
        ActorBLL bllActor = new ActorBLL();
        NewsBLL bllNews = new NewsBLL();
        ForumBLL bllForum = new ForumBLL();
        StarActorBLL bllStActor = new StarActorBLL();
        StarProductBLL bllStProduct = new StarProductBLL();
        ProductBLL bllProduct = new ProductBLL();

        LinkBLL bllLink = new LinkBLL();
        OtherBLL bllOther = new OtherBLL();
        InfoBLL bllinfo = new InfoBLL();
        Forum_ExhBLL bllFE = new Forum_ExhBLL();

        /// <summary>
        /// Prefix for image paths stored in the Other, News and Link tables; it is joined to the
        /// stored relative path by plain string concatenation, so it must end in whatever separator
        /// those paths expect.
        /// </summary>
        string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
        /// <summary>
        /// Prefix used only for exhibitor logos and product pictures (FilSPath), kept apart from
        /// imgRoot because those files are served from a different configured root.
        /// </summary>
        protected string imgUpUrl = System.Configuration.ConfigurationManager.AppSettings["vActorServiceRoot"];

        /// <summary>
        /// Output slots for the text blocks; each holds finished HTML or a URL, or stays null when
        /// its source table or list is empty.
        /// </summary>
        protected string selectBussBtnUrl, bussTxt, eVUrl, exViewTxt, forumTxt, starBussTxt, starExhiTxt, newsUrl, firstNewsTxt, secNewsTxt, exReportsTxt, flashBackTxt, themeTxt;
        protected string imgLeftFir, imgLeftSec, imgRightFir, imgRightSec, imgFir, imgSec, imgThi;
        protected string imgLeftFirUrl, imgLeftSecUrl, imgRightFirUrl, imgRightSecUrl, imgFirUrl, imgSecUrl, imgThiUrl;
        protected string imgLeftFirAlone, imgLeftSecAlone, imgRightFirAlone, imgRightSecAlone, imgFirAlone, imgSecAlone, imgThiAlone;

        /// <summary>
        /// Fir, Sec and Thi hold one empty li each, set only when the matching carousel slide
        /// exists, so their count follows timgFir, timgSec and timgThi.
        /// </summary>
        protected string Fir, Sec, Thi;
        protected string timgFir, timgSec, timgThi;

        /// <summary>
        /// weiboTxt and liuliangTxt carry info content as stored, without HTML encoding; Bussers is
        /// not assigned by ShowTxt.
        /// </summary>
        protected string weiboTxt, Bussers, liuliangTxt;

        /// <summary>
        /// Rebuilds every fragment on each request, postbacks included, since ShowTxt is called
        /// with no IsPostBack check.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ShowTxt();
        }

        /// <summary>
        /// Fills every output field in one pass; the blocks do not depend on each other except that
        /// flBsId from the SelectBuss block feeds the supplier links and showId feeds almost all of
        /// them.
        /// </summary>
        private void ShowTxt()
        {
            // showId is read once and appended raw to URLs, so every link built below carries the
            // same show context.
            SeForCommon se = new SeForCommon();
            String showId = se.ShowUrlExhid();

            // Image slots are keyed by sort value: 2 and 3 fill the left pair, 4 and 5 the right
            // pair, 6 to 8 the three carousel slides; only the first row of each result is used.
            DataTable dtOtherLeftFir = bllOther.GetOtherBySort("2");
            if (dtOtherLeftFir.Rows.Count > 0)
            {
                // The show id is added only when the stored URL already has a '?', e.g.
                // "page.aspx?a=1" becomes "page.aspx?a=1" + showId, while a URL without a query
                // string is left unchanged.
                imgLeftFirUrl = dtOtherLeftFir.Rows[0]["otherurl"].ToString();
                if (imgLeftFirUrl.Contains('?'))
                {
                    imgLeftFirUrl = imgLeftFirUrl + showId;
                }
                imgLeftFir = imgRoot + dtOtherLeftFir.Rows[0]["otherimgpath"].ToString();

                // The otheralone column chooses the link target: the compared value opens a new
                // window (_blank), anything else, including empty, keeps the parent frame
                // (_parent).
                String otherAlone = dtOtherLeftFir.Rows[0]["otheralone"].ToString();
                if (otherAlone == "是")
                {
                    imgLeftFirAlone = "target='_blank'";
                }
                else
                {
                    imgLeftFirAlone = "target='_parent'";
                }
            }

            // Same steps as the sort-2 block, writing the second left image fields.
            DataTable dtOtherLeftSec = bllOther.GetOtherBySort("3");
            if (dtOtherLeftSec.Rows.Count > 0)
            {
                imgLeftSecUrl = dtOtherLeftSec.Rows[0]["otherurl"].ToString();
                if (imgLeftSecUrl.Contains('?'))
                {
                    imgLeftSecUrl = imgLeftSecUrl + showId;
                }
                imgLeftSec = imgRoot + dtOtherLeftSec.Rows[0]["otherimgpath"].ToString();

                String otherAlone = dtOtherLeftSec.Rows[0]["otheralone"].ToString();
                if (otherAlone == "是")
                {
                    imgLeftSecAlone = "target='_blank'";
                }
                else
                {
                    imgLeftSecAlone = " target='_parent' ";
                }
            }


            // Sorts 4 and 5 repeat the same pattern for the two right-hand images.
            DataTable dtOtherRightFir = bllOther.GetOtherBySort("4");
            if (dtOtherRightFir.Rows.Count > 0)
            {
                imgRightFirUrl = dtOtherRightFir.Rows[0]["otherurl"].ToString();
                if (imgRightFirUrl.Contains('?'))
                {
                    imgRightFirUrl = imgRightFirUrl + showId;
                }
                imgRightFir = imgRoot + dtOtherRightFir.Rows[0]["otherimgpath"].ToString();

                String otherAlone = dtOtherRightFir.Rows[0]["otheralone"].ToString();
                if (otherAlone == "是")
                {
                    imgRightFirAlone = "target='_blank'";
                }
                else
                {
                    imgRightFirAlone = " target='_parent' ";
                }
            }

            DataTable dtOtherRightSec = bllOther.GetOtherBySort("5");
            if (dtOtherRightSec.Rows.Count > 0)
            {
                imgRightSecUrl = dtOtherRightSec.Rows[0]["otherurl"].ToString();
                if (imgRightSecUrl.Contains('?'))
                {
                    imgRightSecUrl = imgRightSecUrl + showId;
                }
                imgRightSec = imgRoot + dtOtherRightSec.Rows[0]["otherimgpath"].ToString();

                String otherAlone = dtOtherRightSec.Rows[0]["otheralone"].ToString();
                if (otherAlone == "是")
                {
                    imgRightSecAlone = "target='_blank'";
                }
                else
                {
                    imgRightSecAlone = " target='_parent' ";
                }
            }

            // Carousel slides: besides the URL, image and target fields, each of sorts 6 to 8 also
            // produces a ready li element.
            DataTable dtOtherFir = bllOther.GetOtherBySort("6");
            if (dtOtherFir.Rows.Count > 0)
            {
                imgFirUrl = dtOtherFir.Rows[0]["otherurl"].ToString();
                if (imgFirUrl.Contains('?'))
                {
                    imgFirUrl = imgFirUrl + showId;
                }
                imgFir = imgRoot + dtOtherFir.Rows[0]["otherimgpath"].ToString();

                String otherAlone = dtOtherFir.Rows[0]["otheralone"].ToString();
                if (otherAlone == "是")
                {
                    imgFirAlone = "target='_blank'";
                }
                else
                {
                    imgFirAlone = " target='_parent' ";
                }
                // Only the first slide gets class 'in'; the fixed 665x240 style is applied
                // whatever size the stored image has.
                timgFir = string.Format("<li class='in'><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgFirUrl, imgFir, imgFirAlone);


            }
            // Second slide; its li has no class, so if sort 6 is empty no slide carries class
            // 'in'.
            DataTable dtOtherSec = bllOther.GetOtherBySort("7");
            if (dtOtherSec.Rows.Count > 0)
            {
                imgSecUrl = dtOtherSec.Rows[0]["otherurl"].ToString();
                if (imgSecUrl.Contains('?'))
                {
                    imgSecUrl = imgSecUrl + showId;
                }
                imgSec = imgRoot + dtOtherSec.Rows[0]["otherimgpath"].ToString();

                String otherAlone = dtOtherSec.Rows[0]["otheralone"].ToString();
                if (otherAlone == "是")
                {
                    imgSecAlone = "target='_blank'";
                }
                else
                {
                    imgSecAlone = "target='_parent'";
                }
                timgSec = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgSecUrl, imgSec, imgSecAlone);
            }
            // Third slide, built the same way as the second.
            DataTable dtOtherThi = bllOther.GetOtherBySort("8");
            if (dtOtherThi.Rows.Count > 0)
            {
                imgThiUrl = dtOtherThi.Rows[0]["otherurl"].ToString();
                if (imgThiUrl.Contains('?'))
                {
                    imgThiUrl = imgThiUrl + showId;
                }
                imgThi = imgRoot + dtOtherThi.Rows[0]["otherimgpath"].ToString();

                String otherAlone = dtOtherThi.Rows[0]["otheralone"].ToString();
                if (otherAlone == "是")
                {
                    imgThiAlone = "target='_blank'";
                }
                else
                {
                    imgThiAlone = "target='_parent'";
                }
                timgThi = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgThiUrl, imgThi, imgThiAlone);
            }

            // These empty li elements repeat the slide count: with rows for sorts 6 and 7 but not
            // 8, Fir and Sec are set and Thi stays null.
            if (dtOtherFir.Rows.Count > 0)
            {
                StringBuilder sbFir = new StringBuilder();
                Fir = sbFir.AppendFormat("<li class='in'></li>").ToString();
            }
            if (dtOtherSec.Rows.Count > 0)
            {
                StringBuilder sbSec = new StringBuilder();
                Sec = sbSec.AppendFormat("<li></li>").ToString();
            }
            if (dtOtherThi.Rows.Count > 0)
            {
                StringBuilder sbThi = new StringBuilder();
                Thi = sbThi.AppendFormat("<li></li>").ToString();
            }

            // The SelectBuss list name comes from configuration; its first row supplies both the
            // button link and flBsId for the supplier links below.
            String buss = ConfigurationSettings.AppSettings["SelectBuss"];
            DataTable dtSelectBuss = bllList.GetListByListName(buss);
            // flBsId stays empty when the list is missing, so supplier links then read
            // "ShowBuss{id}_" followed directly by showId.
            String flBsId = "";
            if (dtSelectBuss.Rows.Count > 0)
            {
                String bId = dtSelectBuss.Rows[0]["listid"].ToString();
                flBsId = dtSelectBuss.Rows[0]["listtopid"].ToString();
                // The format only uses placeholders 1 and 2, giving "SelectBussMgr" + listid +
                // showId + ".html"; flBsId is passed but does not appear in the result.
                selectBussBtnUrl = string.Format("SelectBussMgr{1}{2}.html", flBsId, bId, showId);
            }

            // Requests page 1 with 50 rows of actors for the filter value "2"; every returned row
            // becomes one list item.
            DataTable dtBussTxt = bllActor.GetSelectedActor(1, 50, "", "", "", "2", "");
            if (dtBussTxt.Rows.Count > 0)
            {
                StringBuilder sbBuss = new StringBuilder();
                for (int i = 0; i < dtBussTxt.Rows.Count; i++)
                {
                    // Example: AtrId 42, flBsId "7" and showId S give "ShowBuss42_7S.html"; the
                    // name is passed with 18 to Common.Common.GetLength and then HTML-encoded.
                    sbBuss.AppendFormat("<li> <a href='ShowBuss{0}_{1}{3}.html' target='_blank'>{2}</a></li>", dtBussTxt.Rows[i]["AtrId"], flBsId, HttpUtility.HtmlEncode(Common.Common.GetLength(dtBussTxt.Rows[i]["atrname"].ToString(), 18)), showId);
                }
                bussTxt = sbBuss.ToString();
            }
            //展会视线
            String exView = ConfigurationSettings.AppSettings["ExView"];
            // The exhibition-view section needs its list row first, because the row's listid
            // selects both the "more" link and the news source.
            DataTable dtEV = bllList.GetListByListName(exView);
            if (dtEV.Rows.Count > 0)
            {
                // listtopid is passed as placeholder 0 but unused, so the link is "ShowInfo" +
                // listid + showId + ".html".
                eVUrl = string.Format("ShowInfo{1}{2}.html", dtEV.Rows[0]["listtopid"], dtEV.Rows[0]["listid"], showId);
                // Takes the top news for the list with the count argument "5"; titles go through
                // GetLength with 17 and are HTML-encoded, while links stay in the parent frame.
                DataTable dtExView = bllNews.GetTopNews("5", dtEV.Rows[0]["listid"].ToString());
                if (dtExView.Rows.Count > 0)
                {
                    StringBuilder sbExView = new StringBuilder();
                    for (int i = 0; i < dtExView.Rows.Count; i++)
                    {
                        sbExView.AppendFormat("<li><a href='news{0}{2}.html' target='_parent' > {1}</a></li>", dtExView.Rows[i]["newsid"].ToString(), HttpUtility.HtmlEncode(Common.Common.GetLength(dtExView.Rows[i]["newstitle"].ToString(), 17)), showId);
                    }
                    exViewTxt = sbExView.ToString();
                }
            }

            //主题论坛
            DataTable dtForum = bllFE.GetIndexFE("16", "论坛");
            // Forum entries come from Forum_Exh with arguments "16" and the forum type string; the
            // result is split into two columns.
            if (dtForum.Rows.Count > 0)
            {
                StringBuilder sbForum = new StringBuilder();
                for (int i = 0; i < dtForum.Rows.Count; i++)
                {
                    // forurl is written into href as stored, so external forum addresses work,
                    // while only the title is encoded.
                    sbForum.AppendFormat("  <img src='images/dian.jpg'/><a href='{0}' target='_blank'>{1}</a><br />",dtForum.Rows[i]["forurl"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtForum.Rows[i]["forumtitle"].ToString(), 20)));

                    // After the 8th entry the current column div is closed and a new left3_c4
                    // column opened, but only if more rows follow, so 8 rows give one column and
                    // 16 give two of 8; rows past 16 all stay in the second column since the test
                    // is equality, not a modulo.
                    if ((i + 1) == 8&&i!=(dtForum.Rows.Count-1))
                    {
                        sbForum.Append(" </div> <div class='left3_c4'>");
                    }
                }
                forumTxt = sbForum.ToString();
            }

            //明星展商
            String exBuss = ConfigurationSettings.AppSettings["ExhiBuss"];

            // Star exhibitors and star products both depend on this list, since its listid
            // (ExBSId) is part of every link they build; without the list neither section is
            // produced.
            DataTable dtEB = bllList.GetListByListName(exBuss);

            if (dtEB.Rows.Count > 0)
            {
                String ExBSId = dtEB.Rows[0]["listid"].ToString();
                // Star actor type "12" selects exhibitors, as the trailing comment says; each
                // row's comid is used to look up the logo and atrid to build the link.
                DataTable dtStBuss = bllStActor.GetStarActorByTypId("12","");//12 展商id
                StringBuilder sbStBuss = new StringBuilder();
                for (int i = 0; i < dtStBuss.Rows.Count; i++)
                {
                    string fileBussPath = "";
                    string bussId = dtStBuss.Rows[i]["comid"].ToString();
                    // One extra query per exhibitor to fetch the logo path; when no row or an
                    // empty FilSPath comes back, src stays an empty string.
                    DataTable dtBussimgPath = bllActor.GetActorPathByAtrLogo(bussId);
                    if (dtBussimgPath.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(dtBussimgPath.Rows[0]["FilSPath"].ToString()))
                        {
                            fileBussPath = imgUpUrl + dtBussimgPath.Rows[0]["FilSPath"].ToString();
                        }
                    }

                    // Each exhibitor becomes a fixed-size picture box whose img calls the
                    // client-side DrawImage with 65x45 on load; the name is passed with 5 to
                    // GetLength.
                    sbStBuss.AppendFormat("<div class='pic'><div class='pic1'><div><p><a href='ShowBuss{0}_{1}{4}.html' target='_blank'><img onload=javascript:DrawImage(this,65,45) src='{2}' width='70' height='45' /></a></div></p></div><div class='pic2' style='width:83px;' >{3}</div></div>", dtStBuss.Rows[i]["atrid"], ExBSId, fileBussPath, HttpUtility.HtmlEncode(Common.Common.GetLength(dtStBuss.Rows[i]["atrname"].ToString(), 5)), showId);
                    // Every 6 items the table row is closed and a new one opened, unless the item
                    // is the last, so 12 exhibitors give two rows of 6 with no empty row at the
                    // end.
                    if ((i + 1) % 6 == 0 && i != (dtStBuss.Rows.Count - 1))
                    {
                        sbStBuss.Append("</td></tr><tr><td>");
                    }
                }
                starBussTxt = sbStBuss.ToString();

                //明星商品
                DataTable dtStProduct = bllStProduct.GetStarProductByTypId("5","");//5 商品id
                // Star product type "5" selects products; each product needs its own image query,
                // like the exhibitors above.
                StringBuilder sbStPdt = new StringBuilder();
                for (int i = 0; i < dtStProduct.Rows.Count; i++)
                {
                    string filePdtPath = "";
                    string pdtId = dtStProduct.Rows[i]["id"].ToString();
                    // The lookup is keyed by the product's id, and only the first row's FilSPath
                    // is used, prefixed with imgUpUrl.
                    DataTable dtPdtimgPath = bllProduct.GetProductImgPath(pdtId);
                    if (dtPdtimgPath.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(dtPdtimgPath.Rows[0]["FilSPath"].ToString()))
                        {
                            filePdtPath =imgUpUrl+ dtPdtimgPath.Rows[0]["FilSPath"].ToString();
                        }
                    }
                    // Product links go to the owning exhibitor's ShowBuss page (atrid plus
                    // ExBSId), not to a product page; the name is passed with 7 to GetLength.
                    sbStPdt.AppendFormat("<div class='picc'><div class='picc1'><div><p><a style='height:63px' href='ShowBuss{0}_{1}{4}.html' target='_blank'><img onload=javascript:DrawImage(this,93,60) src='{2}' width='105' height='80' /></a></div></p></div><div class='picc2' style='width:118px'  >{3}</div></div>", dtStProduct.Rows[i]["atrid"], ExBSId, filePdtPath, HttpUtility.HtmlEncode(Common.Common.GetLength(dtStProduct.Rows[i]["PdtName"].ToString(), 7)), showId);
                    // Rows break every 5 products here, against 6 for exhibitors, with the same
                    // last-item check.
                    if ((i + 1) % 5 == 0&&i!=(dtStProduct.Rows.Count-1))
                    {
                        sbStPdt.Append("</td></tr><tr><td>");
                    }
                }
                starExhiTxt = sbStPdt.ToString();
            }

            //新闻
            String newsListName=ConfigurationSettings.AppSettings["NewsListName"];

            // The news list named in configuration drives two columns: firstNewsTxt (first
            // headline plus focus news) and secNewsTxt (next headline plus non-focus news).
            DataTable dtNsList = bllList.GetListByListName(newsListName);
            if (dtNsList.Rows.Count > 0)
            {
                String newsListId = dtNsList.Rows[0]["listid"].ToString();
                // Like eVUrl, only listid and showId appear in the link; listtopid is passed but
                // unused.
                newsUrl = string.Format("ShowInfo{1}{2}.html", dtNsList.Rows[0]["listtopid"], newsListId, showId);
                //第一个新闻如果指向某个网站，处理为指向这个网站
                DataTable dtFirstNews = bllNews.GetFirstNews(newsListId);
                StringBuilder sbFirstNews = new StringBuilder();
                // A headline with a non-empty newurl links straight to that address for both title
                // and [details]; otherwise the title goes to News.aspx?newsid= and [details] to
                // the static news page.
                if (dtFirstNews != null && dtFirstNews.Rows.Count > 0)
                {
                    // newurl is inserted into href unencoded, while title and synopsis are encoded
                    // after GetLength with 22 and 70.
                    if (!string.IsNullOrEmpty(dtFirstNews.Rows[0]["newurl"].ToString()))
                    {
                        sbFirstNews.AppendFormat("  <div class='left1_d1'><strong><a target='_parent' href='{0}'>{1}</a></strong></div>", dtFirstNews.Rows[0]["newurl"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtFirstNews.Rows[0]["newstitle"].ToString(), 22)));
                        // The thumbnail path is prefixed with imgRoot; the object is concatenated
                        // directly, so a DBNull thumbnail gives just imgRoot.
                        sbFirstNews.AppendFormat("  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>\r\n                          {1}<font color='#CCCCCC'><a target='_parent' href='{2}'>[详情]</a></font></p></div></div>", imgRoot + dtFirstNews.Rows[0]["newthumbnail"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtFirstNews.Rows[0]["newsynopsis"].ToString(), 70)), dtFirstNews.Rows[0]["newurl"]);
                    }
                    else
                    {
                        // showId directly follows the id in "News.aspx?newsid={0}{2}", so it
                        // extends the existing query string.
                        sbFirstNews.AppendFormat("  <div class='left1_d1'><strong><a target='_parent' href='News.aspx?newsid={0}{2}'>{1}</a></strong></div>", dtFirstNews.Rows[0]["newsid"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtFirstNews.Rows[0]["newstitle"].ToString(), 22)), showId);
                        sbFirstNews.AppendFormat("  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>\r\n                          {1}<font color='#CCCCCC'><a target='_parent' href='news{2}{3}.html'>[详情]</a></font></p></div></div>", imgRoot + dtFirstNews.Rows[0]["newthumbnail"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtFirstNews.Rows[0]["newsynopsis"].ToString(), 70)), dtFirstNews.Rows[0]["newsid"],showId);
                    }
                }
                // Focus news for the same list, requested with 5; the ul is appended even when
                // none come back, so the fragment always ends with an empty or filled list.
                DataTable dtFocusNews = bllNews.GetFocusNews(newsListId, 5);
                sbFirstNews.Append("   <div class='left1_d3'><ul>");
                if (dtFocusNews != null && dtFocusNews.Rows.Count > 0)
                {
                    for (int i = 0; i < dtFocusNews.Rows.Count; i++)
                    {
                        // Each focus item follows the same external-or-internal rule as the
                        // headline, with titles passed to GetLength with 26.
                        if (!string.IsNullOrEmpty(dtFocusNews.Rows[i]["newurl"].ToString()))
                        {
                            sbFirstNews.AppendFormat("   <li><a target='_parent' href='{0}'>{1}</a> </li>", dtFocusNews.Rows[i]["newurl"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtFocusNews.Rows[i]["newstitle"].ToString(), 26)));
                        }
                        else
                        {
                            sbFirstNews.AppendFormat(" <li><a target='_parent' href='news{0}{2}.html'>{1}</a> </li>", dtFocusNews.Rows[i]["newsid"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtFocusNews.Rows[i]["newstitle"].ToString(), 26)), showId);
                        }
                    }
                }
                sbFirstNews.Append("</ul></div>");
                firstNewsTxt = sbFirstNews.ToString();

                // Second column: GetNoFirstNews with 1 supplies its headline and GetNoFocusNews
                // with 5, 5 its list, then the same HTML is built as for the first column.
                DataTable dtSecNews = bllNews.GetNoFirstNews(newsListId, 1);
                StringBuilder sbSecNews = new StringBuilder();
                if (dtSecNews != null && dtSecNews.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(dtSecNews.Rows[0]["newurl"].ToString()))
                    {
                        sbSecNews.AppendFormat("  <div class='left1_d1'><strong><a target='_parent' href='{0}'>{1}</a></strong></div>", dtSecNews.Rows[0]["newurl"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtSecNews.Rows[0]["newstitle"].ToString(), 22)));
                        sbSecNews.AppendFormat("  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>\r\n                          {1}<font color='#CCCCCC'><a target='_parent' href='{2}'>[详情]</a></font></p></div></div>", imgRoot+dtSecNews.Rows[0]["newthumbnail"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtSecNews.Rows[0]["newsynopsis"].ToString(), 70)), dtSecNews.Rows[0]["newurl"]);
                    }
                    else
                    {
                        sbSecNews.AppendFormat("  <div class='left1_d1'><strong><a target='_parent' href='News.aspx?newsid={0}{2}'>{1}</a></strong></div>", dtSecNews.Rows[0]["newsid"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtSecNews.Rows[0]["newstitle"].ToString(), 22)), showId);
                        sbSecNews.AppendFormat("  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>\r\n                          {1}<font color='#CCCCCC'><a target='_parent' href='news{2}{3}.html'>[详情]</a></font></p></div></div>", imgRoot + dtSecNews.Rows[0]["newthumbnail"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtSecNews.Rows[0]["newsynopsis"].ToString(), 70)), dtSecNews.Rows[0]["newsid"], showId);
                    }
                }

                DataTable dtNoFocusNews = bllNews.GetNoFocusNews(newsListId, 5, 5);
                sbSecNews.Append("   <div class='left1_d3'><ul>");
                if (dtNoFocusNews != null && dtNoFocusNews.Rows.Count > 0)
                {
                    for (int i = 0; i < dtNoFocusNews.Rows.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(dtNoFocusNews.Rows[i]["newurl"].ToString()))
                        {
                            sbSecNews.AppendFormat("   <li><a target='_parent' href='{0}'>{1}</a> </li>", dtNoFocusNews.Rows[i]["newurl"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtNoFocusNews.Rows[i]["newstitle"].ToString(), 26)));
                        }
                        else
                        {
                            sbSecNews.AppendFormat(" <li><a target='_parent' href='news{0}{2}.html'>{1}</a> </li>", dtNoFocusNews.Rows[i]["newsid"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtNoFocusNews.Rows[i]["newstitle"].ToString(), 26)), showId);
                        }
                    }
                }
                sbSecNews.Append("</ul></div>");
                secNewsTxt = sbSecNews.ToString();
            }

            //展会报道
           DataTable dtExstList=bllList.GetListByListName("展会分析");
           // Reports come from the list named for expert reports; the analysis list read just
           // above is not used further.
           DataTable dtPeList = bllList.GetListByListName("专家报道");
           if (dtPeList.Rows.Count > 0)
           {
               String peListId=dtPeList.Rows[0]["listid"].ToString();
               // Top news with count "6", opened in a new window, with titles passed to GetLength
               // with 17.
               DataTable dtPeL = bllNews.GetTopNews("6",peListId);
               StringBuilder sbPe = new StringBuilder();
               for (int i = 0; i < dtPeL.Rows.Count; i++)
               {
                   sbPe.AppendFormat(" <li><a href='news{0}{2}.html' target='_blank'>{1}</a></li>", dtPeL.Rows[i]["newsid"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtPeL.Rows[i]["newstitle"].ToString(), 17)), showId);
               }
               exReportsTxt = sbPe.ToString();
           }

            //现场闪回
                DataTable listFlash=bllList.GetListByListName("现场闪回");
                // Flash-back photos come from the Link table rows of the named list; each row
                // gives only an image, with no link.
                if(listFlash.Rows.Count>0)
                {
                    String flListId=listFlash.Rows[0]["listid"].ToString();
                    DataTable dtFlash = bllLink.GetLinkByListid(flListId);
                    StringBuilder sbFlash = new StringBuilder();
                    for (int i = 0; i < dtFlash.Rows.Count; i++)
                    {
                        sbFlash.AppendFormat("<li><img src='{0}' /></li>", imgRoot + dtFlash.Rows[i]["imgpath"]);
                        // After every 6 images the current slide's ul and divs are closed and a
                        // new slide opened, unless the image is the last, so 13 images give three
                        // slides of 6, 6 and 1.
                        if ((i + 1) % 6 == 0 && i != (dtFlash.Rows.Count - 1))
                        {
                            sbFlash.Append("</ul></div> </div><div class='slide'><div class='htnrr'><ul>");
                        }
                    }
                    flashBackTxt = sbFlash.ToString();
                }


               // Theme entries are the child lists of the configured theme list, requested with
               // 16, and are shown with the same two-column layout as the forums.
               String theme = ConfigurationSettings.AppSettings["Theme"];
                DataTable dtTHList = bllList.GetListByListName(theme);
                if (dtTHList.Rows.Count > 0)
                {
                    String thListId = dtTHList.Rows[0]["listid"].ToString();
                    DataTable dtTH = bllList.ShowList(thListId, 16);
                    StringBuilder sbTH = new StringBuilder();
                    for (int i = 0; i < dtTH.Rows.Count; i++)
                    {
                        // Link is "infozp" + child listid + showId; thListId is passed as
                        // placeholder 0 but not used, and the list name is encoded without a
                        // length limit.
                        sbTH.AppendFormat("  <img src='images/dian.jpg'/><a href='infozp{1}{3}.html' target='_blank'>{2}</a><br />", thListId,dtTH.Rows[i]["listid"], HttpUtility.HtmlEncode(dtTH.Rows[i]["listname"].ToString()), showId);
                        // Unlike the forum block this uses a modulo, so a new column starts after
                        // every 8th entry, e.g. 16 entries give two columns and 20 give three.
                        if ((i + 1) % 8 == 0 && i != (dtTH.Rows.Count - 1))
                        {
                            sbTH.Append(" </div> <div class='left3_c4'>");
                        }
                    }
                    themeTxt = sbTH.ToString();
                }


            //流量统计，新浪微博

                DataTable dtLiuliang = bllList.GetListByListName("流量统计");
               StringBuilder sbLiuliang = new StringBuilder();
                // The traffic-stats and Weibo blocks both resolve a list row to its infoid and
                // then copy that info's content as stored, so the content can hold raw HTML or
                // script for the page.
                if(dtLiuliang.Rows.Count>0)
                {
                    
                  String infoid=  dtLiuliang.Rows[0]["infoid"].ToString();
                DataTable dtllInfo=  bllinfo.GetInfoByInfoId(infoid);
                    if (dtllInfo.Rows.Count > 0)
                    {
                        liuliangTxt = dtllInfo.Rows[0]["infocontent"].ToString();
                    }
                }

                
                // Same lookup for the Weibo list; weiboTxt stays null if either the list or its
                // info row is missing.
                DataTable dtWeibo = bllList.GetListByListName("新浪微博");
               StringBuilder sbWeibo = new StringBuilder();
               if (dtWeibo.Rows.Count > 0)
               {
                   String infoid = dtWeibo.Rows[0]["infoid"].ToString();
                   DataTable dtWeiboInfo = bllinfo.GetInfoByInfoId(infoid);
                   if (dtWeiboInfo.Rows.Count > 0)
                   {
                       weiboTxt = dtWeiboInfo.Rows[0]["infocontent"].ToString();
                   }
               }
        }
    }
}
