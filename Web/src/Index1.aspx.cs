/*
 * Fills the home page's protected string fields with HTML fragments and text built from stored
 * records. On the first request ShowTxt reads image slots from OtherBLL by fixed sort keys and
 * builds their links and carousel items. It then takes the top news of a configured list and
 * copies several info contents found through named lists. Last, it builds QR code image cells.
 * Each step is independent, and a lookup that finds no row leaves its fields null or empty rather
 * than failing.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL;
using Common;

namespace Web
{
    public class Index1 : System.Web.UI.Page
    {
        BLL.NewsBLL bllNews = new NewsBLL();
        BLL.ListBLL bllList = new ListBLL();
        BLL.OtherBLL bllOther = new OtherBLL();
        BLL.InfoBLL bllinfo = new InfoBLL();
        BLL.LinkBLL bllLink = new LinkBLL();


        /// <summary>
        /// Each slot image path is imgRoot joined to otherimgpath. The matching Url fields hold the
        /// links, and the Alone fields hold a target attribute or stay null.
        /// </summary>
        protected string imgLeftFir;
        protected string imgLeftSec;
        protected string imgRightFir;
        protected string imgRightSec;
        protected string imgFir;
        protected string imgSec;
        protected string imgThi;

        /// <summary>
        /// The timg fields hold complete carousel list items. Fir through Five hold empty list-item
        /// placeholders that are set only for slots that returned a row.
        /// </summary>
        protected string timgFir;
        protected string timgSec;
        protected string timgThi;
        protected string Fir;
        protected string Sec;
        protected string Thi;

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
        protected string test;

        protected string timgFor;
        protected string timgFive;
        protected string For;
        protected string Five;

        /// <summary>
        /// phoneId is showId with a leading '?' and stays null when showId is null or empty. For
        /// example, showId "x" gives "?x". showId is the raw suffix used in links.
        /// </summary>
        protected string phoneId;
        protected string showId;

        protected string bussTxt = "";
        protected string sortTxt = "";
        protected string newsTxt = "";
        protected string imgBZTxt = "";
        protected string weiboTxt = "";
        protected string disMap;
        protected string code;
        protected string newsExh;
        /// <summary>
        /// Starts as an empty table, so markup that reads it sees zero rows until ShowTxt replaces
        /// it with the news list lookup result.
        /// </summary>
        protected DataTable dtL = new DataTable();

        /// <summary>
        /// Prefixed to every stored image path by plain concatenation, so it needs a trailing
        /// separator when the stored paths lack a leading one.
        /// </summary>
        private string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }

        public void ShowTxt()
        {
            SeForCommon sfc = new SeForCommon();
            showId = sfc.ShowUrlExhid();
            if (!string.IsNullOrEmpty(showId))
            {
                phoneId = "?" + showId;
            }
            // Each sort key selects one slot, and only row 0 is used; any further rows for the
            // same key are ignored. The keys "2" to "5" feed the four side images.
            DataTable dt = bllOther.GetOtherBySort("2");
            if (dt.Rows.Count > 0)
            {

                imgLeftFirUrl = dt.Rows[0]["otherurl"].ToString();
                // Only URLs that already contain '?' get showId, appended directly with no
                // separator so it extends their existing query. URLs without a query string stay
                // unchanged.
                if (imgLeftFirUrl.Contains('?'))
                {
                    imgLeftFirUrl = imgLeftFirUrl + showId;
                }
                imgLeftFir = imgRoot + dt.Rows[0]["otherimgpath"].ToString();
                string isOpen = dt.Rows[0]["otheralone"].ToString();
                // Only the exact marker "是" sets target='_blank'. Any other value, including an
                // empty one, leaves the Alone field null, which string formatting renders as
                // nothing.
                if (isOpen == "是")
                {
                    imgLeftFirAlone = "target='_blank'";
                }
            }
            DataTable dt1 = bllOther.GetOtherBySort("3");
            if (dt1.Rows.Count > 0)
            {
                imgLeftSecUrl = dt1.Rows[0]["otherurl"].ToString();
                if (imgLeftSecUrl.Contains('?'))
                {
                    imgLeftSecUrl = imgLeftSecUrl + showId;
                }
                imgLeftSec = imgRoot + dt1.Rows[0]["otherimgpath"].ToString();
                string isOpen = dt1.Rows[0]["otheralone"].ToString();
                if (isOpen == "是")
                {
                    imgLeftSecAlone = "target='_blank'";
                }
            }
            DataTable dt2 = bllOther.GetOtherBySort("4");
            if (dt2.Rows.Count > 0)
            {
                imgRightFirUrl = dt2.Rows[0]["otherurl"].ToString();
                if (imgRightFirUrl.Contains('?'))
                {
                    imgRightFirUrl = imgRightFirUrl + showId;
                }
                imgRightFir = imgRoot + dt2.Rows[0]["otherimgpath"].ToString();
                string isOpen = dt2.Rows[0]["otheralone"].ToString();
                if (isOpen == "是")
                {
                    imgRightFirAlone = "target='_blank'";
                }
            }
            DataTable dt3 = bllOther.GetOtherBySort("5");
            if (dt3.Rows.Count > 0)
            {
                imgRightSecUrl = dt3.Rows[0]["otherurl"].ToString();
                if (imgRightSecUrl.Contains('?'))
                {
                    imgRightSecUrl = imgRightSecUrl + showId;
                }
                imgRightSec = imgRoot + dt3.Rows[0]["otherimgpath"].ToString();
                string isOpen = dt3.Rows[0]["otheralone"].ToString();
                if (isOpen == "是")
                {
                    imgRightSecAlone = "target='_blank'";
                }
            }
            // The keys "6", "7" and "8" also build carousel items. Only the item for "6" carries
            // class 'in'.
            DataTable dt4 = bllOther.GetOtherBySort("6");
            if (dt4.Rows.Count > 0)
            {
                imgFirUrl = dt4.Rows[0]["otherurl"].ToString();
                if (imgFirUrl.Contains('?'))
                {
                    imgFirUrl = imgFirUrl + showId;
                }
                imgFir = imgRoot + dt4.Rows[0]["otherimgpath"].ToString();
                string isOpen = dt4.Rows[0]["otheralone"].ToString();
                if (isOpen == "是")
                {
                    imgFirAlone = "target='_blank'";
                }
                // The URL and image path are HTML-encoded here. The Alone value goes in as it is,
                // because it is either null or the fixed target text.
                timgFir = string.Format("<li class='in'><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>",
                    HttpUtility.HtmlEncode(imgFirUrl), HttpUtility.HtmlEncode(imgFir), imgFirAlone);
            }
            DataTable dt5 = bllOther.GetOtherBySort("7");
            if (dt5.Rows.Count > 0)
            {
                imgSecUrl = dt5.Rows[0]["otherurl"].ToString();
                if (imgSecUrl.Contains('?'))
                {
                    imgSecUrl = imgSecUrl + showId;
                }
                imgSec = imgRoot + dt5.Rows[0]["otherimgpath"].ToString();
                string isOpen = dt5.Rows[0]["otheralone"].ToString();
                if (isOpen == "是")
                {
                    imgSecAlone = "target='_blank'";
                }
                timgSec = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>",
                    HttpUtility.HtmlEncode(imgSecUrl), HttpUtility.HtmlEncode(imgSec), imgSecAlone);

            }
            DataTable dt6 = bllOther.GetOtherBySort("8");
            if (dt6.Rows.Count > 0)
            {
                imgThiUrl = dt6.Rows[0]["otherurl"].ToString();
                if (imgThiUrl.Contains('?'))
                {
                    imgThiUrl = imgThiUrl + showId;
                }
                imgThi = imgRoot + dt6.Rows[0]["otherimgpath"].ToString();
                string isOpen = dt6.Rows[0]["otheralone"].ToString();
                if (isOpen == "是")
                {
                    imgThiAlone = "target='_blank'";
                }
                timgThi = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>",
                   HttpUtility.HtmlEncode(imgThiUrl), HttpUtility.HtmlEncode(imgThi), imgThiAlone);

            }
            // The keys "10" and "11" build their carousel items from locals only, so no separate
            // Url or Alone field is kept for these two slots.
            DataTable dtFor = bllOther.GetOtherBySort("10");
            if (dtFor.Rows.Count > 0)
            {
                string For1Url = dtFor.Rows[0]["otherurl"].ToString();
                if (For1Url.Contains('?'))
                {
                    For1Url = For1Url + showId;
                }
                // This local For hides the field of the same name, so the field is not set here.
                // It is set further down.
                string For = imgRoot + dtFor.Rows[0]["otherimgpath"].ToString();
                string isOpen = dtFor.Rows[0]["otheralone"].ToString();
                string isOpenFor = "";
                if (isOpen == "是")
                {
                    isOpenFor = "target='_blank'";
                }
                timgFor = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>",
                    HttpUtility.HtmlEncode(For1Url), HttpUtility.HtmlEncode(For), isOpenFor);

            }
            DataTable dtFive = bllOther.GetOtherBySort("11");
            if (dtFive.Rows.Count > 0)
            {
                string Five1Url = dtFive.Rows[0]["otherurl"].ToString();
                if (Five1Url.Contains('?'))
                {
                    Five1Url = Five1Url + showId;
                }
                // This local Five hides the field too. The field is set further down.
                string Five = imgRoot + dtFive.Rows[0]["otherimgpath"].ToString();
                string isOpen = dtFive.Rows[0]["otheralone"].ToString();
                string isOpenFive = "";
                if (isOpen == "是")
                {
                    isOpenFive = "target='_blank'";
                }
                timgFive = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>",
                    HttpUtility.HtmlEncode(Five1Url), HttpUtility.HtmlEncode(Five), isOpenFive);

            }
            // Each placeholder is set only when its slot query returned a row, matching its timg
            // item. If key "7" finds nothing, both Sec and timgSec stay null.
            StringBuilder sb;
            if (dt4.Rows.Count > 0)
            {
                sb = new StringBuilder();
                Fir = sb.AppendFormat("<li class='in'></li>").ToString();
            }
            if (dt5.Rows.Count > 0)
            {
                sb = new StringBuilder();
                Sec = sb.AppendFormat("<li></li>").ToString();
            }
            if (dt6.Rows.Count > 0)
            {
                sb = new StringBuilder();
                Thi = sb.AppendFormat("<li></li>").ToString();
            }
            if (dtFor.Rows.Count > 0)
            {
                sb = new StringBuilder();
                For = sb.AppendFormat("<li></li>").ToString();
            }
            if (dtFive.Rows.Count > 0)
            {
                sb = new StringBuilder();
                Five = sb.AppendFormat("<li></li>").ToString();
            }

            // The configured name chooses the list, and only the listid of its first row is used
            // to fetch news.
            string listName = ConfigurationSettings.AppSettings["NewsListName"];
            //取得对应栏目名称下的所有列表及新闻信息
            dtL = bllList.GetListByListName(listName);
            if (dtL.Rows.Count > 0)
            {
                DataTable dtN = bllNews.GetTopNews("12", dtL.Rows[0]["listid"].ToString());
                // A null or empty news result leaves newsTxt as the empty string.
                if (dtN != null)
                {
                    if (dtN.Rows.Count > 0)
                    {
                        StringBuilder sbN = new StringBuilder();
                        for (int i = 0; i < dtN.Rows.Count; i++)
                        {
                            // News without newurl links to news{id}{showId}.html; for example,
                            // newsid 7 with an empty showId gives news7.html. News with a newurl
                            // links there directly, without showId. Both open in a new tab and
                            // show the title through GetLength with limit 18.
                            if (string.IsNullOrEmpty(dtN.Rows[i]["newurl"].ToString()))
                            {
                                sbN.AppendFormat("<li><a title='{3}' href='news{0}{2}.html' target='_blank'> {1}</a></li>", HttpUtility.HtmlEncode(dtN.Rows[i]["newsid"].ToString()), HttpUtility.HtmlEncode(Common.Common.GetLength(dtN.Rows[i]["newstitle"].ToString(), 18)), HttpUtility.HtmlEncode(showId), HttpUtility.HtmlEncode(dtN.Rows[i]["newstitle"].ToString()));
                            }
                            else
                            {
                                sbN.AppendFormat("<li><a href='{0}' title='{2}' target='_blank'> {1}</a></li>", HttpUtility.HtmlEncode(dtN.Rows[i]["newurl"].ToString()), HttpUtility.HtmlEncode(Common.Common.GetLength(dtN.Rows[i]["newstitle"].ToString(), 18)), HttpUtility.HtmlEncode(dtN.Rows[i]["newstitle"].ToString()));
                            }
                        }
                        newsTxt = sbN.ToString();
                    }
                }
            }
            // This block and the info blocks below look up a list by a fixed name, take infoid
            // from its first row and copy infocontent into a field unencoded, so the stored text
            // reaches the page as HTML.
            DataTable dtSort = bllList.GetListByListName("展览类别");
            StringBuilder sbSort = new StringBuilder();
            if (dtSort.Rows.Count > 0)
            {
                string infoid = dtSort.Rows[0]["infoid"].ToString();
                DataTable dtInfo = bllinfo.GetInfoByInfoId(infoid);
                // An infoid with no info row leaves the text empty, here and in every info
                // lookup below.
                if (dtInfo.Rows.Count > 0)
                {
                    sortTxt = dtInfo.Rows[0]["infocontent"].ToString();
                }
            }
            DataTable dtBus = bllList.GetListByListName("招展展商");
            StringBuilder sbBus = new StringBuilder();
            if (dtBus.Rows.Count > 0)
            {
                string infoid = dtBus.Rows[0]["infoid"].ToString();
                DataTable dtInfo = bllinfo.GetInfoByInfoId(infoid);
                if (dtInfo.Rows.Count > 0)
                {
                    bussTxt = dtInfo.Rows[0]["infocontent"].ToString();
                }
            }

            // Only the first link row of this list becomes a single image tag. imgBZTxt stays
            // empty when the list or its links are missing.
            DataTable dtImgBZ = bllList.GetListByListName("布展分析图");
            StringBuilder sbImgBZ = new StringBuilder();
            if (dtImgBZ.Rows.Count > 0)
            {
                string listId = dtImgBZ.Rows[0]["listid"].ToString();
                DataTable dtLink = bllLink.GetLinkByListid(listId);
                if (dtLink.Rows.Count > 0)
                {
                    sbImgBZ.AppendFormat("<img src='{0}' />", HttpUtility.HtmlEncode(imgRoot + dtLink.Rows[0]["imgpath"].ToString()));
                    imgBZTxt = sbImgBZ.ToString();
                }
            }
            DataTable dtCode = bllList.GetListByListName("微博微信二维码");
            if (dtCode.Rows.Count > 0)
            {
                // Links are fetched with the extra argument "2". The first image cell is
                // right-aligned with space after it, and every later cell is left-aligned with
                // space before it, so two rows give a right cell followed by a left cell.
                DataTable dtlink = bllLink.GetLinkByListid(dtCode.Rows[0]["listid"].ToString(), "2");
                if (dtlink.Rows.Count > 0)
                {
                    StringBuilder sdCode = new StringBuilder();
                    for (int i = 0; i < dtlink.Rows.Count; i++)
                    {
                        if (i == 0)
                        {
                            sdCode.AppendFormat("<td align='right'><img width='100px' height='100px' src='{0}' />&nbsp</td>", HttpUtility.HtmlEncode(imgRoot + dtlink.Rows[i]["imgpath"]));
                        }
                        else
                        {
                            sdCode.AppendFormat("<td align='left'>&nbsp<img  width='100px' height='100px' src='{0}' /></td>", HttpUtility.HtmlEncode(imgRoot + dtlink.Rows[i]["imgpath"]));
                        }
                    }
                    code = sdCode.ToString();
                }
            }

            DataTable dtWB = bllList.GetListByListName("新浪微博");
            StringBuilder sbWB = new StringBuilder();
            if (dtWB.Rows.Count > 0)
            {
                string infoidWB = dtWB.Rows[0]["infoid"].ToString();
                DataTable dtInfoWB = bllinfo.GetInfoByInfoId(infoidWB);
                if (dtInfoWB.Rows.Count > 0)
                {
                    weiboTxt = dtInfoWB.Rows[0]["infocontent"].ToString();
                }
            }
            // Unlike the fields initialised to "", disMap and newsExh stay null when the list or
            // its info row is missing.
            DataTable dtBZMap = bllList.GetListByListName("布展分析图更多");
            StringBuilder sbBZMap = new StringBuilder();
            if (dtBZMap.Rows.Count > 0)
            {
                string infoid = dtBZMap.Rows[0]["infoid"].ToString();
                DataTable dtInfo = bllinfo.GetInfoByInfoId(infoid);
                if (dtInfo.Rows.Count > 0)
                {
                    disMap=dtInfo.Rows[0]["infocontent"].ToString();
                }
            }
            DataTable dtNewsEx = bllList.GetListByListName("报展展商更多");
            StringBuilder sbNewsEx = new StringBuilder();
            if (dtNewsEx.Rows.Count > 0)
            {
                string infoid = dtNewsEx.Rows[0]["infoid"].ToString();
                DataTable dtInfo = bllinfo.GetInfoByInfoId(infoid);
                if (dtInfo.Rows.Count > 0)
                {
                    newsExh = dtInfo.Rows[0]["infocontent"].ToString();
                }
            }
        }


    }
}
