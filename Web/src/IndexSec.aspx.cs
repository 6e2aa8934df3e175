/*
 * Builds the HTML fragments, list ids and link URLs for a home page, but only on the first
 * request, not on postbacks. ShowTxt runs a long series of blocks. Each block looks up a named
 * list or content row through the BLL objects, turns the returned DataTable rows into markup with
 * string.Format and StringBuilder, and stores the result in a protected string field. A suffix
 * from SeForCommon.ShowUrlExhid is read first and appended to generated page links and to banner
 * URLs containing '?'. A block whose list or rows are missing leaves its field null.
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
using System.Text;


using Common;
using BLL;
namespace Web
{
    public partial class IndexSec : System.Web.UI.Page
    {
        /// <summary>
        /// Every BLL object is created once per page instance. ShowTxt makes all its queries
        /// through these fields, plus an InfoBLL and a LinkBLL that it creates locally.
        /// </summary>
        private ListBLL bllList = new ListBLL();
        private ActorBLL bllActor = new ActorBLL();
        private ProductBLL bllProduct = new ProductBLL();
        /// <summary>
        /// Prefix for banner, news thumbnail, expert photo, buyer logo, activity and QR image
        /// paths. If the key is absent it is null, and concatenating null with a path just yields
        /// the path.
        /// </summary>
        protected string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];

        private StarActorBLL bllStActor = new StarActorBLL();
        private StarProductBLL bllStProduct = new StarProductBLL();
        private NewsBLL bllNews = new NewsBLL();
        private ForumBLL bllForum = new ForumBLL();
        private ExpertBLL bllExpert = new ExpertBLL();
        private OtherBLL bllOther = new OtherBLL();
        private GroupBuyerBLL bllgroup = new GroupBuyerBLL();
        private GroupBuyer_ExhBLL bllGBExh = new GroupBuyer_ExhBLL();
        private Expert_ExhBLL bllExpExh = new Expert_ExhBLL();
        private Forum_ExhBLL bllFE = new Forum_ExhBLL();
        /// <summary>
        /// Prefix used only for the exhibitor logo and product image paths in the two star grids;
        /// every other image uses imgRoot.
        /// </summary>
        protected string imgUpUrl = System.Configuration.ConfigurationManager.AppSettings["vActorServiceRoot"];
        /// <summary>
        /// The protected strings below are the page's output. ShowTxt fills each with an HTML
        /// fragment, a URL or a list id, and any whose source data is missing stays null.
        /// </summary>
        protected string starBussTxt;
        protected string starExhiTxt;
        protected string bussTxt;
        protected string forumTxt;
        protected string expertTxt;
        protected string firstNewsTxt;
        protected string focusNewsTxt;
        protected string personTitleTxt;
        protected string snewsTxt;
        protected string newsListId;
        protected string newsParentListid;
        protected string selectBussListId;
        protected string selectBussParentListId;
        protected string selctExhiListId;
        protected string forumUrlTxt;
        protected string selectBussBtnUrl;
        protected string expertUrl;
        protected string themeTxt;
        /// <summary>
        /// Banner image sources: imgRoot plus the otherimgpath of the first row of the matching
        /// sort slot.
        /// </summary>
        protected string imgLeftFir;
        protected string imgLeftSec;
        protected string imgRightFir;
        protected string imgRightSec;
        protected string imgFir;
        protected string imgSec;
        protected string imgThi;
        /// <summary>
        /// Banner link targets taken from otherurl, with showId appended only when the URL already
        /// contains '?'.
        /// </summary>
        protected string imgLeftFirUrl;
        protected string imgLeftSecUrl;
        protected string imgRightFirUrl;
        protected string imgRightSecUrl;
        protected string imgFirUrl;
        protected string imgSecUrl;
        protected string imgThiUrl;
        /// <summary>
        /// Either target='_blank', when otheralone equals the literal 是, or null, which
        /// string.Format renders as nothing inside the li markup.
        /// </summary>
        protected string imgLeftFirAlone;
        protected string imgLeftSecAlone;
        protected string imgRightFirAlone;
        protected string imgRightSecAlone;
        protected string imgFirAlone;
        protected string imgSecAlone;
        protected string imgThiAlone;
        /// <summary>
        /// Empty li placeholders, one for each banner slot that returned a row; Fir carries class
        /// 'in' like the first banner item.
        /// </summary>
        protected string Fir;
        protected string Sec;
        protected string Thi;
        /// <summary>
        /// Finished banner li items for sort slots 6, 7, 8, 10 and 11; only timgFir gets class
        /// 'in'.
        /// </summary>
        protected string timgFir;
        protected string timgSec;
        protected string timgThi;
        /// <summary>
        /// Link list of buyers from GetGBExhByExhid, each pointing to a ShowGroupBuyer page.
        /// </summary>
        protected string ComName;
        /// <summary>
        /// Heading, image and summary block for the single activity returned by GetTopFE.
        /// </summary>
        protected string Gb;
        protected string timgFor;
        protected string timgFive;
        protected string For;
        protected string Five;

        /// <summary>
        /// Two-column activity link list, split after the fifth item.
        /// </summary>
        protected string gbNotTop1;
        /// <summary>
        /// Guonei and Haiwai hold link lists of buyers fetched with the 国内买家 and 海外买家 literals;
        /// GuoneiTop1 holds logo table rows for the 国内买家 query run with tNum 1.
        /// </summary>
        protected string Guonei;
        protected string GuoneiTop1;
        protected string Haiwai;
        /// <summary>
        /// infocontent of the info row linked to the 主题展馆 list, stored without encoding.
        /// </summary>
        protected string themePavilions;
        /// <summary>
        /// weiboTxt holds infocontent for the 新浪微博 list; code holds the QR image cells.
        /// </summary>
        protected string weiboTxt;
        protected string code;
        protected string fAcitxt;
        /// <summary>
        /// GroupBuyer.aspx query-string link built from the 买家及采购信息 list.
        /// </summary>
        protected string GuoUrl;
        /// <summary>
        /// Suffix returned by SeForCommon.ShowUrlExhid. It is set at the start of ShowTxt and
        /// inserted verbatim into URLs, so it must be assigned before any block builds a link.
        /// </summary>
        protected string showId;
        protected void Page_Load(object sender, EventArgs e)
        {
            // On a postback ShowTxt does not run, so every output field stays null for that
            // request.
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }

        /// <summary>
        /// Runs the sections in order. They share showId, the BLL fields, the locally created
        /// bllInfo and personDt2, so showId must be read first and bllInfo created before the three
        /// info-content blocks at the end. Each section otherwise reads its own tables and writes
        /// its own fields.
        /// </summary>
        private void ShowTxt()
        {
            SeForCommon seCommon = new SeForCommon();
            // Every later link is page name plus id plus this value, for example
            // news{newsid}{showId}.html, so no block may run before it is set.
            showId = seCommon.ShowUrlExhid();
           
            #region Img

            // Each sort slot is queried separately and only its first row is used. For an otherurl
            // of list.aspx?id=3, the '?' check turns the link into list.aspx?id=3 followed by
            // showId; a URL with no '?' is left as stored. Slots 2 to 5 only set the image, URL
            // and target fields and build no li.
            DataTable Other = bllOther.GetOtherBySort("2");
            if (Other.Rows.Count > 0)
            {
                imgLeftFirUrl = Other.Rows[0]["otherurl"].ToString();
                if (imgLeftFirUrl.Contains('?'))
                {
                    imgLeftFirUrl = imgLeftFirUrl + showId;
                }
                imgLeftFir = imgRoot + Other.Rows[0]["otherimgpath"].ToString();
                string alone = Other.Rows[0]["otheralone"].ToString();
                // Only the exact literal 是 opens the link in a new window; any other value,
                // including an empty one, leaves imgLeftFirAlone null.
                if (alone == "是")
                {
                    imgLeftFirAlone = "target='_blank'";
                }
            }
            DataTable Other1 = bllOther.GetOtherBySort("3");
            if (Other1.Rows.Count > 0)
            {
                imgLeftSecUrl = Other1.Rows[0]["otherurl"].ToString();
                if (imgLeftSecUrl.Contains('?'))
                {
                    imgLeftSecUrl = imgLeftSecUrl + showId;
                }
                imgLeftSec = imgRoot + Other1.Rows[0]["otherimgpath"].ToString();
                string alone = Other1.Rows[0]["otheralone"].ToString();
                if (alone == "是")
                {
                    imgLeftSecAlone = "target='_blank'";
                }
            }
            DataTable Other2 = bllOther.GetOtherBySort("4");
            if (Other2.Rows.Count > 0)
            {
                imgRightFirUrl = Other2.Rows[0]["otherurl"].ToString();
                if (imgRightFirUrl.Contains('?'))
                {
                    imgRightFirUrl = imgRightFirUrl + showId;
                }
                imgRightFir = imgRoot + Other2.Rows[0]["otherimgpath"].ToString();
                string alone = Other2.Rows[0]["otheralone"].ToString();
                if (alone == "是")
                {
                    imgRightFirAlone = "target='_blank'";
                }
            }
            DataTable Other3 = bllOther.GetOtherBySort("5");
            if (Other3.Rows.Count > 0)
            {
                imgRightSecUrl = Other3.Rows[0]["otherurl"].ToString();
                if (imgRightSecUrl.Contains('?'))
                {
                    imgRightSecUrl = imgRightSecUrl + showId;
                }
                imgRightSec = imgRoot + Other3.Rows[0]["otherimgpath"].ToString();
                string alone = Other3.Rows[0]["otheralone"].ToString();
                if (alone == "是")
                {
                    imgRightSecAlone = "target='_blank'";
                }
            }

            // Slots 6, 7 and 8 also build the finished li at a fixed 665x240 size. Format index
            // {2} puts the target attribute before href, and a null target renders as nothing.
            DataTable Other4 = bllOther.GetOtherBySort("6");
            if (Other4.Rows.Count > 0)
            {
                imgFirUrl = Other4.Rows[0]["otherurl"].ToString();
                if (imgFirUrl.Contains('?'))
                {
                    imgFirUrl = imgFirUrl + showId;
                }
                imgFir = imgRoot + Other4.Rows[0]["otherimgpath"].ToString();
                string alone = Other4.Rows[0]["otheralone"].ToString();
                if (alone == "是")
                {
                    imgFirAlone = "target='_blank'";
                }
                timgFir = string.Format("<li class='in'><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgFirUrl, imgFir, imgFirAlone);
            }
            DataTable Other5 = bllOther.GetOtherBySort("7");
            if (Other5.Rows.Count > 0)
            {
                imgSecUrl = Other5.Rows[0]["otherurl"].ToString();
                if (imgSecUrl.Contains('?'))
                {
                    imgSecUrl = imgSecUrl + showId;
                }
                imgSec = imgRoot + Other5.Rows[0]["otherimgpath"].ToString();
                string alone = Other5.Rows[0]["otheralone"].ToString();
                if (alone == "是")
                {
                    imgSecAlone = "target='_blank'";
                }
                timgSec = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgSecUrl, imgSec, imgSecAlone);

            }
            DataTable Other6 = bllOther.GetOtherBySort("8");
            if (Other6.Rows.Count > 0)
            {
                imgThiUrl = Other6.Rows[0]["otherurl"].ToString();
                if (imgThiUrl.Contains('?'))
                {
                    imgThiUrl = imgThiUrl + showId;
                }
                imgThi = imgRoot + Other6.Rows[0]["otherimgpath"].ToString();
                string alone = Other6.Rows[0]["otheralone"].ToString();
                if (alone == "是")
                {
                    imgThiAlone = "target='_blank'";
                }
                timgThi = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgThiUrl, imgThi, imgThiAlone);

            }
            // Slots 10 and 11 use locals instead of fields, so only the finished li is kept.
            // othalone starts as an empty string rather than null, which renders the same way.
            DataTable Other7 = bllOther.GetOtherBySort("10");
            if (Other7.Rows.Count > 0)
            {
                string otherurl = Other7.Rows[0]["otherurl"].ToString();
                if (otherurl.Contains('?'))
                {
                    otherurl = otherurl + showId;
                }
                string otherimgpath = imgRoot + Other7.Rows[0]["otherimgpath"].ToString();
                string alone = Other7.Rows[0]["otheralone"].ToString();
                string othalone = "";
                if (alone == "是")
                {
                    othalone = "target='_blank'";
                }
                timgFor = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", otherurl, otherimgpath, othalone);

            }
            DataTable Other8 = bllOther.GetOtherBySort("11");
            if (Other8.Rows.Count > 0)
            {
                string otherurl = Other8.Rows[0]["otherurl"].ToString();
                if (otherurl.Contains('?'))
                {
                    otherurl = otherurl + showId;
                }
                string otherimgpath = imgRoot + Other8.Rows[0]["otherimgpath"].ToString();
                string alone = Other8.Rows[0]["otheralone"].ToString();
                string othalone = "";
                if (alone == "是")
                {
                    othalone = "target='_blank'";
                }
                timgFive = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", otherurl, otherimgpath, othalone);

            }
            // Each placeholder depends on the same table as its banner item. As a result, the
            // number of placeholders always equals the number of built banner items for slots 6,
            // 7, 8, 10 and 11.
            if (Other4.Rows.Count > 0)
            {
                StringBuilder copyr = new StringBuilder();
                Fir = copyr.AppendFormat("<li class='in'></li>").ToString();
            }
            if (Other5.Rows.Count > 0)
            {
                StringBuilder copyr = new StringBuilder();
                Sec = copyr.AppendFormat("<li></li>").ToString();
            }
            if (Other6.Rows.Count > 0)
            {
                StringBuilder copyr = new StringBuilder();
                Thi = copyr.AppendFormat("<li></li>").ToString();
            }
            if (Other7.Rows.Count > 0)
            {
                StringBuilder copyr = new StringBuilder();
                For = copyr.AppendFormat("<li></li>").ToString();
            }
            if (Other8.Rows.Count > 0)
            {
                StringBuilder copyr = new StringBuilder();
                Five = copyr.AppendFormat("<li></li>").ToString();
            }

            #endregion
            #region ExhiBuss

            // The ExhiBuss list supplies pListId for every ShowBuss link in both grids. If no list
            // of that name exists, neither starBussTxt nor starExhiTxt is built.
            string ExhiBuss = ConfigurationSettings.AppSettings["ExhiBuss"];
            DataTable Exbuss = bllList.GetListByListName(ExhiBuss);
            if (Exbuss.Rows.Count > 0)
            {
                string pListId = Exbuss.Rows[0]["listid"].ToString();
                // Exhibitors come from GetStarActorByTypId with the literal 18. Each row must have
                // comid for the logo lookup and atrid and atrname for the links.
                DataTable dtStBuss = bllStActor.GetStarActorByTypId("18", "");
                StringBuilder copyr = new StringBuilder();
                for (int i = 0; i < dtStBuss.Rows.Count; i++)
                {
                    string imgPath = "";
                    string atrId = dtStBuss.Rows[i]["comid"].ToString();
                    // Each exhibitor costs a separate logo query. If there is no row or the path
                    // is empty, imgPath stays empty and the img src is blank.
                    DataTable da = bllActor.GetActorPathByAtrLogo(atrId);
                    if (da.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(da.Rows[0]["FilSPath"].ToString()))
                        {
                            imgPath = imgUpUrl + da.Rows[0]["FilSPath"].ToString();
                        }
                    }
                    // Both the logo and the name link to ShowBuss{atrid}_{pListId}{showId}.html.
                    // For atrid 7 and pListId 3 that is ShowBuss7_3, then showId, then .html. The
                    // onload call passes 70 and 45 to DrawImage.
                    copyr.AppendFormat("<div class='pic'><div class='pic1' style='text-align:center'><div><p><a href='ShowBuss{0}_{1}{4}.html' target='_blank'><img  onload=javascript:DrawImage(this,70,45) src='{2}'  /></a></p></div></div><div class='pic2'><a href='ShowBuss{0}_{1}{4}.html' target='_blank' >{3}</a></div></div>",
                        dtStBuss.Rows[i]["atrid"], pListId, imgPath, Common.Common.GetLength(dtStBuss.Rows[i]["atrname"].ToString(), 8), showId);
                    // Closes the cell and row and opens new ones after every sixth logo, at i = 5,
                    // 11, 17. With exactly 12 exhibitors the break also follows the last logo, so
                    // an empty row and cell are opened at the end.
                    if ((i + 1) % 6 == 0)
                    {
                        copyr.Append("</td></tr><tr><td>");
                    }
                }
                starBussTxt = copyr.ToString();
                // Products come from GetStarProductByTypId with the literal 10. The image is
                // looked up by the product id, but the link uses the row's atrid and pListId, so
                // each product points to its exhibitor's ShowBuss page.
                DataTable dtExh = bllStProduct.GetStarProductByTypId("10", "");
                StringBuilder exhCopyr = new StringBuilder();
                for (int i = 0; i < dtExh.Rows.Count; i++)
                {
                    string imgPath = "";
                    string pdtId = dtExh.Rows[i]["id"].ToString();
                    DataTable da = bllProduct.GetProductImgPath(pdtId);
                    if (da.Rows.Count > 0)
                    {

                        if (!string.IsNullOrEmpty(da.Rows[0]["FilSPath"].ToString()))
                        {
                            imgPath = imgUpUrl + da.Rows[0]["FilSPath"].ToString();
                        }
                    }
                    exhCopyr.AppendFormat("<div class='picc'><div class='picc1' style='text-align:center'><div><p><a style='height:63px' href='ShowBuss{0}_{1}{4}.html' target='_blank'><img  onload=javascript:DrawImage(this,100,70) src='{2}' /></a></p></div></div><div class='picc2'><a href='ShowBuss{0}_{1}{4}.html' target='_blank' >{3}</a></div></div>",
                        dtExh.Rows[i]["atrid"], pListId, imgPath, Common.Common.GetLength(dtExh.Rows[i]["PdtName"].ToString(), 8), showId);
                    // Five products per row: breaks follow i = 4, 9, 14.
                    if ((i + 1) % 5 == 0)
                    {
                        exhCopyr.Append("</td></tr><tr><td>");
                    }
                }
                starExhiTxt = exhCopyr.ToString();
            }
            #endregion
            #region News
            // newsListId scopes all three news queries. If the configured list is missing, none of
            // firstNewsTxt, focusNewsTxt or snewsTxt is built. These three result tables are
            // checked for null before their rows are counted.
            string Newslist = ConfigurationSettings.AppSettings["NewsListName"];
            DataTable Nlist = bllList.GetListByListName(Newslist);
            if (Nlist.Rows.Count > 0)
            {
                newsListId = Nlist.Rows[0]["listid"].ToString();
                newsParentListid = Nlist.Rows[0]["listtopid"].ToString();
                DataTable firstNews = bllNews.GetFirstNews(newsListId);
                if (firstNews!=null&&firstNews.Rows.Count > 0)
                {
                    string stra = "";
                    string alone = firstNews.Rows[0]["newalone"].ToString();
                    string colorr = "";
                    string color = firstNews.Rows[0]["ifcolor"].ToString();
                    // newalone and ifcolor are compared with the text True, which is what a
                    // boolean column value gives through ToString; any other value adds no
                    // attribute.
                    if (alone == "True")
                    {
                        stra = "  target='_blank' ";
                    }
                    if (color == "True")
                    {
                        colorr = " style='color:red;' ";
                    }
                    StringBuilder copyr = new StringBuilder();
                    // A non-empty newurl is used as the link exactly as stored, with no showId.
                    // Otherwise the link is the generated page news{newsid}{showId}.html. The
                    // title, thumbnail, synopsis and 详情 link all follow the same choice.
                    if (!string.IsNullOrEmpty(firstNews.Rows[0]["newurl"].ToString()))
                    {
                        copyr.AppendFormat("  <div class='left1_c1'><strong><a {2} {3} href='{0}'>{1}</a></strong></div>",
                        firstNews.Rows[0]["newurl"], Common.Common.GetLength(firstNews.Rows[0]["newstitle"].ToString(), 30),
                          stra, colorr);
                        copyr.AppendFormat("  <div class='left1_c2'><div class='left1_c2l'><div><p><img src='{0}' width='124' height='80' /></div></p></div><div class='left1_c2r'><p>\r\n                          {1}<font color='#CCCCCC'><a href='{2}' {3} >[详情]</a></font></p></div></div>",
                          imgRoot + firstNews.Rows[0]["newthumbnail"], Common.Common.GetLength(firstNews.Rows[0]["newsynopsis"].ToString(), 70),
                          firstNews.Rows[0]["newurl"], stra);
                    }
                    else
                    {
                        copyr.AppendFormat("  <div class='left1_c1'><strong><a {3} {4} href='news{0}{2}.html'>{1}</a></strong></div>",
                                        firstNews.Rows[0]["newsid"], Common.Common.GetLength(firstNews.Rows[0]["newstitle"].ToString(), 30),
                                        showId, stra, colorr);
                        copyr.AppendFormat("  <div class='left1_c2'><div class='left1_c2l'><div><p><img src='{0}' width='124' height='80' /></div></p></div><div class='left1_c2r'><p>\r\n                          {1}<font color='#CCCCCC'><a href='news{2}{3}.html' {4} >[详情]</a></font></p></div></div>",
                                        imgRoot + firstNews.Rows[0]["newthumbnail"], Common.Common.GetLength(firstNews.Rows[0]["newsynopsis"].ToString(), 70),
                                        firstNews.Rows[0]["newsid"], showId, stra);
                    }
                    firstNewsTxt = copyr.ToString();
                }
                // Requests up to 10 focus items. Each link shows GetLength of the title with 18 as
                // its text, while the title attribute keeps the full title.
                DataTable focusNews = bllNews.GetFocusNews(newsListId, 10);
                if (focusNews!=null&&focusNews.Rows.Count>0)
                {
                    StringBuilder copyr = new StringBuilder();
                    for (int i = 0; i < focusNews.Rows.Count; i++)
                    {
                        string stra = "";
                        string alone = focusNews.Rows[i]["newalone"].ToString();
                        string colorr = "";
                        string color = focusNews.Rows[i]["ifcolor"].ToString();
                        if (alone == "True")
                        {
                            stra = "  target='_blank' ";
                        }
                        if (color == "True")
                        {
                            colorr = " style='color:red;' ";
                        }
                        if (!string.IsNullOrEmpty(focusNews.Rows[i]["newurl"].ToString()))
                        {
                            copyr.AppendFormat("  <p>  <img src='images/dian.jpg' /><a title='{4}' href='{0}' {2} {3} >{1}</a></p>",
                            focusNews.Rows[i]["newurl"], Common.Common.GetLength(focusNews.Rows[i]["newstitle"].ToString(), 18),
                             stra, colorr, focusNews.Rows[i]["newstitle"].ToString());
                        }
                        else
                        {
                            copyr.AppendFormat("<p>  <img src='images/dian.jpg' /><a title='{5}' href='news{0}{2}.html' {3} {4} >{1}</a></p>",
                         focusNews.Rows[i]["newsid"], Common.Common.GetLength(focusNews.Rows[i]["newstitle"].ToString(), 18),
                         showId, stra, colorr, focusNews.Rows[i]["newstitle"].ToString());
                        }
                        // After the fifth item (i == 4) the first column div is closed and a
                        // left1_c4 div is opened, giving two columns of five. With exactly five
                        // items the second column is opened but stays empty; with fewer than five
                        // it is never opened.
                        if (i == 4)
                        {
                            copyr.Append("</div><div class='left1_c4'>");
                        }
                    }
                    focusNewsTxt = copyr.ToString();
                }
                // Every link here opens in a new window, and there is no newalone or ifcolor
                // handling. The href is newurl when set, otherwise news{newsid}{showId}.html.
                DataTable snewsDt = bllNews.GetSNews(newsListId, 10);
                if (snewsDt!=null&&snewsDt.Rows.Count>0)
                {
                    StringBuilder copyr = new StringBuilder();
                    for (int i = 0; i < snewsDt.Rows.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(snewsDt.Rows[i]["newurl"].ToString()))
                        {
                            copyr.AppendFormat("<li><a title='{2}' href='{0}' target='_blank'>{1}</a></li>", snewsDt.Rows[i]["newurl"], Common.Common.GetLength(snewsDt.Rows[i]["newstitle"].ToString(), 18),snewsDt.Rows[i]["newstitle"].ToString());
                        }
                        else
                        {
                            copyr.AppendFormat("<li><a title='{3}' href='news{0}{2}.html' target='_blank'>{1}</a></li>",
                                snewsDt.Rows[i]["newsid"], Common.Common.GetLength(snewsDt.Rows[i]["newstitle"].ToString(), 18), showId,snewsDt.Rows[i]["newstitle"].ToString());
                        }
                    }
                    snewsTxt = copyr.ToString();
                }
            }
            #endregion

            #region SelectExhi
            // Only the list id is stored; nothing else is built for this section.
            string SelectExhi = ConfigurationSettings.AppSettings["SelectExhid"];
            DataTable SeiListdt = bllList.GetListByListName(SelectExhi);
            if (SeiListdt.Rows.Count>0)
            {
                selctExhiListId = SeiListdt.Rows[0]["listid"].ToString();
            }
            #endregion
            #region Buss
            
            string SelectBuss = ConfigurationSettings.AppSettings["SelectBuss"];
            DataTable BussList = bllList.GetListByListName(SelectBuss);
            // Both ids stay null when the list is missing, and string.Format then renders them as
            // empty text in bussTxt and selectBussBtnUrl.
            if (BussList.Rows.Count > 0)
            {
                selectBussListId = BussList.Rows[0]["listid"].ToString();

                selectBussParentListId = BussList.Rows[0]["listtopid"].ToString();
            }

            // Links here use selectBussParentListId as the second part of the ShowBuss name,
            // whereas the star grids use the ExhiBuss list id.
            DataTable bussDt = bllActor.GetSelectedActor(1, 50, "", "", "", "2", "");
            if (bussDt.Rows.Count>0)
            {
                StringBuilder copyr = new StringBuilder();
                for (int i = 0; i < bussDt.Rows.Count; i++)
                {
                    copyr.AppendFormat("<li> <a href='ShowBuss{0}_{1}{3}.html' target='_blank'>{2}</a></li>",
                        bussDt.Rows[i]["AtrId"], selectBussParentListId,
                        Common.Common.GetLength(bussDt.Rows[i]["atrname"].ToString(), 16),showId);
                }
                bussTxt =  copyr.ToString();
            }
            // Only format indices {1} and {2} appear, so the URL is SelectBussMgr followed by
            // selectBussListId and showId, then .html. It is built even when the list was not
            // found.
            selectBussBtnUrl = string.Format("SelectBussMgr{1}{2}.html", selectBussParentListId,
                selectBussListId, showId);
                    
            #endregion
            #region Forum
            string Forum = ConfigurationSettings.AppSettings["Forum"];
            DataTable Flist = bllList.GetListByListName(Forum);
            if (Flist.Rows.Count > 0)
            {
                // Same form as selectBussBtnUrl: ForumMgr followed by the row's listid and showId.
                // Left null when the Forum list is missing.
                forumUrlTxt = string.Format("ForumMgr{1}{2}.html", Flist.Rows[0]["listtopid"],
                     Flist.Rows[0]["listid"], showId);
            }
            // Reads the rows returned for 20 and the 论坛 literal. A foralone of True opens a new
            // window, and an empty forurl falls back to ForumShow{forumid}{showId}.html.
            DataTable forumDt = bllFE.GetIndexFE("20", "论坛");
            if (forumDt.Rows.Count > 0)
            {
                StringBuilder copyr = new StringBuilder();
                for (int i = 0; i < forumDt.Rows.Count; i++)
                {
                    string furl = forumDt.Rows[i]["forurl"].ToString();
                    string alone = "";
                    if (forumDt.Rows[i]["foralone"].ToString() == "True")
                    {
                        alone = "target='_blank'";
                    }
                    if (!string.IsNullOrEmpty(furl))
                    {
                        copyr.AppendFormat("  <img src='images/dian.jpg'/><a href='{0}' {2}  >{1}</a><br />",
                            forumDt.Rows[i]["forurl"], Common.Common.GetLength(forumDt.Rows[i]["forumtitle"].ToString(), 30), alone);
                    }
                    else
                    {
                        copyr.AppendFormat("  <img src='images/dian.jpg'/><a href='ForumShow{0}{2}.html' {3} >{1}</a><br />",
                           forumDt.Rows[i]["forumid"], Common.Common.GetLength(forumDt.Rows[i]["forumtitle"].ToString(), 30), showId, alone);
                    }
                    // After the tenth forum (i == 9) the first column closes and a left3_c4 column
                    // starts, so 20 rows split ten and ten.
                    if (i == 9)
                    {
                        copyr.Append(" </div> <div class='left3_c4'>");
                    }
                }
                forumTxt = copyr.ToString();
            }
            
            #endregion
            #region Expert
            string Expert = ConfigurationSettings.AppSettings["Expert"];
            DataTable Elist = bllList.GetListByListName(Expert);
            if (Elist.Rows.Count > 0)
            {
                // Unlike the .html links, this is a query string: listid gets listtopid and
                // listChiId gets listid, and showId is written directly after the listChiId value.
                expertUrl = string.Format("Expert.aspx?listid={0}&listChiId={1}{2}", Elist.Rows[0]["listtopid"],
                     Elist.Rows[0]["listid"], showId);
            }
            // Each expert becomes two table cells, a photo and a text cell. The slide_con div
            // opened inside the format string is closed after the optional forum line.
            DataTable expDt = bllExpExh.GetExpert(1,30);
            if (expDt.Rows.Count > 0)
            {
                StringBuilder copyr = new StringBuilder();
                for (int i = 0; i < expDt.Rows.Count; i++)
                {
                    string imgPath = expDt.Rows[i]["exppic"].ToString();
                 copyr.AppendFormat("<td width='120' align='left'><img style='height:144px;width:104px' src='{0}' /></td>\r\n                                    <td width='225' align='left' valign='middle' height='220' style='padding-right:12px;padding-left:12px'>\r\n                                       <div class='slide_con'> \r\n                                        <p><b>{1}</b><span>{2}</span></p>\r\n                                        <p>{3}</p>\r\n                                         <p><b>主讲题目:</b>{4}</p>\r\n                                         <p> {5}</p>\r\n                                     ",
                 imgRoot + imgPath, expDt.Rows[i]["expname"], expDt.Rows[i]["exppost"], expDt.Rows[i]["expcompany"],
                     Common.Common.GetLength(expDt.Rows[i]["exptitle"].ToString(), 13), Common.Common.GetLength(expDt.Rows[i]["expsynopsis"].ToString(), 42)
                     );
                    string forumId = expDt.Rows[i]["forumid"].ToString();
                    if (!string.IsNullOrEmpty(forumId))
                    {
                        // forumid holds comma-separated ids, and each id costs a separate
                        // GetForumByForumid query. Ids with no row add nothing. The comma is
                        // chosen by position in the id list: for 4,9 the link for 4 gets a comma
                        // and the link for 9 none.
                        string[] strId = forumId.Split(',');
                        copyr.Append("<p><b>论坛：</b>");
                        for (int j = 0; j < strId.Length; j++)
                        {
                            DataTable fdt = bllForum.GetForumByForumid(strId[j]);
                            if (fdt != null && fdt.Rows.Count > 0)
                            {
                                string alone = "";
                                if (fdt.Rows[0]["foralone"].ToString() == "True")
                                {
                                    alone = "target='_blank'";
                                }
                                string con = ",";
                                if (j == strId.Length-1)
                                {
                                    con = "";
                                }
                                if (!string.IsNullOrEmpty(fdt.Rows[0]["forurl"].ToString()))
                                {
                                    copyr.AppendFormat("<a href='{0}' {3} >{1}</a>{2}",
                                        fdt.Rows[0]["forurl"].ToString(), Common.Common.GetLength(fdt.Rows[0]["forumtitle"].ToString(), 12), con, alone);
                                }
                                else
                                {
                                    copyr.AppendFormat("<a href='ForumShow{2}{3}.html' {4} >{0}</a>{1}",
                                     Common.Common.GetLength(fdt.Rows[0]["forumtitle"].ToString(), 12), con, fdt.Rows[0]["forumid"].ToString(), showId, alone);
                                }
                            }
                        }
                        copyr.Append("</p>");
                    }
                    copyr.Append("  </div> </td>");
                    // Two experts per slide. After every second expert that is not the last, the
                    // row, table and slide div close and a new 675px slide opens. With 3 experts,
                    // i = 1 opens slide two, and i = 2 is last, so the odd count adds two empty
                    // cells to complete the pair. With 4 experts nothing is added after the last.
                    if (i != expDt.Rows.Count - 1)
                    {
                        if ((i + 1) % 2 == 0)
                        {
                            copyr.Append("</tr></table></div><div class='slide' style='height:240px; width:675px'><table width='100%' border='0' cellspacing='0' cellpadding='0'><tr>");
                        }
                    }
                    else
                    {
                        if (expDt.Rows.Count % 2 != 0)
                        {
                            copyr.Append("<td width='120' align='center' valign='middle'></td><td  align='left' width='225' valign='middle' height='220'></td>");
                        }
                    }
                }
                expertTxt = copyr.ToString();
            }
            #endregion
            #region personTitle
            // Builds links from up to 5 child lists of the PersonServe list. Rows whose listfile
            // is DBNull or contains .html are skipped.
            string personServe = ConfigurationSettings.AppSettings["PersonServe"];
            DataTable personDt = bllList.GetListByListName(personServe);
            if (personDt.Rows.Count > 0)
            {
                string listId = personDt.Rows[0]["listid"].ToString();
                DataTable personTitle = bllList.ShowList(listId, 5);
                StringBuilder copyr = new StringBuilder();
                for (int i = 0; i < personTitle.Rows.Count; i++)
                {
                    if (personTitle.Rows[i]["listfile"]!=System.DBNull.Value&&personTitle.Rows[i]["listfile"] !=null)
                    {
                        if (!personTitle.Rows[i]["listfile"].ToString().Contains(".html"))
                        {
                            // The separator is left off only for the table's last row, whether or
                            // not earlier rows were skipped.
                            if (i != personTitle.Rows.Count - 1)
                            {
                                // The href is listfile followed by the child listid and .html; for
                                // a listfile of abc and listid 12 that is abc12.html. showId is
                                // not part of these links.
                                copyr.AppendFormat("<a href='{4}{1}.html'>{2}</a> &nbsp| &nbsp",
                                listId, personTitle.Rows[i]["listid"], personTitle.Rows[i]["listname"], showId, personTitle.Rows[i]["listfile"]);
                            }
                            else
                            {
                                copyr.AppendFormat("<a href='{4}{1}.html'>{2}</a>",
                                listId, personTitle.Rows[i]["listid"], personTitle.Rows[i]["listname"], showId, personTitle.Rows[i]["listfile"]);
                            }
                        }

                    }
                }
                personTitleTxt = copyr.ToString();
            }
            #endregion

            #region Theme
            // Up to 10 child lists of the Theme list, two per table row, with a spacer cell after
            // each even-indexed item; links are infozp{listid}{showId}.html.
            string Theme = ConfigurationSettings.AppSettings["Theme"];
            DataTable TList = bllList.GetListByListName(Theme);
            if (TList.Rows.Count > 0)
            {
                string listId = TList.Rows[0]["listid"].ToString();
                DataTable themeDt = bllList.ShowList(listId, 10);
                StringBuilder copyr = new StringBuilder();
                for (int i = 0; i < themeDt.Rows.Count; i++)
                {
                    copyr.AppendFormat("<td><img src='images/dian.jpg' /><a href='infozp{1}{3}.html'>{2}</a></td>",
                    listId, themeDt.Rows[i]["listid"], Common.Common.GetLength(themeDt.Rows[i]["listname"].ToString(), 10), showId);
                    // For 5 items: i = 0 adds a spacer, i = 1 closes the row, i = 2 adds a spacer,
                    // i = 3 closes the row, and i = 4 adds a spacer. The last index never appends
                    // a row break.
                    if (i % 2 == 0)
                    {
                        copyr.Append(" <td>&nbsp;</td>");
                    }
                    if (i % 2 != 0 && i!= themeDt.Rows.Count-1)
                    {
                        copyr.Append(" </tr><tr>");
                    }
                }
                themeTxt = copyr.ToString();
            }
            #endregion
            #region gb
            // "10" is the number of buyers listed, not an exhibition id.
            DataTable gbDt = bllGBExh.GetGBExhByExhid("10");
            DataTable personDt2 = bllList.GetListByListName(ConfigurationSettings.AppSettings["PersonServe"]);
            if (gbDt.Rows.Count > 0 && personDt2.Rows.Count > 0)
            {
                StringBuilder copyr = new StringBuilder();
                for (int i = 0; i < gbDt.Rows.Count; i++)
                {
                    string gbId = gbDt.Rows[i]["Gbid"].ToString();
                    string purInt = gbDt.Rows[i]["GbPurMsg"].ToString();
                    string simName = gbDt.Rows[i]["gbsimname"].ToString();
                    // The text is the short name and the purchase message joined by a full-width
                    // colon, passed through GetLength with 19 and then HTML-encoded.
                    string gbLen = Common.Common.GetLength(string.Format("{0}：{1}", simName, purInt), 19);
                    // Every buyer link uses the list id of the PersonServe list, read again here
                    // as personDt2. The same id is reused by the buyer blocks below, which stay
                    // empty when that list is missing.
                    copyr.AppendFormat("<li><a href='ShowGroupBuyer{0}_{2}{3}.html'>{1}</a></li>",
                        gbId, HttpUtility.HtmlEncode(gbLen), personDt2.Rows[0]["listid"], showId);
                }
                ComName = copyr.ToString();
            }
            // GetTopFE with 1 and the 采购活动 literal. Its forurl gets showId appended directly on
            // both the title and the 【详情】 link, and the image onload passes 123 and 80 to
            // DrawImage.
            DataTable forCc = bllFE.GetTopFE("1","采购活动");
            if (forCc.Rows.Count > 0)
            {
                StringBuilder copyr = new StringBuilder();
                for (int i = 0; i < forCc.Rows.Count; i++)
                {
                    copyr.AppendFormat("  <div class='left1_c1'><strong><a href='{0}{2}'>{1}</a></strong></div>",
                       forCc.Rows[i]["forurl"], Common.Common.GetLength(forCc.Rows[i]["forumtitle"].ToString(), 30),showId);

                    string content = Common.Common.GetLength(forCc.Rows[i]["forContent"].ToString(), 70);
                    copyr.AppendFormat(" <div class='left1_c2a'><div class='left1_c2l'><div><p><img onload=javascript:DrawImage(this,123,80); src='{0}' /></div></p></div><div class='left1_c2r'>{1}<a href='{2}{3}' target='_blank'>【详情】</a></br></div></div>", imgRoot + forCc.Rows[i]["forimg"].ToString(), content, forCc.Rows[i]["forurl"],showId);
                }
                Gb = copyr.ToString();
            }
            // Up to 10 activities of the same kind, split into two columns after the fifth as with
            // the focus news; each href is forurl followed by showId.
            DataTable forCc1 = bllFE.GetIndexFE("10", "采购活动");
            if (forCc1.Rows.Count > 0)
            {
                StringBuilder copyr = new StringBuilder();
                for (int i = 0; i < forCc1.Rows.Count; i++)
                {
                    copyr.AppendFormat("  <p>  <img src='images/dian.jpg' /><a href='{0}{2}'>{1}</a></p>",
                       forCc1.Rows[i]["forurl"], Common.Common.GetLength(forCc1.Rows[i]["forumtitle"].ToString(), 18),showId);
                    if (i == 4)
                    {
                        copyr.Append("</div><div class='left1_c4'>");
                    }
                }
                gbNotTop1 = copyr.ToString();
            }
            // List looked up by a literal name rather than an appSettings key; GuoUrl stays null
            // if it is missing.
            DataTable ExhDt = bllList.GetListByListName("买家及采购信息");
            if (ExhDt.Rows.Count>0)
            {
                GuoUrl = string.Format("GroupBuyer.aspx?listid={0}&listChiId={1}{2}", ExhDt.Rows[0]["listtopid"],
                    ExhDt.Rows[0]["listid"], showId);
            }
            string tNum = "1";
            // tNum is passed with the 国内买家 literal. Each row becomes a table row holding a logo
            // and an HTML-encoded company name linked to
            // ShowGroupBuyer{Gbid}_{listid}{showId}.html.
            DataTable gbGuo = bllGBExh.GetGbExhByGbClafiy(tNum,"国内买家");
            if (gbGuo.Rows.Count > 0 && personDt2.Rows.Count > 0)
            {
                StringBuilder copyr = new StringBuilder();
                for (int i = 0; i < gbGuo.Rows.Count; i++)
                {
                    copyr.AppendFormat("<tr><td style='padding: 10px;'><img onload=javascript:DrawImage(this,65,55);  src='{0}'></td><td style='line-height: 18px;'><b><a href='ShowGroupBuyer{2}_{3}{4}.html' target='_blank'>{1}</a></b></td>",
                    imgRoot + gbGuo.Rows[i]["gblogo"].ToString(), HttpUtility.HtmlEncode(gbGuo.Rows[i]["GbComName"].ToString()),
                    gbGuo.Rows[i]["Gbid"], personDt2.Rows[0]["listid"], showId);
                }
                GuoneiTop1 = copyr.ToString();
            }
            string top = "10";
            // GetGBExhNotTop1 with 10 for the same classification. It produces a plain link list
            // with the same ShowGroupBuyer form and requires personDt2 like the other buyer
            // blocks.
            DataTable gbGuoNot = bllGBExh.GetGBExhNotTop1(top, "国内买家");
            if (gbGuoNot.Rows.Count > 0 && personDt2.Rows.Count > 0)
            {
                StringBuilder copyr = new StringBuilder();
                for (int i = 0; i < gbGuoNot.Rows.Count; i++)
                {
                    copyr.AppendFormat("<li><a href='ShowGroupBuyer{0}_{2}{3}.html' target='_blank'>{1}</a></li>",
                    gbGuoNot.Rows[i]["Gbid"].ToString(), HttpUtility.HtmlEncode(gbGuoNot.Rows[i]["GbComName"].ToString()),personDt2.Rows[0]["listid"],showId);
                }
                Guonei = copyr.ToString();
            }
             string tNum1 = "10";
            // Same link-list markup for the 海外买家 classification, queried with 10 and stored in
            // Haiwai.
            DataTable gbHai = bllGBExh.GetGbExhByGbClafiy(tNum1, "海外买家");
            if (gbHai.Rows.Count > 0 && personDt2.Rows.Count > 0)
            {
                StringBuilder copyr = new StringBuilder();
                for (int i = 0; i < gbHai.Rows.Count; i++)
                {
                    copyr.AppendFormat("<li><a href='ShowGroupBuyer{0}_{2}{3}.html' target='_blank'>{1}</a></li>",
                    gbHai.Rows[i]["Gbid"].ToString(), HttpUtility.HtmlEncode(gbHai.Rows[i]["GbComName"].ToString()), personDt2.Rows[0]["listid"], showId);
                }
                Haiwai = copyr.ToString();
            }
            #endregion
            #region themepavilions
            // Created here and reused by the weibo and forum activity blocks below. All three
            // follow one path: named list, its infoid, the info row, then infocontent stored
            // without encoding.
            BLL.InfoBLL bllInfo= new BLL.InfoBLL();
           DataTable zhuTi = bllList.GetListByListName("主题展馆");
           if (zhuTi.Rows.Count > 0)
           {
               DataTable info = bllInfo.GetInfoByInfoId(zhuTi.Rows[0]["infoid"].ToString());
               if (info.Rows.Count > 0)
               {
                   themePavilions = info.Rows[0]["infocontent"].ToString();
               }
           }
            #endregion
            #region code and weiboTxt
           DataTable wei = bllList.GetListByListName("微博微信二维码");
           if (wei.Rows.Count > 0)
           {
               BLL.LinkBLL bllLink = new BLL.LinkBLL();
               // Fetches links of type 2 under the QR list; each one becomes a 100px image cell
               // prefixed with imgRoot.
               DataTable link = bllLink.GetLinkByListid(wei.Rows[0]["listid"].ToString(),"2");

               if (link.Rows.Count > 0)
               {
                   StringBuilder copyr = new StringBuilder();
                   for (int i = 0; i < link.Rows.Count; i++)
                   {
                       // The first image is right-aligned with a non-breaking space after it;
                       // every later image is left-aligned with the space before it.
                       if (i == 0)
                       {
                           copyr.AppendFormat("<td align='right'><img width='100px' height='100px' src='{0}' />&nbsp</td>",
                                                 imgRoot + link.Rows[i]["imgpath"]);
                       }
                       else
                       {
                           copyr.AppendFormat("<td align='left'>&nbsp<img  width='100px' height='100px' src='{0}' /></td>",
                                                 imgRoot + link.Rows[i]["imgpath"]);
                       }
                   }
                   code = copyr.ToString();
               }
           }
           DataTable weiboDt = bllList.GetListByListName("新浪微博");
           if (weiboDt.Rows.Count > 0)
           {
               string info = weiboDt.Rows[0]["infoid"].ToString();
               DataTable _Infodt = bllInfo.GetInfoByInfoId(info);
               if (_Infodt.Rows.Count > 0)
               {
                   weiboTxt = _Infodt.Rows[0]["infocontent"].ToString();
               }
           }
            #endregion
            #region Forum and theme Activity
            // Same list, infoid and info-row path as weiboTxt; fAcitxt stays null if the list or
            // the info row is missing.
            DataTable fAciDt=  bllList.GetListByListName("首页论坛活动链接");
            if (fAciDt.Rows.Count > 0)
            {
                string info = fAciDt.Rows[0]["infoid"].ToString();
                DataTable _Infodt = bllInfo.GetInfoByInfoId(info);
                if (_Infodt.Rows.Count > 0)
                {
                    fAcitxt = _Infodt.Rows[0]["infocontent"].ToString();
                }
            }
            #endregion
        }
    }
}
