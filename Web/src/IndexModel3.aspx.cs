/*
 * Builds the HTML fragments and URLs of an exhibition home page on the first load, storing each in
 * a protected string field for the page markup to use. ShowTxt reads list names from app settings
 * and looks up lists, news, enterprises, products, experts, forums and links through the BLL
 * objects. It formats each result set into list items or grid cells. Most internal links end with
 * the showId suffix, so ShowTxt reads showId before building anything. Most sections leave their
 * field unset when their lookup returns no rows. Grids close and reopen a row every N items, so
 * the surrounding markup must open the first row and close the last.
 */
using System;
using System.Linq;
using System.Text;
using System.Configuration;
using System.Data;
using System.Web;

namespace Web
{
    /// <summary>
    /// 首页模板3
    /// </summary>
    public partial class IndexModel3 : System.Web.UI.Page
    {
        /// <summary>
        /// Set from the listid of the list named by the SelectBuss setting. It is used only in
        /// building selectBussBtnUrl.
        /// </summary>
        string selectBussListId;
        /// <summary>
        /// The listtopid of the same list row. It is placed in every enterprise link in bussTxt,
        /// and it stays null when that list is not found.
        /// </summary>
        string selectBussParentListId;
        //参会企业
        protected string bussTxt;
        //按钮地址
        protected string selectBussBtnUrl;
        //明星企业
        protected string starBussTxt;
        //明星展品
        protected string starExhiTxt;
        //论坛
        protected string forumTxt;
        //展会亮点-展会动态
        protected string exViewTxt;
        //更多地址
        protected string eVUrl;
        /// <summary>
        /// The ShowInfo URL of the news list. It is built in the news region from the same
        /// NewsListName list as eVUrl.
        /// </summary>
        protected string newsUrl;
        //专家视点
        protected string expertTxt;
        //头条
        protected string firstNewsTxt;
        //第二条新闻
        protected string secNewsTxt;
        //照片回顾
        protected string flashBackTxt;
        //专家报道
        protected string exReportsTxt;
        //产品专区
        protected string themeTxt;
        //左侧图片
        protected string imgLeftFir;
        protected string imgLeftSec;
        //头条下的两个图片
        protected string imgRightFir;
        protected string imgRightSec;
        //三个图片的图片路径
        protected string imgFir;
        protected string imgSec;
        protected string imgThi;
        //图片
        protected string timgFir;
        protected string timgSec;
        protected string timgThi;
        //链接地址
        protected string imgLeftFirUrl;
        protected string imgLeftSecUrl;
        protected string imgRightFirUrl;
        protected string imgRightSecUrl;
        protected string imgFirUrl;
        protected string imgSecUrl;
        protected string imgThiUrl;
        //打开方式
        protected string imgLeftFirAlone;
        protected string imgLeftSecAlone;
        protected string imgRightFirAlone;
        protected string imgRightSecAlone;
        protected string imgFirAlone;
        protected string imgSecAlone;
        protected string imgThiAlone;
        /// <summary>
        /// Fir, Sec and Thi hold one empty placeholder item for each slide that exists. Fir carries
        /// class 'in', like timgFir, so the placeholders line up one-to-one with timgFir, timgSec
        /// and timgThi.
        /// </summary>
        protected string Fir;
        protected string Sec;
        protected string Thi;
        BLL.ListBLL bllList = new BLL.ListBLL();
        BLL.ActorBLL bllActor = new BLL.ActorBLL();
        /// <summary>
        /// Prefix put before the stored relative paths of ad, news, expert, photo and theme images.
        /// </summary>
        string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
        /// <summary>
        /// Prefix used instead of imgRoot for enterprise logos and product images, which come from
        /// FilSPath.
        /// </summary>
        protected string imgUpUrl = System.Configuration.ConfigurationManager.AppSettings["vActorServiceRoot"];
        BLL.StarActorBLL bllStActor = new BLL.StarActorBLL();
        BLL.StarProductBLL bllStProduct = new BLL.StarProductBLL();
        BLL.ProductBLL bllProduct = new BLL.ProductBLL();
        BLL.ForumBLL bllForum = new BLL.ForumBLL();
        BLL.NewsBLL bllNews = new BLL.NewsBLL();
        BLL.ExpertBLL bllExpert = new BLL.ExpertBLL();
        BLL.LinkBLL bllLink = new BLL.LinkBLL();

        /// <summary>
        /// Holds the stored infocontent as it is, without HtmlEncode, unlike the encoded titles
        /// elsewhere.
        /// </summary>
        protected string weiboTxt;
        BLL.OtherBLL bllOther = new BLL.OtherBLL();
        BLL.GroupBuyer_ExhBLL bllGBExh = new BLL.GroupBuyer_ExhBLL();
        BLL.Expert_ExhBLL bllExpExh = new BLL.Expert_ExhBLL();

