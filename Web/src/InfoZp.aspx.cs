/*
 * Builds, on the first request only, the HTML fragments for an exhibition-area page and stores
 * them in protected string fields that the page markup renders: an exhibitor logo strip, a product
 * image strip, an overview panel and a set of tabbed side panels. ShowTxt reads the list id from
 * the request, queries the actor, product and list business objects, and for each list picks one
 * of five renderers by its listtype code. All the renderers and link builders append the showId
 * suffix that ShowTxt assigns first, so nothing that builds a link may run before that assignment.
 */
using Common;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Configuration;
using System.Text;

namespace Web
{
    public partial class InfoZp : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer objects created with each page instance and shared by ShowTxt and the
        /// ShowType helpers.
        /// </summary>
        private BLL.ProductBLL bllProduct = new BLL.ProductBLL();
        BLL.ActorBLL bllActor = new BLL.ActorBLL();
        BLL.ListBLL bllList = new BLL.ListBLL();
        BLL.InfoBLL bllInfo = new BLL.InfoBLL();
        BLL.NewsBLL bllNews = new BLL.NewsBLL();

        /// <summary>
        /// Prefix joined to each FilSPath from the exhibitor and product image lookups by plain
        /// concatenation with no separator added, so root "R/" and path "a.jpg" give "R/a.jpg".
        /// </summary>
        protected string imgUpUrl = ConfigurationManager.AppSettings["vActorServiceRoot"];

        protected string text;
        protected string txt;

        /// <summary>
        /// Overview panel markup; it always contains a div with id con_taba_1, which is an empty
        /// hidden div when there is no overview row or its type is not 1 to 5.
        /// </summary>
        protected string viewTxt;

        /// <summary>
        /// Tab bodies; each has id con_taba_N and pairs with the tab title of the same N in
        /// reportTitle.
        /// </summary>
        protected string reportTxt;

        /// <summary>
        /// These start empty and are filled only by ShowTxt, which runs only when the request is
        /// not a postback, so on postbacks the strips render empty.
        /// </summary>
        protected string exhiBussTxt = "";
        protected string exhiProduct = "";

        protected string listName;

        /// <summary>
        /// ShowTxt declares a local of the same name, so in the code here this field keeps its
        /// empty value.
        /// </summary>
        protected string listId = "";


        protected string zhuTxt = "";//主题色


        /// <summary>
        /// imgRoot feeds ShowType4Img and ShowType5Upload; iRoot holds the same setting for use by
        /// the markup.
        /// </summary>
        private string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
        protected string iRoot = ConfigurationSettings.AppSettings["ImgRoot"];

        protected string reportTitle;

        //获取访问路径ID
        string showId;


        /// <summary>
        /// Plain fields are not kept across postbacks, so every field built by ShowTxt is empty or
        /// null on a postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }

