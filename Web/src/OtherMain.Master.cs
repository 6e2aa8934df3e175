/*
 * Builds, on the first load of the master page, the HTML strings that its markup writes out: a
 * two-level top menu, a footer link bar, header texts and links, a logo, and a traffic-statistics
 * snippet. Every piece comes from DataTables returned by the BLL classes and is stored in
 * protected string fields. ShowTxt fills them in one pass, so the markup can only use them after
 * Page_Load has run it. Every menu and footer link gets the showId suffix from
 * SeForCommon.ShowUrlExhid, so that value carries on through navigation.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;

namespace Web
{
    public partial class OtherMain : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Supplies the menu rows: ShowList(parentId) returns the children of a parent id, with "0"
        /// used here for the top level. GetBottomList returns the footer rows and GetListByListName
        /// finds a list by its name.
        /// </summary>
        BLL.ListBLL bllList = new BLL.ListBLL();

        /// <summary>
        /// Starts as an empty string, so the footer renders nothing when ShowTxt has not run.
        /// </summary>
        protected string bottomListTxt = "";

        BLL.LinkBLL bllLink = new BLL.LinkBLL();
        BLL.HomePageBLL bllHomePage = new BLL.HomePageBLL();
        BLL.OtherBLL bllOther = new BLL.OtherBLL();

        /// <summary>
        /// Prefix placed before the stored relative image path to form the logo URL.
        /// </summary>
        string imgRoot = System.Configuration.ConfigurationSettings.AppSettings["ImgRoot"];
        /// <summary>
        /// Read from configuration and exposed for the markup to use.
        /// </summary>
        protected string topIndex = System.Configuration.ConfigurationManager.AppSettings["TopIndex"];

        protected void Page_Load(object sender, EventArgs e)
        {
            // On a postback ShowTxt is skipped, so every field it fills keeps its initial value:
            // "" for bottomListTxt and null for the rest.
            if (!IsPostBack) { ShowTxt(); }
        }
        public void ShowTxt()
        {
            SeForCommon uc=new SeForCommon();
            // Suffix inserted into every generated URL. In the ".html" form it goes before the
            // extension, for example "news" + "7" + showId + ".html".
            string showId = uc.ShowUrlExhid();
            //绘制头部列表
            DataTable topListTable = bllList.ShowList("0");

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // CSS choice per top item, with later checks overriding earlier ones. With 4 rows: row
            // 0 has no class, row 1 gets li1, row 2 gets li2, row 3 gets li3. With 2 rows, row 1
            // is also the last row and ends up li3. With a single row, row 0 is the last row and
            // gets li3.
            for (int i = 0; i < topListTable.Rows.Count; i++)
            {
                //绘制二级菜单列表
                string sfirst = "class='li2'";

                if (i == 0)
                {

                    sfirst = "";


                }
                if (i == 1)
                {
                    sfirst = "class='li1' id='first-menubj' ";

                }
                if (i == (topListTable.Rows.Count - 1))
                {
                    sfirst = " class='li3' id='first-menubj'";
                }
                //一级菜单
                string topid = topListTable.Rows[i]["listid"].ToString();
                // A listfile that already contains '?' or ends in ".html" is used as the link with
                // only showId added. Otherwise the item's listid, showId and ".html" are appended
                // to it.
                if (topListTable.Rows[i]["listfile"].ToString().Split('?').Length > 1 || topListTable.Rows[i]["listfile"].ToString().EndsWith(".html"))
                {
                    sb.AppendFormat(@"  <li {3}><a href='{0}{4}' target='_self'>{2}</a>", topListTable.Rows[i]["listfile"].ToString(), topid, topListTable.Rows[i]["listname"].ToString(), sfirst, showId);
                }
                else
                {
                    sb.AppendFormat(@"  <li {3}><a href='{0}{1}{4}.html' target='_self'>{2}</a>", topListTable.Rows[i]["listfile"].ToString(), topid, topListTable.Rows[i]["listname"].ToString(), sfirst, showId);
                }


                // Id of the submenu ul: the last top item gets subMusic1 and every other item
                // shares subMusic.
                string second = "subMusic";
                if (i == topListTable.Rows.Count - 1)
                {
                    second = "subMusic1";
                }


                ///查找是否存在下一层列表
                DataTable topSecondTable = bllList.ShowList(topid);
                // ShowList is called once per top item, and the submenu ul is written only when
                // that item has children.
                if (topSecondTable.Rows.Count > 0)
                {
                    sb.AppendFormat("<ul style='display: none;' id='{0}' class='second-menu'>", second);

                    for (int j = 0; j < topSecondTable.Rows.Count; j++)
                    {

                        if (topSecondTable.Rows[j]["listfile"].ToString().Split('?').Length > 1 || topSecondTable.Rows[j]["listfile"].ToString().EndsWith(".html"))
                        {
                            // In the direct-link form the child's file is used as is. In the other
                            // form the child's own listid, not the parent's, is appended. Every
                            // child gets an empty third-menu ul.
                            sb.AppendFormat("<li><a href='{0}{4}' class='mobanwang' target='_self'>{3}</a><ul class='third-menu' ></ul></li>", topSecondTable.Rows[j]["listfile"].ToString(), topid, topSecondTable.Rows[j]["listid"].ToString(), topSecondTable.Rows[j]["listname"].ToString(), showId);
                        }
                        else
                        {
                            sb.AppendFormat("<li><a href='{0}{2}{4}.html' class='mobanwang' target='_self'>{3}</a><ul class='third-menu' ></ul></li>", topSecondTable.Rows[j]["listfile"].ToString(), topid, topSecondTable.Rows[j]["listid"].ToString(), topSecondTable.Rows[j]["listname"].ToString(), showId);
                        }
                    }
                    sb.Append(" </ul>");

                }
                // The top item's li is closed only after its optional submenu, so the submenu
                // nests inside it.
                sb.Append(" </li>");
            }
            txt = sb.ToString();

            ///底部
            DataTable topBottomTable = bllList.GetBottomList();
            System.Text.StringBuilder sbBottom = new System.Text.StringBuilder();
            // Each footer entry is followed by a "|" separator span, except the last row, which
            // gets "&nbsp" instead.
            for (int i = 0; i < topBottomTable.Rows.Count; i++)
            {

                // Both branches build the same href from the row's own listid. The second branch
                // passes listtopid as an argument that its format string never uses.
                if (topBottomTable.Rows[i]["listtopid"].ToString() == "0")
                {
                    string fengge = "|";
                    if (i == (topBottomTable.Rows.Count - 1))
                    {
                        fengge = "&nbsp";
                    }
                    if (topBottomTable.Rows[i]["listfile"].ToString().Split('?').Length > 1 || topBottomTable.Rows[i]["listfile"].ToString().EndsWith(".html"))
                    {
                        sbBottom.AppendFormat(@"<li><a href='{0}{4}' target='_black'>{2}</a><span>{3}</span></li>", topBottomTable.Rows[i]["listfile"].ToString(), topBottomTable.Rows[i]["listid"].ToString(), topBottomTable.Rows[i]["listname"].ToString(), fengge,showId);
                    }
                    else
                    {
                        sbBottom.AppendFormat(@"<li><a href='{0}{1}{4}.html' target='_black'>{2}</a><span>{3}</span></li>", topBottomTable.Rows[i]["listfile"].ToString(), topBottomTable.Rows[i]["listid"].ToString(), topBottomTable.Rows[i]["listname"].ToString(), fengge, showId);
                    }

                }
                else
                {
                    string fengge = "|";
                    if (i == (topBottomTable.Rows.Count - 1))
                    {
                        fengge = "&nbsp";
                    }
                    if (topBottomTable.Rows[i]["listfile"].ToString().Split('?').Length > 1 || topBottomTable.Rows[i]["listfile"].ToString().EndsWith(".html"))
                    {
                        sbBottom.AppendFormat(@"<li><a href='{0}{5}' target='_black'>{3}</a><span>{4}</span></li>", topBottomTable.Rows[i]["listfile"].ToString(), topBottomTable.Rows[i]["listtopid"].ToString(), topBottomTable.Rows[i]["listid"].ToString(), topBottomTable.Rows[i]["listname"].ToString(), fengge,showId);
                    }
                    else
                    {
                        sbBottom.AppendFormat(@"<li><a href='{0}{2}{5}.html' target='_black'>{3}</a><span>{4}</span></li>", topBottomTable.Rows[i]["listfile"].ToString(), topBottomTable.Rows[i]["listtopid"].ToString(), topBottomTable.Rows[i]["listid"].ToString(), topBottomTable.Rows[i]["listname"].ToString(), fengge, showId);
                    }
                }
            }
            bottomListTxt = sbBottom.ToString();

            // Only the first row is read; with no rows the five header fields stay null.
            DataTable htable = bllHomePage.GetHomePageByExhid();
            if (htable.Rows.Count > 0)
            {
                topTxt = htable.Rows[0]["titlesize"].ToString();
                botTxt = htable.Rows[0]["toopsize"].ToString();
                loginUrl = htable.Rows[0]["homelogin"].ToString();
                regUrl = htable.Rows[0]["homereg"].ToString();
                engUrl = htable.Rows[0]["homeeng"].ToString();
            }
            // The first row of the "1" sort gives the logo link and its image path, with the image
            // path prefixed by imgRoot.
            DataTable otable = bllOther.GetOtherBySort("1");
            if (otable.Rows.Count > 0)
            {
                index = otable.Rows[0]["otherurl"].ToString();
                imgLogo = imgRoot + otable.Rows[0]["otherimgpath"].ToString();
            }


            BLL.InfoBLL bllInfo = new BLL.InfoBLL();
            // Finds the list named "流量统计" (traffic statistics) and follows its infoid to an info
            // record. That record's infocontent is stored unchanged as HTML in liuliangTxt. If
            // either lookup returns no rows, liuliangTxt stays null.
            DataTable ltable = bllList.GetListByListName("流量统计");
            System.Text.StringBuilder sbli = new System.Text.StringBuilder();
            if (ltable.Rows.Count > 0)
            {
                string infoId = ltable.Rows[0]["infoid"].ToString();
                DataTable infotable = bllInfo.GetInfoByInfoId(infoId);
                if (infotable.Rows.Count > 0)
                {
                    liuliangTxt = infotable.Rows[0]["infocontent"].ToString();
                }

            }
        }


        /// <summary>
        /// Remaining page fields, filled by ShowTxt where matching data exists and null otherwise.
        /// </summary>
        protected string imgLogo;
        protected string txt;
        protected string titleTxt;
        protected string imgTxt;
        protected string topTxt;
        protected string liuliangTxt;
        protected string botTxt;
        protected string index;
        protected string loginUrl;
        protected string regUrl;
        protected string engUrl;
    }
}
