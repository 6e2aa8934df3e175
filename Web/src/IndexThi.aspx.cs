/*
 * Builds the HTML fragments of a portal home page on the first request and stores them in
 * protected string fields; none of it is written to the response here. ShowTxt queries the BLL
 * objects section by section (banner slots, QR codes, selected and star exhibitors, forums, news,
 * experts, photo review, theme area, group buyers, bookmark tabs) and formats the rows with
 * StringBuilder or string.Format. Most links receive showId, which is fetched first, and every
 * stored image path is prefixed with imgRoot or imgUpUrl. The bookmark tabs come last because
 * ShowBookTxt reads the fragments built earlier. A section whose query returns no rows leaves its
 * field null.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BLL;
using Common;
using System.Text;

namespace Web
{
    /// <summary>
    /// Each request gets a new page instance, so every BLL field below is created again per
    /// request. The protected strings hold finished HTML, URL or attribute fragments filled in by
    /// ShowTxt.
    /// </summary>
    public class IndexThi : System.Web.UI.Page
    {
        /// <summary>
        /// Used throughout ShowTxt to look up a list row by its name. Callers read listid,
        /// listtopid or infoid from the first returned row only.
        /// </summary>
        ListBLL bllList = new ListBLL();
        ActorBLL bllActor = new ActorBLL();
        /// <summary>
        /// Prefix for the stored image paths of banners, QR codes, news thumbnails, expert photos,
        /// review photos and theme images. The actor and product logos use imgUpUrl on the next
        /// line instead.
        /// </summary>
        private string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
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
        /// Filled only when the list named by the SelectBuss setting is found. The parent id goes
        /// into the listId of every selected-exhibitor link; if the list is missing it stays null
        /// and the links carry an empty listId.
        /// </summary>
        private string selectBussListId;
        private string selectBussParentListId;
        protected string bussTxt;
        protected string selectBussBtnUrl;
        protected string starBussTxt;
        protected string starExhiTxt;
        protected string forumTxt;
        //新闻
        protected string exViewTxt;
        /// <summary>
        /// eVUrl and newsUrl are both built from the list named by the NewsListName setting and end
        /// with "?".
        /// </summary>
        protected string eVUrl;
        protected string newsUrl;
        protected string expertTxt;
        protected string firstNewsTxt;
        protected string secNewsTxt;
        protected string flashBackTxt;
        protected string exReportsTxt;
        protected string themeTxt;
        /// <summary>
        /// The Url and Alone fields that follow belong to the same banner slots. Alone holds either
        /// target='_blank' or null, and a null value drops out of the formatted anchor as empty
        /// text.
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
        protected string imgLeftFirUrl;
        protected string imgLeftSecUrl;
        protected string imgRightFirUrl;
        protected string imgRightSecUrl;
        protected string imgFirUrl;
        protected string imgSecUrl;
        protected string imgThiUrl;
        protected string imgLeftFirAlone;
        protected string imgLeftSecAlone;
        protected string imgRightFirAlone;
        protected string imgRightSecAlone;
        protected string imgFirAlone;
        protected string imgSecAlone;
        protected string imgThiAlone;
        protected string Fir;
        protected string Sec;
        protected string morePhots;
        /// <summary>
        /// Holds the table cells of the QR code images. It is only set when the QR list and its
        /// links both exist.
        /// </summary>
        protected string code;
        protected string Thi;
        protected string timgFor;
        protected string timgFive;
        protected string For;
        protected string Five;
        protected string weiboTxt;
        protected string groupBuyer;
        protected string shiUrl;
        /// <summary>
        /// Set at the start of ShowTxt and appended to most generated links.
        /// </summary>
        protected string showId;
        //我的收藏
        protected string bookMark;
        protected string bookTxt;

        /// <summary>
        /// Data is bound only on the first GET. On a postback nothing is rebuilt, and because the
        /// page instance is new, every fragment field stays null.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void ShowTxt()
        {
            // showId is fetched before anything else because every later section may append it to
            // a URL.
            SeForCommon se = new SeForCommon();
            showId = se.ShowUrlExhid();
            //顶部左侧第一个
            DataTable dtone = bllOther.GetOtherBySort("2");
            // Sort keys "2" to "8", "10" and "11" each select one banner slot, and only the first
            // returned row is used. With no row, that slot's fields stay null.
            if (dtone.Rows.Count > 0)
            {
                imgLeftFirUrl = dtone.Rows[0]["otherurl"].ToString();
                // showId is appended only to URLs that already contain "?". For example,
                // "a.aspx?id=3" gets showId appended directly after "3", while "a.html" is left
                // unchanged.
                if (imgLeftFirUrl.Contains("?"))
                {
                    imgLeftFirUrl = imgLeftFirUrl + showId;
                }
                imgLeftFir = imgRoot + dtone.Rows[0]["otherimgpath"].ToString();
                string alone = dtone.Rows[0]["otheralone"].ToString();
                // Only the exact stored value "是" opens the link in a new window. Any other value,
                // including an empty string, leaves the Alone field null.
                if (alone == "是")
                {
                    imgLeftFirAlone = "target='_blank'";
                }
            }

            //微博微信
            DataTable dtQrList = bllList.GetListByListName("微博微信二维码");
            // The QR code images are the links attached to the first row of the list with this
            // fixed name, fetched with the second argument "2".
            if (dtQrList.Rows.Count > 0)
            {
                DataTable dtLink = bllLink.GetLinkByListid(dtQrList.Rows[0]["listid"].ToString(), "2");
                if (dtLink.Rows.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();

                    for (int i = 0; i < dtLink.Rows.Count; i++)
                    {
                        // The first image is right-aligned with a trailing space and the rest are
                        // left-aligned with a leading space. With two links, the pair meets in the
                        // middle of the row.
                        if (i == 0)
                        {
                            sb.AppendFormat("<td align='right'><img width='100px' height='100px' src='{0}' />&nbsp</td>", imgRoot + dtLink.Rows[i]["imgpath"]);
                        }
                        else
                        {
                            sb.AppendFormat("<td align='left'>&nbsp<img  width='100px' height='100px' src='{0}' /></td>", imgRoot + dtLink.Rows[i]["imgpath"]);
                        }
                    }
                    // The cells are set unwrapped. The enclosing row and table must come from the
                    // surrounding markup.
                    code = sb.ToString();
                }
            }
            //左侧第二个
            DataTable dttwo = bllOther.GetOtherBySort("3");
            if (dttwo.Rows.Count > 0)
            {
                imgLeftSecUrl = dttwo.Rows[0]["otherurl"].ToString();
                if (imgLeftSecUrl.Contains("?"))
                {
                    imgLeftSecUrl = imgLeftSecUrl + showId;
                }
                imgLeftSec = imgRoot + dttwo.Rows[0]["otherimgpath"].ToString();
                string alone = dttwo.Rows[0]["otheralone"].ToString();
                if (alone == "是")
                {
                    imgLeftSecAlone = "target='_blank'";
                }
            }
            //右侧第一个
            DataTable dtthree = bllOther.GetOtherBySort("4");
            if (dtthree.Rows.Count > 0)
            {
                imgRightFirUrl = dtthree.Rows[0]["otherurl"].ToString();
                if (imgRightFirUrl.Contains("?"))
                {
                    imgRightFirUrl = imgRightFirUrl + showId;
                }
                imgRightFir = imgRoot + dtthree.Rows[0]["otherimgpath"].ToString();
                string alone = dtthree.Rows[0]["otheralone"].ToString();
                if (alone == "是")
                {
                    imgRightFirAlone = "target='_blank'";
                }
            }
            //右侧第二个
            DataTable dtfour = bllOther.GetOtherBySort("5");
            if (dtfour.Rows.Count > 0)
            {
                imgRightSecUrl = dtfour.Rows[0]["otherurl"].ToString();
                if (imgRightSecUrl.Contains("?"))
                {
                    imgRightSecUrl = imgRightSecUrl + showId;
                }
                imgRightSec = imgRoot + dtfour.Rows[0]["otherimgpath"].ToString();
                string alone = dtfour.Rows[0]["otheralone"].ToString();
                if (alone == "是")
                {
                    imgRightSecAlone = "target='_blank'";
                }
            }
            //中间顶部
            DataTable dtfive = bllOther.GetOtherBySort("6");
            if (dtfive.Rows.Count > 0)
            { 
                    // This is the same slot-reading pattern as above. The one difference is that
                    // the finished list item is composed into timgFir.
                    imgFirUrl = dtfive.Rows[0]["otherurl"].ToString();
                    if (imgFirUrl.Contains("?"))
                    {
                        imgFirUrl = imgFirUrl + showId;
                    }
                    imgFir = imgRoot + dtfive.Rows[0]["otherimgpath"].ToString();
                    string alone = dtfive.Rows[0]["otheralone"].ToString();
                    if (alone == "是")
                    {
                        imgFirAlone = "target='_blank'";
                    }
                    // Only this first slide gets class='in'. The four other slide items below are
                    // plain list items, and all five use the fixed 665x240 image size.
                    timgFir = string.Format("<li class='in'><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgFirUrl, imgFir, imgFirAlone);
            }
            //中间底部第一个
            DataTable dtsix = bllOther.GetOtherBySort("7");
            if (dtsix.Rows.Count > 0)
            {
                    imgSecUrl = dtsix.Rows[0]["otherurl"].ToString();
                    if (imgSecUrl.Contains("?"))
                    {
                        imgSecUrl = imgSecUrl + showId;
                    }
                    imgSec = imgRoot + dtsix.Rows[0]["otherimgpath"].ToString();
                    string alone = dtsix.Rows[0]["otheralone"].ToString();
                    if (alone == "是")
                    {
                        imgSecAlone = "target='_blank'";
                    }
                    timgSec = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgSecUrl, imgSec, imgSecAlone);
            }
            //中间底部第二个
            DataTable dtseven = bllOther.GetOtherBySort("8");
            if (dtseven.Rows.Count > 0)
            {
                    imgThiUrl = dtseven.Rows[0]["otherurl"].ToString();
                    if (imgThiUrl.Contains("?"))
                    {
                        imgThiUrl = imgThiUrl + showId;
                    }
                    imgThi = imgRoot + dtseven.Rows[0]["otherimgpath"].ToString();
                    string alone = dtseven.Rows[0]["otheralone"].ToString();
                    if (alone == "是")
                    {
                        imgThiAlone = "target='_blank'";
                    }
                    timgThi = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgThiUrl, imgThi, imgThiAlone);
            }
            //第二个
            DataTable dtone1 = bllOther.GetOtherBySort("10");
            if (dtone1.Rows.Count > 0)
            {
                // Slots 10 and 11 keep their URL, image and target in locals, so only the finished
                // list items timgFor and timgFive are kept. The local Alone strings start as ""
                // rather than null.
                string imgone1Url = dtone1.Rows[0]["otherurl"].ToString();
                if (imgone1Url.Contains("?"))
                {
                    imgone1Url = imgone1Url + showId;
                }
                string imgone1 = imgRoot + dtone1.Rows[0]["otherimgpath"].ToString();
                string alone = dtone1.Rows[0]["otheralone"].ToString();
                string imgone1Alone = "";
                if (alone == "是")
                {
                    imgone1Alone = "target='_blank'";
                }
                timgFor = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgone1Url, imgone1, imgone1Alone);
            }

            //第三个
            DataTable dttwo1 = bllOther.GetOtherBySort("11");
            if (dttwo1.Rows.Count > 0)
            {
                string imgtwo1Url = dttwo1.Rows[0]["otherurl"].ToString();
                if (imgtwo1Url.Contains("?"))
                {
                    imgtwo1Url = imgtwo1Url + showId;
                }
                string imgtwo1 = imgRoot + dttwo1.Rows[0]["otherimgpath"].ToString();
                string alone = dttwo1.Rows[0]["otheralone"].ToString();
                string imgtwo1Alone = "";
                if (alone == "是")
                {
                    imgtwo1Alone = "target='_blank'";
                }
                timgFive = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgtwo1Url, imgtwo1, imgtwo1Alone);
            }

            //调整banner图片（含标题）
            if (dtfive.Rows.Count > 0)
            {
                // Each of Fir to Five is an empty list item, set only when the matching banner row
                // was found. The number and order of these items therefore match the slide items
                // above, and the first again carries class='in'.
                StringBuilder sb = new StringBuilder();
                Fir = sb.AppendFormat("<li class='in'></li>").ToString();
            }
            if (dtsix.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                Sec = sb.AppendFormat("<li></li>").ToString();
            }
            if (dtseven.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                Thi = sb.AppendFormat("<li></li>").ToString();
            }
            if (dtone1.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                For = sb.AppendFormat("<li></li>").ToString();
            }
            if (dttwo1.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                Five = sb.AppendFormat("<li></li>").ToString();
            }

            //展会商城
            string selectBussName = ConfigurationSettings.AppSettings["SelectBuss"];
            // The list name comes from the SelectBuss setting. Its first row supplies both the
            // list id and its parent id.
            DataTable dtSelectBuss = bllList.GetListByListName(selectBussName);
            if (dtSelectBuss.Rows.Count > 0)
            {
                selectBussListId = dtSelectBuss.Rows[0]["listid"].ToString();
                selectBussParentListId = dtSelectBuss.Rows[0]["listtopid"].ToString();
                // Only placeholder {1} is in the format, so the result is "SelectBussMgr" plus the
                // list id plus ".html". For example, list id 12 gives SelectBussMgr12.html.
                selectBussBtnUrl = string.Format("SelectBussMgr{1}.html", selectBussParentListId, selectBussListId, showId);
            }
            // The exhibitor list does not depend on the SelectBuss lookup above. If that lookup
            // failed, the exhibitors are still listed, but their links carry an empty listId.
            DataTable dt = bllActor.GetSelectedActor(1, 50, "", "", "", "2", "");
            if (dt.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Names go through Common.Common.GetLength with a limit of 18 and are then
                    // HTML-encoded before insertion. The link passes AtrId and the parent list id
                    // to ShowBuss.aspx.
                    sb.AppendFormat("<li> <a href='ShowBuss.aspx?atrid={0}&listId={1}{3}' target='_blank'>{2}</a></li>", dt.Rows[i]["AtrId"], selectBussParentListId, HttpUtility.HtmlEncode(Common.Common.GetLength(dt.Rows[i]["atrname"].ToString(), 18)), showId);
                }

                bussTxt = sb.ToString();
            }
            //明星展商
            string exhiName = ConfigurationSettings.AppSettings["ExhiBuss"];
            DataTable dtbuss = bllList.GetListByListName(exhiName);
            if (dtbuss.Rows.Count > 0)
            {
                // The list id from the ExhiBuss setting is used in the links of both the star
                // exhibitors and the star products. If that list is missing, neither fragment is
                // built.
                string exhiListId = dtbuss.Rows[0]["listid"].ToString();
                // Star exhibitors are read with type id "24". Each row's comid is then used to
                // look up its logo, which costs one extra query per exhibitor.
                DataTable dtStarActor = bllStActor.GetStarActorByTypId("24", "");
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < dtStarActor.Rows.Count; i++)
                {
                    string logo = "";
                    string comid = dtStarActor.Rows[i]["comid"].ToString();
                    DataTable dtImgPath = bllActor.GetActorPathByAtrLogo(comid);
                    if (dtImgPath.Rows.Count > 0)
                    {
                        // The logo is imgUpUrl plus FilSPath only when a path row exists and is
                        // not empty. Otherwise src stays empty.
                        if (!String.IsNullOrEmpty(dtImgPath.Rows[0]["FilSPath"].ToString()))
                        {
                            logo = imgUpUrl + dtImgPath.Rows[0]["FilSPath"].ToString();
                        }
                    }
                    sb.AppendFormat("<div class='pic'><div class='pic1'><div><p><a href='ShowBuss.aspx?atrid={0}&listId={1}{4}' target='_blank'><img onload=javascript:DrawImage(this,70,45) src='{2}' /></a></p></div></div><div class='pic2' style='width:83px;'>{3}</div></div>", dtStarActor.Rows[i]["atrid"], exhiListId
                        , logo, HttpUtility.HtmlEncode(Common.Common.GetLength(dtStarActor.Rows[i]["atrname"].ToString(), 8)), showId);
                    // After every sixth item the table cell and row are closed and a new row is
                    // opened, except after the last item, so no empty row trails. For example, 13
                    // exhibitors break after i = 5 and i = 11.
                    if ((i + 1) % 6 == 0 && i != dtStarActor.Rows.Count - 1)
                    {
                        sb.Append("</td></tr><tr><td>");
                    }
                }
                starBussTxt = sb.ToString();
                // Star products use type id "15". Their logo comes from the product image path
                // looked up by the row's id, and the link goes to ShowBuss.aspx with the row's
                // atrid and the same exhibitor list id.
                DataTable dtStarProt = bllStProduct.GetStarProductByTypId("15", "");
                StringBuilder sb2 = new StringBuilder();
                for (int i = 0; i < dtStarProt.Rows.Count; i++)
                {
                    string logo = "";
                    string id = dtStarProt.Rows[i]["id"].ToString();
                    DataTable dtImgPath = bllProduct.GetProductImgPath(id);
                    if (dtImgPath.Rows.Count > 0)
                    {
                        if (!String.IsNullOrEmpty(dtImgPath.Rows[0]["FilSPath"].ToString()))
                        {
                            logo = imgUpUrl + dtImgPath.Rows[0]["FilSPath"].ToString();
                        }
                    }
                    sb2.AppendFormat("<div class='picc'><div class='picc1'><div><p><a style='height:63px' href='ShowBuss.aspx?atrid={0}&listId={1}{4}' target='_blank'><img onload=javascript:DrawImage(this,100,70) src='{2}' /></a></div></p></div><div class='picc2' style='width:118px'>{3}</div></div>", dtStarProt.Rows[i]["atrid"],
                              exhiListId, logo, HttpUtility.HtmlEncode(Common.Common.GetLength(dtStarProt.Rows[i]["PdtName"].ToString(), 8)), showId);
                    // The same row-break rule as the exhibitors, but every five products. For
                    // example, 10 products break only after i = 4, because i = 9 is the last item.
                    if ((i + 1) % 5 == 0 && i != dtStarProt.Rows.Count - 1)
                    {
                        sb2.Append("</td></tr><tr><td>");
                    }
                }
                starExhiTxt = sb2.ToString();
            }

            //论坛活动

            DataTable dtFE = bllFE.GetIndexFE("20", "论坛");
            // Forum entries come from GetIndexFE with the arguments "20" and "论坛". Titles are cut
            // with GetLength to 30 and inserted without HTML encoding.
            if (dtFE.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < dtFE.Rows.Count; i++)
                {
                    sb.AppendFormat("  <img src='images/dian.jpg'/><a href='{0}' target='_blank'>{1}</a><br />", dtFE.Rows[i]["forurl"], Common.Common.GetLength(dtFE.Rows[i]["forumtitle"].ToString(), 30));
                    // The column split happens at most once, after the tenth entry and only when
                    // more follow. That item closes the current div and opens a left3_c4 div, so
                    // entries 11 onward all share the second column.
                    if ((i + 1) == 10 && i != dtFE.Rows.Count - 1)
                    {
                        sb.Append(" </div> <div class='left3_c4' style='line-height:26px'>");
                    }
                }
                forumTxt = sb.ToString();
            }
            //新闻
            //增刊信息
            string eVListName = ConfigurationSettings.AppSettings["NewsListName"];
            // The supplement block reads the list named by the NewsListName setting, the same
            // setting the latest-news block uses below.
            DataTable dtListEV = bllList.GetListByListName(eVListName);
            if (dtListEV.Rows.Count > 0)
            {
                // Only {1} is in the format, so for list id 7 eVUrl becomes "ShowInfo7.html?".
                eVUrl = string.Format("ShowInfo{1}.html?", dtListEV.Rows[0]["listtopid"], dtListEV.Rows[0]["listid"], showId);
                // Fetches news for the list with a second argument of 10. Each row's newalone flag
                // is compared with the text "True", which is how a boolean column converts to a
                // string.
                DataTable dt1ev = bllNews.GetSNews(dtListEV.Rows[0]["listid"].ToString(), 10);
                if (dt1ev.Rows.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < dt1ev.Rows.Count; i++)
                    {
                        string alone = "";
                        string ifalone = dt1ev.Rows[i]["newalone"].ToString();
                        if (ifalone == "True")
                        {
                            alone = "  target='_blank' ";
                        }
                        // When newurl is set, the item links straight to it with the title cut to
                        // 30. Otherwise it links to ShowNews.aspx with showId and a cut to 17. The
                        // full title goes into the title attribute in both cases.
                        if (!String.IsNullOrEmpty(dt1ev.Rows[i]["newurl"].ToString()))
                        {
                            sb.AppendFormat("   <li><a {2} title='{3}' href='{0}'>{1}</a> </li>", dt1ev.Rows[i]["newurl"], Common.Common.GetLength(dt1ev.Rows[i]["newstitle"].ToString(), 30), alone, dt1ev.Rows[i]["newstitle"]);
                        }
                        else
                        {
                            sb.AppendFormat("<li><a {3} title='{4}' href='ShowNews.aspx?newsid={0}{2}'> {1}</a></li>", dt1ev.Rows[i]["newsid"].ToString(), Common.Common.GetLength(dt1ev.Rows[i]["newstitle"].ToString(), 17), showId, alone, dt1ev.Rows[i]["newstitle"]);
                        }
                    }
                    exViewTxt = sb.ToString();
                }
            }
            //最新新闻
            string newsListName = ConfigurationSettings.AppSettings["NewsListName"];
            // This looks up the same configured list again. Its first row feeds both this block
            // and the notice block after it.
            DataTable dtList = bllList.GetListByListName(newsListName);
            if (dtList.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                string newsListId = dtList.Rows[0]["listid"].ToString();
                // newsUrl is built the same way as eVUrl, for example "ShowInfo7.html?" for list
                // id 7.
                newsUrl = string.Format("ShowInfo{1}.html?", dtList.Rows[0]["listtopid"], newsListId, showId);
                DataTable dt1 = bllNews.GetFirstNews(newsListId);
                // GetFirstNews may return null here, which skips the headline part. The list
                // markup below is still written.
                if (dt1 != null && dt1.Rows.Count > 0)
                {

                    string alone = "";
                    string ifalone = dt1.Rows[0]["newalone"].ToString();
                    string fontColor = "";
                    string ifcolor = dt1.Rows[0]["ifcolor"].ToString();
                    // Each newalone flag of "True" adds target='_blank', and each ifcolor flag of
                    // "True" adds an inline red color to the title anchor.
                    if (ifalone == "True")
                    {
                        alone = "  target='_blank' ";
                    }
                    if (ifcolor == "True")
                    {
                        fontColor = " style='color:red;' ";
                    }
                    // The headline is built from two divs: the title cut to 23, then the thumbnail
                    // under imgRoot with the synopsis cut to 63 and a [详情] link. Both links point
                    // to newurl when it is set, or to ShowNews.aspx otherwise.
                    if (!String.IsNullOrEmpty(dt1.Rows[0]["newurl"].ToString()))
                    {
                        sb.AppendFormat("  <div class='left1_d1'><strong><a {2} {3}  href='{0}'>{1}</a></strong></div>", dt1.Rows[0]["newurl"],
                            Common.Common.GetLength(dt1.Rows[0]["newstitle"].ToString(), 23), alone, fontColor);
                        sb.AppendFormat("  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>\r\n                          {1}<font color='#CCCCCC'><a  {3} href='{2}'>[详情]</a></font></p></div></div>", imgRoot + dt1.Rows[0]["newthumbnail"],
                            Common.Common.GetLength(dt1.Rows[0]["newsynopsis"].ToString(), 63), dt1.Rows[0]["newurl"], alone);
                    }
                    else
                    {
                        sb.AppendFormat("  <div class='left1_d1'><strong><a {3} {4} href='ShowNews.aspx?newsid={0}{2}'>{1}</a></strong></div>", dt1.Rows[0]["newsid"],
                           Common.Common.GetLength(dt1.Rows[0]["newstitle"].ToString(), 23), showId, alone, fontColor);
                        sb.AppendFormat("  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>\r\n                          {1}<font color='#CCCCCC'><a {4} href='ShowNews.aspx?newsid={2}{3}'>[详情]</a></font></p></div></div>", imgRoot + dt1.Rows[0]["newthumbnail"],
                           Common.Common.GetLength(dt1.Rows[0]["newsynopsis"].ToString(), 63), dt1.Rows[0]["newsid"], showId, alone);
                    }
                }
                // Focus news is fetched with a second argument of 5, and each item follows the
                // same external-or-internal link rule with a title cut to 30.
                DataTable dt2 = bllNews.GetFocusNews(newsListId, 5);
                // The ul wrapper is written even when no focus news is returned, so firstNewsTxt
                // then holds the headline, if any, followed by an empty list.
                sb.Append("   <div class='left1_d3'><ul>");
                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        string alone = "";
                        string ifalone = dt2.Rows[i]["newalone"].ToString();
                        string fontColor = "";
                        string ifcolor = dt2.Rows[i]["ifcolor"].ToString();
                        if (ifalone == "True")
                        {
                            alone = "  target='_blank' ";
                        }
                        if (ifcolor == "True")
                        {
                            fontColor = " style='color:red;' ";
                        }
                        if (!String.IsNullOrEmpty(dt2.Rows[i]["newurl"].ToString()))
                        {
                            sb.AppendFormat("   <li><a {2} {3} href='{0}'>{1}</a> </li>", dt2.Rows[i]["newurl"], Common.Common.GetLength(dt2.Rows[i]["newstitle"].ToString(), 30), alone, fontColor);
                        }
                        else
                        {
                            sb.AppendFormat(" <li><a {3} {4} href='ShowNews.aspx?newsid={0}{2}'>{1}</a> </li>", dt2.Rows[i]["newsid"], Common.Common.GetLength(dt2.Rows[i]["newstitle"].ToString(), 30), showId, alone, fontColor);
                        }
                    }
                }
                sb.Append("</ul></div>");
                firstNewsTxt = sb.ToString();
            }
            //通知公告/行业信息
            if (dtList.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                string newsListId = dtList.Rows[0]["listid"].ToString();
                // GetNoFirstNews is called with a second argument of 1. From there the headline is
                // built exactly like the latest-news headline.
                DataTable dt1 = bllNews.GetNoFirstNews(newsListId, 1);
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    string alone = "";
                    string ifalone = dt1.Rows[0]["newalone"].ToString();
                    string fontColor = "";
                    string ifcolor = dt1.Rows[0]["ifcolor"].ToString();
                    if (ifalone == "True")
                    {
                        alone = "  target='_blank' ";
                    }
                    if (ifcolor == "True")
                    {
                        fontColor = " style='color:red;' ";
                    }

                    if (!String.IsNullOrEmpty(dt1.Rows[0]["newurl"].ToString()))
                    {
                        sb.AppendFormat("  <div class='left1_d1'><strong><a {2} {3} href='{0}'>{1}</a></strong></div>", dt1.Rows[0]["newurl"],
                            Common.Common.GetLength(dt1.Rows[0]["newstitle"].ToString(), 23), alone, fontColor);
                        sb.AppendFormat("  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>\r\n                          {1}<font color='#CCCCCC'><a  {3} href='{2}'>[详情]</a></font></p></div></div>", imgRoot + dt1.Rows[0]["newthumbnail"],
                            Common.Common.GetLength(dt1.Rows[0]["newsynopsis"].ToString(), 63), dt1.Rows[0]["newurl"], alone);
                    }
                    else
                    {
                        sb.AppendFormat("  <div class='left1_d1'><strong><a {3} {4} href='ShowNews.aspx?newsid={0}{2}'>{1}</a></strong></div>", dt1.Rows[0]["newsid"],
                        Common.Common.GetLength(dt1.Rows[0]["newstitle"].ToString(), 23), showId, alone, fontColor);
                        sb.AppendFormat("  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>\r\n                          {1}<font color='#CCCCCC'><a {4} href='ShowNews.aspx?newsid={2}{3}'>[详情]</a></font></p></div></div>", imgRoot + dt1.Rows[0]["newthumbnail"],
                            Common.Common.GetLength(dt1.Rows[0]["newsynopsis"].ToString(), 63), dt1.Rows[0]["newsid"], showId, alone);
                    }
                }
                // GetNoFocusNews is called with the arguments 5 and 5. Its rows fill the list with
                // the same flag, color and link rules as the focus news.
                DataTable dt2 = bllNews.GetNoFocusNews(newsListId, 5, 5);
                sb.Append("   <div class='left1_d3'><ul>");
                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        string alone = "";
                        string ifalone = dt2.Rows[i]["newalone"].ToString();
                        string fontColor = "";

                        string ifcolor = dt2.Rows[i]["ifcolor"].ToString();
                        if (ifalone == "True")
                        {
                            alone = "  target='_blank' ";
                        }
                        if (ifcolor == "True")
                        {
                            fontColor = " style='color:red;' ";
                        }
                        if (!String.IsNullOrEmpty(dt2.Rows[i]["newurl"].ToString()))
                        {
                            sb.AppendFormat("   <li><a {2} {3} href='{0}'>{1}</a> </li>", dt2.Rows[i]["newurl"], Common.Common.GetLength(dt2.Rows[i]["newstitle"].ToString(), 30), alone, fontColor);
                        }
                        else
                        {
                            sb.AppendFormat(" <li><a {3} {4} href='ShowNews.aspx?newsid={0}{2}'>{1}</a> </li>", dt2.Rows[i]["newsid"], Common.Common.GetLength(dt2.Rows[i]["newstitle"].ToString(), 30), showId, alone, fontColor);
                        }
                    }
                }
                sb.Append("</ul></div>");
                // Like firstNewsTxt, this always ends with the ul block once the configured list
                // exists.
                secNewsTxt = sb.ToString();
            }
            //专家风采
            string expert = ConfigurationSettings.AppSettings["Expert"];
            DataTable dtExpert = bllList.GetListByListName(expert);
            // Experts come from GetExpert(1, 10). Each one shows a fixed 105x110 photo under
            // imgRoot, the name, and the post cut to 8.
            DataTable dtExperts = bllExpExh.GetExpert(1, 10);
            if (dtExperts.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < dtExperts.Rows.Count; i++)
                {
                    sb.AppendFormat(" <div class='zjfc1'>\r\n                  <div><p><img style='height:110px;width:105px' src='{0}'/></p></div><div class='zj11'><p style='float:left; width:100px; text-align:left; '>{1}&nbsp&nbsp{2}</p></div>\r\n                  </div>", imgRoot + dtExperts.Rows[i]["exppic"].ToString(), dtExperts.Rows[i]["expname"], Common.Common.GetLength(dtExperts.Rows[i]["exppost"].ToString(), 8));
                    // Unlike the other grids, there is no last-item check here. Ten experts
                    // therefore end with a row break after the tenth, leaving an empty trailing
                    // cell.
                    if ((i + 1) % 5 == 0)
                    {
                        sb.Append(" </td> </tr><tr><td>");
                    }
                }
                expertTxt = sb.ToString();
            }
            //专家报道
            DataTable dtExpertNews = bllList.GetListByListName("专家报道");
            // The list is found by this fixed name. GetTopNews("6", listid) supplies the items,
            // each linking to ShowNews.aspx with the title cut to 17.
            if (dtExpertNews.Rows.Count > 0)
            {
                string listIdExpert = dtExpertNews.Rows[0]["listid"].ToString();
                DataTable dt1 = bllNews.GetTopNews("6", listIdExpert);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    sb.AppendFormat(" <li><a href='ShowNews.aspx?newsid={0}{2}' target='_blank'>{1}</a></li>", dt1.Rows[i]["newsid"], Common.Common.GetLength(dt1.Rows[i]["newstitle"].ToString(), 17), showId);
                }
                exReportsTxt = sb.ToString();
            }



            //多图回顾

            DataTable dtMore = bllLL.GetLL("1", "照片回顾");
            // Photo rows come from GetLL("1", "照片回顾"). shiUrl takes listtopid and listid from the
            // first row, followed by showId.
            if (dtMore.Rows.Count > 0)
            {
                shiUrl = string.Format("ShowInfo.aspx?listid={0}&listChiId={1}{2}", dtMore.Rows[0]["listtopid"], dtMore.Rows[0]["listid"], showId);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < dtMore.Rows.Count; i++)
                {
                    sb.AppendFormat("<li><img src='{0}' /></li>", imgRoot + dtMore.Rows[i]["imgpath"]);
                    // After every sixth photo, except the last, the markup closes the current
                    // slide and opens a new one. For example, 14 photos fill three slides of 6, 6
                    // and 2.
                    if ((i + 1) % 6 == 0 && i != dtMore.Rows.Count - 1)
                    {
                        sb.Append("</ul></div> </div><div class='slide'><div class='htnrr'><ul>");
                    }
                }
                flashBackTxt = sb.ToString();
            }
            //主题展区
            string theme = ConfigurationSettings.AppSettings["Theme"];
            DataTable dtTheme = bllList.GetListByListName(theme);
            // The theme area reads the list named by the Theme setting and up to what
            // GetTopLinkByListId(10, listId) returns for it.
            if (dtTheme.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                string themeListId = dtTheme.Rows[0]["listid"].ToString();
                LinkBLL bllLink = new LinkBLL();
                DataTable dtthemImg = bllLink.GetTopLinkByListId(10, themeListId);
                for (int i = 0; i < dtthemImg.Rows.Count; i++)
                {
                    string alone = "";
                    // The image's own flag "是" adds a target attribute, which is passed as {3}.
                    if (dtthemImg.Rows[i]["imgalone"].ToString() == "是")
                    {
                        alone = " target='_blank' ";
                    }
                    // imgcontent holds the link address, and showId is appended to it only when
                    // it has a query string. When the stored flag is set, the anchor gets
                    // target='_blank' twice, because the format always adds it.
                    sb.AppendFormat("<div class='picc'><div class='picc1'><div><p><a style='height:63px' href='{0}{4}' {3} target='_blank'><img onload=javascript:DrawImage(this,100,70) src='{1}'  /></a></div></p></div><div class='picc2' style='width:118px'><a href='{0}{4}' {3} target='_blank' >{2}</a></div></div>", dtthemImg.Rows[i]["imgcontent"],
                        imgRoot + dtthemImg.Rows[i]["imgpath"].ToString(), Common.Common.GetLength(dtthemImg.Rows[i]["imgtitle"].ToString(), 16), alone, dtthemImg.Rows[i]["imgcontent"].ToString().Contains("?") ? showId : "");
                    // The theme grid also breaks rows after every fifth item, except the last.
                    if ((i + 1) % 5 == 0 && i != dtthemImg.Rows.Count - 1)
                    {
                        sb.Append("</td></tr><tr><td>");
                    }
                }
                themeTxt = sb.ToString();
            }

            //微博、微信
            InfoBLL infoBLL = new InfoBLL();
            // The microblog block takes infocontent from the info record whose id is on the list
            // named "新浪微博". The text is copied as stored, without encoding, so any HTML kept there
            // reaches the page unchanged.
            DataTable dtWeiboList = bllList.GetListByListName("新浪微博");
            StringBuilder sb3 = new StringBuilder();
            if (dtWeiboList.Rows.Count > 0)
            {
                string infoId = dtWeiboList.Rows[0]["infoid"].ToString();
                DataTable dtWeibo = infoBLL.GetInfoByInfoId(infoId);
                if (dtWeibo.Rows.Count > 0)
                {
                    weiboTxt = dtWeibo.Rows[0]["infocontent"].ToString();
                }
            }

            //展会商城：集团买家
            DataTable dtPersonServe = bllList.GetListByListName(ConfigurationManager.AppSettings["PersonServe"]);
            // Group buyers come from GetGBExhIndex("27"). Both this table and the PersonServe list
            // must have rows.
            DataTable dtGBExh = bllGBExh.GetGBExhIndex("27");
            if (dtGBExh.Rows.Count > 0 && dtPersonServe.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < dtGBExh.Rows.Count; i++)
                {
                    // The listid comes from the first row of the configured PersonServe list. It
                    // is read once per buyer; without that list no buyers are listed.
                    sb.AppendFormat(" <li><a href='ShowGroupBuyer.aspx?gbid={0}&listId={2}{3}' target='_blank'>{1}</a></li>", dtGBExh.Rows[i]["Gbid"].ToString(), HttpUtility.HtmlEncode(Common.Common.GetLength(dtGBExh.Rows[i]["GbComName"].ToString(), 20)), dtPersonServe.Rows[0]["listid"], showId);
                    // Every nine buyers the current ul is closed and a new one opened, except
                    // after the last buyer. For example, 18 buyers give exactly two lists.
                    if ((i + 1) % 9 == 0 && i != dtGBExh.Rows.Count - 1)
                    {
                        sb.Append(" </ul><ul>");
                    }
                }
                groupBuyer = sb.ToString();
            }

            //我的收藏
            BookMarksBLL bllBook = new BookMarksBLL();
            // This must run after all the sections above, because ShowBookTxt reads themeTxt,
            // starBussTxt, starExhiTxt, forumTxt, expertTxt and groupBuyer. If it ran earlier,
            // each tab body would get a null fragment.
            DataTable dtBook = bllBook.GetBookMark();
            StringBuilder sbHeader = new StringBuilder();
            StringBuilder sbBody = new StringBuilder();
            for (int i = 0; i < dtBook.Rows.Count; i++)
            {
                string li = "";
                string css = "display: none;";
                // Only the first tab gets class='hover' and a visible body. Every other body gets
                // display: none.
                if (i == 0)
                {
                    li = "class='hover'";
                    css = "";
                }
                // Tab ids run from taba1 to tabaN. Each header passes its own number and the total
                // count N to the page script setTab on mouseover.
                sbHeader.AppendFormat(@"        <li id='taba{1}' {3} onmouseover=""setTab('taba',{1},{2})"">{0}</li>", dtBook.Rows[i]["bmname"], i + 1, dtBook.Rows.Count, li);
                // The body's number matches the header's number, so header taba3 pairs with the
                // body div con_taba_3.
                sbBody.Append(ShowBookTxt(dtBook.Rows[i]["bmname"].ToString(), i + 1, css));
            }
            bookMark = sbHeader.ToString();
            bookTxt = sbBody.ToString();
            //多图切换栏目下的图文
            DataTable dtMorephots = bllList.GetListByListName("视觉盛宴更多");
            InfoBLL infoMorePhotsBLL = new InfoBLL();
            // The text for the multi-photo area comes from the info record linked to the list
            // named "视觉盛宴更多", copied without encoding.
            if (dtMorephots.Rows.Count > 0)
            {
                string infoId = dtMorephots.Rows[0]["infoid"].ToString();
                DataTable dtMorephotsTxt = infoMorePhotsBLL.GetInfoByInfoId(infoId);
                if (dtMorephotsTxt.Rows.Count > 0)
                {
                    morePhots = dtMorephotsTxt.Rows[0]["infocontent"].ToString();
                }
            }
        }

        /// <summary>
        /// 得到二品一个块的HTML
        /// </summary>
        private string ShowBookTxt(string bmName, int number, string css)
        {
            // The bookmark name picks which prebuilt fragment goes into the tab body. A name
            // matching none of the six cases returns an empty string, so its header is shown with
            // no body.
            string html = "";
            switch (bmName)
            {
                case "主题展区":
                    // The theme row breaks "</td></tr><tr><td>" fit inside this single-cell table,
                    // turning it into several rows.
                    html = string.Format(@"    <div id='con_taba_{0}' style='{2}'>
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
                    // The css value sits at the start of the style attribute. "display: none;"
                    // ends with a semicolon, so the following text-align rule still parses, and an
                    // empty css leaves only the fixed rules.
                    html = string.Format(@"       <div class='1mx1' style='{2} text-align: left; list-style: none; height: 260px;'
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
                    // Here css is appended after "padding-bottom: 20px;", so hidden tabs end with
                    // display: none.
                    html = string.Format(@"    <div class='1mx2' id='con_taba_{0}' style='text-align: left; list-style: none; min-height: 180px;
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
                    // The forum split inserted after the tenth entry closes this left3_c3 div and
                    // opens a left3_c4 one. The closing tag in this template then ends that second
                    // div.
                    html = string.Format(@" <div id='con_taba_{0}' style='{2}'>
                    <div class='left3_c3' style='line-height:26px'>{1}
                    </div>
                </div> ", number, forumTxt, css);
                    break;
                case "专家风采":
                    // The expert row breaks are " </td> </tr><tr><td>", which fit the single-cell
                    // table inside the zjfc div.
                    html = string.Format(@"         <div id='con_taba_{0}' style='{2}'>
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
                    // The group buyer items go inside the ul, and their " </ul><ul>" breaks split
                    // them into several lists within the same htnr div.
                    html = string.Format(@"  <div id='con_taba_{0}' style='{2}'>
                    <div class='htnr' style='padding-left: 20px'>
                        <ul>{1}
                        </ul>
                    </div>
                </div>", number, groupBuyer, css);
                    break;
            }
            // The string is empty for any unmatched name.
            return html;
        }
    }

}