        /// <summary>
        /// Fills every output field in order: exhibitors, products, overview panel, then the side
        /// tabs with their titles.
        /// </summary>
        private void ShowTxt()
        {
            //获取访问路径ID
            SeForCommon s = new SeForCommon();
            // Suffix appended directly to generated addresses, e.g.
            // ShowBuss{atrid}_{listId}{showId}.html, and used by the ShowType helpers as well.
            showId = s.ShowUrlExhid();

            // The raw listId, which may be null, goes into links, while showlistId (defaulting to
            // "16") drives every query. With no listId the strips still show list 16's data;
            // HtmlEncode(null) returns null and AppendFormat writes null as empty, so a link reads
            // like ShowBuss5_ followed by showId and ".html".
            string listId = Request["listId"];
            string showlistId = Request["listId"] == null ? "16" : Request["listId"];

            //加载展商
            DataSet dssBuss = bllActor.GetExhiBussList(showlistId);
            StringBuilder sbBuss = new StringBuilder();
            // Walks every table in the returned DataSet, not just the first.
            for (int i = 0; i < dssBuss.Tables.Count; i++)
            {
                for (int j = 0; j < dssBuss.Tables[i].Rows.Count; j++)
                {
                    string imgUpPath = "";
                    // The comid column is the key for the logo lookup, which costs one extra query
                    // per exhibitor row.
                    string atrLogo = dssBuss.Tables[i].Rows[j]["comid"].ToString();
                    DataTable dt = bllActor.GetActorPathByAtrLogo(atrLogo);
                    if (dt.Rows.Count > 0)
                    {
                        // An exhibitor with no lookup row or an empty FilSPath gets no list item
                        // at all.
                        if (!string.IsNullOrEmpty(dt.Rows[0]["FilSPath"].ToString()))
                        {
                            imgUpPath = imgUpUrl + dt.Rows[0]["FilSPath"].ToString();

                            sbBuss.AppendFormat("<li><div class='pia'><div><p><a  href='ShowBuss{0}_{1}{2}.html' target='_blank'>", dssBuss.Tables[i].Rows[j]["atrid"].ToString(), HttpUtility.HtmlEncode(listId),showId);
                            // DrawImage is called in the browser with box size 85 by 60 once the
                            // image loads; the name passes through Common.Common.GetLength with
                            // 10.
                            sbBuss.AppendFormat("<img class='notimg' onload=javascript:DrawImage(this,85,60);  src='{0}' /></a></p></div></div><p class='pp'>{1}</p> </li>", imgUpPath, Common.Common.GetLength(dssBuss.Tables[i].Rows[j]["atrname"].ToString(), 10));
                        }
                    }
                }
            }
            exhiBussTxt = sbBuss.ToString();

            //加载产品
            DataSet dssProduct = bllProduct.GetExhiProductList(showlistId);
            StringBuilder sbProduct = new StringBuilder();
            for (int i = 0; i < dssProduct.Tables.Count; i++)
            {
                for (int j = 0; j < dssProduct.Tables[i].Rows.Count; j++)
                {
                    string imgUpPath = "";
                    string pid = dssProduct.Tables[i].Rows[j]["pid"].ToString();
                    // Same skip rule as the exhibitors: no image path, no item.
                    DataTable dt = bllProduct.GetProductImgPath(pid);

                    if (dt.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(dt.Rows[0]["FilSPath"].ToString()))
                        {
                            imgUpPath = imgUpUrl + dt.Rows[0]["FilSPath"].ToString();

                            // Product items link to the exhibitor page for the product's atrid,
                            // using the same ShowBuss address pattern as the exhibitor strip.
                            sbProduct.AppendFormat("<li><div class='piaa'><div><p><a  href='ShowBuss{0}_{1}{2}.html' target='_blank'>", dssProduct.Tables[i].Rows[j]["atrid"].ToString(), HttpUtility.HtmlEncode(listId),showId);
                            sbProduct.AppendFormat(" <img  class='notimg'  onload=javascript:DrawImage(this,128,100);  src='{0}' /> </a></p></div></div><p class='ppp'>{1}</p></li>", imgUpPath, Common.Common.GetLength(dssProduct.Tables[i].Rows[j]["pdtname"].ToString(), 10));
                        }
                    }
                }
            }
            exhiProduct = sbProduct.ToString();

            //展区概览
            DataTable dtView = bllList.ShowList(showlistId, "展区概览");
            viewTxt = " <div id='con_taba_1'  style='display:none;border:0px solid #ff7800;height: auto;' class='' style='display: none'></div>";
            if (dtView.Rows.Count > 0)
            {
                //默认页
                string typeView = dtView.Rows[0]["listtype"].ToString();

                if (!string.IsNullOrEmpty(typeView))
                {
                    if (typeView == "1")
                    {
                        viewTxt = "<div id='con_taba_1' style='display: none'  class=''><div class='pdiv'>" + ShowType1Txt(dtView.Rows[0]["infoid"].ToString()) + "</div></div>";
                    }
                    else if (typeView == "2")
                    {
                        viewTxt = "<div id='con_taba_1' style='display: none'  class=''><div class='newsList'><ul class='mian-ul' >" + ShowType2List(dtView.Rows[0]["listid"].ToString()) + "</ul></div></div>";
                    }
                    else if (typeView == "3")
                    {
                        viewTxt = "<div id='con_taba_1' style='display: none'  class=''><div class='newsList'><ul class='mian-ul'>" + ShowType3Upload(dtView.Rows[0]["listid"].ToString()) + "</ul></div></div>";
                    }
                    else if (typeView == "4")
                    {
                        // ShowType4Img returns its own ul, so this panel holds a ul inside a ul.
                        viewTxt = "<div id='con_taba_1' style='display: none'  class='con_taba_ul'><ul>" + ShowType4Img(dtView.Rows[0]["listid"].ToString()) + "</ul></div>";
                    }
                    else if (typeView == "5")
                    {
                        viewTxt = "<div id='con_taba_1' style='display: none'  class=''><div class='newsList'><ul class='mian-ul'>" + ShowType5Upload(dtView.Rows[0]["listid"].ToString()) + "</ul></div></div>";
                    }
                }
            }


