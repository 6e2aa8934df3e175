/*
 * Exhibit-search page: visitors filter products by name, exhibitor name, keyword and a two-level
 * type picked in two drop-down lists, and get paged HTML result cards in the product field. On the
 * first request Bind fills the first-level types and then the sub-types. When the request carries
 * pageIndex, the previous criteria are restored from Session, which ShowTxt writes on every run so
 * pager links reuse the filters. Search-button clicks and type changes call ShowTxt("1") to
 * restart at page one. For each product, ShowTxt also looks up its exhibitor, image, type name and
 * booth to build the card.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL;
using System.Text;
using System.Configuration;
using Common;

namespace Web
{
    public partial class SelectExhiBitMgr : System.Web.UI.Page
    {
        /// <summary>
        /// Root prefixed to every stored product image path, read from the vActorServiceRoot app
        /// setting.
        /// </summary>
        protected string imgUpUrl = System.Configuration.ConfigurationManager.AppSettings["vActorServiceRoot"];
        #region 案例
        ListBLL bllList = new ListBLL();
        TypeInfoBLL bllType = new TypeInfoBLL();
        ProductBLL bll = new ProductBLL();
        ActorBLL bllActor = new ActorBLL();
        string indexBit = "";
        /// <summary>
        /// SEO values taken from the list row named by the listId query parameter, with listname
        /// plus a suffix as fallback.
        /// </summary>
        protected string title = "";
        protected string keyword = "";
        protected string description = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // The keyword box is hidden on every request, though its text is still read as a
            // filter.
            TxtWord.Visible = false;
            string exhName = "";
            string atrName = "";
            string wd = "";
            string typeId = "";
            string topId = "";
            string pdtName = "";
            if (!IsPostBack)
            {
                // Bind runs before the restore below, so the lists hold their items before a value
                // is selected; the control can only select a value already among its items.
                Bind();//绑定类型
                // A pageIndex parameter means a pager link was followed, so the filters of the
                // earlier search are put back into the controls.
                if (Request["pageIndex"] != null)
                {
                    if (Session["pdtname"] != null)
                    {
                        this.TxtExhiName.Text = Session["pdtname"].ToString();
                        exhName = Session["pdtname"].ToString();
                    }
                    if (Session["atrname"] != null)
                    {
                        this.TxtBussName.Text = Session["atrname"].ToString();
                        atrName = Session["atrname"].ToString();
                    }
                    if (Session["pdtkey"] != null)
                    {
                        this.TxtWord.Text = Session["pdtkey"].ToString();
                        wd = Session["pdtkey"].ToString();
                    }
                    if (Session["typid"] != null)
                    {
                        typeId = Session["typid"].ToString();
                    }
                    if (Session["typ1"] != null)
                    {
                        // Bind2 already loaded the children of Session["typ1"], so the stored
                        // second-level value can match one of them.
                        this.DropDownList1.SelectedValue = Session["typ1"].ToString();
                    }
                    if (Session["typ2"] != null)
                    {
                        this.DropDownList2.SelectedValue = Session["typ2"].ToString();
                    }
                }
                // An empty argument keeps the page index from the query string.
                ShowTxt("");//绑定查询条数
            }
        }
        /// <summary>
        /// 绑定类型
        /// </summary>
        private void Bind()
        {
            // The list is rebuilt from scratch, with an "all" entry whose value "" means no type
            // filter.
            DropDownList1.Items.Clear();
            this.DropDownList1.Items.Add(new ListItem("全部", ""));
            DataTable dt = bllType.GetHaveActorTypeInfo();//所有有厂商的类型
            if (dt.Rows.Count > 0)
            {
                string TypParentId = "";
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    // Types for which IfHaveParent is nonzero are listed directly; for the others
                    // their typparentid is collected, e.g. ids 3 and 7 give "3,7,".
                    if (bllType.IfHaveParent(dt.Rows[j]["typid"].ToString()) != 0)
                    {
                        // Duplicates are detected by display text. FindByText returns null when no
                        // item matches, and Contains(null) is false, so the item gets added.
                        if (!DropDownList1.Items.Contains(DropDownList1.Items.FindByText(dt.Rows[j]["TypName"].ToString())))
                        {
                            DropDownList1.Items.Add(new ListItem(dt.Rows[j]["TypName"].ToString(), dt.Rows[j]["TypId"].ToString()));
                        }
                    }
                    else
                    {
                        TypParentId = TypParentId + dt.Rows[j]["typparentid"].ToString() + ",";
                    }
                }

                // The trailing comma is trimmed before the id list goes to GetParentType.
                DataTable dt1 = bllType.GetParentType(TypParentId.Trim(','));//所有有厂商类型的父类型
                if (dt1.Rows.Count > 0)
                {
                    for (int j = 0; j < dt1.Rows.Count; j++)
                    {
                        if (!DropDownList1.Items.Contains(DropDownList1.Items.FindByText(dt1.Rows[j]["TypName"].ToString())))
                        {
                            DropDownList1.Items.Add(new ListItem(dt1.Rows[j]["TypName"].ToString(), dt1.Rows[j]["TypId"].ToString()));
                        }
                    }
                }
            }
            // The second list follows the first-level value kept in Session, or stays empty when
            // there is none.
            if (Session["typ1"] != null)
            {
                Bind2(Session["typ1"].ToString());
            }
            else
            {
                Bind2("");
            }
        }

        /// <summary>
        /// 查询展品
        /// </summary>
        /// <param name="idex"></param>
        public void ShowTxt(string idex)
        {
            var commonUrl = new SeForCommon();
            // showId is a field here, because the pager and the result links below both use it.
            showId = commonUrl.ShowUrlExhid();
            string listName = System.Configuration.ConfigurationSettings.AppSettings["SelectBuss"];
            DataTable dtT = bllList.GetListByListName(listName);
            string listid;
            string listTopid;
            if (dtT.Rows.Count > 0)
            {
                listid = dtT.Rows[0]["listid"].ToString();
                listTopid = dtT.Rows[0]["listtopid"].ToString();
                // The button URL is "SelectBussMgr" + listid + showId + ".html". listTopid is
                // supplied as argument {0} but does not appear in the format.
                selectBussBtnUrl = String.Format("SelectBussMgr{1}{2}.html", listTopid, listid, showId);

            }
            // The exhibit button URL is built the same way, from the list with that fixed name.
            DataTable dtA = bllList.GetListByListName("展品查询");
            if (dtA.Rows.Count > 0)
            {
                listid = dtA.Rows[0]["listid"].ToString();
                listTopid = dtA.Rows[0]["listtopid"].ToString();
                selectExhiBtnUrl = String.Format("SelectExhiBitMgr{1}{2}.html", listTopid, listid, showId);
            }
            string exhName = "";
            string atrName = "";
            string wd = "";
            string typeId = "";
            string typ1 = "";
            string typ2 = "";
            exhName = TxtExhiName.Text.Trim(); //展品名称
            atrName = TxtBussName.Text.Trim();//厂商名称
            wd = TxtWord.Text.Trim();//关键字
            // The narrower type wins: a selected sub-type filters by itself, and otherwise the
            // first-level value is used, which is "" for all types.
            if (string.IsNullOrEmpty(this.DropDownList2.SelectedValue))  //类型
            {
                typeId = DropDownList1.SelectedValue;
            }
            else
            {
                typeId = DropDownList2.SelectedValue;
            }
            typ1 = DropDownList1.SelectedValue;    //第一级类型
            typ2 = DropDownList2.SelectedValue;   //2级类型
            // The criteria are stored so that Page_Load can restore them when a pager link is
            // followed.
            Session["pdtname"] = exhName;
            Session["atrname"] = atrName;
            Session["pdtkey"] = wd;
            Session["typ1"] = typ1;
            Session["typ2"] = typ2;
            Session["typid"] = typeId;
            string listId = Request["listId"];
            string listClass = "";
            DataTable dtParent = bllList.GetListByListid(listId);//父类
            if (dtParent != null)
            {
                if (dtParent.Rows.Count > 0)
                {
                    // listtopid of the current list becomes listClass, the second number in every
                    // exhibitor link.
                    listClass = dtParent.Rows[0]["listtopid"].ToString();
                    title = dtParent.Rows[0]["listtitle"].ToString() == "" ? dtParent.Rows[0]["listname"].ToString() + "|电子展|dralelor" : dtParent.Rows[0]["listtitle"].ToString();
                    keyword = dtParent.Rows[0]["listkeyword"].ToString() == "" ? dtParent.Rows[0]["listname"].ToString() + "|电子展|dralelor" : dtParent.Rows[0]["listkeyword"].ToString();
                    description = dtParent.Rows[0]["listdescription"].ToString() == "" ? dtParent.Rows[0]["listname"].ToString() + "|电子展|dralelor" : dtParent.Rows[0]["listdescription"].ToString();
                }
            }
            string curentPageIndex = Request["pageIndex"];
            string curentPageSize = Request["pageSize"];
            if (curentPageIndex != null)
            {
                // A value repeated as "2,2" collapses to "2". "2,3" is kept as it is, so the parse
                // below fails and the default is used.
                if (curentPageIndex.Contains(','))
                {
                    string[] arr = curentPageIndex.Split(',');
                    if (arr[0] == arr[1])
                    {
                        curentPageIndex = arr[0];
                    }
                }
            }
            if (curentPageSize != null)
            {
                if (curentPageSize.Contains(','))
                {
                    string[] arr = curentPageSize.Split(',');
                    if (arr[0] == arr[1])
                    {
                        curentPageSize = arr[0];
                    }
                }
            }
            int pageIndex = Int32.TryParse(curentPageIndex, out int index) ? index : 1;   //当前页
            // Defaults are page 1 and 5 items per page.
            int pageSize = Int32.TryParse(curentPageSize, out int size) ? size : 5; //每页个数

            if (!string.IsNullOrEmpty(idex))
            {
                // An explicit argument overrides the query string; the event handlers pass "1" so
                // a new search starts at page one.
                pageIndex = int.Parse(idex);
            }
            var panDuan = "";
            // panDuan is "1" when the filter uses the first-level type and "2" when it uses a
            // sub-type; both the count and the list query receive it.
            if (string.IsNullOrEmpty(DropDownList2.SelectedValue))
            {
                panDuan = "1";
            }
            else
            {
                panDuan = "2";
            }
            int count = bll.GetProductCount(exhName, atrName, wd, typeId, panDuan);
            #region 分页
            // The value "&Ct=dyh" is turned into "?Ct=dyh", so it can follow ".html" as a real
            // query string. The checks below rely on this form.
            if (showId == "&Ct=dyh")
            {
                showId = showId.Replace('&', '?');
            }

            page = Common.Common.ShowPageNavigate("SelectExhiBitMgr", pageSize, pageIndex, count, listId, listId, showId);


            #endregion
            // The page is fetched with the same filters as the count above, so the pager and the
            // cards agree.
            DataTable dt = bll.GetProductList(pageIndex, pageSize, exhName, atrName, wd, typeId, panDuan);
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string tableClass = "";
                // Every table except the last gets class='table'.
                if (i != dt.Rows.Count - 1)
                {
                    tableClass = "class='table'";
                }
                str.AppendFormat("<table width='100%'  border='0' {0}  cellspacing='0' cellpadding='0'><tr><td width='162' rowspan='3' align='center'>", tableClass);
               //展品Id
                string pdtId = dt.Rows[i]["id"].ToString();
                // The exhibitor id is taken from the first row linked to the product and stays ""
                // when there is none.
                DataTable dtAtrId = bllActor.GetAtrByProductId(pdtId);
                string atrId = "";
                if (dtAtrId.Rows.Count > 0)
                {
                    atrId = dtAtrId.Rows[0]["atrid"].ToString();
                }
                string pid = dt.Rows[i]["id"].ToString();
                DataTable dtImg = bll.GetProductImgPath(pid);//展品图片
                string showUrl = "";
                // With "?Ct=dyh" the suffix follows the extension, e.g. ShowBuss12_3.html?Ct=dyh.
                // Otherwise it sits inside the file name: ShowBuss12_3 followed by showId and
                // .html.
                if (showId == "?Ct=dyh")
                {
                    showUrl = String.Format("ShowBuss{0}_{1}.html{2}", atrId, listClass, showId);
                
                }
                else
                {
                    showUrl = String.Format("ShowBuss{0}_{1}{2}.html", atrId, listClass, showId);
                }
                
                // A product without images gets a preview block with an empty src; the click
                // handler still opens the exhibitor page.
                if (dtImg.Rows.Count < 1)
                {
                    str.AppendFormat("<div onclick='myClick(\"{0}\")' ><a   href=''   onclick='javascript:return false;'   class='preview'><div class='piaa3'><div><p><img    onload=javascript:DrawImage(this,95,85); src='' /></p></div></div></a></div>", showUrl);
                }
                else
                {
                    string imgPath = "";
                    // Only the first image is shown; an empty FilPath leaves only the root prefix
                    // in the URL.
                    if (!string.IsNullOrEmpty(dtImg.Rows[0]["FilPath"].ToString()))
                    {
                        imgPath = dtImg.Rows[0]["FilPath"].ToString();
                    }

                    str.AppendFormat("<div onclick='myClick(\"{1}\")'><a   href='{0}'  onclick='javascript:return false;'    class='preview'><div class='piaa3'><div><p><img     onload=javascript:DrawImage(this,95,85);   src='{0}' /></p></div></div></a></div>", imgUpUrl + imgPath, showUrl);
                }
                // The type name is resolved row by row, so each product costs one extra lookup
                // here.
                string typName = bllType.GetTypNameByTypid(dt.Rows[i]["TypId"].ToString());
                if (showId == "?Ct=dyh")
                {
                    str.AppendFormat(" </td><td height='40' width='410'><a href='ShowBuss{2}_{3}.html{4}'>{0}</a></td><td class='fd'>{1}</td></tr>", Common.Common.GetLength(dt.Rows[i]["PdtName"].ToString(), 14), typName, atrId, listClass, showId);
                }
                else
                {
                    str.AppendFormat(" </td><td height='40' width='410'><a href='ShowBuss{2}_{3}{4}.html'>{0}</a></td><td class='fd'>{1}</td></tr>", Common.Common.GetLength(dt.Rows[i]["PdtName"].ToString(), 14), typName, atrId, listClass, showId);
                }
                // The feature and application texts are limited through Common.GetLength to 44 and
                // 42.
                str.AppendFormat(" <tr><td colspan='2' style='color:#747474;padding-right:15px'><p>特点：{0}</p><p>典型应用：{1}</p> </td></tr>",Common.Common.GetLength( dt.Rows[i]["PdtField1"].ToString(),44), Common.Common.GetLength(dt.Rows[i]["PdtField4"].ToString(),42));
                // The exhibitor name and booth come from the product's ComId; both stay "" when no
                // exhibitor row exists.
                DataTable dtAct = bllActor.GetActorByComid(dt.Rows[i]["ComId"].ToString());
                string atrName1 = "";
                string bothName = "";
                if (dtAct.Rows.Count > 0)
                {
                    atrName1 = dtAct.Rows[0]["AtrName"].ToString();
                    bothName = bll.GetBoothInfo(dt.Rows[i]["ComId"].ToString());
                }
                if (showId == "?Ct=dyh")
                {
                    str.AppendFormat("  <tr><td height='40' width='410'><a href='ShowBuss{2}_{3}.html{4}'>{0}</a></td><td class='fd'>{1}</td></tr> </table>", Common.Common.GetLength(atrName1, 20), bothName, atrId, listClass, showId);

                }
                else
                {
                    str.AppendFormat("  <tr><td height='40' width='410'><a href='ShowBuss{2}_{3}{4}.html'>{0}</a></td><td class='fd'>{1}</td></tr> </table>", Common.Common.GetLength(atrName1, 20), bothName, atrId, listClass, showId);
                }
            }
            // The finished HTML for all cards is written out by the markup.
            product = str.ToString();
        }
        #endregion
        //类型
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the first-level type reloads its sub-types; the new, empty second list
            // makes ShowTxt filter by this level, starting at page one.
            var typeId = DropDownList1.SelectedValue;
            Bind2(typeId);
            ShowTxt("1");
        }
        /// <summary>
        /// 加载子类型
        /// </summary>
        /// <param name="parentid"></param>
        private void Bind2(string parentid)
        {
            // An empty parentid leaves the second list without items, not even the "all" entry, so
            // its SelectedValue is "".
            DropDownList2.Items.Clear();
            if (!string.IsNullOrEmpty(parentid))
            {
                DataTable dt = bllType.GetTypeByParentId(parentid);
                DataTable dx = bllType.GetHaveActorTypeInfo();
                List<string> list = new List<string>();
                if (dx.Rows.Count > 0)
                {
                    for (int j = 0; j < dx.Rows.Count; j++)
                    {
                        list.Add(dx.Rows[j]["typid"].ToString());
                    }
                }
                // Sub-types are kept only if they appear among the types that have exhibitors, and
                // are deduplicated by text as in Bind.
                this.DropDownList2.Items.Add(new ListItem("全部", ""));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (list.Contains(dt.Rows[i]["TypId"].ToString()))
                    {
                        if (!DropDownList2.Items.Contains(DropDownList2.Items.FindByText(dt.Rows[i]["TypName"].ToString())))
                        {
                            DropDownList2.Items.Add(new ListItem(dt.Rows[i]["TypName"].ToString(), dt.Rows[i]["TypId"].ToString()));
                        }
                    }
                }
            }
        }
        protected string text;
        protected string modelUrl;
        protected string listName;
        /// <summary>
        /// Pager markup and result cards, written out by the page markup.
        /// </summary>
        protected string page;
        protected string product;
        protected string showId;
        /// <summary>
        /// Button URLs leading to the exhibitor search and this exhibit search, each carrying
        /// showId.
        /// </summary>
        protected string selectBussBtnUrl;
        protected string selectExhiBtnUrl;
        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The search button takes the current control values and shows their first page.
            ShowTxt("1");
        }
    }
}