        /// <summary>
        /// One or more ul groups of group buyer links, split every nine items.
        /// </summary>
        protected string groupBuyer;
        BLL.Forum_ExhBLL bllFE = new BLL.Forum_ExhBLL();
        BLL.Link_ListBLL bllLL = new BLL.Link_ListBLL();
        /// <summary>
        /// The ShowInfo URL of the photo review list, ending with showId.
        /// </summary>
        protected string shiUrl;
        //文字展现地址后缀
        protected string showId;

        /// <summary>
        /// Builds the text only when the page is first requested. A postback keeps the field values
        /// it already has and runs no queries.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if(!IsPostBack)
            {
                ShowTxt();
            }
        }

        /// <summary>
        /// 页面文字内容
        /// </summary>
        private void ShowTxt()
        {
            // showId must be read before any section below, because nearly every generated URL
            // appends it.
            Common.SeForCommon sef = new Common.SeForCommon();
            this.showId = sef.ShowUrlExhid();


            //左侧图片
            DataTable dtLeftFi = bllOther.GetOtherBySort("2");
            // Ad slots use sort keys "2" to "8", one key per slot, and each slot reads only the
            // first returned row. When a slot returns no row, its url, image, target and item
            // fields stay null.
            if (dtLeftFi.Rows.Count > 0)
            {
                // The stored URL gets showId only when it already has a query string. For example,
                // "page.aspx?a=1" becomes "page.aspx?a=1" followed by showId, while "page.aspx" is
                // left as it is.
                this.imgLeftFirUrl = dtLeftFi.Rows[0]["otherurl"].ToString();

                //开始修改地址为参数传输  
                if (imgLeftFirUrl.Contains("?"))
                {
                    imgLeftFirUrl = imgLeftFirUrl + showId;
                }
                //结束修改地址为参数传输  
                this.imgLeftFir = imgRoot + dtLeftFi.Rows[0]["otherimgpath"].ToString();
                string alone = dtLeftFi.Rows[0]["otheralone"].ToString();
                // The link opens in a new window only when otheralone equals the literal 是. Every
                // other value, including empty, gives _parent.
                if (alone == "是")
                {
                    this.imgLeftFirAlone = "target='_blank'";
                }
                else
                {
                    this.imgLeftFirAlone = "target='_parent'";
                }

            }
            // The second left slot follows the same steps as sort "2". Only the spacing of the
            // _parent attribute text differs.
            DataTable dtLeftSe = bllOther.GetOtherBySort("3");
            if (dtLeftSe.Rows.Count > 0)
            {
                this.imgLeftSecUrl = dtLeftSe.Rows[0]["otherurl"].ToString();
                //开始修改地址为参数传输  
                if (imgLeftSecUrl.Contains("?"))
                {
                    imgLeftSecUrl = imgLeftSecUrl + showId;
                }
                //结束修改地址为参数传输  
                this.imgLeftSec = imgRoot + dtLeftSe.Rows[0]["otherimgpath"].ToString();
                string alone = dtLeftSe.Rows[0]["otheralone"].ToString();
                if (alone == "是")
                {
                    this.imgLeftSecAlone = "target='_blank'";
                }
                else
                {
                    this.imgLeftSecAlone = " target='_parent' ";
                }
            }
            //头条下面左右两个图片
            DataTable dtRightFi = bllOther.GetOtherBySort("4");
            // The first of the two images under the headline comes from sort "4". The second comes
            // from sort "5".
            if (dtRightFi.Rows.Count > 0)
            {
                this.imgRightFirUrl = dtRightFi.Rows[0]["otherurl"].ToString();
                //开始修改地址为参数传输  
                if (imgRightFirUrl.Contains("?"))
                {
                    imgRightFirUrl = imgRightFirUrl + showId;
                }
                //结束修改地址为参数传输  
                this.imgRightFir = imgRoot + dtRightFi.Rows[0]["otherimgpath"].ToString();
                string alone = dtRightFi.Rows[0]["otheralone"].ToString();
                if (alone == "是")
                {
                    this.imgRightFirAlone = "target='_blank'";
                }
                else
                {
                    this.imgRightFirAlone = " target='_parent' ";
                }
            }
            //头条下面左右两个图片
            DataTable dtRightSe = bllOther.GetOtherBySort("5");
            if (dtRightSe.Rows.Count > 0)
            {
                this.imgRightSecUrl = dtRightSe.Rows[0]["otherurl"].ToString();
                //开始修改地址为参数传输  
                if (imgRightSecUrl.Contains("?"))
                {
                    imgRightSecUrl = imgRightSecUrl + showId;
                }
                //结束修改地址为参数传输  
                this.imgRightSec = imgRoot + dtRightSe.Rows[0]["otherimgpath"].ToString();
                string alone = dtRightSe.Rows[0]["otheralone"].ToString();
                if (alone == "是")
                {
                    this.imgRightSecAlone = "target='_blank'";
                }
                else
                {
                    this.imgRightSecAlone = " target='_parent' ";
                }
            }
            //第一张图片
            DataTable dtFir = bllOther.GetOtherBySort("6");
            // Slots "6", "7" and "8" are the three slides. Besides the separate url, image and
            // target fields, each slide also gets a ready-made list item at the fixed size
            // 665x240.
            if (dtFir.Rows.Count > 0)
            {
                this.imgFirUrl = dtFir.Rows[0]["otherurl"].ToString();
                //开始修改地址为参数传输  
                if (imgFirUrl.Contains("?"))
                {
                    imgFirUrl = imgFirUrl + showId;
                }
                //结束修改地址为参数传输  
                this.imgFir = imgRoot + dtFir.Rows[0]["otherimgpath"].ToString();
                string alone = dtFir.Rows[0]["otheralone"].ToString();
                if (alone == "是")
                {
                    this.imgFirAlone = "target='_blank'";
                }
                else
                {
                    this.imgFirAlone = " target='_parent' ";
                }
                // Only the first slide item carries class 'in'.
                this.timgFir = string.Format("<li class='in'><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgFirUrl, imgFir, imgFirAlone);

            }
            //第二张图片
            DataTable dtSec = bllOther.GetOtherBySort("7");
            if (dtSec.Rows.Count > 0)
            {
                this.imgSecUrl = dtSec.Rows[0]["otherurl"].ToString();
                //开始修改地址为参数传输  
                if (imgSecUrl.Contains("?"))
                {
                    imgSecUrl = imgSecUrl + showId;
                }
                //结束修改地址为参数传输  
                this.imgSec = imgRoot + dtSec.Rows[0]["otherimgpath"].ToString();
                string alone = dtSec.Rows[0]["otheralone"].ToString();
                if (alone == "是")
                {
                    this.imgSecAlone = "target='_blank'";
                }
                else
                {
                    this.imgSecAlone = "target='_parent'";
                }
                this.timgSec = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgSecUrl, imgSec, imgSecAlone);

            }
            //第三张图片
            DataTable dtThi = bllOther.GetOtherBySort("8");
            if (dtThi.Rows.Count > 0)
            {
                this.imgThiUrl = dtThi.Rows[0]["otherurl"].ToString();
                //开始修改地址为参数传输  
                if (imgThiUrl.Contains("?"))
                {
                    imgThiUrl = imgThiUrl + showId;
                }
                //结束修改地址为参数传输  
                this.imgThi = imgRoot + dtThi.Rows[0]["otherimgpath"].ToString();
                string alone = dtThi.Rows[0]["otheralone"].ToString();
                if (alone == "是")
                {
                    this.imgThiAlone = "target='_blank'";
                }
                else
                {
                    this.imgThiAlone = "target='_parent'";
                }
                this.timgThi = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgThiUrl, imgThi, imgThiAlone);

            }
            StringBuilder sb;
            // These checks reuse the row counts of the three slide tables. A placeholder is
            // emitted only when its slide item was built.
            if (dtFir.Rows.Count > 0)
            {
                sb = new StringBuilder();
                this.Fir = sb.AppendFormat("<li class='in'></li>").ToString();
            }
            if (dtSec.Rows.Count > 0)
            {
                sb = new StringBuilder();
                this.Sec = sb.AppendFormat("<li></li>").ToString();
            }
            if (dtThi.Rows.Count > 0)
            {
                sb = new StringBuilder();
                this.Thi = sb.AppendFormat("<li></li>").ToString();
            }

