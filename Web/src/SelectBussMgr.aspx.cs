/*
 * Runs an exhibitor search page where two cascading product-type drop-downs, an exhibition-centre
 * drop-down and name and keyword boxes filter a paged list of exhibitors. The list is rendered as
 * HTML into txt, with the pager in newpage. ShowTxt reads the controls, stores every criterion in
 * Session and queries ActorBLL for a count and one page of rows. When the query string carries
 * pageIndex, Page_Load rebuilds the drop-downs first and then restores the saved criteria from
 * Session before searching again. Changing the first drop-down or pressing the button reruns the
 * search from page 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL;
using System.Data;
using System.Text;
using Common;
using System.Configuration;

namespace Web
{
    public class SelectBussMgr : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected TextBox TxtAtrName;
        protected TextBox TxtPdtKey;
        protected Button Button1;
        protected DropDownList DropDownList1;
        protected DropDownList DropDownList2;
        protected DropDownList DDCenter;
        protected string text;
        protected string modelUrl;
        protected string newpage;
        protected string txt;
        protected string listName;
        protected string selectBussBtnUrl;
        protected string selectExhiBtnUrl;
        protected string showId;

        ListBLL bllList = new ListBLL();
        ProductBLL bll = new ProductBLL();
        ActorBLL bllActor = new ActorBLL();
        TypeInfoBLL bllType = new TypeInfoBLL();
        protected string title = "";
        protected string keyword = "";
        protected string description = "";
        private string index = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            string atrname="";
            string pdtkey="";
            string typid="";
            string typ1="";
            string typ2="";

            if (!IsPostBack)
            {
                Bind();
                BindCenter();
                // A pageIndex in the query string is treated as a pager request, so the criteria
                // saved by the previous ShowTxt call are put back into the controls; otherwise
                // they keep their defaults.
                if (Request["pageIndex"] != null)
                {
                    if (Session["atrname"] != null)
                    {
                        this.TxtAtrName.Text = Session["atrname"].ToString();
                        atrname = Session["atrname"].ToString();
                    }
                    if (Session["pdtkey"] != null)
                    {
                        this.TxtPdtKey.Text = Session["pdtkey"].ToString();
                        pdtkey = Session["pdtkey"].ToString();
                    }
                    if (Session["typid"] != null)
                    {
                        typid = Session["typid"].ToString();
                    }
                    if (Session["typ1"] != null)
                    {
                        // SelectedValue can only be set to a value already in the list, which is
                        // why Bind, and through it Bind2 with the saved typ1, runs before these
                        // assignments.
                        DropDownList1.SelectedValue = Session["typ1"].ToString();
                    }
                    if (Session["typ2"] != null)
                    {
                        DropDownList2.SelectedValue = Session["typ2"].ToString();
                    }
                    if (Session["ehcid"] != null)
                    {
                        DDCenter.SelectedValue = Session["ehcid"].ToString();
                    }
                }
                // An empty argument keeps the page number taken from the query string.
                ShowTxt("");
            }
        }

        /// <summary>
        /// "全部" with an empty value comes first, so the default selection passes an empty centre id
        /// to the search; each exhibition centre follows with SrmName as text and SrmID as value.
        /// </summary>
        private void BindCenter()
        {
            BLL.ExhibitionCenterBLL bllCenter = new BLL.ExhibitionCenterBLL();
            DataTable dt = bllCenter.GetExhibitionCenter();
            DDCenter.Items.Add(new ListItem("全部", ""));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DDCenter.Items.Add(new ListItem(dt.Rows[i]["SrmName"].ToString(), dt.Rows[i]["SrmID"].ToString()));
            }
        }

        /// <summary>
        /// Fills the first drop-down with the top-level types that at least one actor type
        /// references. It gathers the distinct codes from every comma-separated ClgPdtType value.
        /// For each code it then adds the parent type when typParentid is set, or the type itself
        /// when it has no parent. Codes "12,15" and "15,20" lead to one lookup each for 12, 15 and
        /// 20.
        /// </summary>
        private void Bind()
        {
            
            DropDownList1.Items.Clear();
            DropDownList1.Items.Add(new ListItem("全部", ""));

            DataTable dtActorType = bllType.GetActorType();
            if (dtActorType.Rows.Count > 0)
            {
                List<string> lsttyp = new List<string>();
                for (int i = 0; i < dtActorType.Rows.Count; i++)
                {
                    string actyplist = dtActorType.Rows[i]["ClgPdtType"].ToString();
                    if (!string.IsNullOrEmpty(actyplist))
                    {
                        string[] typ = actyplist.Split(',');
                        for (int j = 0; j < typ.Length;j++ )
                        {
                            if (!lsttyp.Contains(typ[j]))
                            {
                                lsttyp.Add(typ[j]);
                            }
                        }
                    }
                }
                for (int i = 0; i < lsttyp.Count; i++)
                {
                    DataTable dtid = bllType.GetParentType(lsttyp[i]);
                    if (dtid.Rows.Count > 0)
                    {
                        string pid = dtid.Rows[0]["typParentid"].ToString();
                        if (!string.IsNullOrEmpty(pid))
                        {
                            DataTable dttyp = bllType.GetNoParentType(pid);
                            if (dttyp.Rows.Count > 0)
                            {
                                // FindByText returns null when no item has that text, so Contains
                                // is false and the type is added; items are de-duplicated by name,
                                // not by id.
                                if (!DropDownList1.Items.Contains(DropDownList1.Items.FindByText(dttyp.Rows[0]["TypName"].ToString())))
                                {
                                    DropDownList1.Items.Add(new ListItem(dttyp.Rows[0]["TypName"].ToString(), dttyp.Rows[0]["TypId"].ToString()));
                                } 
                            }
                        }
                        else
                        {
                            if (!DropDownList1.Items.Contains(DropDownList1.Items.FindByText(dtid.Rows[0]["TypName"].ToString())))
                            {
                                DropDownList1.Items.Add(new ListItem(dtid.Rows[0]["TypName"].ToString(), dtid.Rows[0]["TypId"].ToString()));
                            }
                        }
                    }
                }
            }

            // The second list is prepared for the saved first-level type so that Page_Load can
            // restore the saved second-level selection.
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
        /// Builds the two search-button URLs, saves the current criteria to Session, sets the page
        /// metadata and renders one page of matching exhibitors. A non-empty idex replaces the
        /// requested page number, which the event handlers use to jump back to page 1.
        /// </summary>
        public void ShowTxt(string idex)
        {
            SeForCommon sf = new SeForCommon();
            // showId is a suffix from SeForCommon that is appended to every URL generated below.
            showId = sf.ShowUrlExhid();
            string showSelectBuss = ConfigurationSettings.AppSettings["SelectBuss"];
            DataTable dtSelectBuss = bllList.GetListByListName(showSelectBuss);
            string listId, topId;
            if (dtSelectBuss.Rows.Count > 0)
            {
                listId = dtSelectBuss.Rows[0]["listid"].ToString();
                topId = dtSelectBuss.Rows[0]["listtopid"].ToString();

                // Only listid and showId go into the file name; listid 8 with an empty showId
                // gives SelectBussMgr8.html.
                selectBussBtnUrl = string.Format("SelectBussMgr{1}{2}.html",
                topId, listId, showId);
            }

            DataTable dtSelectExhi = bllList.GetListByListName("展品查询");
            if (dtSelectExhi.Rows.Count > 0)
            {
                listId = dtSelectExhi.Rows[0]["listid"].ToString();
                topId = dtSelectExhi.Rows[0]["listtopid"].ToString();
                selectExhiBtnUrl = string.Format("SelectExhiBitMgr{1}{2}.html",
                topId, listId, showId);
            }

            string strActName = "";
            string strPdtKey = "";
            string strTypeID = "";


            strActName = TxtAtrName.Text.Trim();
            strPdtKey = TxtPdtKey.Text.Trim();
            string ehcid = DDCenter.SelectedValue;
            // The filter type is the second-level choice when one is made, otherwise the
            // first-level one, which is empty for "全部".
            if (string.IsNullOrEmpty(DropDownList2.SelectedValue))
            {
                strTypeID = DropDownList1.SelectedValue;
            }
            else
            {
                strTypeID = DropDownList2.SelectedValue;
            }
            string typ1 = DropDownList1.SelectedValue;
            string typ2 = DropDownList2.SelectedValue;

            // Stored on every call, so a later request carrying pageIndex, which arrives without
            // the form values, can restore them in Page_Load.
            Session["atrname"] = strActName;
            Session["pdtkey"] = strPdtKey;
            Session["typid"] = strTypeID;
            Session["typ1"] = typ1;
            Session["typ2"] = typ2;
            Session["ehcid"] = ehcid;



            string pageListId = Request["listId"];
            string listClass = "";
            // listClass takes the parent list id and is embedded in every exhibitor link below; it
            // stays empty when the listId lookup finds no row.
            DataTable dtUrl = bllList.GetListByListid(pageListId);
            if (dtUrl != null && dtUrl.Rows.Count > 0)
            {
                listClass = dtUrl.Rows[0]["listtopid"].ToString();
                this.title = dtUrl.Rows[0]["listtitle"].ToString() == "" ? (dtUrl.Rows[0]["listname"].ToString() + "|电子展|dralelor") : dtUrl.Rows[0]["listtitle"].ToString();
                this.keyword = dtUrl.Rows[0]["listkeyword"].ToString() == "" ? (dtUrl.Rows[0]["listname"].ToString() + "|电子展|dralelor") : dtUrl.Rows[0]["listkeyword"].ToString();
                this.description = dtUrl.Rows[0]["listdescription"].ToString() == "" ? (dtUrl.Rows[0]["listname"].ToString() + "|电子展|dralelor") : dtUrl.Rows[0]["listdescription"].ToString();
            }

            BLL.ActorBLL bll = new ActorBLL();
            string pageIndex = Request["pageIndex"];
            string pageSize = Request["pageSize"];
            if (pageIndex != null)
            {
                // A parameter given twice arrives comma-joined, such as "3,3", and collapses to
                // one value only when the first two parts match. "3,4" stays as is, fails TryParse
                // below and falls back to page 1.
                if (pageIndex.Contains(','))
                {
                    string[] st = pageIndex.Split(',');
                    if (st[0] == st[1])
                    {
                        pageIndex = st[0];
                    }
                }
            }
            if (pageSize != null)
            {
                if (pageSize.Contains(','))
                {
                    string[] st = pageSize.Split(',');
                    if (st[0] == st[1])
                    {
                        pageSize = st[0];
                    }
                }
            }

            // The defaults are page 1 and 22 rows per page when a value is missing or is not an
            // integer.
            int pi = int.TryParse(pageIndex, out int pIndex) ? pIndex : 1;
            int ps = int.TryParse(pageSize, out int pSize) ? pSize : 22;
            if (!string.IsNullOrEmpty(idex))
            {
                pi = int.Parse(idex);
            }
            if (!string.IsNullOrEmpty(index))
            {
                pi = int.Parse(index);
            }

            // typeid is "1" when strTypeID came from DropDownList1 and "2" when it came from
            // DropDownList2, and it goes with strTypeID to both the count and the page query.
            string typeid = "";
            if (string.IsNullOrEmpty(DropDownList2.SelectedValue))
            {
                typeid = "1";
            }
            else
            {
                typeid = "2";
            }
            int rowcount = bll.GetSelectActorCount(strActName, strPdtKey, strTypeID, typeid, ehcid);
            // Only this exact suffix is turned into a query string, "&Ct=dyh" becoming "?Ct=dyh".
            // The pager and the row links below then place it after ".html" instead of inside the
            // file name.
            if (showId == "&Ct=dyh")
            {
                showId = showId.Replace('&', '?');
            }
            // The pager is built from rowcount, so the count and the page query must receive the
            // same criteria for the page numbers to match the rows.
            newpage = Common.Common.ShowPageNavigate("SelectBussMgr", ps, pi, rowcount, pageListId, pageListId, showId);
            DataTable dt = bll.GetSelectedActor(pi, ps, strActName, strPdtKey, strTypeID, typeid, ehcid);

            StringBuilder str = new StringBuilder();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string code = bll.GetBoothInfo(dt.Rows[i]["AtrId"].ToString());
                // For AtrId 57 and listClass 3 this gives ShowBuss57_3.html?Ct=dyh, while any
                // other suffix S is placed before the extension as ShowBuss57_3S.html; BthCode is
                // shown under the name.
                if (showId == "?Ct=dyh")
                {
                    str.AppendFormat("<li><a href='ShowBuss{0}_{3}.html{4}'><p >{1}</p><p style='text-align:center'>{2}</p>",
                    dt.Rows[i]["AtrId"], dt.Rows[i]["AtrName"], dt.Rows[i]["BthCode"],
                    listClass, showId);
                }
                else
                {
                    str.AppendFormat("<li><a href='ShowBuss{0}_{3}{4}.html'><p >{1}</p><p style='text-align:center'>{2}</p>",
                        dt.Rows[i]["AtrId"], dt.Rows[i]["AtrName"], dt.Rows[i]["BthCode"],
                    listClass, showId);
                }
                // Each rendered row makes two BLL calls of its own, counting GetBoothInfo above,
                // besides the page query; the keys go through Common.GetLength with 21 before
                // output.
                string typkeys = bll.GetTypKeyByAtrid(dt.Rows[i]["AtrId"].ToString());
                str.AppendFormat("<p>{0}</p></a></li>", Common.Common.GetLength(typkeys,21));
            }
           
            txt = str.ToString();

        }

        /// <summary>
        /// A new first-level choice rebuilds the second list with its child types, which also drops
        /// any earlier second-level selection, and then shows page 1.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string parentid = DropDownList1.SelectedValue;
            Bind2(parentid);
            ShowTxt("1");
        }

        /// <summary>
        /// Clears the second drop-down and, for a non-empty parent id, adds "全部" followed by the
        /// children of that parent that appear in some actor type's ClgPdtType, de-duplicated by
        /// name. With an empty parent id the list stays empty, so its SelectedValue is "" and
        /// ShowTxt filters by the first-level type.
        /// </summary>
        private void Bind2(string parentid)
        {
            DropDownList2.Items.Clear();
            if (!string.IsNullOrEmpty(parentid))
            {
                DataTable dt = bllType.GetTypeByParentId(parentid);
                DataTable dtActorType = bllType.GetActorType();
                List<string> lstTyp = new List<string>();
                if (dtActorType.Rows.Count > 0)
                {
                    for (int i = 0; i < dtActorType.Rows.Count; i++)
                    {
                        string actypecode = dtActorType.Rows[i]["ClgPdtType"].ToString();
                        if (!string.IsNullOrEmpty(actypecode))
                        {
                            string[] typ = actypecode.Split(',');
                            for (int j = 0; j < typ.Length; j++)
                            {
                                if (!lstTyp.Contains(typ[j]))
                                {
                                    lstTyp.Add(typ[j]);
                                }
                            }
                        }
                    }
                }


                DropDownList2.Items.Add(new ListItem("全部",""));
                { 
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (lstTyp.Contains(dt.Rows[i]["TypId"].ToString()))
                        {
                            if (!DropDownList2.Items.Contains(DropDownList2.Items.FindByText(dt.Rows[i]["TypName"].ToString())))
                            {
                                DropDownList2.Items.Add(new ListItem(dt.Rows[i]["TypName"].ToString(), dt.Rows[i]["TypId"].ToString()));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A new search starts at page 1 regardless of the pageIndex in the URL.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            ShowTxt("1");
        }
    }
}
