/*
 * Renders a category page of star notices and star exhibitions. On first load it reads listId,
 * redirecting to the home URL from GetOtherBySort("1") when listId is absent. It then builds a row
 * of sub-category links from ShowUList, bolding the selected typid, and stores fixed item counts
 * in Session. ShowTxt then fetches star actors and star products for the chosen category and looks
 * up each item's image path and actor id. It formats the results into bussTxt and exhiTxt. Item
 * and category links carry listId, and the category links also keep listChiId, with exhid appended
 * to each.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data;
using Common;
using System.Text;

namespace Web
{
    public partial class StarExhiMgr : System.Web.UI.Page
    {


        protected string text;
        protected string modelUrl;
        protected string listName;
        protected string bussTxt;
        protected string exhiTxt;
        /// <summary>
        /// Row of sub-category links built in Page_Load for the page markup.
        /// </summary>
        protected string type;
        protected string bussCount;
        protected string exhiCount;

        protected BLL.ListBLL bllList = new BLL.ListBLL();
        BLL.ProductBLL bllProduct = new BLL.ProductBLL();
        BLL.StarActorBLL bllStarActor = new BLL.StarActorBLL();
        BLL.StarProductBLL bllStarProduct = new BLL.StarProductBLL();
        BLL.OtherBLL bllOther = new BLL.OtherBLL();
        BLL.ActorBLL bllActor = new BLL.ActorBLL();
        /// <summary>
        /// Prefix joined to FilSPath values to form actor and product image URLs.
        /// </summary>
        protected string imgUpUrl = ConfigurationManager.AppSettings["vActorServiceRoot"];

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                SeForCommon ser = new SeForCommon();
                string exhid = ser.ShowUrlExhid();


                DataTable dtother = bllOther.GetOtherBySort("1");
                string url = "";
                if (dtother.Rows.Count > 0)
                {
                    url = dtother.Rows[0]["otherurl"].ToString();
                }
                // Read raw for the ShowUList lookup and URL-encoded afterwards for use in links.
                string listId = Request["listId"];

                //判断listid是否为空，为空，则跳转到首页
                if (string.IsNullOrEmpty(listId))
                {
                    // The request goes to the home URL, which stays empty if GetOtherBySort
                    // returned no row.
                    Response.Redirect(url);
                    Response.End();
                }

                // listChiId is only passed through into the sub-category links.
                string listChiId = HttpUtility.UrlEncode(Request["listChiId"]);

                //获取栏目的名称
                DataTable dtChiList = bllList.ShowUList(listId);
                listId = HttpUtility.UrlEncode(listId);
                StringBuilder listTxt = new StringBuilder();
                listTxt.Append("<p>");
                string id = "";



                if (dtChiList.Rows.Count > 0)
                {
                    // The first sub-category's listid becomes the default typid when the request
                    // has none.
                    id = dtChiList.Rows[0]["listid"].ToString();
                    for (int i = 0; i < dtChiList.Rows.Count; i++)
                    {
                        // With no typid the first entry is bolded, matching that default.
                        if (string.IsNullOrEmpty(Request["typid"]))
                        {
                            // A line break follows each entry whose index is a nonzero multiple of
                            // five. With 12 entries, breaks come after indices 5 and 10, so the
                            // first line holds six entries and the next holds five.
                            if (i % 5 == 0 && i != 0)
                            {
                                listTxt.AppendFormat("<a href='StarExhiMgr.aspx?typid={0}&listId={2}&listChiId={3}{4}'>{1}</a>&nbsp</br> ", dtChiList.Rows[i]["listid"], dtChiList.Rows[i]["listname"], listId, listChiId, exhid);
                            }
                            else
                            {
                                if (i == 0)
                                {
                                    listTxt.AppendFormat("<a href='StarExhiMgr.aspx?typid={0}&listId={2}&listChiId={3}{4}'><b>{1}</b></a>&nbsp&nbsp&nbsp ", dtChiList.Rows[i]["listid"], dtChiList.Rows[i]["listname"], listId, listChiId, exhid);

                                }
                                else
                                {
                                    listTxt.AppendFormat("<a href='StarExhiMgr.aspx?typid={0}&listId={2}&listChiId={3}{4}'>{1}</a>&nbsp&nbsp&nbsp ", dtChiList.Rows[i]["listid"], dtChiList.Rows[i]["listname"], listId, listChiId, exhid);
                                }
                            }
                        }
                        else
                        {
                            if (i % 5 == 0 && i != 0)
                            {
                                // The entry whose listid equals typid, compared as strings, is
                                // bolded.
                                if (dtChiList.Rows[i]["listid"].ToString() == Request["typid"])
                                {
                                    listTxt.AppendFormat("<a href='StarExhiMgr.aspx?typid={0}&listId={2}&listChiId={3}{4}'><b>{1}</b></a>&nbsp</br> ", dtChiList.Rows[i]["listid"], dtChiList.Rows[i]["listname"], listId, listChiId, exhid);
                                }
                                else
                                {
                                    listTxt.AppendFormat("<a href='StarExhiMgr.aspx?typid={0}&listId={2}&listChiId={3}{4}'>{1}</a>&nbsp</br> ", dtChiList.Rows[i]["listid"], dtChiList.Rows[i]["listname"], listId, listChiId, exhid);
                                }
                            }
                            else
                            {
                                if (dtChiList.Rows[i]["listid"].ToString() == Request["typid"])
                                {
                                    listTxt.AppendFormat("<a href='StarExhiMgr.aspx?typid={0}&listId={2}&listChiId={3}{4}'><b>{1}</b></a>&nbsp&nbsp&nbsp ", dtChiList.Rows[i]["listid"], dtChiList.Rows[i]["listname"], listId, listChiId, exhid);
                                }
                                else
                                {
                                    listTxt.AppendFormat("<a href='StarExhiMgr.aspx?typid={0}&listId={2}&listChiId={3}{4}'>{1}</a>&nbsp&nbsp&nbsp ", dtChiList.Rows[i]["listid"], dtChiList.Rows[i]["listname"], listId, listChiId, exhid);
                                }
                            }
                        }
                    }

                }
                listTxt.Append("</p>");
                this.type = listTxt.ToString();


                // Fixed counts of 15 notices and 12 exhibitions are written to Session on each
                // first load and read straight back for ShowTxt.
                Session["BussTopCount"] = "15";
                Session["ExhiTopCount"] = "12";

                string typid = Request["typid"];
                if (String.IsNullOrEmpty(typid))
                {
                    // If ShowUList returned no rows, id is empty, so ShowTxt receives an empty
                    // category id.
                    typid = id;
                }
                ShowTxt(Session["BussTopCount"].ToString(), Session["ExhiTopCount"].ToString(), typid);
            }
        }

        /// <summary>
        /// Fills bussTxt and exhiTxt for one category, passing each count string with listtypeid to
        /// the BLL queries; listId is read from the request again and URL-encoded for the item
        /// links.
        /// </summary>
        public void ShowTxt(string bussTopCount, string exhiTopCount, string listtypeid)
        {
            SeForCommon ser = new SeForCommon();
            string exhid = ser.ShowUrlExhid();


            string listId = HttpUtility.UrlEncode(Request["listId"]);

            #region 显示明星通告

            DataTable dtBuss = bllStarActor.GetStarActorByTypIdNO(bussTopCount, listtypeid);
            StringBuilder sbBuss = new StringBuilder();
            for (int i = 0; i < dtBuss.Rows.Count; i++)
            {
                String Pic = "";
                string id = dtBuss.Rows[i]["comid"].ToString();
                // One image lookup per notice row. Pic stays empty when no row or an empty
                // FilSPath comes back, leaving the img src empty.
                DataTable dtPic = bllActor.GetActorPathByAtrLogo(id);
                if (dtPic.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(dtPic.Rows[0]["FilSPath"].ToString()))
                    {
                        Pic = imgUpUrl + dtPic.Rows[0]["FilSPath"].ToString();
                    }
                }

                sbBuss.AppendFormat("<li><div class='pia'><div><p><a     href='ShowBuss.aspx?atrid={0}&listId={3}{4}' target='_blank'><img  onload=javascript:DrawImage(this,100,70); src='{1}' /></a></p></div></div><p class='pp'>{2}</p></li>",
                    dtBuss.Rows[i]["atrid"].ToString(), Pic, Common.Common.GetLength(dtBuss.Rows[i]["atrname"].ToString(), 10), listId, exhid);
            }
            this.bussTxt = sbBuss.ToString();

            #endregion



            #region 显示明星展会


            DataTable dtExhi = bllStarProduct.GetStarProductByTypIdNO(exhiTopCount, listtypeid);
            StringBuilder sbExhi = new StringBuilder();
            for (int i = 0; i < dtExhi.Rows.Count; i++)
            {

                String FilSPath = "";
                string id = dtExhi.Rows[i]["id"].ToString();
                // The same per-row image lookup for products, keyed by the product id.
                DataTable ImgPath = bllProduct.GetProductImgPath(id);
                if (ImgPath.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(ImgPath.Rows[0]["FilSPath"].ToString()))
                    {
                        FilSPath = imgUpUrl + ImgPath.Rows[0]["FilSPath"].ToString();
                    }
                }

                string atrId = "";



                // The first actor linked to the product supplies atrid for the ShowBuss link;
                // without one the link carries an empty atrid.
                DataTable dtAtrId = bllActor.GetAtrByProductId(dtExhi.Rows[i]["id"].ToString());
                if (dtAtrId.Rows.Count > 0)
                {
                    atrId = dtAtrId.Rows[0]["atrid"].ToString();
                }
                sbExhi.AppendFormat("  <li><div class='piaa2'><div><p><a   href='ShowBuss.aspx?atrid={2}&listId={3}{4}' target='_blank'><img onload=javascript:DrawImage(this,132,100);  src='{0}' /></a></p></div></div> <p class='pp2'>{1}</p></li>",
                FilSPath, Common.Common.GetLength(dtExhi.Rows[i]["PdtName"].ToString(), 10), atrId, listId, exhid);

            }
            this.exhiTxt = sbExhi.ToString();

            #endregion
        }
    }
}
