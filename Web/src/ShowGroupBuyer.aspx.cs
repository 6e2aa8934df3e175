/*
 * Renders a buyer detail page. ShowTxt requires a listId query value and redirects to Index.aspx
 * when it is missing or the list has no child entries. It then builds the side menu from the
 * children, fills buyer fields from the record named by Gbid, and loads two left-side
 * advertisements. All output is stored in protected string fields for the page markup.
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
using System.Web.UI.HtmlControls;
using System.Text;

namespace Web
{
    public partial class ShowGroupBuyer : System.Web.UI.Page
    {
        private BLL.GroupBuyer_ExhBLL bllGBExh = new BLL.GroupBuyer_ExhBLL();
        private BLL.OtherBLL bllOther = new BLL.OtherBLL();
        protected string title = "";
        protected string keyword = "";
        protected string description = "";

        protected string txt = "";

        private string imgRoot = System.Configuration.ConfigurationSettings.AppSettings["ImgRoot"];
        /// <summary>
        /// Holds the same ImgRoot setting as imgRoot, but is exposed to the page markup.
        /// </summary>
        protected string iRoot = System.Configuration.ConfigurationSettings.AppSettings["ImgRoot"];

        protected string text;//栏目名称
        protected string modelUrl;//首页模式
        protected string listName;//数据库中栏目名称
        protected string atrImg, atrName, atrSimName, atrUrl, comShow;//详细信息,买家缩略图，买家简单名称，买家名称，买家网址，公司简介
        protected string phoneId;//Exhid传值
        //imgLeft信息
        protected string imgLeftFirUrl, imgLeftFir, imgLeftFirAlone, imgLeftSecUrl, imgLeftSec, imgLeftSecAlone;//左侧广告
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }
        public void ShowTxt()
        {
            Common.SeForCommon seC = new Common.SeForCommon();
            string urlExhId = seC.ShowUrlExhid();//判断是否有传Exhid
            if (!string.IsNullOrEmpty(urlExhId))
            {
                // phoneId is set only when a suffix exists, and gets the leading '?' that the raw
                // suffix lacks in the links below.
                phoneId = "?" + urlExhId;
            }
            // Title, keywords and description use the same fixed text on every request.
            title = "买家详情|电子展|示例展会网";
            keyword = "买家详情|电子展|示例展会网";
            description = "买家详情|电子展|示例展会网";

            #region 栏目
            BLL.ListBLL bllList = new BLL.ListBLL();
            string listId = Request["listId"];
            // Response.End stops the request after the redirect, so nothing below runs without a
            // listId.
            if (string.IsNullOrEmpty(listId))
            {
                Response.Redirect("Index.aspx");
                Response.End();
            }
            //栏目传输
            System.Data.DataTable dt = bllList.ShowList(listId);
            if (dt.Rows.Count>0)
            {
                StringBuilder sb1 = new StringBuilder();
                sb1.Append("<ul>");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Same link rule as the site menu: a listfile containing '?' gets only the
                    // suffix, and any other gets the child's listid, the suffix and ".html".
                    if (dt.Rows[i]["listfile"].ToString().Split('?').Length > 1)
                    {
                        sb1.AppendFormat("<li><a href ='{0}{4}'>{3}</a></li>", dt.Rows[i]["listfile"].ToString(), listId, dt.Rows[i]["listid"].ToString(), HttpUtility.HtmlEncode(dt.Rows[i]["listname"].ToString()), urlExhId);
                    }
                    else 
                    {
                        sb1.AppendFormat("<li><a href ='{0}{2}{4}.html'>{3}</a></li>", dt.Rows[i]["listfile"].ToString(), listId, dt.Rows[i]["listid"].ToString(), HttpUtility.HtmlEncode(dt.Rows[i]["listname"].ToString()), urlExhId);
                    }
                }
                sb1.Append("</ul>");
                text = sb1.ToString();
            }
            else {
                // A list with no children also redirects, so the menu is never empty when the page
                // renders.
                Response.Redirect("Index.aspx");
                Response.End();
            }

            #endregion

            #region 买家展示
            
            string gbId = Request["Gbid"];
            // Only a missing Gbid skips the lookup, and an empty value is still passed to
            // GetGroupBuyerByid. If no record is found, the buyer fields stay null.
            if (gbId != null)
            {
                System.Data.DataTable gbdt = bllGBExh.GetGroupBuyerByid(gbId);
                if (gbdt.Rows.Count > 0)
                {
                    //图片LOGO
                    string gbLogo = gbdt.Rows[0]["GbLogo"].ToString();
                    //公司简介
                    string gbContent = gbdt.Rows[0]["GbContent"].ToString();
                    //采购信息
                    string gbPurMsg = gbdt.Rows[0]["GbPurMsg"].ToString();

                    if (!string.IsNullOrEmpty(gbLogo))
                    {
                        // The logo is scaled client-side through DrawImage with limits of 180 and
                        // 100. Without a logo, an empty placeholder div keeps the layout.
                        atrImg = " <div><p><img  onload=javascript:DrawImage(this,180,100);  src='" + imgRoot + gbLogo + "'></p></div>";
                    }
                    else 
                    {
                        atrImg = " <div><p></p></div>";
                    }
                    atrName = gbdt.Rows[0]["GbComName"].ToString();
                    atrUrl = gbdt.Rows[0]["GbComUrl"].ToString();
                    if (!string.IsNullOrEmpty(atrUrl))
                    {
                        atrUrl = string.Format("<li class='sy3'><b>买家网址：</b><span><a target='_blank' href='http://{0}'>{0}</a></span></li>", HttpUtility.HtmlEncode(atrUrl));
                    }
                    if (!string.IsNullOrEmpty(gbContent))
                    {
                        // Company profile and purchase text are inserted as stored, not encoded,
                        // so any markup they hold is rendered. Each block appears only when its
                        // text is non-empty.
                        comShow = string.Format("<div class='jt4'  style='border-top:1px solid #ff7800;'>公司简介</div><div class='jt5' style='padding-left:15px;padding-right:15px'>{0}</div>", gbContent);
                    }
                    if (!string.IsNullOrEmpty(gbPurMsg))
                    {
                        txt = string.Format("<div class='jt4'  style='border-top:1px solid #ff7800;'>采购信息</div><div class='jt5' style='padding-left:15px;padding-right:15px'>{0}</div>", gbPurMsg);
                    }
                }
            }
            #endregion
            #region 引用页面
            #region imgleft

            // Sort values "2" and "4" select the first and second left advertisements.
            System.Data.DataTable dtLeftFir = bllOther.GetOtherBySort("2");
            if (dtLeftFir.Rows.Count > 0)
            {
                this.imgLeftFirUrl = dtLeftFir.Rows[0]["otherurl"].ToString();
                // The suffix is added only when the ad URL already contains '?', since the raw
                // suffix is not a query start on its own.
                if (this.imgLeftFirUrl.Contains('?'))
                {
                    this.imgLeftFirUrl = this.imgLeftFirUrl + urlExhId;
                }
                this.imgLeftFir = iRoot + dtLeftFir.Rows[0]["otherimgpath"].ToString();
                string isAlone = dtLeftFir.Rows[0]["otheralone"].ToString();
                // Only the literal value 是 opens the ad in a new window.
                if (isAlone == "是")
                {
                    this.imgLeftFirAlone = "target='_blank'";
                }
            }
            System.Data.DataTable dtLeftSec = bllOther.GetOtherBySort("4");
            if (dtLeftSec.Rows.Count > 0)
            {
                this.imgLeftSecUrl = dtLeftSec.Rows[0]["otherurl"].ToString();
                if (this.imgLeftSecUrl.Contains('?'))
                {
                    this.imgLeftSecUrl = this.imgLeftSecUrl + urlExhId;
                }
                this.imgLeftSec = iRoot + dtLeftSec.Rows[0]["otherimgpath"].ToString();
                string isAlone = dtLeftSec.Rows[0]["otheralone"].ToString();
                if (isAlone == "是")
                {
                    this.imgLeftSecAlone = "target='_blank'";
                }
            }
            #endregion
            #endregion
        }
    }
}
