/*
 * Builds HTML fragments and link URLs from database rows and stores them in protected string
 * fields for the page to output. Page_Load calls ShowTxt, which first gets a suffix string,
 * urlprc, from SeForCommon.ShowUrlExhid. ShowTxt then runs a series of independent sections: image
 * slots and slides, a business list, several news blocks, forum and theme links, star businesses
 * and products, image slides, and two stored content blocks. Each section looks up its rows
 * through one of the BLL objects, loops over them with a StringBuilder and writes the result into
 * its own field. Sections share only urlprc, the two image roots and the BLL objects.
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
using System.Data.SqlClient;
using Common;

namespace Web
{
    public partial class IndexFor : System.Web.UI.Page
    {
        /// <summary>
        /// Like most protected fields here, bussTxt stays null unless its query returns rows,
        /// because ShowTxt only assigns it inside the row-count check and each request gets a new
        /// page instance.
        /// </summary>
        protected string bussTxt = null;
        /// <summary>
        /// The BLL objects are created per page instance and used only inside ShowTxt, where each
        /// section calls one or more of them.
        /// </summary>
        BLL.ListBLL bllList = new BLL.ListBLL();
        BLL.ActorBLL bllActor = new BLL.ActorBLL();
        BLL.NewsBLL bllNews = new BLL.NewsBLL();
        BLL.ForumBLL bllForum = new BLL.ForumBLL();
        BLL.StarActorBLL bllStActor = new BLL.StarActorBLL();
        BLL.StarProductBLL bllStProduct = new BLL.StarProductBLL();
        BLL.ProductBLL bllProduct = new BLL.ProductBLL();
        BLL.LinkBLL bllLink = new BLL.LinkBLL();
        BLL.OtherBLL bllOther = new BLL.OtherBLL();
        BLL.InfoBLL bllinfo = new BLL.InfoBLL();
        BLL.Forum_ExhBLL bllFE = new BLL.Forum_ExhBLL();
        /// <summary>
        /// imgRoot is prefixed to the stored image paths read from otherimgpath, newthumbnail and
        /// imgpath. imgUpUrl is prefixed instead to the FilSPath values of actor and product
        /// images.
        /// </summary>
        String imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
        protected string imgUpUrl = ConfigurationManager.AppSettings["vActorServiceRoot"];
        protected string selectBussBtnUrl = null;
        protected string eVUrl = null;
        protected string exViewTxt = null;
        protected string forumTxt = null;
        protected string starBussTxt = null;
        protected string starExhiTxt = null;
        protected string newsUrl = null;
        protected string firstNewsTxt = null;
        protected string secNewsTxt = null;
        protected string exReportsTxt = null;
        protected string flashBackTxt = null;
        protected string themeTxt = null;
        /// <summary>
        /// The imgLeft* and imgRight* fields hold the image path and target URL for the slots read
        /// with sort keys 2 to 5. No markup is built for those slots, while the img* slots below
        /// also feed the timg* slide strings.
        /// </summary>
        protected string imgLeftFir = null;
        protected string imgLeftSec = null;
        protected string imgRightFir = null;
        protected string imgRightSec = null;
        protected string imgFir = null;
        protected string imgSec = null;
        protected string imgThi = null;
        protected string imgLeftFirUrl = null;
        protected string imgLeftSecUrl = null;
        protected string imgRightFirUrl = null;
        protected string imgRightSecUrl = null;
        protected string imgFirUrl = null;
        protected string imgSecUrl = null;
        protected string imgThiUrl = null;
        /// <summary>
        /// Each *Alone field is either null or target='_blank'. string.Format renders a null
        /// argument as an empty string, so an unflagged slide gets a plain anchor.
        /// </summary>
        protected string imgLeftFirAlone = null;
        protected string imgLeftSecAlone = null;
        protected string imgRightFirAlone = null;
        protected string imgRightSecAlone = null;
        protected string imgFirAlone = null;
        protected string imgSecAlone = null;
        protected string imgThiAlone = null;
        /// <summary>
        /// Fir through Five are empty list items. Each is set only when its matching slide string
        /// (timgFir to timgFive) was built, so their count equals the number of slides, and Fir
        /// alone carries class 'in', like timgFir.
        /// </summary>
        protected string Fir = null;
        protected string Sec = null;
        protected string Thi = null;
        protected string timgFor = null;
        protected string timgFive = null;
        protected string For = null;
        protected string Five = null;
        /// <summary>
        /// timgFir to timgFive hold complete &lt;li&gt; markup for up to five slides, from sort
        /// keys 6, 7, 8, 10 and 11. A missing row leaves its field null, so that slide is simply
        /// absent.
        /// </summary>
        protected string timgFir = null;
        protected string timgSec = null;
        protected string timgThi = null;
        protected string weiboTxt = null;
        protected string Bussers = null;
        protected string liuliangTxt = null;


        /// <summary>
        /// Every fragment is rebuilt on each request, postbacks included, because ShowTxt is called
        /// with no IsPostBack check.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ShowTxt();
        }

        /// <summary>
        /// The sections run in a fixed order, but none reads another's output, so they can be
        /// reordered or removed one at a time. A section whose lookup finds no list or no rows
        /// leaves its fields at their previous value, which is null on a fresh page.
        /// </summary>
        private void ShowTxt()
        {
            Common.SeForCommon seCommon = new Common.SeForCommon();
            // urlprc is appended to most internal page names just before ".html". It is also
            // appended to stored URLs that already contain '?'. Forum URLs and non-empty newurl
            // values are used without it.
            string urlprc = seCommon.ShowUrlExhid();

            // Each slot uses only the first row returned for its sort key, and any further rows
            // are ignored. A stored URL without '?' is kept exactly as stored.
            DataTable imgLeftFirdt = bllOther.GetOtherBySort("2");
            // imgIfAlone is reused by every slot below. Each slot overwrites it before testing it,
            // so no value carries from one slot to the next.
            string imgIfAlone = null;
            if (imgLeftFirdt.Rows.Count > 0)
            {
                imgLeftFirUrl = imgLeftFirdt.Rows[0]["otherurl"].ToString();
                if (imgLeftFirUrl.Contains('?')) //若已经带了参，后面追加 
                {
                    imgLeftFirUrl = imgLeftFirUrl + urlprc;  //（若要跳转的url里已经有了参数，那就传这些参数过去网站端不用再跟session识别）
                }

                imgLeftFir = imgRoot + imgLeftFirdt.Rows[0]["otherimgpath"].ToString();
                imgIfAlone = imgLeftFirdt.Rows[0]["otheralone"].ToString();
                // Only the exact literal 是 sets the target. Any other value, including an empty
                // one, leaves imgLeftFirAlone null.
                if (imgIfAlone == "是")
                {
                    imgLeftFirAlone = "target='_blank'";
                }
            }
            // The same steps as the slot above, for sort key 3. The four slots for keys 2 to 5
            // differ only in the fields they fill.
            DataTable imgLeftSecdt = bllOther.GetOtherBySort("3");
            if (imgLeftSecdt.Rows.Count > 0)
            {
                imgLeftSecUrl = imgLeftSecdt.Rows[0]["otherurl"].ToString();
                if (imgLeftSecUrl.Contains('?')) //若已经带了参，后面追加 
                {
                    imgLeftSecUrl = imgLeftSecUrl + urlprc;  //（若要跳转的url里已经有了参数，那就传这些参数过去网站端不用再跟session识别）
                }
                imgLeftSec = imgRoot + imgLeftSecdt.Rows[0]["otherimgpath"].ToString();
                imgIfAlone = imgLeftSecdt.Rows[0]["otheralone"].ToString();
                if (imgIfAlone == "是")
                {
                    imgLeftSecAlone = "target='_blank'";
                }
            }
            DataTable imgRightFirdt = bllOther.GetOtherBySort("4");
            if (imgRightFirdt.Rows.Count > 0)
            {
                imgRightFirUrl = imgRightFirdt.Rows[0]["otherurl"].ToString();
                if (imgRightFirUrl.Contains('?')) //若已经带了参，后面追加 
                {
                    imgRightFirUrl = imgRightFirUrl + urlprc;  //（若要跳转的url里已经有了参数，那就传这些参数过去网站端不用再跟session识别）
                }
                imgRightFir = imgRoot + imgRightFirdt.Rows[0]["otherimgpath"].ToString();
                imgIfAlone = imgRightFirdt.Rows[0]["otheralone"].ToString();
                if (imgIfAlone == "是")
                {
                    imgRightFirAlone = "target='_blank'";
                }
            }
            DataTable imgRightSecdt = bllOther.GetOtherBySort("5");
            if (imgRightSecdt.Rows.Count > 0)
            {
                imgRightSecUrl = imgRightSecdt.Rows[0]["otherurl"].ToString();
                if (imgRightSecUrl.Contains('?')) //若已经带了参，后面追加 
                {
                    imgRightSecUrl = imgRightSecUrl + urlprc;  //（若要跳转的url里已经有了参数，那就传这些参数过去网站端不用再跟session识别）
                }
                imgRightSec = imgRoot + imgRightSecdt.Rows[0]["otherimgpath"].ToString();
                imgIfAlone = imgRightSecdt.Rows[0]["otheralone"].ToString();
                if (imgIfAlone == "是")
                {
                    imgRightSecAlone = "target='_blank'";
                }
            }
            // Sort keys 6, 7 and 8 fill both the raw img* fields and a ready <li> slide. The URL
            // is HtmlEncoded after urlprc has been appended, so the whole href value is encoded.
            DataTable imgFirdt = bllOther.GetOtherBySort("6");
            if (imgFirdt.Rows.Count > 0)
            {
                imgFirUrl = imgFirdt.Rows[0]["otherurl"].ToString();
                if (imgFirUrl.Contains('?')) //若已经带了参，后面追加 
                {
                    imgFirUrl = imgFirUrl + urlprc;  //（若要跳转的url里已经有了参数，那就传这些参数过去网站端不用再跟session识别）
                }
                imgFir = imgRoot + imgFirdt.Rows[0]["otherimgpath"].ToString();
                imgIfAlone = imgFirdt.Rows[0]["otheralone"].ToString();
                if (imgIfAlone == "是")
                {
                    imgFirAlone = "target='_blank'";
                }
                // The first slide alone carries class 'in', which marks it as the slide shown
                // first. The other slides use a plain <li>.
                timgFir = string.Format("<li class='in'><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", HttpUtility.HtmlEncode(imgFirUrl), HttpUtility.HtmlEncode(imgFir), imgFirAlone);
            }
            DataTable imgSecdt = bllOther.GetOtherBySort("7");
            if (imgSecdt.Rows.Count > 0)
            {
                imgSecUrl = imgSecdt.Rows[0]["otherurl"].ToString();
                if (imgSecUrl.Contains('?')) //若已经带了参，后面追加 
                {
                    imgSecUrl = imgSecUrl + urlprc;  //（若要跳转的url里已经有了参数，那就传这些参数过去网站端不用再跟session识别）
                }
                imgSec = imgRoot + imgSecdt.Rows[0]["otherimgpath"].ToString();
                imgIfAlone = imgSecdt.Rows[0]["otheralone"].ToString();
                if (imgIfAlone == "是")
                {
                    imgSecAlone = "target='_blank'";
                }
                // Example: a row with otherurl "a.aspx?id=3", otherimgpath "s.jpg" and otheralone
                // 是 gives an href of "a.aspx?id=3" plus urlprc, encoded; a src of imgRoot plus
                // "s.jpg"; and target='_blank' on the anchor.
                timgSec = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", HttpUtility.HtmlEncode(imgSecUrl), HttpUtility.HtmlEncode(imgSec), imgSecAlone);
            }
            DataTable imgThidt = bllOther.GetOtherBySort("8");
            if (imgThidt.Rows.Count > 0)
            {
                imgThiUrl = imgThidt.Rows[0]["otherurl"].ToString();
                if (imgThiUrl.Contains('?')) //若已经带了参，后面追加 
                {
                    imgThiUrl = imgThiUrl + urlprc;  //（若要跳转的url里已经有了参数，那就传这些参数过去网站端不用再跟session识别）
                }
                imgThi = imgRoot + imgThidt.Rows[0]["otherimgpath"].ToString();
                imgIfAlone = imgThidt.Rows[0]["otheralone"].ToString();
                if (imgIfAlone == "是")
                {
                    imgThiAlone = "target='_blank'";
                }
                timgThi = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", HttpUtility.HtmlEncode(imgThiUrl), HttpUtility.HtmlEncode(imgThi), imgThiAlone);
            }
            // Sort keys 10 and 11 keep the URL, path and target in locals, so only timgFor and
            // timgFive are exposed. timgForAlone starts as "" rather than null, which renders the
            // same way.
            DataTable timgFordt = bllOther.GetOtherBySort("10");
            if (timgFordt.Rows.Count > 0)
            {
                string timgForUrl = timgFordt.Rows[0]["otherurl"].ToString();
                if (timgForUrl.Contains('?')) //若已经带了参，后面追加 
                {
                    timgForUrl = timgForUrl + urlprc;  //（若要跳转的url里已经有了参数，那就传这些参数过去网站端不用再跟session识别）
                }
                string timgForPath = imgRoot + timgFordt.Rows[0]["otherimgpath"].ToString();
                imgIfAlone = timgFordt.Rows[0]["otheralone"].ToString();
                string timgForAlone = "";
                if (imgIfAlone == "是")
                {
                    timgForAlone = "target='_blank'";
                }
                timgFor = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", HttpUtility.HtmlEncode(timgForUrl), HttpUtility.HtmlEncode(timgForPath), timgForAlone);
            }
            DataTable timgFivedt = bllOther.GetOtherBySort("11");
            if (timgFivedt.Rows.Count > 0)
            {
                string timgFiveUrl = timgFivedt.Rows[0]["otherurl"].ToString();
                if (timgFiveUrl.Contains('?')) //若已经带了参，后面追加 
                {
                    timgFiveUrl = timgFiveUrl + urlprc;  //（若要跳转的url里已经有了参数，那就传这些参数过去网站端不用再跟session识别）
                }
                string timgFivePath = imgRoot + timgFivedt.Rows[0]["otherimgpath"].ToString();
                imgIfAlone = timgFivedt.Rows[0]["otheralone"].ToString();
                string timgFiveAlone = "";
                if (imgIfAlone == "是")
                {
                    timgFiveAlone = "target='_blank'";
                }
                timgFive = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", HttpUtility.HtmlEncode(timgFiveUrl), HttpUtility.HtmlEncode(timgFivePath), timgFiveAlone);
            }
            // These checks reuse the row counts of the slide queries, so each empty item appears
            // exactly when its slide was built. For example, no row for key 7 yields Fir, Thi, For
            // and Five but no Sec.
            if (imgFirdt.Rows.Count > 0)
            {
                // The format strings here contain no placeholders, so each result is the literal
                // string itself.
                StringBuilder sbf = new StringBuilder();
                Fir = sbf.AppendFormat("<li class='in'></li>").ToString();
            }
            if (imgSecdt.Rows.Count > 0)
            {
                StringBuilder sbSec = new StringBuilder();
                Sec = sbSec.AppendFormat("<li></li>").ToString();
            }
            if (imgThidt.Rows.Count > 0)
            {
                StringBuilder sbThi = new StringBuilder();
                Thi = sbThi.AppendFormat("<li></li>").ToString();
            }
            if (timgFordt.Rows.Count > 0)
            {
                StringBuilder sbFor = new StringBuilder();
                For = sbFor.AppendFormat("<li></li>").ToString();
            }
            if (timgFivedt.Rows.Count > 0)
            {
                StringBuilder sbFive = new StringBuilder();
                Five = sbFive.AppendFormat("<li></li>").ToString();
            }
            //******选择商家
            string selectBussStr = ConfigurationManager.AppSettings["SelectBuss"];
            // Only the first row with the configured list name is used. Its listid builds the
            // button URL, and its listtopid becomes the second number in each ShowBuss link below.
            DataTable selectBussList = bllList.GetListByListName(selectBussStr);
            // Both ids default to "". When the list is missing, the links still render with an
            // empty segment after the underscore, and selectBussBtnUrl stays null.
            string selectBussTopid = "";
            string selectBussBtnid = "";
            if (selectBussList.Rows.Count > 0)
            {
                selectBussBtnid = selectBussList.Rows[0]["listid"].ToString();
                selectBussTopid = selectBussList.Rows[0]["listtopid"].ToString();
                // Example: a listid of 7 gives "SelectBussMgr7", then urlprc, then ".html".
                selectBussBtnUrl = "SelectBussMgr" + selectBussBtnid + urlprc+".html";
            }
            // Each row returned by GetSelectedActor with these arguments yields one list item that
            // opens in a new tab.
            DataTable bussdt = bllActor.GetSelectedActor(1, 50, "", "", "", "2", "");
            if (bussdt.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < bussdt.Rows.Count; i++)
                {
                    // Example: AtrId 12 with listtopid 3 gives the href "ShowBuss12_3" plus urlprc
                    // plus ".html". The visible text is what Common.Common.GetLength returns for
                    // the name with 18.
                    sb.AppendFormat("<li> <a href='ShowBuss{0}_{1}{3}.html' target='_blank'>{2}</a></li>", HttpUtility.HtmlEncode(bussdt.Rows[i]["AtrId"].ToString()), HttpUtility.HtmlEncode(selectBussTopid), HttpUtility.HtmlEncode(Common.Common.GetLength(bussdt.Rows[i]["atrname"].ToString(), 18)), urlprc);
                }
                bussTxt = sb.ToString();
            }
            //显会
            string exViewStr = ConfigurationManager.AppSettings["ExView"];
            DataTable exViewList = bllList.GetListByListName(exViewStr);
            if (exViewList.Rows.Count > 0)
            {
                // eVUrl is set only when the configured list exists. The same listid also selects
                // the rows passed to GetTopNews with "5".
                eVUrl = "ShowInfo" + exViewList.Rows[0]["listid"] + urlprc + ".html";
                DataTable exViewtopDt = bllNews.GetTopNews("5", exViewList.Rows[0]["listid"].ToString());
                if (exViewtopDt.Rows.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < exViewtopDt.Rows.Count; i++)
                    {
                        // The title attribute carries the full encoded title, while the visible
                        // text is the GetLength result with 17, so hovering shows the complete
                        // title.
                        sb.AppendFormat("<li><a title='{3}' href='news{0}{2}.html'> {1}</a></li>", 
                            HttpUtility.HtmlEncode(exViewtopDt.Rows[i]["newsid"].ToString()), HttpUtility.HtmlEncode(Common.Common.GetLength(exViewtopDt.Rows[i]["newstitle"].ToString(), 17)),urlprc,HttpUtility.HtmlEncode(exViewtopDt.Rows[i]["newstitle"].ToString()));
                    }
                    exViewTxt = sb.ToString();

                }
            }
            //论坛
            DataTable ForumDt = bllFE.GetIndexFE("16", "论坛");
            // Forum entries link to their stored forurl values unchanged, with no urlprc appended.
            if (ForumDt.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < ForumDt.Rows.Count; i++)
                {
                    sb.AppendFormat("  <img src='images/dian.jpg'/><a href='{0}' target='_blank'>{1}</a><br />", HttpUtility.HtmlEncode(ForumDt.Rows[i]["forurl"].ToString()), HttpUtility.HtmlEncode(Common.Common.GetLength(ForumDt.Rows[i]["forumtitle"].ToString(), 20)));
                    // The split happens only once, after the eighth item, and only when more items
                    // follow. So 12 rows give 8 then 4, 8 rows give no split, and 20 rows give 8
                    // then 12. The inserted string closes a div it never opens, so it only
                    // balances inside an enclosing left3_c4 div.
                    if (i + 1 == 8 && i != ForumDt.Rows.Count - 1)
                    {
                        sb.Append(" </div> <div class='left3_c4'>");
                    }
                }
                forumTxt = sb.ToString();
            }
            //产品展示
            string ExhiBussStr = ConfigurationManager.AppSettings["ExhiBuss"];
            // Both star blocks are built only when the ExhiBuss list exists, and its listid
            // becomes the second segment of every ShowBuss link in both. If the list exists but a
            // query returns no rows, the field becomes "" rather than staying null.
            DataTable ExhiBussList = bllList.GetListByListName(ExhiBussStr);
            if (ExhiBussList.Rows.Count > 0)
            {
                string supId = ExhiBussList.Rows[0]["listid"].ToString();
                // The photo is looked up by the row's "comid", while the link uses "atrid" from
                // the same row.
                DataTable stActordt = bllStActor.GetStarActorByTypId("12", "");
                StringBuilder sbstActor = new StringBuilder();
                for (int i = 0; i < stActordt.Rows.Count; i++)
                {
                    string imgPath = "";
                    string atrId = stActordt.Rows[i]["comid"].ToString();
                    // One photo lookup runs per row. imgPath stays "" when there is no photo row
                    // or its FilSPath is empty, which gives an img with an empty src.
                    DataTable atrphotodt = bllActor.GetActorPathByAtrLogo(atrId);
                    if (atrphotodt.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(atrphotodt.Rows[0]["FilSPath"].ToString()))
                        {
                            imgPath = imgUpUrl + atrphotodt.Rows[0]["FilSPath"].ToString();
                        }
                    }
                    sbstActor.AppendFormat("<div class='pic'><div class='pic1'><div><p><a href='ShowBuss{0}_{1}{4}.html' target='_blank'><img onload=javascript:DrawImage(this,65,45) src='{2}' width='70' height='45' /></a></div></p></div><div class='pic2' style='width:83px;' >{3}</div></div>", HttpUtility.HtmlEncode(stActordt.Rows[i]["atrid"].ToString()), HttpUtility.HtmlEncode(supId), HttpUtility.HtmlEncode(imgPath), HttpUtility.HtmlEncode(Common.Common.GetLength(stActordt.Rows[i]["atrname"].ToString(), 5)), urlprc);
                    // A row break is added after every sixth item except the last. So 14 items
                    // give rows of 6, 6 and 2, and 12 items give 6 and 6 with no trailing empty
                    // row. The break closes a cell and row it did not open, so it relies on an
                    // enclosing table cell.
                    if ((i + 1) % 6 == 0 && i != stActordt.Rows.Count - 1)
                    {
                        sbstActor.Append("</td></tr><tr><td>");
                    }
                }
                starBussTxt = sbstActor.ToString();
                // Product rows use "id" for the image lookup but link through the product row's
                // "atrid", so each product opens its business page.
                DataTable stPdtDt = bllStProduct.GetStarProductByTypId("5", "");
                StringBuilder sbstPdt = new StringBuilder();
                for (int i = 0; i < stPdtDt.Rows.Count; i++)
                {
                    string imgPath = "";
                    string pdtid = stPdtDt.Rows[i]["id"].ToString();
                    DataTable imgPdtDt = bllProduct.GetProductImgPath(pdtid);
                    if (imgPdtDt.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(imgPdtDt.Rows[0]["FilSPath"].ToString()))
                        {
                            imgPath = imgUpUrl + imgPdtDt.Rows[0]["FilSPath"].ToString();
                        }
                    }
                    sbstPdt.AppendFormat("<div class='picc'><div class='picc1'><div><p><a style='height:63px' href='ShowBuss{0}_{1}{4}.html' target='_blank'><img onload=javascript:DrawImage(this,93,60) src='{2}' width='105' height='80' /></a></div></p></div><div class='picc2' style='width:118px'  >{3}</div></div>", HttpUtility.HtmlEncode(stPdtDt.Rows[i]["atrid"].ToString()), HttpUtility.HtmlEncode(supId), HttpUtility.HtmlEncode(imgPath), HttpUtility.HtmlEncode(Common.Common.GetLength(stPdtDt.Rows[i]["PdtName"].ToString(), 7)), urlprc);
                    // The same rule as the business rows, with five items per row: 11 products
                    // give 5, 5 and 1.
                    if ((i + 1) % 5 == 0 && i != stPdtDt.Rows.Count - 1)
                    {
                        sbstPdt.Append("</td></tr><tr><td>");
                    }
                }
                starExhiTxt = sbstPdt.ToString();
            }
            //新闻
            string newsListStr = ConfigurationManager.AppSettings["NewsListName"];
            // firstNewsTxt and secNewsTxt both come from this one list id. When the list is
            // missing, they and newsUrl all stay null.
            DataTable newsListDt = bllList.GetListByListName(newsListStr);
            if (newsListDt.Rows.Count > 0)
            {
                string newsListId = newsListDt.Rows[0]["listid"].ToString();
                newsUrl = "ShowInfo" + newsListId + urlprc + ".html";
                DataTable firstNews = bllNews.GetFirstNews(newsListId);
                StringBuilder fnewsSb = new StringBuilder();
                // The check covers a null table as well as an empty one. When there is no lead
                // item, only the list wrapper below is emitted.
                if (firstNews != null && firstNews.Rows.Count > 0)
                {
                    string toUrl = "";
                    string newAlone = firstNews.Rows[0]["newalone"].ToString();
                    string isColor = "";
                    string ifColor = firstNews.Rows[0]["ifcolor"].ToString();
                    // newalone and ifcolor are compared with "True", the text Boolean.ToString
                    // produces. Any other value leaves toUrl and isColor empty.
                    if (newAlone == "True")
                    {
                        toUrl = "  target='_blank' ";
                    }
                    if (ifColor == "True")
                    {
                        isColor = " style='color:red;' ";
                    }
                    // A non-empty newurl takes priority: the headline and the [详情] link both point
                    // to it without urlprc. Otherwise both point to news plus newsid plus urlprc
                    // plus ".html". The red style applies only to the headline, not the detail
                    // link.
                    if (!string.IsNullOrEmpty(firstNews.Rows[0]["newurl"].ToString()))
                    {
                        fnewsSb.AppendFormat("  <div class='left1_d1'><strong><a href='{0}' {2} {3} >{1}</a></strong></div>", HttpUtility.HtmlEncode(firstNews.Rows[0]["newurl"].ToString()), HttpUtility.HtmlEncode(Common.Common.GetLength(firstNews.Rows[0]["newstitle"].ToString(), 22)), toUrl, isColor);
                        // The thumbnail src is imgRoot plus newthumbnail, encoded together. The
                        // headline text uses GetLength with 22 and the synopsis uses 70.
                        fnewsSb.AppendFormat("  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>\r\n                          {1}<font color='#CCCCCC'><a href='{2}' {3} >[详情]</a></font></p></div></div>", HttpUtility.HtmlEncode(imgRoot + firstNews.Rows[0]["newthumbnail"]), HttpUtility.HtmlEncode(Common.Common.GetLength(firstNews.Rows[0]["newsynopsis"].ToString(), 70)), HttpUtility.HtmlEncode(firstNews.Rows[0]["newurl"].ToString()), toUrl);
                    }
                    else
                    {
                        fnewsSb.AppendFormat("  <div class='left1_d1'><strong><a href='news{0}{2}.html' {3} {4} >{1}</a></strong></div>", HttpUtility.HtmlEncode(firstNews.Rows[0]["newsid"].ToString()), HttpUtility.HtmlEncode(Common.Common.GetLength(firstNews.Rows[0]["newstitle"].ToString(), 22)), urlprc, toUrl, isColor);
                        fnewsSb.AppendFormat("  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>\r\n                          {1}<font color='#CCCCCC'><a href='news{2}{3}.html' {4} >[详情]</a></font></p></div></div>", HttpUtility.HtmlEncode(imgRoot + firstNews.Rows[0]["newthumbnail"]), HttpUtility.HtmlEncode(Common.Common.GetLength(firstNews.Rows[0]["newsynopsis"].ToString(), 70)), HttpUtility.HtmlEncode(firstNews.Rows[0]["newsid"].ToString()), urlprc, toUrl);
                    }
                    
                }
                DataTable topNews = bllNews.GetFocusNews(newsListId, 5);
                // The left1_d3 wrapper is appended even when no focus news exists, so firstNewsTxt
                // then ends with an empty <ul>.
                fnewsSb.Append("   <div class='left1_d3'><ul>");
                if (topNews != null && topNews.Rows.Count > 0)
                {
                    for (int i = 0; i < topNews.Rows.Count; i++)
                    {
                        string toUrl = "";
                        string newAlone = topNews.Rows[i]["newalone"].ToString();
                        string isColor = "";
                        string ifColor = topNews.Rows[i]["ifcolor"].ToString();
                        if (newAlone == "True")
                        {
                            toUrl = "  target='_blank' ";
                        }
                        if (ifColor == "True")
                        {
                            isColor = " style='color:red;' ";
                        }
                        // The same choice between external and internal links as for the lead
                        // item, with each title passed through GetLength with 26.
                        if (!string.IsNullOrEmpty(topNews.Rows[i]["newurl"].ToString()))
                        {
                            fnewsSb.AppendFormat("   <li><a href='{0}' {2} {3} >{1}</a> </li>", HttpUtility.HtmlEncode(topNews.Rows[i]["newurl"].ToString()), HttpUtility.HtmlEncode(Common.Common.GetLength(topNews.Rows[i]["newstitle"].ToString(), 26)), toUrl, isColor);
                        }
                        else
                        {
                            fnewsSb.AppendFormat(" <li><a href='news{0}{2}.html' {3} {4} >{1}</a> </li>", HttpUtility.HtmlEncode(topNews.Rows[i]["newsid"].ToString()), HttpUtility.HtmlEncode(Common.Common.GetLength(topNews.Rows[i]["newstitle"].ToString(), 26)), urlprc, toUrl, isColor);
                        }
                    }
                }
                fnewsSb.Append("</ul></div>");
                firstNewsTxt = fnewsSb.ToString();
                //展会新闻
                DataTable noFNews = bllNews.GetNoFirstNews(newsListId, 1);
                StringBuilder snewsSb = new StringBuilder();
                if (noFNews != null && noFNews.Rows.Count > 0)
                {
                    string toUrl = "";
                    string newAlone = noFNews.Rows[0]["newalone"].ToString();
                    string isColor = "";
                    string ifColor = noFNews.Rows[0]["ifcolor"].ToString();
                    if (newAlone == "True")
                    {
                        toUrl = "  target='_blank' ";
                    }
                    if (ifColor == "True")
                    {
                        isColor = " style='color:red;' ";
                    }
                    if (!string.IsNullOrEmpty(noFNews.Rows[0]["newurl"].ToString()))
                    {
                        snewsSb.AppendFormat("  <div class='left1_d1'><strong><a href='{0}' {2} {3} >{1}</a></strong></div>", HttpUtility.HtmlEncode(noFNews.Rows[0]["newurl"].ToString()), HttpUtility.HtmlEncode(Common.Common.GetLength(noFNews.Rows[0]["newstitle"].ToString(), 22)), toUrl, isColor);
                        snewsSb.AppendFormat("  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>\r\n                          {1}<font color='#CCCCCC'><a href='{2}' {3} >[详情]</a></font></p></div></div>", HttpUtility.HtmlEncode(imgRoot + noFNews.Rows[0]["newthumbnail"]), HttpUtility.HtmlEncode(Common.Common.GetLength(noFNews.Rows[0]["newsynopsis"].ToString(), 70)), HttpUtility.HtmlEncode(noFNews.Rows[0]["newurl"].ToString()), toUrl);
                    }
                    else
                    {
                        snewsSb.AppendFormat("  <div class='left1_d1'><strong><a href='news{0}{2}.html' {3} {4} >{1}</a></strong></div>", HttpUtility.HtmlEncode(noFNews.Rows[0]["newsid"].ToString()), HttpUtility.HtmlEncode(Common.Common.GetLength(noFNews.Rows[0]["newstitle"].ToString(), 22)), urlprc, toUrl, isColor);
                        snewsSb.AppendFormat("  <div class='left1_d2'><div class='left1_d2l'><div><p><img src='{0}' width='118' height='73' /></div></p></div><div class='left1_d2r'><p>\r\n                          {1}<font color='#CCCCCC'><a href='news{2}{3}.html' {4} >[详情]</a></font></p></div></div>", HttpUtility.HtmlEncode(imgRoot + noFNews.Rows[0]["newthumbnail"]), HttpUtility.HtmlEncode(Common.Common.GetLength(noFNews.Rows[0]["newsynopsis"].ToString(), 70)), HttpUtility.HtmlEncode(noFNews.Rows[0]["newsid"].ToString()), urlprc, toUrl);
                    }
                    
                }
                DataTable noTopNews = bllNews.GetNoFocusNews(newsListId, 5, 5);
                // As above, the wrapper is always emitted once the news list exists, even if
                // GetNoFocusNews returns nothing.
                snewsSb.Append("   <div class='left1_d3'><ul>");
                if (noTopNews != null && noTopNews.Rows.Count > 0)
                {
                    for (int i = 0; i < noTopNews.Rows.Count; i++)
                    {
                        string toUrl = "";
                        string newAlone = noTopNews.Rows[i]["newalone"].ToString();
                        string isColor = "";
                        string ifColor = noTopNews.Rows[i]["ifcolor"].ToString();
                        if (newAlone == "True")
                        {
                            toUrl = "  target='_blank' ";
                        }
                        if (ifColor == "True")
                        {
                            isColor = " style='color:red;' ";
                        }
                        if (!string.IsNullOrEmpty(noTopNews.Rows[i]["newurl"].ToString()))
                        {
                            snewsSb.AppendFormat("   <li><a href='{0}' {2} {3} >{1}</a> </li>", HttpUtility.HtmlEncode(noTopNews.Rows[i]["newurl"].ToString()), HttpUtility.HtmlEncode(Common.Common.GetLength(noTopNews.Rows[i]["newstitle"].ToString(), 26)), toUrl, isColor);
                        }
                        else
                        {
                            snewsSb.AppendFormat(" <li><a href='news{0}{2}.html' {3} {4} >{1}</a> </li>", HttpUtility.HtmlEncode(noTopNews.Rows[i]["newsid"].ToString()), HttpUtility.HtmlEncode(Common.Common.GetLength(noTopNews.Rows[i]["newstitle"].ToString(), 26)), urlprc, toUrl, isColor);
                        }
                        
                    }
                }
                snewsSb.Append("</ul></div>");
                secNewsTxt = snewsSb.ToString();
            }
            //专家报道
            DataTable exhibitionListDt = bllList.GetListByListName("展会分析");
            // This list is found by a literal name rather than an app setting. Its listid selects
            // rows through GetTopNews with "6", and each row becomes a news link that opens in a
            // new tab.
            DataTable exReportsListDt = bllList.GetListByListName("专家报道");
            if (exReportsListDt.Rows.Count > 0)
            {
                string supId = exReportsListDt.Rows[0]["listid"].ToString();
                DataTable exReportsTopNews = bllNews.GetTopNews("6", supId);
                StringBuilder exsb = new StringBuilder();
                for (int i = 0; i < exReportsTopNews.Rows.Count; i++)
                {
                    exsb.AppendFormat(" <li><a href='news{0}{2}.html' target='_blank'>{1}</a></li>", HttpUtility.HtmlEncode(exReportsTopNews.Rows[i]["newsid"].ToString()), HttpUtility.HtmlEncode(Common.Common.GetLength(exReportsTopNews.Rows[i]["newstitle"].ToString(), 17)), urlprc);
                }
                exReportsTxt = exsb.ToString();
            }
            //现场闪回
            DataTable flashBackListDt = bllList.GetListByListName("现场闪回");
            if (flashBackListDt.Rows.Count > 0)
            {
                string supId = flashBackListDt.Rows[0]["listid"].ToString();
                DataTable flashBackLinks = bllLink.GetLinkByListid(supId);
                StringBuilder flashBacksb = new StringBuilder();
                for (int i = 0; i < flashBackLinks.Rows.Count; i++)
                {
                    flashBacksb.AppendFormat("<li><img src='{0}' /></li>", HttpUtility.HtmlEncode(imgRoot + flashBackLinks.Rows[i]["imgpath"]));
                    // After every sixth image except the last, the current list and slide are
                    // closed and a new slide is opened, so 13 images give slides of 6, 6 and 1.
                    // The fragment relies on enclosing markup that opens the first slide and
                    // closes the last.
                    if ((i + 1) % 6 == 0 && i != flashBackLinks.Rows.Count - 1)
                    {
                        flashBacksb.Append("</ul></div> </div><div class='slide'><div class='htnrr'><ul>");
                    }
                }
                flashBackTxt = flashBacksb.ToString();
            }
            //展会主题
            string themeStr = ConfigurationManager.AppSettings["Theme"];
            DataTable themeListDt = bllList.GetListByListName(themeStr);
            if (themeListDt.Rows.Count > 0)
            {
                string themeId = themeListDt.Rows[0]["listid"].ToString();
                // The items are the rows ShowList returns for the theme id with 16. Each links to
                // infozp plus its listid plus urlprc plus ".html", and shows the encoded listname.
                DataTable themelist = bllList.ShowList(themeId, 16);
                StringBuilder themeSb = new StringBuilder();
                for (int i = 0; i < themelist.Rows.Count; i++)
                {
                    themeSb.AppendFormat("  <img src='images/dian.jpg'/><a href='infozp{1}{3}.html' target='_blank'>{2}</a><br />", themeId, HttpUtility.HtmlEncode(themelist.Rows[i]["listid"].ToString()), HttpUtility.HtmlEncode(themelist.Rows[i]["listname"].ToString()), urlprc);
                    // Unlike the forum split, this one repeats after every eighth item. So 20
                    // items give columns of 8, 8 and 4, and exactly 16 give 8 and 8 with no empty
                    // column.
                    if ((i + 1) % 8 == 0 && i != themelist.Rows.Count - 1)
                    {
                        themeSb.Append(" </div> <div class='left3_c4'>");
                    }
                }
                themeTxt = themeSb.ToString();
            }
            //流量统计
            DataTable threeApi = bllList.GetListByListName("流量统计");
            StringBuilder threeSb = new StringBuilder();
            if (threeApi.Rows.Count > 0)
            {
                string infoId = threeApi.Rows[0]["infoid"].ToString();
                // A missing list row or info row leaves liuliangTxt null.
                DataTable threeData = bllinfo.GetInfoByInfoId(infoId);
                if (threeData.Rows.Count > 0)
                {
                    liuliangTxt = threeData.Rows[0]["infocontent"].ToString();
                }
            }
            //微博统计
            DataTable weiboApi = bllList.GetListByListName("新浪微博");
            StringBuilder weiboSb = new StringBuilder();
            if (weiboApi.Rows.Count > 0)
            {
                string infoId = weiboApi.Rows[0]["infoid"].ToString();
                DataTable weiboData = bllinfo.GetInfoByInfoId(infoId);
                if (weiboData.Rows.Count > 0)
                {
                    weiboTxt = weiboData.Rows[0]["infocontent"].ToString();
                }
            }
        }
    }
}