            //参展企业
            string selectBussName = ConfigurationSettings.AppSettings["SelectBuss"];
            DataTable dtSelectBussList = bllList.GetListByListName(selectBussName);
            if (dtSelectBussList.Rows.Count > 0)
            {
                selectBussListId = dtSelectBussList.Rows[0]["listid"].ToString();
                selectBussParentListId = dtSelectBussList.Rows[0]["listtopid"].ToString();
                // The format receives three values but uses only the list id and showId. With list
                // id 12, the result is "SelectBussMgr12" followed by showId and ".html".
                selectBussBtnUrl = string.Format("SelectBussMgr{1}{2}.html", selectBussParentListId, selectBussListId, showId);
            }
            // The enterprise names are fetched whether or not the SelectBuss list was found. If it
            // was not found, the links get an empty parent id, as in "ShowBuss42_" followed by
            // showId.
            DataTable dtSelBuss = bllActor.GetSelectedActor(1, 50, "", "", "", "2", "");
            if (dtSelBuss.Rows.Count > 0)
            {
                StringBuilder sb2 = new StringBuilder();
                for (int i = 0; i < dtSelBuss.Rows.Count; i++)
                {
                    // With AtrId 42 and parent list id 7, the link is "ShowBuss42_7" followed by
                    // showId and ".html". The name goes through GetLength with 18 before it is
                    // HTML-encoded.
                    sb2.AppendFormat("<li> <a href='ShowBuss{0}_{1}{3}.html' target='_blank'>{2}</a></li>",
                                                            dtSelBuss.Rows[i]["AtrId"], selectBussParentListId, HttpUtility.HtmlEncode(Common.Common.GetLength(dtSelBuss.Rows[i]["atrname"].ToString(), 18)),showId);
                }
                bussTxt = sb2.ToString();
            }
            //明星企业                                           
            string exhiName = ConfigurationSettings.AppSettings["ExhiBuss"];
            // Both star enterprises and star products depend on this list. If it is missing,
            // starBussTxt and starExhiTxt both stay null.
            DataTable dtExhi = bllList.GetListByListName(exhiName);
            if (dtExhi.Rows.Count > 0)
            {
                string exhiId = dtExhi.Rows[0]["listid"].ToString();
                // Star actors are fetched with type id "24". Each row then needs its own logo
                // query, so the page makes one extra query per star enterprise.
                DataTable dtStar = bllStActor.GetStarActorByTypId("24", "");
                StringBuilder sbStarBuss = new StringBuilder();
                for (int i = 0; i < dtStar.Rows.Count; i++)
                {
                    string logo = "";
                    string gid = dtStar.Rows[i]["comid"].ToString();
                    DataTable dtlogo = bllActor.GetActorPathByAtrLogo(gid);
                    // The logo stays empty when there is no logo row or its FilSPath is empty. The
                    // cell is still emitted, with an empty img src.
                    if (dtlogo.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(dtlogo.Rows[0]["FilSPath"].ToString()))
                        {
                            logo = imgUpUrl + dtlogo.Rows[0]["FilSPath"].ToString();
                        }
                    }
                    sbStarBuss.AppendFormat(
                        "<div class='pic'><div class='pic1'><div><p><a href='ShowBuss{0}_{1}{4}.html' target='_blank'><img onload=javascript:DrawImage(this,70,45) src='{2}' /></a></p></div></div><div class='pic2' style='width:83px;'>{3}</div></div>",
                        dtStar.Rows[i]["atrid"], exhiId,
                        logo, HttpUtility.HtmlEncode(Common.Common.GetLength(dtStar.Rows[i]["atrname"].ToString(), 8)),showId);
                    // Six cells per row. For 13 stars, separators follow items 6 and 12, giving
                    // rows of 6, 6 and 1. For exactly 12, only one separator follows item 6,
                    // because the 12th is last.
                    if ((i + 1) % 6 == 0 && i != dtStar.Rows.Count - 1)
                    {
                        sbStarBuss.Append("</td></tr><tr><td>");
                    }
                }
                starBussTxt = sbStarBuss.ToString();
                // Star products use type id "15". Each product's image is looked up by its id, and
                // the same empty-logo fallback applies as for enterprises.
                DataTable dtStarPro = bllStProduct.GetStarProductByTypId("15", "");
                StringBuilder sbStarPro = new StringBuilder();
                for (int i = 0; i < dtStarPro.Rows.Count; i++)
                {
                    string logo = "";
                    //产品图片
                    string pid = dtStarPro.Rows[i]["id"].ToString();
                    DataTable dtStarimg = bllProduct.GetProductImgPath(pid);
                    if (dtStarimg.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(dtStarimg.Rows[0]["FilSPath"].ToString()))
                        {
                            logo = imgUpUrl + dtStarimg.Rows[0]["FilSPath"].ToString();
                        }
                    }
                    // The product cell links to ShowBuss with the product row's atrid, not the
                    // product id, together with the ExhiBuss list id.
                    sbStarPro.AppendFormat(
                        "<div class='picc'><div class='picc1'><div><p><a style='height:63px' href='ShowBuss{0}_{1}{4}.html' target='_blank'><img onload=javascript:DrawImage(this,100,70) src='{2}' /></a></div></p></div><div class='picc2' style='width:118px'>{3}</div></div>",
                        dtStarPro.Rows[i]["atrid"], exhiId, logo, HttpUtility.HtmlEncode(Common.Common.GetLength(dtStarPro.Rows[i]["PdtName"].ToString(), 8)),showId);
                    // Five product cells per row, with the same rule that no separator follows the
                    // last item.
                    if ((i + 1) % 5 == 0 && i != dtStarPro.Rows.Count - 1)
                    {
                        sbStarPro.Append("</td></tr><tr><td>");
                    }
                }
                starExhiTxt = sbStarPro.ToString();
            }
            //论坛
            DataTable dtFo = bllFE.GetIndexFE("20", "论坛");
            if (dtFo.Rows.Count > 0)
            {
                StringBuilder sbForum = new StringBuilder();
                for (int i = 0; i < dtFo.Rows.Count; i++)
                {
                    sbForum.AppendFormat("  <img src='images/dian.jpg'/><a href='{0}' target='_blank'>{1}</a><br />",
                        dtFo.Rows[i]["forurl"], HttpUtility.HtmlEncode(Common.Common.GetLength(dtFo.Rows[i]["forumtitle"].ToString(), 30)));
                    // This splits the list only once, after the tenth item, and only if more items
                    // follow. With 20 items, the first container holds 10 and the second holds 10.
                    // With 25, the second holds 15.
                    if (i + 1 == 10 && i != dtFo.Rows.Count - 1)
                    {
                        sbForum.Append(" </div> <div class='left3_c4'>");
                    }
                }
                forumTxt = sbForum.ToString();
            }
            //展会动态
                string newsListName = ConfigurationSettings.AppSettings["NewsListName"];
                DataTable dtList = bllList.GetListByListName(newsListName);
                if (dtList.Rows.Count > 0)
                {
                    // The more link uses only listid and showId. listtopid is passed to the format
                    // but not placed in the string.
                    eVUrl = string.Format("ShowInfo{1}{2}.html", dtList.Rows[0]["listtopid"], dtList.Rows[0]["listid"],showId);
                    // Up to 10 news rows are requested for the dynamics list. Each title goes
                    // through GetLength with 17 and is HTML-encoded.
                    DataTable dtTopNews = bllNews.GetSNews(dtList.Rows[0]["listid"].ToString(), 10);
                    if (dtTopNews.Rows.Count > 0)
                    {
                        StringBuilder sbTopNews = new StringBuilder();
                        for (int i = 0; i < dtTopNews.Rows.Count; i++)
                        {
                            sbTopNews.AppendFormat("<li><a href='news{0}{2}.html' target='_parent' > {1}</a></li>",
                                                        dtTopNews.Rows[i]["newsid"].ToString(), HttpUtility.HtmlEncode(Common.Common.GetLength(
                                                        dtTopNews.Rows[i]["newstitle"].ToString(),
                                                        17)),showId);
                        }
                        exViewTxt = sbTopNews.ToString();
                    }
                }
                #region 展会新闻
                // The same NewsListName list is looked up a second time here, so this region runs
                // independently of the dynamics block above.
                string newsListName1 = ConfigurationSettings.AppSettings["NewsListName"];
                DataTable dtList1 = bllList.GetListByListName(newsListName1);
                if (dtList1.Rows.Count > 0)
                {
                    string listId = dtList1.Rows[0]["listid"].ToString();
                    newsUrl = string.Format("ShowInfo{1}{2}.html", dtList1.Rows[0]["listtopid"], listId,showId);
                    DataTable dtFirNews = bllNews.GetFirstNews(listId);
                    StringBuilder sbFirNews = new StringBuilder();
                    // For the headline, a non-empty newurl makes the title and the [详情] link point
                    // to that stored URL with no showId. Otherwise the title points to News.aspx
                    // with the newsid and showId, and the detail link points to the static news
                    // page.
                    if (dtFirNews != null && dtFirNews.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(dtFirNews.Rows[0]["newurl"].ToString()))
                        {
                            sbFirNews.AppendFormat
                          ("  <div class='left1_d1'><strong><a target='_parent' href='{0}'>{1}</a></strong></div>",
                           dtFirNews.Rows[0]["newurl"],
                           HttpUtility.HtmlEncode(Common.Common.GetLength(dtFirNews.Rows[0]["newstitle"].ToString(), 23)));
                            sbFirNews.AppendFormat
                            (@"  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>
                          {1}<font color='#CCCCCC'><a target='_parent' href='{2}'>[详情]</a></font></p></div></div>",
                         imgRoot + dtFirNews.Rows[0]["newthumbnail"],
                          HttpUtility.HtmlEncode(Common.Common.GetLength(dtFirNews.Rows[0]["newsynopsis"].ToString(), 63)),
                           dtFirNews.Rows[0]["newurl"]);
                        }
                        else
                        {
                            sbFirNews.AppendFormat
                            ("  <div class='left1_d1'><strong><a target='_parent' href='News.aspx?newsid={0}{2}'>{1}</a></strong></div>",
                             dtFirNews.Rows[0]["newsid"],
                             HttpUtility.HtmlEncode(Common.Common.GetLength(dtFirNews.Rows[0]["newstitle"].ToString(), 23)),showId);
                            sbFirNews.AppendFormat
                               (@"  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>
                          {1}<font color='#CCCCCC'><a target='_parent' href='news{2}{3}.html'>[详情]</a></font></p></div></div>",
                            imgRoot + dtFirNews.Rows[0]["newthumbnail"],
                            HttpUtility.HtmlEncode(Common.Common.GetLength(dtFirNews.Rows[0]["newsynopsis"].ToString(), 63)),
                            dtFirNews.Rows[0]["newsid"],showId);
                        }
                    }
                    // The ul wrapper is appended even when there are no focus news, so
                    // firstNewsTxt holds at least an empty list whenever the news list exists.
                    DataTable dtFocusNews = bllNews.GetFocusNews(listId, 5);
                    sbFirNews.Append(@"   <div class='left1_d3'><ul>");
                    if (dtFocusNews != null && dtFocusNews.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtFocusNews.Rows.Count; i++)
                        {
                            // Each focus item follows the same rule as the headline: it uses the
                            // stored newurl when present, and otherwise "news" plus the newsid
                            // plus showId plus ".html".
                            if (!string.IsNullOrEmpty(dtFocusNews.Rows[i]["newurl"].ToString()))
                            {
                                sbFirNews.AppendFormat(@"   <li><a target='_parent' href='{0}'>{1}</a> </li>",
                                    dtFocusNews.Rows[i]["newurl"],
                                    HttpUtility.HtmlEncode(Common.Common.GetLength(dtFocusNews.Rows[i]["newstitle"].ToString(), 30)));
                            }
                            else
                            {
                                sbFirNews.AppendFormat(@" <li><a target='_parent' href='news{0}{2}.html'>{1}</a> </li>", dtFocusNews.Rows[i]["newsid"],
                                  HttpUtility.HtmlEncode(Common.Common.GetLength(dtFocusNews.Rows[i]["newstitle"].ToString(), 30)),showId);
                            }
                        }
                    }
                    sbFirNews.Append(@"</ul></div>");
                    firstNewsTxt = sbFirNews.ToString();

                    // The second block takes one item from GetNoFirstNews and then GetNoFocusNews
                    // with 5 and 5. Its markup uses the same layout and URL rules as the headline
                    // block.
                    DataTable dt1SecNews = bllNews.GetNoFirstNews(listId, 1);
                    StringBuilder sbSecNews = new StringBuilder();
                    if (dt1SecNews != null && dt1SecNews.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(dt1SecNews.Rows[0]["newurl"].ToString()))
                        {
                            sbSecNews.AppendFormat
                            ("  <div class='left1_d1'><strong><a target='_parent' href='{0}'>{1}</a></strong></div>",
                            dt1SecNews.Rows[0]["newurl"],
                            HttpUtility.HtmlEncode(Common.Common.GetLength(dt1SecNews.Rows[0]["newstitle"].ToString(), 23)));
                            sbSecNews.AppendFormat
                            (@"  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>
                          {1}<font color='#CCCCCC'><a target='_parent' href='{2}'>[详情]</a></font></p></div></div>",
                            imgRoot + dt1SecNews.Rows[0]["newthumbnail"],
                            HttpUtility.HtmlEncode(Common.Common.GetLength(dt1SecNews.Rows[0]["newsynopsis"].ToString(), 63)),
                            dt1SecNews.Rows[0]["newurl"]);
                        }
                        else
                        {
                            sbSecNews.AppendFormat
                                ("  <div class='left1_d1'><strong><a target='_parent' href='News.aspx?newsid={0}{2}'>{1}</a></strong></div>",
                                dt1SecNews.Rows[0]["newsid"],
                                HttpUtility.HtmlEncode(Common.Common.GetLength(dt1SecNews.Rows[0]["newstitle"].ToString(), 23)),showId);

                            sbSecNews.AppendFormat
                                                  (@"  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>
                          {1}<font color='#CCCCCC'><a target='_parent' href='news{2}{3}.html'>[详情]</a></font></p></div></div>",
                                                   imgRoot + dt1SecNews.Rows[0]["newthumbnail"],
                                                   HttpUtility.HtmlEncode(Common.Common.GetLength(dt1SecNews.Rows[0]["newsynopsis"].ToString(), 63)),
                                                   dt1SecNews.Rows[0]["newsid"],showId);
                        }
                    }
                    DataTable dtSecNews = bllNews.GetNoFocusNews(listId, 5, 5);
                    // As with firstNewsTxt, the empty ul is still added when no rows come back.
                    sbSecNews.Append(@"   <div class='left1_d3'><ul>");
                    if (dtSecNews != null && dtSecNews.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtSecNews.Rows.Count; i++)
                        {
                            if (!string.IsNullOrEmpty(dtSecNews.Rows[i]["newurl"].ToString()))
                            {
                                sbSecNews.AppendFormat(@"   <li><a target='_parent' href='{0}'>{1}</a> </li>",
                                    dtSecNews.Rows[i]["newurl"],
                                    HttpUtility.HtmlEncode(Common.Common.GetLength(dtSecNews.Rows[i]["newstitle"].ToString(), 30)));
                            }
                            else
                            {
                                sbSecNews.AppendFormat(@" <li><a target='_parent' href='news{0}{2}.html'>{1}</a> </li>", dtSecNews.Rows[i]["newsid"],
                                HttpUtility.HtmlEncode(Common.Common.GetLength(dtSecNews.Rows[i]["newstitle"].ToString(), 30)),showId);
                            }
                        }
                    }
                    sbSecNews.Append(@"</ul></div>");
                    secNewsTxt = sbSecNews.ToString();
                }
                #endregion
            //专家视点
            string expertListName = ConfigurationSettings.AppSettings["Expert"];
            // The expert cards below come from GetExpert with 1 and 10 and do not depend on this
            // lookup's result.
            DataTable dtExpertList = bllList.GetListByListName(expertListName);
            //专家列表
            DataTable dtExpert = bllExpExh.GetExpert(1, 10);
            if (dtExpert.Rows.Count > 0)
            {
                StringBuilder sbExpert = new StringBuilder();
                for (int i = 0; i < dtExpert.Rows.Count; i++)
                {
                    // The expert name is HTML-encoded in full. Only the post goes through
                    // GetLength with 6 before encoding.
                    sbExpert.AppendFormat(
                        @" <div class='zjfc1'>
                  <div><p><img style='height:110px;width:105px' src='{0}'/></p></div><div class='zj11'><p style='float:left; width:39px; text-align:left; '>{1}</p><p style='float:right;'>{2}</p></div>
                  </div>", imgRoot + dtExpert.Rows[i]["exppic"].ToString(), HttpUtility.HtmlEncode(dtExpert.Rows[i]["expname"].ToString()),
                        HttpUtility.HtmlEncode(Common.Common.GetLength(dtExpert.Rows[i]["exppost"].ToString(), 6)));
                    // Five experts per row; no row is opened after the last expert, so 10 experts
                    // give two rows.
                    if ((i + 1) % 5 == 0 && i != dtExpert.Rows.Count - 1)
                    {
                        sbExpert.Append(" </td> </tr><tr><td>");
                    }
                }
                expertTxt = sbExpert.ToString();
            }
            // This list is looked up by the literal name rather than an app setting. Its reports
            // come from GetTopNews with "6" and open in a new window.
            DataTable dtExReports = bllList.GetListByListName("专家报道");
            if (dtExReports.Rows.Count > 0)
            {
                string listId = dtExReports.Rows[0]["listid"].ToString();
                DataTable dt = bllNews.GetTopNews("6", listId);
                StringBuilder sbReports = new StringBuilder();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sbReports.AppendFormat(" <li><a href='news{0}{2}.html' target='_blank'>{1}</a></li>",
                                dt.Rows[i]["newsid"], HttpUtility.HtmlEncode(Common.Common.GetLength(dt.Rows[i]["newstitle"].ToString(), 17)),showId);
                }
                exReportsTxt = sbReports.ToString();
            }
            #region 照片回顾
            // The photo list row comes from GetLL with "1" and the literal name. It supplies both
            // the more URL in shiUrl and the list id for the images.
            DataTable dtLi = bllLL.GetLL("1", "照片回顾");
            if (dtLi.Rows.Count > 0)
            {
                shiUrl = string.Format("ShowInfo{1}{2}.html", dtLi.Rows[0]["listtopid"],
                    dtLi.Rows[0]["listid"],showId);
                string liId = dtLi.Rows[0]["listid"].ToString();
                DataTable dt = bllLink.GetIndexLinkByListid(liId);
                StringBuilder sbFlash = new StringBuilder();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sbFlash.AppendFormat("<li><img src='{0}' /></li>", imgRoot + dt.Rows[i]["imgpath"]);
                    // Six images per slide. The separator closes the current ul and its two divs
                    // and opens a new slide, so 14 images give slides of 6, 6 and 2.
                    if ((i + 1) % 6 == 0 && i != dt.Rows.Count - 1)
                    {
                        sbFlash.Append("</ul></div> </div><div class='slide'><div class='htnrr'><ul>");
                    }
                }
                flashBackTxt = sbFlash.ToString();
            }
            #endregion
            //产品专区
            string themeName = ConfigurationSettings.AppSettings["Theme"];
            DataTable dtTheme = bllList.GetListByListName(themeName);
            if (dtTheme.Rows.Count > 0)
            {
                string themeId = dtTheme.Rows[0]["listid"].ToString();
                StringBuilder sbTheme = new StringBuilder();
                // This local LinkBLL is used only for the theme links in this block.
                BLL.LinkBLL bllLink = new BLL.LinkBLL();
                DataTable dtTheme1 = bllLink.GetTopLinkByListId(10, themeId);
                for (int i = 0; i < dtTheme1.Rows.Count; i++)
                {
                    string target = "";
                    // As with the ads, only the literal 是 in imgalone gives _blank. Every other
                    // value gives _parent.
                    if (dtTheme1.Rows[i]["imgalone"].ToString() == "是")
                    {
                        target = " target='_blank' ";
                    }
                    else
                    {
                        target = " target='_parent' ";
                    }
                    // The link target is the raw imgcontent, with showId appended only when it
                    // already has a query string.
                    sbTheme.AppendFormat(
                        "<div class='picc'><div class='picc1'><div><p><a style='height:63px' href='{0}{4}' {3} ><img onload=javascript:DrawImage(this,100,70) src='{1}'  /></a></div></p></div><div class='picc2' style='width:118px'><a href='{0}{4}' {3}  >{2}</a></div></div>",
                        dtTheme1.Rows[i]["imgcontent"], imgRoot + dtTheme1.Rows[i]["imgpath"].ToString(),
                        HttpUtility.HtmlEncode(Common.Common.GetLength(dtTheme1.Rows[i]["imgtitle"].ToString(), 16)),target, dtTheme1.Rows[i]["imgcontent"].ToString().Contains("?") ? showId : "");
                    // Five theme cells per row, with no separator after the last cell.
                    if ((i + 1) % 5 == 0 && i != dtTheme1.Rows.Count - 1)
                    {
                        sbTheme.Append("</td></tr><tr><td>");
                    }
                }
                themeTxt = sbTheme.ToString();
            }
            BLL.InfoBLL bllInfo = new BLL.InfoBLL();
            DataTable dtInfoList = bllList.GetListByListName("新浪微博");
            if (dtInfoList.Rows.Count > 0)
            {
                // The weibo content is found through the infoid column of the list row, not
                // through its listid.
                string infoId = dtInfoList.Rows[0]["infoid"].ToString();
                DataTable dtWeibo = bllInfo.GetInfoByInfoId(infoId);

                // An info id with no matching record leaves the text empty.
                if (dtWeibo.Rows.Count > 0)
                {
                    weiboTxt = dtWeibo.Rows[0]["infocontent"].ToString();
                }
            }
            //团购(非文字，在此做修改，因模板文件中没有相关替换内容
            {
                // dtUrl is read as Rows[0] inside the loop, so without the PersonServe list the
                // group buyers are left out.
                DataTable dtUrl = bllList.GetListByListName(ConfigurationSettings.AppSettings["PersonServe"]);

                //此处加入团购链接
                DataTable dtGBExh = bllGBExh.GetGBExhIndex("27");
                // The two row counts are checked together, so group buyers are rendered only when
                // both their rows and the PersonServe list exist.
                if (dtGBExh.Rows.Count > 0 && dtUrl.Rows.Count > 0)
                {
                    StringBuilder sbGBExh = new StringBuilder();
                    for (int i = 0; i < dtGBExh.Rows.Count; i++)
                    {
                        // Each link joins Gbid, the PersonServe listid and showId. For example,
                        // Gbid 3 and list 9 give "ShowGroupBuyer3_9" followed by showId and
                        // ".html". The company name goes through GetLength with 20 before
                        // encoding.
                        sbGBExh.AppendFormat(" <li><a href='ShowGroupBuyer{0}_{2}{3}.html' target='_blank'>{1}</a></li>",
                            dtGBExh.Rows[i]["Gbid"].ToString(),
                            HttpUtility.HtmlEncode(Common.Common.GetLength(dtGBExh.Rows[i]["GbComName"].ToString(), 20)), dtUrl.Rows[0]["listid"],showId);
                        // Nine links per ul. The separator closes one ul and opens the next, and
                        // none follows the last link, so 20 links give groups of 9, 9 and 2.
                        if ((i + 1) % 9 == 0 && i != dtGBExh.Rows.Count - 1)
                        {
                            sbGBExh.Append(" </ul><ul>");
                        }
                    }
                    groupBuyer = sbGBExh.ToString();

                }
            }
        }
    }
}
