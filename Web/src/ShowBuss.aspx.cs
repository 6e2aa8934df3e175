/*
 * Renders an exhibitor detail page. The page has a sidebar of sibling list links, the logo, the
 * company profile, key facts, application areas, product cards, on-site photos and two side
 * banners. ShowTxt runs once on first load and fills protected string fields with HTML that the
 * markup writes out; a section whose field stays null or empty disappears. The listId and atrid
 * query values are both required. A missing value, an empty sidebar list or an unknown exhibitor
 * redirects the request before the exhibitor data is read. The ExbId value from the shared helper
 * is appended to generated links so that navigation keeps it.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL;
using System.Configuration;
using System.Data;
using System.Text;
using System.Web.UI.HtmlControls;
using Common;

namespace Web
{
    public partial class ShowBuss : System.Web.UI.Page
    {
        ListBLL bllList = new ListBLL();
        OtherBLL bllOther = new OtherBLL();
        TypeInfoBLL bllTypeInfo = new TypeInfoBLL();
        ActorBLL bllActor = new ActorBLL();
        ProductBLL bllProduct = new ProductBLL();
        protected string text;
        protected string modelUrl;
        protected string listName;
        protected string atrImg;
        protected string atrName;
        protected string comShow = "";
        protected string pdtKey;
        protected string atrCode;
        protected string atrUrl;
        /// <summary>
        /// Scratch value that is overwritten with each product's type name inside the product loop.
        /// </summary>
        string strtypName = "";
        protected string typName;
        protected string atrNowImg;
        protected string pdtShow = "";
        protected string txt = "";
        /// <summary>
        /// Base for uploaded logo, product, parameter and on-site image paths. The side banners use
        /// imgRoot instead.
        /// </summary>
        protected string imgUpUrl = ConfigurationManager.AppSettings["vActorServiceRoot"];
        protected string phoneId;
        protected string title="";
        protected string keyword="";
        protected string description="";
        /// <summary>
        /// The first and second side banners each get a link, an image source and an optional
        /// target attribute. Each stays null when its banner row is missing.
        /// </summary>
        protected string imgLeftFirUrl;
        protected string imgLeftFir;
        protected string imgLeftFirAlone;

        protected string imgLeftSecUrl;
        protected string imgLeftSec;
        protected string imgLeftSecAlone;
        string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
        protected void Page_Load(object sender, EventArgs e)
        {          
            if (!IsPostBack)
            {
                ShowTxt();
            }            
        }
        /// <summary>
        /// 获取模板
        /// </summary>
        public void ShowTxt()
        {
           SeForCommon se = new SeForCommon();
           string ExbId = se.ShowUrlExhid();
          
           if (!string.IsNullOrEmpty(ExbId))
            {
                // phoneId is set only when ExbId is present; otherwise it stays null.
                phoneId = "?" + HttpUtility.HtmlAttributeEncode(ExbId);
            }
           title = "展商详情|电子展|示例博览会";
                keyword = "展商详情|电子展|示例博览会";
                description = "展商详情|电子展|示例博览会";
           // Response.Redirect(string) ends the response by throwing ThreadAbortException. So
           // every redirect in this method stops the request, and no later step runs.
           string listId = Request["listId"];
            if (string.IsNullOrEmpty(listId))
            {
                Response.Redirect("Index.aspx");
                Response.End();
            }
         
            //左边边栏目
           
            DataTable dst = bllList.ShowList(listId);
            if (dst.Rows.Count > 0)
            {
                StringBuilder strbliSingle = new StringBuilder();
                strbliSingle.Append("<ul>");
                for (int i = 0; i < dst.Rows.Count; i++)
                {
                    // A listfile that already contains '?' has a query string, so ExbId is
                    // appended as is. Otherwise a static name is formed from listfile, the row's
                    // listid and ExbId plus .html, so "list" with id 7 and an empty ExbId gives
                    // list7.html.
                    if (dst.Rows[i]["listfile"].ToString().Split('?').Length > 1)
                    {
                        strbliSingle.AppendFormat("<li><a href ='{0}{4}'>{3}</a></li>", dst.Rows[i]["listfile"].ToString(), listId, dst.Rows[i]["listid"].ToString(), dst.Rows[i]["listname"].ToString(), HttpUtility.HtmlAttributeEncode(ExbId));
                    }
                    else
                    {
                        strbliSingle.AppendFormat("<li><a href ='{0}{2}{4}.html'>{3}</a></li>", dst.Rows[i]["listfile"].ToString(), listId, dst.Rows[i]["listid"].ToString(), dst.Rows[i]["listname"].ToString(), HttpUtility.HtmlAttributeEncode(ExbId));
                    }

                }
                strbliSingle.Append("</ul>");          
                text = strbliSingle.ToString();
            }
            else
            {
                Response.Redirect("Index.aspx");
                Response.End();
            }

            //获取LOGO
            string atrid = Request["atrid"];
            // The exhibitor id is required. Without it, or when no exhibitor row matches, the
            // visitor is sent to the exhibitor selection page.
            if (string.IsNullOrEmpty(atrid))
            {
                Response.Redirect("SelectBussMgr.aspx");
                Response.End();
            }
            DataTable dsActor = bllActor.GetActorByAtrId(atrid);
            if (dsActor.Rows.Count == 0)
            {
                Response.Redirect("SelectBussMgr.aspx");
                Response.End();
            }
            // The logo is looked up by the company id from the exhibitor row, not by atrid.
            string comid = dsActor.Rows[0]["comid"].ToString();
            DataTable dsLogo = bllActor.GetActorPathByAtrLogo(comid);
            if (dsLogo.Rows.Count > 0)
            {
                // A logo block is emitted only when a small-image path exists. The values 190 and
                // 105 are passed to the page's DrawImage script when the image loads.
                if (!string.IsNullOrEmpty(dsLogo.Rows[0]["FilSPath"].ToString()))
                {
                    atrImg = " <div><p><img  onload=javascript:DrawImage(this,190,105);  src='" + imgUpUrl + dsLogo.Rows[0]["FilSPath"].ToString() + "'></p></div>";
                }
            }
            //公司简介
            string comshow = bllActor.GetCompanyShowByAtrId(atrid);
            if (!string.IsNullOrEmpty(comshow))
            {
                comShow = string.Format("<div class='jt4'  style='border-top:1px solid #ff7800;'>公司简介</div><div class='jt5' style='padding-left:15px;padding-right:15px'>{0}</div>", comshow);
            }

            //展商情况
            try
            {
                atrName = dsActor.Rows[0]["AtrName"].ToString();//公司名称
                string pdtkey = bllActor.GetTypKeyByAtrid(atrid);//展商关键字
                if (!string.IsNullOrEmpty(pdtkey)) //有展品关键字
                {
                    pdtKey = "<b>展品关键字/品牌：</b>" + HttpUtility.HtmlEncode(pdtkey);
                }
                string atrcode = bllActor.GetBoothInfo(atrid);//展位号
                if (!string.IsNullOrEmpty(atrcode))
                {
                    atrCode = "<b>展位号：</b>" + HttpUtility.HtmlEncode(atrcode);
                }
                DataTable dsCatalog = bllActor.GetCatalogByAtrid(atrid);
                string atrurl = "";
                if (dsCatalog.Rows.Count > 0)
                {
                    atrurl = dsCatalog.Rows[0]["clgweburl"].ToString();
                }               
                if (!string.IsNullOrEmpty(atrurl))
                {
                    atrUrl = "<li><b>网址：</b><a href='http://" + HttpUtility.HtmlAttributeEncode(atrurl) + "' target='_blank'>" + HttpUtility.HtmlEncode(atrurl) + "</a></li>";
                }
                string strtypname = bllActor.GetClgPdtTypeByAtrid(atrid);//展品类别
                if (!string.IsNullOrEmpty(strtypname))
                {
                    // The type text goes through GetLength with 85 before it is encoded.
                    typName = "<li style='line-height:180%'><b>展品类别：</b>" + HttpUtility.HtmlEncode(Common.Common.GetLength(strtypname,85)) + "</li>";

                }
            }
            catch (Exception)
            { }
            //展品应用范围
            DataTable dsPdtShow = bllActor.GetPdtShowByAtrId(atrid, "0");
            StringBuilder strbliPdtShow = new StringBuilder();
            if (dsPdtShow.Rows.Count > 0)
            {
                for (int i = 0; i < dsPdtShow.Rows.Count; i++)
                {

                    if (i == dsPdtShow.Rows.Count - 1)
                    {
                        strbliPdtShow.Append(dsPdtShow.Rows[i][0]);
                    }
                    else
                    {
                        strbliPdtShow.Append(dsPdtShow.Rows[i][0] + ",");
                    }
                }
                if (!string.IsNullOrEmpty(strbliPdtShow.ToString()))
                {
                    pdtShow = "<div class='jt4' style='border-top:1px solid #ff7800;'>展品应用范围</div><div class='jt5' style='padding-left:15px'>" + strbliPdtShow.ToString() + "</div>";
                }
               
            }
            //展品列表
            DataTable dspdt=bllActor.GetProductByAtrid(atrid);
            StringBuilder strpdt = new StringBuilder();
            if (dspdt.Rows.Count > 0)
            {
                // Each product becomes one card. The first card gets class jt6, and later cards
                // get jt61 with an extra border style. The image link and source are both pdtPath,
                // which stays empty when the product has no stored image.
                strpdt.Append("<div class='jt4' style='border-top:1px solid #ff7800;' >展品</div><div class='jt5'>");
                for (int i = 0; i < dspdt.Rows.Count; i++)
                {
                    string pdtid = dspdt.Rows[i]["id"].ToString();
                    string pdtPath = "";
                    DataTable dspath = bllProduct.GetProductImgPath(pdtid);
                    if (dspath.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(dspath.Rows[0]["FilPath"].ToString()))
                        {
                            pdtPath = imgUpUrl + dspath.Rows[0]["FilPath"].ToString();
                        }
                    }
                    if (i != 0)
                    {
                        strpdt.AppendFormat("<div class='jt61' style='border-bottome:#ff7800 1px solid;'><div class='jt7' ><a  href='{0}' onclick='javascript:return false;'    class='preview'><div class='pia3'><div><p><img  onload=javascript:DrawImage(this,95,88);  src='{0}'></p></div></div></a></div><div class='jt10' style='width:560px'>", pdtPath);
                    }
                    else
                    {
                        strpdt.AppendFormat("<div class='jt6'><div class='jt7' ><a  href='{0}' onclick='javascript:return false;'    class='preview'><div class='pia3'><div><p><img   onload=javascript:DrawImage(this,95,88);    src='{0}'></p></div></div></a></div><div class='jt10' style='width:560px'>", pdtPath);
                    }
                    strpdt.AppendFormat(" <div class='jt8'>{0}</div><div class='jt9'>", HttpUtility.HtmlEncode(dspdt.Rows[i]["PdtName"].ToString()));                    
                    // The type name is looked up separately for each product from its typid.
                    strtypName = bllTypeInfo.GetTypNameByTypid(dspdt.Rows[i]["typid"].ToString());
                    if (!string.IsNullOrEmpty(strtypName))
                    {
                        strpdt.AppendFormat(" 类别：{0}<br/>", HttpUtility.HtmlEncode(strtypName));
                    }
                    // The optional fields are written in the fixed order PdtField1, 6, 3, 2, 4.
                    // Each is HTML-encoded and skipped when empty.
                    if (!string.IsNullOrEmpty(dspdt.Rows[i]["PdtField1"].ToString()))
                    {
                        strpdt.AppendFormat(" 特点：{0}<br/>", HttpUtility.HtmlEncode(dspdt.Rows[i]["PdtField1"].ToString()));
                    }
                    if (!string.IsNullOrEmpty(dspdt.Rows[i]["PdtField6"].ToString()))
                    {
                        strpdt.AppendFormat("型号：{0}<br/> ", HttpUtility.HtmlEncode(dspdt.Rows[i]["PdtField6"].ToString()));

                    }
                    if (!string.IsNullOrEmpty(dspdt.Rows[i]["PdtField3"].ToString()))
                    {
                        strpdt.AppendFormat("结构：{0}<br/> ", HttpUtility.HtmlEncode(dspdt.Rows[i]["PdtField3"].ToString()));
                    }
                    if (!string.IsNullOrEmpty(dspdt.Rows[i]["PdtField2"].ToString()))
                    {
                        strpdt.AppendFormat("采用标准：{0}<br/>", HttpUtility.HtmlEncode(dspdt.Rows[i]["PdtField2"].ToString()));
                    }
                    
                     if (!string.IsNullOrEmpty(dspdt.Rows[i]["PdtField4"].ToString()))
                     {
                         strpdt.AppendFormat("典型应用：{0}<br/> ", HttpUtility.HtmlEncode(dspdt.Rows[i]["PdtField4"].ToString()));

                     }
                    
                    // Both endings close the text block, the jt10 column and the card, so the card
                    // markup stays balanced. With a technical-parameter image, the label and image
                    // come before the closing tags; without one, a 30px spacer does.
                    if (!string.IsNullOrEmpty(dspdt.Rows[i]["id"].ToString()))
                    {
                        DataTable dsjsImg = bllActor.GetJiShuImg(dspdt.Rows[i]["id"].ToString());
                        if (dsjsImg.Rows.Count > 0 && !string.IsNullOrEmpty(dsjsImg.Rows[0]["FilPath"].ToString()))
                        {
                            strpdt.AppendFormat("技术参数：</div><img src='{0}' onload=javascript:DrawImage(this,480,220);  ></div> </div>", imgUpUrl + dsjsImg.Rows[0]["FilPath"]);
                        }
                        else
                        {
                            strpdt.Append("</div ><div style='height:30px'></div></div> </div>");
                        }
                    }
                    else
                    {
                        strpdt.Append("</div ><div style='height:30px'></div></div> </div>");
                    }

                }
                // Closes the jt5 wrapper that was opened before the loop.
                strpdt.Append(" </div>");
                txt = strpdt.ToString();
            }
            //现场图片
            DataTable dsnowimg = bllActor.GetAtrNowImg(atrid);
            StringBuilder strbliNowImg = new StringBuilder();
            if (dsnowimg.Rows.Count > 0)
            {
                strbliNowImg.Append("<div class='jt4' style='border-top:1px solid #0d5298;' >展商现场图片</div> <div class='con_taba_ulm' ><ul > ");
                for (int i = 0; i < dsnowimg.Rows.Count; i++)
                {
                    // Each on-site photo links to its own full path.
                    strbliNowImg.AppendFormat("<li ><a href='{0}' onclick='javascript:return false;'  class='preview' target='_blank'><img   src='{0}'></a></li>", imgUpUrl + dsnowimg.Rows[i]["FilPath"].ToString());
                }
                strbliNowImg.Append("</ul></div>");
                atrNowImg = strbliNowImg.ToString();

            }

        // Banner rows are chosen by sort keys "2" and "4", and only the first row of each is used.
        DataTable dsOther1 = bllOther.GetOtherBySort("2");
        if (dsOther1.Rows.Count > 0)
        {
            imgLeftFirUrl = dsOther1.Rows[0]["otherurl"].ToString();
                // A banner URL that already contains '?' gets the encoded ExbId appended. Other
                // URLs are used unchanged.
                if (imgLeftFirUrl.Contains('?'))
                {
                    imgLeftFirUrl = imgLeftFirUrl+ HttpUtility.HtmlAttributeEncode(ExbId);
                }
            imgLeftFir = imgRoot + dsOther1.Rows[0]["otherimgpath"].ToString();
            string aloneFir = dsOther1.Rows[0]["otheralone"].ToString();
            // Only the literal value 是 makes the first banner open in a new window. Otherwise
            // imgLeftFirAlone stays null.
            if (aloneFir == "是")
                imgLeftFirAlone = "target='_blank'";
        }
        DataTable dsOther3 = bllOther.GetOtherBySort("4");
        if (dsOther3.Rows.Count > 0)
        {
            imgLeftSecUrl = dsOther3.Rows[0]["otherurl"].ToString();
                // Same rule as for the first banner: the encoded ExbId is appended only after an
                // existing '?'.
                if (imgLeftSecUrl.Contains('?'))
                {
                    imgLeftSecUrl = imgLeftSecUrl + HttpUtility.HtmlAttributeEncode(ExbId);
                }
            imgLeftSec = imgRoot + dsOther3.Rows[0]["otherimgpath"].ToString();
            string aloneSec = dsOther3.Rows[0]["otheralone"].ToString();
            // Only 是 sets a new-window target for the second banner.
            if (aloneSec == "是")
                imgLeftSecAlone = "target='_blank'";
        }
        }
}





}