            //右侧菜单
            DataTable dtRp = bllList.ShowList(showlistId);
            StringBuilder sbRp = new StringBuilder();
            StringBuilder sbRpTitle = new StringBuilder();
            // Tab numbering starts at 4. With three non-overview lists the ids are taba4, taba5
            // and taba6, matched by con_taba_4 to con_taba_6; setTab gets the prefix, the number
            // and 8.
            int rs = 4;
            for (int j = 0; j < dtRp.Rows.Count; j++)
            {
                if (dtRp.Rows[j]["listname"].ToString() != "展区概览")
                {
                    // The list is looked up again by name to read its listtype, infoid and listid;
                    // only the first matching row is used.
                    DataTable dtRpList = bllList.ShowList(showlistId, dtRp.Rows[j]["listname"].ToString());
                    // The title is written even when the lookup has no rows, so a tab can exist
                    // with no matching con_taba body.
                    sbRpTitle.AppendFormat(" <li id='taba{0}' onmouseover=\"setTab('taba',{0},8)\">{1}</li>", rs, dtRp.Rows[j]["listname"].ToString());

                    if (dtRpList.Rows.Count > 0)
                    {
                        //默认页
                        string type = dtRpList.Rows[0]["listtype"].ToString();

                        if (!string.IsNullOrEmpty(type))
                        {
                            if (type == "1")
                            {
                                sbRp.AppendFormat("<div id='con_taba_{0}' style='display: none'  class=''><div class='pdiv'>{1}</div></div>", rs, ShowType1Txt(dtRpList.Rows[0]["infoid"].ToString()));
                            }
                            else if (type == "2")
                            {
                                sbRp.AppendFormat("<div id='con_taba_{0}' style='display: none'  class=''><div class='newsList'><ul class='mian-ul'>{1}</ul></div></div>", rs, ShowType2List(dtRpList.Rows[0]["listid"].ToString()));
                            }
                            else if (type == "3")
                            {
                                sbRp.AppendFormat("<div id='con_taba_{0}' style='display: none'  class=''><div class='newsList'><ul class='mian-ul'>{1}</ul></div></div>", rs, ShowType3Upload(dtRpList.Rows[0]["listid"].ToString()));
                            }
                            else if (type == "4")
                            {
                                sbRp.AppendFormat("<div id='con_taba_{0}' style='display: none'  class='con_taba_ul'><ul>{1}</ul></div>", rs, ShowType4Img(dtRpList.Rows[0]["listid"].ToString()));
                            }
                            else if (type == "5")
                            {
                                sbRp.AppendFormat("<div id='con_taba_{0}' style='display: none'  class=''><div class='newsList'><ul class='mian-ul'>{1}</ul></div></div>", rs, ShowType5Upload(dtRpList.Rows[0]["listid"].ToString()));
                            }
                        }
                    }
                    // rs advances only for lists that got a title, which keeps titles and bodies
                    // on the same numbers.
                    rs = rs + 1;
                }
            }
            reportTxt = sbRp.ToString();
            reportTitle = sbRpTitle.ToString();
        }

        /// <summary>
        /// Returns the infocontent of the first matching row unchanged, inserted as HTML; it
        /// returns an empty string when there is no row.
        /// </summary>
        private string ShowType1Txt(string infoId)
        {
            DataTable dt = bllInfo.GetInfoByInfoId(infoId);
            string t = "";
            if (dt.Rows.Count > 0)
            {
                t = dt.Rows[0]["infocontent"].ToString();
            }
            return t;
        }

        /// <summary>
        /// Returns an empty string for a null or empty table. Each newstime must convert through
        /// Convert.ToDateTime, which throws otherwise; "g" formats it as short date and short time
        /// in the current culture.
        /// </summary>
        private string ShowType2List(string listId)
        {
            DataTable dt = bllNews.GetNewsByListId(listId);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A non-empty newurl is used directly as the link; otherwise the address
                        // is news{newsid}{showId}.html.
                        if (!string.IsNullOrEmpty(dt.Rows[i]["newurl"].ToString()))
                        {
                            sb.AppendFormat(" <li><a href='{0}' target='_blank'>{1}</a><span>{2}</span></li>", dt.Rows[i]["newurl"].ToString(), Common.Common.GetLength(dt.Rows[i]["newstitle"].ToString(), 40), Convert.ToDateTime(dt.Rows[i]["newstime"]).ToString("g"));
                        }
                        else
                        {
                            // Argument {3} is showId, so with newsid 7 the link reads "news7"
                            // followed by showId and ".html".
                            sb.AppendFormat(" <li><a href='news{0}{3}.html' target='_blank'>{1}</a><span>{2}</span></li>", dt.Rows[i]["newsid"].ToString(), Common.Common.GetLength(dt.Rows[i]["newstitle"].ToString(), 40), Convert.ToDateTime(dt.Rows[i]["newstime"]).ToString("g"),showId);
                        }
                    }
                    return sb.ToString();
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        //3文件下载

        private string ShowType3Upload(string listId)
        {
            // Each row links through UpLoad.ashx by fileid, with showId appended straight after
            // the id value inside the query string.
            BLL.FileBLL bllFile = new BLL.FileBLL();
            DataTable dt = bllFile.GetFileByListId(listId);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sb.AppendFormat("<li><a href='UpLoad.ashx?fileid={0}{3}' target='_blank'>{1}</a><span>{2}</span></li>", dt.Rows[i]["fileid"].ToString(), dt.Rows[i]["filetitle"].ToString(), Convert.ToDateTime(dt.Rows[i]["filetime"]).ToString("g"),showId);
            }
            return sb.ToString();
        }
        //4图片
        private string ShowType4Img(string listId)
        {
            BLL.LinkBLL bllLinks = new BLL.LinkBLL();
            // At most 20 link rows are fetched for the list.
            DataTable dtLinkTop = bllLinks.GetTopLinkByListId(20, listId);
            if (dtLinkTop.Rows.Count > 0)
            {
                StringBuilder sbLinkTopTxt = new StringBuilder();
                sbLinkTopTxt.Append("<ul class='con_taba_ul'> ");
                for (int i = 0; i < dtLinkTop.Rows.Count; i++)
                {
                    // imgcontent serves as the link target and imgRoot plus imgpath as the image,
                    // shown at 92 by 70; the title passes through GetLength with 7.
                    sbLinkTopTxt.AppendFormat("<li><a href='{0}' target='_blank'><img style='height:70px;width:92px'  src='{1}' /></a><p>{2}</p></li>", dtLinkTop.Rows[i]["imgcontent"].ToString(), imgRoot + dtLinkTop.Rows[i]["imgpath"].ToString(), Common.Common.GetLength(dtLinkTop.Rows[i]["imgtitle"].ToString(), 7));
                }
                sbLinkTopTxt.Append("</ul>");
                return sbLinkTopTxt.ToString();
            }
            else
            {
                return "";
            }
        }

        //5图片下载

        private string ShowType5Upload(string listId)
        {
            BLL.FileBLL bllFile = new BLL.FileBLL();
            DataTable dt = bllFile.GetFileByListId(listId);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Unlike type 3, the href is imgRoot joined to filepath, so the file is linked
                // directly rather than through the handler.
                sb.AppendFormat("<li><a href='{3}' target='_blank'>{1}</a><span>{2}</span></li>", dt.Rows[i]["fileid"].ToString(), dt.Rows[i]["filetitle"].ToString(), Convert.ToDateTime(dt.Rows[i]["filetime"]).ToString("g"), imgRoot + dt.Rows[i]["filepath"].ToString());
            }
            return sb.ToString();
        }
    }
}
