/*
 * Builds the HTML fragments and URLs for an exhibition home page on the first, non-postback
 * request and stores them in protected string fields. ShowTxt fills the page section by section:
 * banner ads, star buyers and products, news, buying notices, forums, experts, service and theme
 * menus, group buyers and stored info text. Most sections find a list by a name from appSettings
 * or a literal, take the first row's listid or listtopid, query its items through the BLL objects,
 * and format them with AppendFormat, passing database text through Enc. The sections share only
 * showId, the imgRoot and imgUpUrl prefixes and the PersonServe list used in buyer links. Most
 * fields stay null when their list or table has no rows.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLL;
using System.Text;
using System.Linq;
using Common;
namespace Web
{
    public partial class IndexModel2 :System.Web.UI.Page
    {
        /// <summary>
        /// One instance of each business-layer object is created per page instance and reused by
        /// every section of ShowTxt.
        /// </summary>
        ListBLL bllList = new ListBLL();
        ActorBLL bllActor = new ActorBLL();
        ProductBLL bllProduct = new ProductBLL();
        /// <summary>
        /// Prefix joined to stored relative paths for ad images, news thumbnails, expert photos,
        /// buyer logos and activity images.
        /// </summary>
        protected string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
        StarActorBLL bllStActor = new StarActorBLL();
        StarProductBLL bllStProduct = new StarProductBLL();
        NewsBLL bllNews = new NewsBLL();
        ForumBLL bllForum = new ForumBLL();
        ExpertBLL bllExpert= new ExpertBLL();
        OtherBLL bllOther = new OtherBLL();
        GroupBuyerBLL bllgroup= new GroupBuyerBLL();
        GroupBuyer_ExhBLL bllGBExh = new GroupBuyer_ExhBLL();
        Expert_ExhBLL bllExpExh = new Expert_ExhBLL();
        Forum_ExhBLL bllFE = new Forum_ExhBLL();
        /// <summary>
        /// Prefix used only for actor and product thumbnails (the FilSPath column), and only when
        /// that column is non-empty.
        /// </summary>
        protected String imgUpUrl = System.Configuration.ConfigurationManager.AppSettings["vActorServiceRoot"];
        /// <summary>
        /// Finished HTML fragments that ShowTxt assigns; any section whose data is missing leaves
        /// its field null.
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
        /// <summary>
        /// The listid and listtopid values of looked-up lists, kept so they can be used to build
        /// links and menu URLs.
        /// </summary>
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
        /// Full image paths for the seven ad slots, each formed as imgRoot plus the slot's
        /// otherimgpath.
        /// </summary>
        protected string imgLeftFir;
        protected string imgLeftSec;
        protected string imgRightFir;
        protected string imgRightSec;
        protected string imgFir;
        protected string imgSec;
        protected string imgThi;
        /// <summary>
        /// Link URLs for the same seven ad slots; showId is appended only when the stored URL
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
        /// Anchor target attributes for the ad slots, either target='_blank' or target='_parent',
        /// inserted raw into the markup.
        /// </summary>
        protected string imgLeftFirAlone;
        protected string imgLeftSecAlone;
        protected string imgRightFirAlone;
        protected string imgRightSecAlone;
        protected string imgFirAlone;
        protected string imgSecAlone;
        protected string imgThiAlone;

        /// <summary>
        /// Empty list items, one per carousel slide that exists; the first has class 'in' to match
        /// the first slide in timgFir.
        /// </summary>
        protected string Fir;
        protected string Sec;
        protected string Thi;
        /// <summary>
        /// Carousel slide markup for ad slots 6, 7 and 8, each an li with a 665x240 image link.
        /// </summary>
        protected string timgFir;
        protected string timgSec;
        protected string timgThi;
        /// <summary>
        /// Buyer and purchasing fragments, plus the info-table texts and the buyer-centre URL built
        /// near the end of ShowTxt.
        /// </summary>
        protected string ComName;
        protected string Gb;
        protected string gbNotTop1;
        protected string Guonei;
        protected string GuoneiTop1;
        protected string Haiwai;
        protected string themePavilions;
        protected string weiboTxt;
        protected string fAcitxt;
        protected string GuoUrl;
        /// <summary>
        /// Value from SeForCommon.ShowUrlExhid, appended to nearly every internal link so that the
        /// current exhibition carries over to the next page.
        /// </summary>
        protected String showId;
        protected void Page_Load(object sender, EventArgs e)
        {
            // ShowTxt runs only on the first request, so on a postback every fragment field is
            // still null when the page renders.
            if (!IsPostBack)
            {
               ShowTxt();
            }
        }

        /// <summary>
        /// Turns any value into HTML-encoded text. Convert.ToString maps null and DBNull to an
        /// empty string, so missing columns render as nothing and do not throw.
        /// </summary>
        private static string Enc(object value)
        {
            return HttpUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// Builds every section in a fixed order. The regions do not depend on each other, except
        /// that showId must be set first because every region uses it.
        /// </summary>
        void ShowTxt()
        {
            SeForCommon seCommon = new SeForCommon();
            // Must run before every link below, because they all concatenate showId.
            showId = seCommon.ShowUrlExhid();
            #region 顶部广告
            // Each ad slot is selected by a sort value from "2" to "8", and only the first
            // returned row is used. An empty table leaves that slot's URL, image and target null.
            DataTable dtLeftFir = bllOther.GetOtherBySort("2");//百幅广告
            if (dtLeftFir.Rows.Count > 0)
            {
                imgLeftFirUrl = dtLeftFir.Rows[0]["otherurl"].ToString();//链接地址
                // A stored URL such as page.aspx?a=1 gets showId appended straight after it, while
                // a URL without '?' (for example page.html) is used unchanged.
                if (imgLeftFirUrl.Contains('?'))
                {
                    imgLeftFirUrl += showId;//将展会id拼接上去
                }
                imgLeftFir = imgRoot + dtLeftFir.Rows[0]["otherimgpath"].ToString();//原图片地址
                string isAlone = dtLeftFir.Rows[0]["otheralone"].ToString();
                // Only the exact value "是" opens the link in a new window; any other value,
                // including empty, falls back to target='_parent'.
                if (isAlone == "是")
                {
                    imgLeftFirAlone = "target='_blank'"; 
                }
                else
                {
                    imgLeftFirAlone = "target='_parent'"; 
                }
            }

            DataTable dtLeftSec = bllOther.GetOtherBySort("3");
            if (dtLeftSec.Rows.Count > 0)
            {
                imgLeftSecUrl = dtLeftSec.Rows[0]["otherurl"].ToString();//链接地址
                if (imgLeftSecUrl.Contains('?'))
                {
                    imgLeftSecUrl += showId;//将展会id拼接上去
                }
                imgLeftSec = imgRoot + dtLeftSec.Rows[0]["otherimgpath"].ToString();//原图片地址
                string isAlone = dtLeftSec.Rows[0]["otheralone"].ToString();
                if (isAlone == "是")
                {
                    imgLeftSecAlone = "target='_blank'";
                }
                else
                {
                    // This slot and the next ones use a padded target string. The spaces only
                    // affect the spacing inside the rendered tag.
                    imgLeftSecAlone = " target='_parent' ";
                }
            }

            DataTable dtRightFir = bllOther.GetOtherBySort("4");
            if (dtRightFir.Rows.Count > 0)
            {
                imgRightFirUrl = dtRightFir.Rows[0]["otherurl"].ToString();//链接地址
                if (imgRightFirUrl.Contains('?'))
                {
                    imgRightFirUrl += showId;//将展会id拼接上去
                }
                imgRightFir = imgRoot + dtRightFir.Rows[0]["otherimgpath"].ToString();//原图片地址
                string isAlone = dtRightFir.Rows[0]["otheralone"].ToString();
                if (isAlone == "是")
                {
                    imgRightFirAlone = "target='_blank'";
                }
                else
                {
                    imgRightFirAlone = " target='_parent' ";
                }
            }

            DataTable dtRightSec = bllOther.GetOtherBySort("5");
            if (dtRightSec.Rows.Count > 0)
            {
                imgRightSecUrl = dtRightSec.Rows[0]["otherurl"].ToString();//链接地址
                if (imgRightSecUrl.Contains('?'))
                {
                    imgRightSecUrl += showId;//将展会id拼接上去
                }
                imgRightSec = imgRoot + dtRightSec.Rows[0]["otherimgpath"].ToString();//原图片地址
                string isAlone = dtRightSec.Rows[0]["otheralone"].ToString();
                if (isAlone == "是")
                {
                    imgRightSecAlone = "target='_blank'";
                }
                else
                {
                    imgRightSecAlone = " target='_parent' ";
                }
            }

            // Slots 6 to 8 feed the carousel. Besides the usual URL, image and target, each one
            // also produces a ready-made li fragment.
            DataTable dtFir = bllOther.GetOtherBySort("6");
            if (dtFir.Rows.Count > 0)
            {
                imgFirUrl = dtFir.Rows[0]["otherurl"].ToString();//链接地址
                if (imgFirUrl.Contains('?'))
                {
                    imgFirUrl += showId;//将展会id拼接上去
                }
                imgFir = imgRoot + dtFir.Rows[0]["otherimgpath"].ToString();//原图片地址
                string isAlone = dtFir.Rows[0]["otheralone"].ToString();
                if (isAlone == "是")
                {
                    imgFirAlone = "target='_blank'"; 
                }
                else
                {
                    imgFirAlone = " target='_parent' ";
                }
                #region 知名买家轮播图
                // URL and image path are encoded, but the target attribute is inserted as-is
                // because it is one of the fixed strings chosen above.
                timgFir = string.Format(@"<li class='in'><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", Enc(imgFirUrl), Enc(imgFir),imgFirAlone);
                #endregion
            }

            DataTable dtSec = bllOther.GetOtherBySort("7");
            if (dtSec.Rows.Count > 0)
            {
                imgSecUrl = dtSec.Rows[0]["otherurl"].ToString();//链接地址
                if (imgSecUrl.Contains('?'))
                {
                    imgSecUrl += showId;//将展会id拼接上去
                }
                imgSec = imgRoot + dtSec.Rows[0]["otherimgpath"].ToString();//原图片地址
                string isAlone = dtSec.Rows[0]["otheralone"].ToString();
                if (isAlone == "是")
                {
                    imgSecAlone = "target='_blank'"; 
                }
                else
                {
                    imgSecAlone = "target='_parent'";
                }
                #region 知名买家轮播图
                timgSec = string.Format(@"<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", Enc(imgSecUrl), Enc(imgSec),imgSecAlone);
                #endregion
            }

            DataTable dtThi = bllOther.GetOtherBySort("8");
            if (dtThi.Rows.Count > 0)
            {
                imgThiUrl = dtThi.Rows[0]["otherurl"].ToString();//链接地址
                if (imgThiUrl.Contains('?'))
                {
                    imgThiUrl += showId;//将展会id拼接上去
                }
                imgThi = imgRoot + dtThi.Rows[0]["otherimgpath"].ToString();//原图片地址
                string isAlone = dtThi.Rows[0]["otheralone"].ToString();
                if (isAlone == "是")
                {
                    imgThiAlone = "target='_blank'";
                }
                else
                {
                    imgThiAlone = "target='_parent'";
                }
                #region 知名买家轮播图
                timgThi = string.Format(@"<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", Enc(imgThiUrl), Enc(imgThi),imgThiAlone);
                #endregion
            }

            #region
            // Adds one empty li for each carousel slide that was built, so the placeholder items
            // stay matched in count and order with timgFir, timgSec and timgThi.
            if (dtFir.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                Fir = sb.AppendFormat("<li class='in'></li>").ToString();
            }
            if (dtSec.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                Sec = sb.AppendFormat("<li></li>").ToString();
            }
            if (dtThi.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                Thi = sb.AppendFormat("<li></li>").ToString();
            }

            #endregion
            #endregion
            #region 正在进行展会
            //正在进行展会
            String selectExhi = ConfigurationSettings.AppSettings["ExhiBuss"];
            // The star-buyer and star-product blocks are built only when the ExhiBuss list exists,
            // because its listid is part of every link in both blocks.
            DataTable selectExhiDataTable = bllList.GetListByListName(selectExhi);
            if (selectExhiDataTable.Rows.Count > 0)
            {

                String listExhid = selectExhiDataTable.Rows[0]["listid"].ToString();
                // Type id "18" selects the star actors. Each row's comid is then used to look up
                // that actor's thumbnail.
                DataTable starBussDataTable = bllStActor.GetStarActorByTypId("18", "");
                StringBuilder starBussBuilder = new StringBuilder();

                for (int i = 0; i < starBussDataTable.Rows.Count; i++)
                {
                    string filSPath = "";
                    string atrid = starBussDataTable.Rows[i]["comid"].ToString();
                    DataTable dtactor = bllActor.GetActorPathByAtrLogo(atrid);
                    if (dtactor.Rows.Count > 0)
                    {
                        // The thumbnail src stays empty when no actor row exists or FilSPath is
                        // blank, and imgUpUrl is prepended only when there is a path.
                        if (!string.IsNullOrEmpty(dtactor.Rows[0]["FilSPath"].ToString()))
                        {
                            filSPath = imgUpUrl + dtactor.Rows[0]["FilSPath"].ToString();
                        }
                    }


                    // Link pattern ShowBuss{atrid}_{listid}{showId}.html. For example, atrid 12
                    // and listid 5 give ShowBuss12_5 followed by showId and .html. The name goes
                    // through Common.Common.GetLength with 8 as its second argument.
                    starBussBuilder.AppendFormat("<div class='pic'><div class='pic1' style='text-align:center'><div><p><a href='ShowBuss{0}_{1}{4}.html' target='_blank'><img  onload=javascript:DrawImage(this,70,45) src='{2}'  /></a></p></div></div><div class='pic2'><a href='ShowBuss{0}_{1}{4}.html' target='_blank' >{3}</a></div></div>", Enc(starBussDataTable.Rows[i]["atrid"]), Enc(listExhid), Enc(filSPath), Enc(Common.Common.GetLength(starBussDataTable.Rows[i]["atrname"].ToString(), 8)), showId);
                    // Every sixth card closes the table row and opens a new one. With 13 cards,
                    // breaks follow cards 6 and 12. A count that is an exact multiple of 6 also
                    // ends with a break.
                    if ((i + 1) % 6 == 0)
                    {
                        starBussBuilder.Append("</td></tr><tr><td>");
                    }
                }
                this.starBussTxt = starBussBuilder.ToString();

                // Type id "10" selects star products. Their thumbnails come from the product id,
                // but the links use the row's atrid with the same ShowBuss pattern as the buyer
                // cards.
                DataTable starExhiDataTable = bllStProduct.GetStarProductByTypId("10", "");
                StringBuilder starExhiBuilder = new StringBuilder();
                for (int i = 0; i < starExhiDataTable.Rows.Count; i++)
                {
                    string filSPath = "";
                    string productId = starExhiDataTable.Rows[i]["id"].ToString();
                    DataTable dtproduct = bllProduct.GetProductImgPath(productId);
                    if (dtproduct.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(dtproduct.Rows[0]["FilSPath"].ToString()))
                        {
                            filSPath = imgUpUrl + dtproduct.Rows[0]["FilSPath"].ToString();
                        }
                    }


                    starExhiBuilder.AppendFormat("<div class='picc'><div class='picc1' style='text-align:center'><div><p><a style='height:63px' href='ShowBuss{0}_{1}{4}.html' target='_blank'><img  onload=javascript:DrawImage(this,100,70) src='{2}' /></a></p></div></div><div class='picc2'><a href='ShowBuss{0}_{1}{4}.html' target='_blank' >{3}</a></div></div>", Enc(starExhiDataTable.Rows[i]["atrid"]), Enc(listExhid), Enc(filSPath), Enc(Common.Common.GetLength(starExhiDataTable.Rows[i]["PdtName"].ToString(), 8)), showId);
                    // Products wrap five per row instead of six, using the same row-break string.
                    if ((i + 1) % 5 == 0)
                    {
                        starExhiBuilder.Append("</td></tr><tr><td>");
                    }
                }
                this.starExhiTxt = starExhiBuilder.ToString();

            }
            #endregion
            #region 新闻资讯
            String newsListName = ConfigurationSettings.AppSettings["NewsListName"];
            // All three news blocks need this list's listid. If the list is missing, newsListId
            // and every news fragment stay null.
            DataTable newsListDatatable = bllList.GetListByListName(newsListName);
            if (newsListDatatable.Rows.Count > 0)
            {
                newsListId = newsListDatatable.Rows[0]["listid"].ToString();
                newsParentListid = newsListDatatable.Rows[0]["listtopid"].ToString();
                // The lead story is the single first row. Its title is passed to GetLength with 30
                // and its synopsis with 70.
                DataTable firstNewsDataTable = bllNews.GetFirstNews(newsListId);
                if (firstNewsDataTable != null && firstNewsDataTable.Rows.Count > 0)
                {
                    StringBuilder firstNewsBuilder = new StringBuilder();
                    // A non-empty newurl is used as the link exactly as stored, without showId.
                    // Otherwise the code builds news{newsid}{showId}.html.
                    if (!string.IsNullOrEmpty(firstNewsDataTable.Rows[0]["newurl"].ToString()))
                    {
                        firstNewsBuilder.AppendFormat("  <div class='left1_c1'><strong><a target='_parent' href='{0}'>{1}</a></strong></div>", Enc(firstNewsDataTable.Rows[0]["newurl"]), Enc(Common.Common.GetLength(firstNewsDataTable.Rows[0]["newstitle"].ToString(), 30)));
                        firstNewsBuilder.AppendFormat("  <div class='left1_c2'><div class='left1_c2l'><div><p><img src='{0}' width='124' height='80' /></div></p></div><div class='left1_c2r'><p>\r\n                          {1}<font color='#CCCCCC'><a href='{2}' target='_parent' >[详情]</a></font></p></div></div>", Enc(imgRoot + firstNewsDataTable.Rows[0]["newthumbnail"]), Enc(Common.Common.GetLength(firstNewsDataTable.Rows[0]["newsynopsis"].ToString(), 70)), Enc(firstNewsDataTable.Rows[0]["newurl"]));
                    }
                    else
                    {
                        firstNewsBuilder.AppendFormat("  <div class='left1_c1'><strong><a target='_parent' href='news{0}{2}.html'>{1}</a></strong></div>", Enc(firstNewsDataTable.Rows[0]["newsid"]), Enc(Common.Common.GetLength(firstNewsDataTable.Rows[0]["newstitle"].ToString(), 30)), showId);
                        firstNewsBuilder.AppendFormat("  <div class='left1_c2'><div class='left1_c2l'><div><p><img src='{0}' width='124' height='80' /></div></p></div><div class='left1_c2r'><p>\r\n                          {1}<font color='#CCCCCC'><a href='news{2}{3}.html' target='_parent'>[详情]</a></font></p></div></div>", Enc(imgRoot + firstNewsDataTable.Rows[0]["newthumbnail"]), Enc(Common.Common.GetLength(firstNewsDataTable.Rows[0]["newsynopsis"].ToString(), 70)), Enc(firstNewsDataTable.Rows[0]["newsid"]), showId);
                    }
                    this.firstNewsTxt = firstNewsBuilder.ToString();
                }

                // Up to 10 focus items are requested. The same newurl-or-built-link choice is made
                // for each row.
                DataTable dtFocusNews = bllNews.GetFocusNews(newsListId, 10);
                if (dtFocusNews != null && dtFocusNews.Rows.Count > 0)
                {
                    StringBuilder focusNewsBuilder = new StringBuilder();
                    for (int i = 0; i < dtFocusNews.Rows.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(dtFocusNews.Rows[i]["newurl"].ToString()))
                        {
                            focusNewsBuilder.AppendFormat("  <p>  <img src='images/dian.jpg' /><a target='_parent' href='{0}'>{1}</a></p>", Enc(dtFocusNews.Rows[i]["newurl"]), Enc(Common.Common.GetLength(dtFocusNews.Rows[i]["newstitle"].ToString(), 18)));

                        }
                        else
                        {
                            focusNewsBuilder.AppendFormat("<p>  <img src='images/dian.jpg' /><a target='_parent' href='news{0}{2}.html'>{1}</a></p>", Enc(dtFocusNews.Rows[i]["newsid"]), Enc(Common.Common.GetLength(dtFocusNews.Rows[i]["newstitle"].ToString(), 18)), showId);
                        }
                        // After the fifth item (i == 4) the current div is closed and a left1_c4
                        // div is opened, splitting the list into two columns. With five or fewer
                        // items nothing follows that break.
                        if (i == 4)
                        {
                            focusNewsBuilder.Append("</div><div class='left1_c4'>");
                        }
                    }
                    focusNewsTxt = focusNewsBuilder.ToString();
                }

                // Up to 10 short news items, with the same link rule as the focus list, but opened
                // with target='_blank'.
                DataTable sNewsdt = bllNews.GetSNews(newsListId, 10);
                if (sNewsdt != null && sNewsdt.Rows.Count > 0)
                {
                    StringBuilder snewsBuilder = new StringBuilder();
                    for (int i = 0; i < sNewsdt.Rows.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(sNewsdt.Rows[i]["newurl"].ToString()))
                        {

                            snewsBuilder.AppendFormat("<li><a href='{0}' target='_blank'>{1}</a></li>", Enc(sNewsdt.Rows[i]["newurl"]), Enc(Common.Common.GetLength(sNewsdt.Rows[i]["newstitle"].ToString(), 18)));
                        }
                        else
                        {
                            snewsBuilder.AppendFormat("<li><a href='news{0}{2}.html' target='_blank'>{1}</a></li>", Enc(sNewsdt.Rows[i]["newsid"]), Enc(Common.Common.GetLength(sNewsdt.Rows[i]["newstitle"].ToString(), 18)), showId);
                        }
                    }
                    snewsTxt = snewsBuilder.ToString();
                }
            }
            #endregion

            #region 正在进行展会
            // Only records the listid of the SelectExhid list; this region renders no HTML.
            String ExhiName = ConfigurationSettings.AppSettings["SelectExhid"];
            DataTable Exhidataable = bllList.GetListByListName(ExhiName);
            if (Exhidataable.Rows.Count > 0)
            {
                selctExhiListId = Exhidataable.Rows[0]["listid"].ToString();
            }

            #endregion

            #region 代采通知
            String selectBussName = ConfigurationSettings.AppSettings["SelectBuss"];

            // When this list is missing, selectBussParentListId stays null and Enc turns it into
            // an empty segment in the links below.
            DataTable selectBussListDt = bllList.GetListByListName(selectBussName);
            if (selectBussListDt.Rows.Count > 0)
            {
                selectBussListId = selectBussListDt.Rows[0]["listid"].ToString();
                selectBussParentListId = selectBussListDt.Rows[0]["listtopid"].ToString();
            }
            // Asks for the first page of 50 selected actors, filtered by the argument "2". The
            // list is built even when the SelectBuss list was not found.
            DataTable selectBussTable = bllActor.GetSelectedActor(1, 50, "", "", "", "2","");
            if (selectBussTable.Rows.Count > 0)
            {
                StringBuilder buildBuss = new StringBuilder();
                for (int i = 0; i < selectBussTable.Rows.Count; i++)
                {
                    buildBuss.AppendFormat(@"<li> <a href='ShowBuss{0}_{1}{3}.html' target='_blank'>{2}</a></li>", Enc(selectBussTable.Rows[i]["AtrId"]), Enc(selectBussParentListId), Enc(Common.Common.GetLength(selectBussTable.Rows[i]["atrname"].ToString(), 16)),showId);
                }
                bussTxt = buildBuss.ToString();
            }
            // Always assigned. Only selectBussListId and showId appear in the pattern, so a
            // missing list gives SelectBussMgr, then showId, then .html.
            selectBussBtnUrl = string.Format(@"SelectBussMgr{1}{2}.html", selectBussParentListId, selectBussListId, showId);
            #endregion
            #region 展会相关论坛
            String forumName = ConfigurationSettings.AppSettings["Forum"];
            DataTable forumDatatable = bllList.GetListByListName(forumName);
            if (forumDatatable.Rows.Count > 0)
            {
                // Forum index URL from the list's listid and showId, set only when the Forum list
                // exists.
                forumUrlTxt = string.Format("ForumMgr{1}{2}.html", forumDatatable.Rows[0]["listtopid"], forumDatatable.Rows[0]["listid"],showId);
            }
            // Up to "20" forum entries tagged 论坛 are requested for the index column.
            DataTable forumDT = bllFE.GetIndexFE("20","论坛");
            if (forumDT.Rows.Count > 0)
            {
                StringBuilder forumBuilder = new StringBuilder();
                for (int i = 0; i < forumDT.Rows.Count; i++)
                {
                    string forurl=forumDT.Rows[i]["forurl"].ToString();
                    string targetUrl = "";
                    // foralone is compared with the text "True", which is how a boolean column
                    // value prints through ToString.
                    if (forumDT.Rows[i]["foralone"].ToString() == "True")
                    {
                        targetUrl = "target='_blank'";
                    }
                    else
                    {
                        targetUrl = "target='_parent'";
                    }
                    // A stored forurl is used as the link unchanged. Otherwise the code links to
                    // ForumShow{forumid}{showId}.html.
                    if (!string.IsNullOrEmpty(forurl))
                    {
                        forumBuilder.AppendFormat("  <img src='images/dian.jpg'/><a href='{0}' {2}  >{1}</a><br />", Enc(forumDT.Rows[i]["forurl"]), Enc(Common.Common.GetLength(forumDT.Rows[i]["forumtitle"].ToString(), 30)), targetUrl);
                    }
                    else
                    {
                        forumBuilder.AppendFormat("  <img src='images/dian.jpg'/><a href='ForumShow{0}{2}.html' {3} >{1}</a><br />", Enc(forumDT.Rows[i]["forumid"]), Enc(Common.Common.GetLength(forumDT.Rows[i]["forumtitle"].ToString(), 30)),showId,targetUrl);
                    }
                    // After the tenth entry (i == 9) the column div is closed and a left3_c4 div
                    // is opened for the rest.
                    if (i == 9)
                    {
                        forumBuilder.Append(" </div> <div class='left3_c4'>");
                    }                
                }
                forumTxt = forumBuilder.ToString();
            }
            #endregion
            #region 展会专家
            String expertName = ConfigurationSettings.AppSettings["Expert"];
            DataTable expertDatatable = bllList.GetListByListName(expertName);
            if (expertDatatable.Rows.Count > 0)
            {
                // The expert page link is a query-string URL; showId follows the listChiId value
                // directly.
                expertUrl = string.Format("Expert.aspx?listid={0}&listChiId={1}{2}", expertDatatable.Rows[0]["listtopid"], expertDatatable.Rows[0]["listid"],showId);
            }

            // Requests page 1 with 30 experts. Each expert becomes two table cells, and every two
            // experts fill one slide.
            DataTable getExpertTable = bllExpExh.GetExpert(1, 30);
            if (getExpertTable.Rows.Count > 0)
            {
                StringBuilder expertBuilder = new StringBuilder();
                for (int i = 0; i < getExpertTable.Rows.Count; i++)
                {
                    string filSPath = getExpertTable.Rows[i]["exppic"].ToString();
                    // The expert photo is always imgRoot plus exppic, so an empty exppic still
                    // produces the bare imgRoot as src.
                    expertBuilder.AppendFormat(@"<td width='120' align='left'><img style='height:144px;width:104px' src='{0}' /></td>
                                    <td width='225' align='left' valign='middle' height='220' style='padding-right:12px;padding-left:12px'>
                                       <div class='slide_con'> 
                                        <p><b>{1}</b><span>{2}</span></p>
                                        <p>{3}</p>
                                         <p><b>主讲题目:</b>{4}</p>
                                         <p> {5}</p>
                                     ", Enc(imgRoot + filSPath), Enc(getExpertTable.Rows[i]["expname"]), Enc(getExpertTable.Rows[i]["exppost"]), Enc(getExpertTable.Rows[i]["expcompany"]), Enc(Common.Common.GetLength(getExpertTable.Rows[i]["exptitle"].ToString(),13)), Enc(Common.Common.GetLength(getExpertTable.Rows[i]["expsynopsis"].ToString(),42)));
                    // forumid holds a comma-separated list of forum ids. Each id is looked up
                    // separately, and ids that return no row are skipped.
                    string forumId= getExpertTable.Rows[i]["forumid"].ToString();
                    if(!string.IsNullOrEmpty(forumId))
                    {
                        string[] forumIds = forumId.Split(',');
                        expertBuilder.Append("<p><b>论坛：</b>");
                       for(int k=0;k<forumIds.Length;k++)
                        {
                            DataTable dtForum = bllForum.GetForumByForumid(forumIds[k]);
                            if (dtForum != null && dtForum.Rows.Count > 0)
                            {
                                string targetUrl = "";
                                if (dtForum.Rows[0]["foralone"].ToString() == "True")
                                {
                                    targetUrl="target='_blank'";
                                }
                                else
                                {
                                    targetUrl = "target='_parent'";
                                }
                                // A comma follows every forum link except the one at the last
                                // index of the split array.
                                string splitStr=",";
                                if(k==forumIds.Length-1)
                                {
                                    splitStr="";
                                }
                                // Same link rule as the index forum list: use the stored forurl if
                                // present, otherwise ForumShow{forumid}{showId}.html. Titles are
                                // passed to GetLength with 12.
                                if (!string.IsNullOrEmpty(dtForum.Rows[0]["forurl"].ToString()))
                                {
                                    expertBuilder.AppendFormat("<a href='{0}' {3} >{1}</a>{2}", Enc(dtForum.Rows[0]["forurl"].ToString()), Enc(Common.Common.GetLength(dtForum.Rows[0]["forumtitle"].ToString(),12)), splitStr, targetUrl);
                                }
                                else
                                {
                                    expertBuilder.AppendFormat("<a href='ForumShow{2}{3}.html' {4} >{0}</a>{1}", Enc(Common.Common.GetLength(dtForum.Rows[0]["forumtitle"].ToString(),12)), splitStr, Enc(dtForum.Rows[0]["forumid"].ToString()),showId,targetUrl);
                                }
                               
                            }
                        }
                        expertBuilder.Append("</p>");
                    }
                    expertBuilder.Append(@"  </div> </td>");

                    #region
                    // Slides hold two experts. After the last expert, an odd total gets a pair of
                    // empty cells to finish the row. With an even total, continue ends the
                    // iteration without adding markup.
                    if (i == getExpertTable.Rows.Count - 1)
                    {
                        if (getExpertTable.Rows.Count % 2 != 0)
                        {
                            expertBuilder.Append("<td width='120' align='center' valign='middle'></td><td  align='left' width='225' valign='middle' height='220'></td>");
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // After every second expert that is not the last, the table is closed and
                        // a new slide div is opened. With 5 experts, breaks follow experts 2 and
                        // 4, and expert 5 gets the filler cells.
                        if ((i + 1) % 2 == 0)
                        {
                            expertBuilder.Append("</tr></table></div><div class='slide' style='height:240px; width:675px'><table width='100%' border='0' cellspacing='0' cellpadding='0'><tr>");
                        }
                    }
                    #endregion
                }
                this.expertTxt = expertBuilder.ToString();
            }
            #endregion

            #region 个人服务
            String personTitleName = ConfigurationSettings.AppSettings["PersonServe"];
            DataTable personDataTable = bllList.GetListByListName(personTitleName);
            if (personDataTable.Rows.Count > 0)
            {
                String personParentId = personDataTable.Rows[0]["listid"].ToString();
                // Up to 5 child entries of the PersonServe list become a single line of links
                // separated by pipes.
                DataTable personTitleTable =bllList.ShowList(personParentId, 5);
                StringBuilder personBuilder = new StringBuilder();
                for (int i = 0; i < personTitleTable.Rows.Count; i++)
                {

                    // The separator " &nbsp| &nbsp" follows every entry except the last, so no
                    // trailing pipe appears.
                    if (i != personTitleTable.Rows.Count - 1)
                    {
                        // The target page name comes from each row's listfile column, giving
                        // {listfile}.aspx?listid=…&listChiId=… followed by showId.
                        personBuilder.AppendFormat("<a href='{4}.aspx?listid={0}&listChiId={1}{3}' target='_parent' >{2}</a> &nbsp| &nbsp",
                            Enc(personParentId),
                            Enc(personTitleTable.Rows[i]["listid"]),
                            Enc(personTitleTable.Rows[i]["listname"]),
                            showId,
                           Enc(personTitleTable.Rows[i]["listfile"]));
                    }
                    else
                    {
                        personBuilder.AppendFormat("<a href='{4}.aspx?listid={0}&listChiId={1}{3}' target='_parent' >{2}</a>", Enc(personParentId), Enc(personTitleTable.Rows[i]["listid"]), Enc(personTitleTable.Rows[i]["listname"]),showId,
                           Enc(personTitleTable.Rows[i]["listfile"]));
                    }
                }
                personTitleTxt = personBuilder.ToString();
            }

            #endregion

            #region 系列专题
            String themeName = ConfigurationSettings.AppSettings["Theme"];
            DataTable themeDataTable = bllList.GetListByListName(themeName);
            if (themeDataTable.Rows.Count > 0)
            {
                String themeParentId = themeDataTable.Rows[0]["listid"].ToString();

                // Up to 10 child entries of the Theme list, laid out two per table row.
                DataTable showTheme = bllList.ShowList(themeParentId, 10);

                StringBuilder themeBuilder = new StringBuilder();

                for (int i = 0; i < showTheme.Rows.Count; i++)
                {

                    // Each cell links to infozp{listid}{showId}.html. The name is passed to
                    // GetLength with 10.
                    themeBuilder.AppendFormat("<td><img src='images/dian.jpg' /><a href='infozp{1}{3}.html' target='_parent' >{2}</a></td>", themeParentId, Enc(showTheme.Rows[i]["listid"]), Enc(Common.Common.GetLength(showTheme.Rows[i]["listname"].ToString(),10)),showId);
                    // A spacer cell follows each item at an even index. After an item at an odd
                    // index that is not the last, the row is closed. For 5 items, rows break after
                    // indexes 1 and 3.
                    if ((i % 2) == 0)
                    {
                        themeBuilder.Append(" <td>&nbsp;</td>");
                    }
                    if ((i % 2) != 0 && i !=showTheme.Rows.Count-1)
                    {
                        themeBuilder.Append(" </tr><tr>");
                    }
                }
                themeTxt = themeBuilder.ToString();
            }
            #endregion

            #region 采购活动
            //实时采购信息
            DataTable dtGB = bllGBExh.GetGBExhByExhid("10");
            // dtlist is the PersonServe list. Its first listid goes into every ShowGroupBuyer link
            // in this region; without that list the buyer blocks stay empty.
            DataTable dtlist = bllList.GetListByListName(ConfigurationSettings.AppSettings["PersonServe"]);
            // GetGBExhByExhid is called with "10". Each row's short company name and purchase
            // message are joined with a full-width colon before being passed to GetLength with 19.
            if (dtGB.Rows.Count > 0 && dtlist.Rows.Count > 0)
            {
                StringBuilder gb1 = new StringBuilder();
               

                for (int i = 0; i < dtGB.Rows.Count; i++)
                {
                    string Gbid = dtGB.Rows[i]["Gbid"].ToString();
                    string GbPurMsg = dtGB.Rows[i]["GbPurMsg"].ToString();
                    string GbComName = dtGB.Rows[i]["gbsimname"].ToString();

                    string GbC = Common.Common.GetLength(string.Format("{0}：{1}",GbComName,GbPurMsg), 19); 
                    gb1.AppendFormat("<li><a href='ShowGroupBuyer{0}_{2}{3}.html' target='_parent' >{1}</a></li>", Enc(Gbid), Enc(GbC),Enc(dtlist.Rows[0]["listid"]) ,showId);
                }

                ComName = gb1.ToString();
            }

            //买家采购
             DataTable dtTitle = bllFE.GetTopFE("1","采购活动");
            // GetTopFE is called with "1" for 采购活动 entries. Here showId is concatenated straight
            // onto the stored forurl, with no check for '?'.
            if (dtTitle.Rows.Count > 0)
            {
                StringBuilder Gbuilder = new StringBuilder();
                for (int i = 0; i < dtTitle.Rows.Count; i++)
                {
                    Gbuilder.AppendFormat("  <div class='left1_c1'><strong><a href='{0}{2}' target='_parent' >{1}</a></strong></div>", Enc(dtTitle.Rows[i]["forurl"]), Enc(Common.Common.GetLength(dtTitle.Rows[i]["forumtitle"].ToString(),30)),showId);
                    string ss = Common.Common.GetLength(dtTitle.Rows[i]["forContent"].ToString(), 70);
                    // Content is passed to GetLength with 70. This detail link opens in a new
                    // window, while the title link above uses _parent.
                    Gbuilder.AppendFormat(@" <div class='left1_c2a'><div class='left1_c2l'><div><p><img onload=javascript:DrawImage(this,123,80); src='{0}' /></div></p></div><div class='left1_c2r'>{1}<a href='{2}{3}' target='_blank'>【详情】</a></br></div></div>", Enc(imgRoot + dtTitle.Rows[i]["forimg"]), Enc(ss), Enc(dtTitle.Rows[i]["forurl"]),showId);
                }
                Gb = Gbuilder.ToString();
            }

            //其他展会前10
            DataTable forum = bllFE.GetIndexFE("10","采购活动");
            // GetIndexFE is called with "10" for purchasing-activity entries. The list splits into
            // a second left1_c4 column after the fifth entry, like the focus news list.
            if (forum.Rows.Count > 0)
            {
                StringBuilder Gb1 = new StringBuilder();
                for (int i = 0; i < forum.Rows.Count; i++)
                {

                    Gb1.AppendFormat("  <p>  <img src='images/dian.jpg' /><a href='{0}{2}' target='_parent' >{1}</a></p>", Enc(forum.Rows[i]["forurl"]), Enc(Common.Common.GetLength(forum.Rows[i]["forumtitle"].ToString(), 18)),showId);

                    if (i == 4)
                    {
                        Gb1.Append("</div><div class='left1_c4'>");
                    }
                }
                gbNotTop1 = Gb1.ToString();
            }

            //国内买家 
            #region 获取采购商中心的链接
            DataTable dt1 = bllList.GetListByListName("买家及采购信息");
            // The buyer-centre URL is built from a list found by a literal name instead of an
            // appSettings key.
            if (dt1.Rows.Count > 0)
            {
                GuoUrl = string.Format("GroupBuyer.aspx?listid={0}&listChiId={1}{2}", dt1.Rows[0]["listtopid"], dt1.Rows[0]["listid"],showId);
            }
            #endregion

            // Called with "1" and 国内买家. Each row becomes a logo-and-name table row linking to
            // ShowGroupBuyer{Gbid}_{listid}{showId}.html, with listid taken from the PersonServe
            // list.
            DataTable dtg1 = bllGBExh.GetGbExhByGbClafiy("1", "国内买家");
            if (dtg1.Rows.Count > 0 && dtlist.Rows.Count > 0)
            {
                StringBuilder g1 = new StringBuilder();
                for (int i = 0; i < dtg1.Rows.Count; i++)
                {
                    g1.AppendFormat(@"<tr><td style='padding: 10px;'><img onload=javascript:DrawImage(this,65,55);  src='{0}'></td><td style='line-height: 18px;'><b><a href='ShowGroupBuyer{2}_{3}{4}.html' target='_blank'>{1}</a></b></td>",
                        Enc(imgRoot + dtg1.Rows[i]["gblogo"].ToString()), Enc(dtg1.Rows[i]["GbComName"].ToString()), Enc(dtg1.Rows[i]["Gbid"]), Enc(dtlist.Rows[0]["listid"]),showId);
                }
                this.GuoneiTop1 = g1.ToString();
            }

            // GetGBExhNotTop1 is called with "10" and 国内买家. It shares its link pattern with the
            // block above, but renders plain list items.
            DataTable dtg2 = bllGBExh.GetGBExhNotTop1("10", "国内买家");
            if (dtg2.Rows.Count > 0 && dtlist.Rows.Count > 0)
            {
                StringBuilder g2 = new StringBuilder();
                for (int i = 0; i < dtg2.Rows.Count; i++)
                {
                    g2.AppendFormat("<li><a href='ShowGroupBuyer{0}_{2}{3}.html' target='_blank'>{1}</a></li>", Enc(dtg2.Rows[i]["Gbid"].ToString()), Enc(dtg2.Rows[i]["GbComName"].ToString()), Enc(dtlist.Rows[0]["listid"]),showId);
                }
                Guonei = g2.ToString();
            }

            // Called with "10" and 海外买家, using the same item format as Guonei.
            DataTable dtg3 = bllGBExh.GetGbExhByGbClafiy("10", "海外买家");
            if (dtg3.Rows.Count > 0 && dtlist.Rows.Count > 0)
            {
                StringBuilder g3 = new StringBuilder();
                for (int i = 0; i < dtg3.Rows.Count; i++)
                {
                    g3.AppendFormat("<li><a href='ShowGroupBuyer{0}_{2}{3}.html' target='_blank'>{1}</a></li>", Enc(dtg3.Rows[i]["Gbid"].ToString()), Enc(dtg3.Rows[i]["GbComName"].ToString()), Enc(dtlist.Rows[0]["listid"]),showId);
                }
                Haiwai = g3.ToString();
            }
            #endregion

            #region 其他静态展会文字 主题展馆成为 信息表中
            //主题展馆
            InfoBLL bllInfo = new InfoBLL();
            // Each of the three stored texts is found in two steps: a list found by a literal name
            // supplies an infoid, and that info row's infocontent is assigned to the field.
            DataTable dtListInfo = bllList.GetListByListName("主题展馆");
            if (dtListInfo.Rows.Count > 0)
            {
                DataTable dtInfo = bllInfo.GetInfoByInfoId(dtListInfo.Rows[0]["infoid"].ToString());
                if (dtInfo.Rows.Count > 0)
                {
                    this.themePavilions = dtInfo.Rows[0]["infocontent"].ToString();
                }
            }
            //微博
            DataTable dtWeiboInfo = bllList.GetListByListName("新浪微博");
            // weiboSb is created here but never appended to; weiboTxt comes straight from the info
            // row.
            StringBuilder weiboSb = new StringBuilder();
            if (dtWeiboInfo.Rows.Count > 0)
            {
                string infoId = dtWeiboInfo.Rows[0]["infoid"].ToString();
                DataTable dtWeibo = bllInfo.GetInfoByInfoId(infoId);
                if (dtWeibo.Rows.Count > 0)
                {
                    this.weiboTxt = dtWeibo.Rows[0]["infocontent"].ToString();
                }
               
            }

            //主页论坛活动链接
            DataTable dtFAInfo = bllList.GetListByListName("首页论坛活动链接");
            // Same two-step lookup as above, for the home-page forum activity text stored in
            // fAcitxt.
            if (dtFAInfo.Rows.Count > 0)
            {
                string infoId = dtFAInfo.Rows[0]["infoid"].ToString();
                DataTable dtFA = bllInfo.GetInfoByInfoId(infoId);
                if (dtFA.Rows.Count > 0)
                {
                    this.fAcitxt = dtFA.Rows[0]["infocontent"].ToString();
                }
            }

            #endregion
        }
    }
}
