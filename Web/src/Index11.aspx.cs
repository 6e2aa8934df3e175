/*
 * Fills the home page's public string fields with URLs, link targets and ready-made HTML
 * fragments, which the page markup binds. ShowTxt runs once per initial request and reads carousel
 * slots from OtherBLL by sort keys "2" to "8": two left slots, two right slots and three centre
 * slides. It then loads the top news of a list named in configuration. Several blocks of info
 * content are located by fixed list names, going through ListBLL for the list row and InfoBLL or
 * LinkBLL for its content. The value from SeForCommon.ShowUrlExhid is threaded through most
 * generated links so it carries across pages.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using BLL;
using System.Configuration;
using Common;

namespace Web
{
    public class Index11 : System.Web.UI.Page
    {
        #region 首页轮换图
        //轮换图图片
        protected string imgLeftFir;
        /// <summary>
        /// Each image field holds imgRoot plus the stored otherimgpath of its slot, and stays null
        /// when the slot has no row.
        /// </summary>
        protected string imgLeftSec;
        protected string imgRightFir;
        protected string imgRightSec;
        protected string imgFir;
        protected string imgSec;
        protected string imgThi;
        /// <summary>
        /// Complete &lt;li&gt; markup for the three centre slides, built only when the slot's row
        /// exists.
        /// </summary>
        protected string timgFir;
        protected string timgSec;
        protected string timgThi;
        /// <summary>
        /// Placeholder &lt;li&gt; items, one per centre slide that exists, so the markup can emit
        /// one indicator per slide.
        /// </summary>
        protected string Fir;
        protected string Sec;
        protected string Thi;
        //轮换图链接
        protected string imgLeftFirUrl;
        /// <summary>
        /// Link URLs of the slots; a stored URL that already has a query string gets showId
        /// appended.
        /// </summary>
        protected string imgLeftSecUrl;
        protected string imgRightFirUrl;
        protected string imgRightSecUrl;
        protected string imgFirUrl;
        protected string imgSecUrl;
        protected string imgThiUrl;
        //轮换图独立窗口打开
        protected string imgLeftFirAlone;
        protected string imgLeftSecAlone;
        protected string imgRightFirAlone;
        protected string imgRightSecAlone;
        protected string imgFirAlone;
        protected string imgSecAlone;
        protected string imgThiAlone;
        BLL.NewsBLL bllNews = new NewsBLL();
        /// <summary>
        /// Root prefix for every image path the page builds, read from the ImgRoot app setting.
        /// </summary>
        private string imgRoot = System.Configuration.ConfigurationSettings.AppSettings["ImgRoot"];

        #endregion
        #region 首页类型新闻数据
        //流程
        ListBLL bllList = new ListBLL();
        OtherBLL bllOther = new OtherBLL();
        InfoBLL bllinfo = new InfoBLL();
        LinkBLL bllLink = new LinkBLL();
        /// <summary>
        /// HTML or text blocks that the markup writes out as they stand; each stays "" when its
        /// source list is missing.
        /// </summary>
        protected string bussTxt = "";
        protected string sortTxt = "";
        protected string newsTxt = "";
        protected string imgBZTxt = "";
        protected string weiboTxt = "";
        /// <summary>
        /// Row of the configured news list; left empty when the list name matches nothing.
        /// </summary>
        protected DataTable dtL = new DataTable();
        protected string test;
        /// <summary>
        /// showId prefixed with "?", for links that have no query string of their own; it stays
        /// null when showId is empty.
        /// </summary>
        protected string phoneId;
        protected string showId;
        /// <summary>
        /// Two "more" button URLs: the stored info content of their lists with showId appended.
        /// </summary>
        protected string disMap;
        protected string newsExh;

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // ShowTxt runs only on the initial request; because none of these fields persist, a
            // postback renders them unset.
            if (!IsPostBack)
            {

                ShowTxt();
            }
        }
        /// <summary>
        /// 首页显示
        /// </summary>
        public void ShowTxt()
        {
            var commonUrl = new SeForCommon();
            // showId is appended to local links throughout this method, so every link built here
            // depends on this call.
            showId = commonUrl.ShowUrlExhid();
            if (!string.IsNullOrEmpty(showId))
            {
                phoneId = "?" + showId;
            }


            #region 首页左侧的轮播图
            DataTable dtpath = bllOther.GetOtherBySort("2");
            // Slot sort "2" is the first left image; only the first row of each slot is used, and
            // an empty result leaves that slot's fields null.
            if (dtpath.Rows.Count > 0)                                                 //展商 移过去打开左
            {
                // A URL containing '?' gets showId glued onto its query string, e.g. "a.aspx?x=1"
                // becomes "a.aspx?x=1" followed by showId. A URL without '?' is left as it is.
                imgLeftFirUrl = dtpath.Rows[0]["otherurl"].ToString(); if (imgLeftFirUrl.Contains('?')) { imgLeftFirUrl = imgLeftFirUrl + showId; }
                imgLeftFir = imgRoot + dtpath.Rows[0]["otherimgpath"].ToString();  //图片地址
                string Alone = dtpath.Rows[0]["otheralone"].ToString();
                // The otheralone column is compared with the literal 是: a match opens the link in
                // a new window and any other value gives _parent. This rule repeats for every
                // slot.
                if (Alone == "是")
                {
                    imgLeftFirAlone = "target='_blank'";
                }
                else
                {
                    imgLeftFirAlone = "target='_parent'";
                }
            }
            // Slot sort "3" is the second left image.
            DataTable dtpath1 = bllOther.GetOtherBySort("3"); if (dtpath1.Rows.Count > 0)                                             //观看 移过去打开左
            {
                imgLeftSecUrl = dtpath1.Rows[0]["otherurl"].ToString(); if (imgLeftSecUrl.Contains('?')) { imgLeftSecUrl = imgLeftSecUrl + showId; }
                imgLeftSec = imgRoot + dtpath1.Rows[0]["otherimgpath"].ToString();  //图片地址
                string alone1 = dtpath1.Rows[0]["otheralone"].ToString();
                if (alone1 == "是")
                {
                    imgLeftSecAlone = "target='_blank'";
                }
                else
                {
                    imgLeftSecAlone = " target='_parent' ";
                }
            }
            #endregion
            #region 首页右侧轮播图
            // Slots "4" and "5" fill the right side, the same way as the left ones.
            DataTable dtpath2 = bllOther.GetOtherBySort("4");
            if (dtpath2.Rows.Count > 0)                                                 //展商 移过去打开左
            {
                imgRightFirUrl = dtpath2.Rows[0]["otherurl"].ToString(); if (imgRightFirUrl.Contains('?')) { imgRightFirUrl = imgRightFirUrl + showId; }
                imgRightFir = imgRoot + dtpath2.Rows[0]["otherimgpath"].ToString();  //图片地址
                string alone = dtpath2.Rows[0]["otheralone"].ToString();
                if (alone == "是")
                {
                    imgRightFirAlone = "target='_blank'";
                }
                else
                {
                    imgRightFirAlone = " target='_parent' ";
                }
            }
            DataTable dtpath3 = bllOther.GetOtherBySort("5");
            if (dtpath3.Rows.Count > 0)                                                 //观看 移过去打开左
            {
                imgRightSecUrl = dtpath3.Rows[0]["otherurl"].ToString(); if (imgRightSecUrl.Contains('?')) { imgRightSecUrl = imgRightSecUrl + showId; }
                imgRightSec = imgRoot + dtpath3.Rows[0]["otherimgpath"].ToString();  //图片地址
                string alone1 = dtpath3.Rows[0]["otheralone"].ToString();
                if (alone1 == "是")
                {
                    imgRightSecAlone = "target='_blank'";
                }
                else
                {
                    imgRightSecAlone = " target='_parent' ";
                }
            }
            #endregion
            #region 中间轮播图
            // Slots "6", "7" and "8" are the centre slides. Besides the fields, each one produces
            // a finished <li> with the link, image and target.
            DataTable dtPath4 = bllOther.GetOtherBySort("6");
            if (dtPath4.Rows.Count > 0)
            {
                imgFirUrl = dtPath4.Rows[0]["otherurl"].ToString(); if (imgFirUrl.Contains('?')) { imgFirUrl = imgFirUrl + showId; }
                imgFir = imgRoot + dtPath4.Rows[0]["otherimgpath"].ToString();  //图片地址 
                string alone3 = dtPath4.Rows[0]["otheralone"].ToString();
                if (alone3 == "是")
                {
                    imgFirAlone = "target='_blank'";
                }
                else
                {
                    imgFirAlone = " target='_parent' ";
                }
                // Only the first centre slide carries class 'in', presumably the one shown first;
                // the size is fixed at 665 by 240 pixels.
                timgFir = string.Format("<li class='in'><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgFirUrl, imgFir,imgFirAlone); //前台显示
            }
            DataTable dtPath5 = bllOther.GetOtherBySort("7");
            if (dtPath5.Rows.Count > 0)
            {
                imgSecUrl = dtPath5.Rows[0]["otherurl"].ToString(); if (imgSecUrl.Contains('?')) { imgSecUrl = imgSecUrl + showId; }
                imgSec = imgRoot + dtPath5.Rows[0]["otherimgpath"].ToString();  //图片地址 
                string alone4 = dtPath5.Rows[0]["otheralone"].ToString();
                if (alone4 == "是")
                {
                    imgSecAlone = "target='_blank'";
                }
                else
                {
                    imgSecAlone = "target='_parent'";
                }
                timgSec = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgSecUrl, imgSec,imgSecAlone); //前台显示
            }
            DataTable dtPath6 = bllOther.GetOtherBySort("8");
            if (dtPath6.Rows.Count > 0)
            {
                imgThiUrl = dtPath6.Rows[0]["otherurl"].ToString(); if (imgThiUrl.Contains('?')) { imgThiUrl = imgThiUrl + showId; }
                imgThi = imgRoot + dtPath6.Rows[0]["otherimgpath"].ToString();  //图片地址
                string alone5 = dtPath6.Rows[0]["otheralone"].ToString();
                if (alone5 == "是")
                {
                    imgThiAlone = "target='_blank'";
                }
                else
                {
                    imgThiAlone = "target='_parent'"; 
                }
                timgThi = string.Format("<li><a {2} href='{0}'><img style='width:665px;height:240px' src='{1}' alt=''/></a></li>", imgThiUrl, imgThi,imgThiAlone); //前台显示
            }
            // Placeholder items are emitted in step with the slides, so a missing slot also drops
            // its placeholder; the first one again carries class 'in'.
            if (dtPath4.Rows.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                Fir = str.AppendFormat("<li class='in'></li>").ToString();
            }
            if (dtPath5.Rows.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                Sec = str.AppendFormat("<li></li>").ToString();
            }
            if (dtPath6.Rows.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                Thi = str.AppendFormat("<li></li>").ToString();
            }
            #endregion
            #region 右侧展讯中心
            // The news list is found by the name held in the NewsListName app setting, and up to
            // 12 of its news items are requested.
            string listName = System.Configuration.ConfigurationSettings.AppSettings["NewsListName"];
            dtL = bllList.GetListByListName(listName);
            if (dtL.Rows.Count > 0)
            {
                DataTable dtNews = bllNews.GetTopNews("12", dtL.Rows[0]["listid"].ToString());
                if (dtNews != null)
                {
                    if (dtNews.Rows.Count > 0)
                    {
                        StringBuilder str = new StringBuilder();
                        for (int b = 0; b < dtNews.Rows.Count; b++)
                        {
                            // News without its own newurl links to the local static page
                            // "news{id}{showId}.html", e.g. id 5 with empty showId gives
                            // news5.html. An external newurl is used unchanged, without showId.
                            if (string.IsNullOrEmpty(dtNews.Rows[b]["newurl"].ToString()))
                            {
                                // Titles are passed through Common.GetLength with a limit of 18
                                // for the narrow column.
                                str.AppendFormat("<li><a href='news{0}{2}.html' target='_blank'> {1}</a></li>", dtNews.Rows[b]["newsid"].ToString(), Common.Common.GetLength(dtNews.Rows[b]["newstitle"].ToString(), 18),showId);
                            }
                            else
                            {
                                str.AppendFormat("<li><a href='{0}' target='_blank'> {1}</a></li>", dtNews.Rows[b]["newurl"].ToString(), Common.Common.GetLength(dtNews.Rows[b]["newstitle"].ToString(), 18));
                            }
                        }
                        newsTxt = str.ToString();
                    }
                }
            }
            #endregion
            #region 首页右下角位置展示图
            // The next blocks look up fixed list names; each list's infoid selects an info row
            // whose infocontent is used as stored HTML or as a URL.
            DataTable dtFen = bllList.GetListByListName("展览类别");
            StringBuilder strSort = new StringBuilder();
            if (dtFen.Rows.Count > 0)
            {
                string infoId = dtFen.Rows[0]["infoid"].ToString();
                DataTable dtFen1 = bllinfo.GetInfoByInfoId(infoId);
                // The first info row is read directly, so the info table must hold a row for this
                // infoid.
                sortTxt = dtFen1.Rows[0]["infocontent"].ToString();
            }
            #endregion
            #region 首页右下角的厂商介绍
            DataTable dtBus = bllList.GetListByListName("招展展商");
            StringBuilder strBuss = new StringBuilder();
            if (dtBus.Rows.Count > 0)
            {
                string infoId = dtBus.Rows[0]["infoid"].ToString();
                DataTable dtFen1 = bllinfo.GetInfoByInfoId(infoId);
                bussTxt = dtFen1.Rows[0]["infocontent"].ToString();
            }
            #endregion
            #region 首页布展分析图
            // The layout image comes from the first link record of its list and is prefixed with
            // imgRoot.
            DataTable dtBZF = bllList.GetListByListName("布展分析图");
            StringBuilder strBZF = new StringBuilder();
            if (dtBZF.Rows.Count > 0)
            {
                string listid = dtBZF.Rows[0]["listid"].ToString();
                DataTable dt = bllLink.GetLinkByListid(listid);
                if (dt.Rows.Count > 0)
                {
                    strBZF.AppendFormat("<img src='{0}' />", imgRoot + dt.Rows[0]["imgpath"].ToString());
                    imgBZTxt = strBZF.ToString();//前台绑定布展分析图
                }

            }
            #endregion
            #region 微博内容
            DataTable dtWeibo = bllList.GetListByListName("新浪微博");
            StringBuilder strWeibo = new StringBuilder();
            if (dtWeibo.Rows.Count > 0)
            {
                string infoId = dtWeibo.Rows[0]["infoid"].ToString();
                DataTable dt = bllinfo.GetInfoByInfoId(infoId);
                weiboTxt = dt.Rows[0]["infocontent"].ToString();
            }
            #endregion
            #region 布展更多按钮地址
            DataTable dtInfoId = bllList.GetListByListName("布展分析图更多");
            StringBuilder strInfoId = new StringBuilder();
            if (dtInfoId.Rows.Count > 0)
            {
                string infoId = dtInfoId.Rows[0]["infoid"].ToString();
                DataTable dt = bllinfo.GetInfoByInfoId(infoId);
                // Here infocontent holds a URL, and showId is appended so the button keeps the
                // same query suffix.
                disMap = dt.Rows[0]["infocontent"].ToString() + showId;
            }
            #endregion
            #region 报展商更多按钮按钮
            DataTable dtInfoId1 = bllList.GetListByListName("报展展商更多");
            StringBuilder strInfoId1 = new StringBuilder();
            if (dtInfoId1.Rows.Count > 0)
            {
                string infoId = dtInfoId1.Rows[0]["infoid"].ToString();
                DataTable dt = bllinfo.GetInfoByInfoId(infoId);
                // Same pattern as the button above, for the exhibitor "more" button.
                newsExh = dt.Rows[0]["infocontent"].ToString() + showId;
            }
            #endregion

        }

    }
}
