/*
 * Builds the site frame for every request, postbacks included, as HTML strings for the master
 * markup: a two-level top menu, a breadcrumb and side menu for the current list, a footer link
 * row, home-page settings, a logo, a traffic-statistics snippet and two left banners. ShowTxt
 * first gets a suffix str from SeForCommon.ShowUrlExhid, and most internal links are built from
 * it. A row's listfile picks the link shape: values containing ".com" or ".cn" are used as they
 * are, values with '?' or ending in ".html" get the suffix appended, and other values get listid,
 * the suffix and ".html". A Ct query value of "dyh" switches several links to an ".html?" form.
 * Before the footer and banners, str is changed from an '&' start to a '?' start, and '?' and '&'
 * are swapped to fit targets that already carry a query string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Configuration;
using System.Text;
using System.Web.UI.HtmlControls;
using Common;

namespace Web
{
    public partial class MainShow : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Protected, so the markup and content pages can reach the list business object.
        /// </summary>
        protected BLL.ListBLL bllList = new BLL.ListBLL();
        BLL.HomePageBLL bllHomePage = new BLL.HomePageBLL();
        BLL.OtherBLL bllOther = new BLL.OtherBLL();
        protected string bottomListTxt = "";


        protected string imgLogo;
        protected string txt;
        protected string text;
        protected string modelUrl;
        protected string listName;
        protected string topTxt;
        protected string liuliangTxt;

        protected string botTxt;
        protected string index;
        protected string loginUrl;
        protected string regUrl;
        protected string engUrl;
        /// <summary>
        /// Read from configuration and exposed to the markup only.
        /// </summary>
        protected string topIndex = ConfigurationManager.AppSettings["TopIndex"];


        /// <summary>
        /// Set to "?" plus the suffix when the suffix is non-empty, otherwise left null.
        /// </summary>
        protected string phoneId;
        protected string imgLeftFirUrl;
        protected string imgLeftFir;
        /// <summary>
        /// Holds target='_blank' when the banner row says so, otherwise null; imgLeftSecAlone
        /// follows the same rule.
        /// </summary>
        protected string imgLeftFirAlone;

        protected string imgLeftSecUrl;
        protected string imgLeftSec;
        protected string imgLeftSecAlone;


        private string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];


        /// <summary>
        /// There is no IsPostBack check, so every request rebuilds all the strings.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ShowTxt();
        }


        public void ShowTxt()
        {
            //******************判断头部链接*************************
            SeForCommon s = new SeForCommon();
            // The footer code later tests this value against "&Ct=dyh" and "?Ct=dyh", and banner
            // URLs use it too.
            string str = s.ShowUrlExhid();

            if (!string.IsNullOrEmpty(str))
            {
                phoneId = "?" + str;
            }
            //************************************************** 
            //***************************顶部菜单**************************
            DataTable dtT = bllList.ShowList("0");
            StringBuilder sbTopTxt = new StringBuilder();
            string ct;
            // Class choice: the first item gets none, the second li1, the last li3 and the rest
            // li2. The last-item test runs last and wins, so with one row that row gets li3, and
            // with two rows the second row gets li3 rather than li1.
            for (int j = 0; j < dtT.Rows.Count; j++)
            {
                string liTxt = "class='li2'";
                if (j == 0)
                {
                    liTxt = "";
                }
                if (j == 1)
                {
                    liTxt = "class='li1' id='first-menubj' ";
                }
                if (j == dtT.Rows.Count - 1)
                {
                    liTxt = " class='li3'  id='first-menubj' ";
                }
                string topId = dtT.Rows[j]["listid"].ToString();
                // Split('?') yields more than one part only when '?' occurs. An ".html" value is
                // used as it is, a query value gets str, and anything else becomes listfile plus
                // listid plus str plus ".html"; with an empty str, "list" and id 12 give
                // "list12.html".
                if (dtT.Rows[j]["listfile"].ToString().Split('?').Length > 1 || dtT.Rows[j]["listfile"].ToString().EndsWith(".html"))
                {
                        //****************//如果是程序 url后面加str
                    if (dtT.Rows[j]["listfile"].ToString().EndsWith(".html"))
                    {
                        sbTopTxt.AppendFormat("  <li {3}><a href='{0}{4}' target='_self'>{2}</a>", dtT.Rows[j]["listfile"].ToString(), topId, dtT.Rows[j]["listname"].ToString(), liTxt,"");  
                    }
                    else
                    {
                        sbTopTxt.AppendFormat("  <li {3}><a href='{0}{4}' target='_self'>{2}</a>", dtT.Rows[j]["listfile"].ToString(), topId, dtT.Rows[j]["listname"].ToString(), liTxt, str);                   
                    }
                }
                else
                {
                    sbTopTxt.AppendFormat("  <li {3}><a href='{0}{1}{4}.html' target='_self'>{2}</a>", dtT.Rows[j]["listfile"].ToString(), topId, dtT.Rows[j]["listname"].ToString(), liTxt, str);
                }

                // Read on every pass, always the same query value.
                ct = Request.QueryString["Ct"];
                string subMusic = "subMusic";
                // Only the last top item's drop-down gets id subMusic1; all the others share id
                // subMusic.
                if (j == dtT.Rows.Count - 1)
                {
                    subMusic = "subMusic1";
                }
                DataTable dt = bllList.ShowList(topId);
                if (dt.Rows.Count > 0)
                {
                    sbTopTxt.AppendFormat("<ul style='display: none;' id='{0}' class='second-menu'>",subMusic);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Any address containing ".com" or ".cn" anywhere counts as external and
                        // opens in a new window, with no suffix.
                        if (dt.Rows[i]["listfile"] != null && (dt.Rows[i]["listfile"].ToString().Contains(".com") || dt.Rows[i]["listfile"].ToString().Contains(".cn")))
                        {
                            sbTopTxt.AppendFormat("<li><a href='{0}' class='mobanwang' target='blank'>{3}</a><ul class='third-menu' ></ul>",
                                dt.Rows[i]["listfile"].ToString(), topId, dt.Rows[i]["listid"].ToString(),
                            dt.Rows[i]["listname"].ToString(),str);
                        }
                        else
                        {
                            //****************//如果链接地址里有？ 说明该链接 有后台程序
                            if (dt.Rows[i]["listfile"].ToString().Split('?').Length > 1 || dt.Rows[i]["listfile"].ToString().EndsWith(".html"))
                            {
                                // Query or ".html" child addresses keep their own form, with str
                                // appended.
                                sbTopTxt.AppendFormat("<li><a href='{0}{4}' class='mobanwang' target='_self'>{3}</a><ul class='third-menu' ></ul></li>",
                                          dt.Rows[i]["listfile"].ToString(), topId, dt.Rows[i]["listid"].ToString(),
                                      dt.Rows[i]["listname"].ToString(),str);
                            }
                            else
                            {

                                if (dt.Rows[i]["listfile"] != null && (dt.Rows[i]["listfile"].ToString().Contains(".com") || dt.Rows[i]["listfile"].ToString().Contains(".cn")))
                                {
                                    sbTopTxt.AppendFormat("<li><a href='{0}' class='mobanwang' target='blank'>{3}</a><ul class='third-menu' ></ul>",
                                        dt.Rows[i]["listfile"].ToString(), topId, dt.Rows[i]["listid"].ToString(),
                                    dt.Rows[i]["listname"].ToString(),str);  
                                }
                                else
                                {

                                    // With Ct=dyh the child link is listfile plus listid plus
                                    // ".html?Ct=dyh" and str is left out; otherwise str goes
                                    // before ".html", e.g. "page" with id 5 and an empty str gives
                                    // "page5.html".
                                    if (ct == "dyh")    //有带有电影会的参数时，添加后缀参数
                                    {
                                        sbTopTxt.AppendFormat("<li><a href='{0}{2}.html?Ct={4}' class='mobanwang' target='_self'>{3}</a><ul class='third-menu' ></ul></li>",
                                      dt.Rows[i]["listfile"].ToString(), topId, dt.Rows[i]["listid"].ToString(),
                                   dt.Rows[i]["listname"].ToString(),ct);  
                                    }
                                    else
                                    {
                                        sbTopTxt.AppendFormat("<li><a href='{0}{2}{4}.html' class='mobanwang' target='_self'>{3}</a><ul class='third-menu' ></ul></li>",
                                      dt.Rows[i]["listfile"].ToString(), topId, dt.Rows[i]["listid"].ToString(),
                                   dt.Rows[i]["listname"].ToString(),str);
                                    }   
                                }
                            }
                        }


                    }
                    sbTopTxt.Append(" </ul>");
                }
                // Each top item is closed whether or not it had a drop-down.
                sbTopTxt.Append(" </li>");
            }
            txt = sbTopTxt.ToString();
            //********************顶部菜单结束***********************

            //******************二级菜单**************************
            string parentId = "";
            // May be null; in that case or for an unknown id no breadcrumb is built.
            string listIdnow = Request["listId"];
            // The current list's row gives its parent through listtopid, and the parent's row
            // gives the first breadcrumb part.
            DataTable dtCurTop = bllList.GetListByListid(listIdnow); //当前二级标题的顶级id
            if (dtCurTop != null && dtCurTop.Rows.Count > 0)
            {
                parentId = dtCurTop.Rows[0]["listtopid"].ToString();

                DataTable dtTitle = bllList.GetListByListid(parentId); //当前标题名称
                if (dtTitle != null && dtTitle.Rows.Count > 0)
                {
                    listName = dtTitle.Rows[0]["listname"].ToString();
                    // Parent "A" with current list "B" gives "A&nbsp;>&nbsp;B".
                    listName = listName + "&nbsp;>&nbsp;" + dtCurTop.Rows[0]["listname"].ToString();
                }
            }
            // When listId is missing or unknown, parentId stays "", and that empty id is what gets
            // passed to ShowList.
            DataTable dtSec = bllList.ShowList(parentId);
            // With no sibling rows, text stays null and no side menu is rendered.
            if (dtSec.Rows.Count > 0)
            {
                StringBuilder sbtxt = new StringBuilder();
                sbtxt.Append("<ul>");
                for (int j = 0; j < dtSec.Rows.Count; j++)
                {
                    // External side-menu entries get no target and no current marker, even when
                    // they are the current list.
                    if (dtSec.Rows[j]["listfile"] != null && (dtSec.Rows[j]["listfile"].ToString().Contains(".com") || dtSec.Rows[j]["listfile"].ToString().Contains(".cn")))
                    {
                        sbtxt.AppendFormat("<li><a href ='{0}'>{3}</a></li>",
                     dtSec.Rows[j]["listfile"].ToString(), parentId, dtSec.Rows[j]["listid"].ToString(),
                     dtSec.Rows[j]["listname"].ToString(),str);
                    }
                    else
                    {
                        //****************//如果链接地址里有？ 说明该链接 有后台主面页
                        if (dtSec.Rows[j]["listfile"].ToString().Split('?').Length > 1 || dtSec.Rows[j]["listfile"].ToString().EndsWith(".html"))
                        {
                            sbtxt.AppendFormat("<li><a href ='{0}{4}'>{3}</a></li>",
                         dtSec.Rows[j]["listfile"].ToString(), parentId, dtSec.Rows[j]["listid"].ToString(),
                         dtSec.Rows[j]["listname"].ToString(), str);
                        }
                        else
                        {

                            // Only the entry whose listid equals the requested listId gets class
                            // current.
                            if (listIdnow == dtSec.Rows[j]["listid"].ToString())  //判断参数是否重复
                            {
                                ct = Request["Ct"];  

                                if (dtSec.Rows[j]["listfile"] != null && (dtSec.Rows[j]["listfile"].ToString().Contains(".com") || dtSec.Rows[j]["listfile"].ToString().Contains(".cn")))
                                {
                                   
                                        sbtxt.AppendFormat("<li><a href ='{0}'>{3}</a></li>", dtSec.Rows[j]["listfile"].ToString(), parentId, dtSec.Rows[j]["listid"].ToString(), dtSec.Rows[j]["listname"].ToString(), str);
                                }
                                else
                                {
                                    if (ct == "dyh")    //有带有电影会的参数时，添加后缀参数
                                    {
                                        // The suffix goes after "?"; if str were "&Ct=dyh", id 5
                                        // with "page" would give "page5.html?&Ct=dyh".
                                        sbtxt.AppendFormat("<li class='current'><a  href ='{0}{2}.html?{4}'>{3}</a></li>",
                                    dtSec.Rows[j]["listfile"].ToString(), parentId, dtSec.Rows[j]["listid"].ToString(),
                                    dtSec.Rows[j]["listname"].ToString(), str); 
                                    }
                                    else
                                    {
                                        sbtxt.AppendFormat("<li class='current'><a  href ='{0}{2}{4}.html'>{3}</a></li>", 
                                    dtSec.Rows[j]["listfile"].ToString(), parentId, dtSec.Rows[j]["listid"].ToString(), 
                                    dtSec.Rows[j]["listname"].ToString(),str);
                                    }
                                }
                            }
                            else
                            {
                                ct = Request["Ct"];
                                if (ct == "dyh")    //有带有电影会的参数时，添加后缀参数
                                {
                                    sbtxt.AppendFormat("<li><a href ='{0}{2}.html?{4}'>{3}</a></li>",
                            dtSec.Rows[j]["listfile"].ToString(), parentId, dtSec.Rows[j]["listid"].ToString(),
                            dtSec.Rows[j]["listname"].ToString(),str);
                                }
                                else
                                {
                            sbtxt.AppendFormat("<li><a href ='{0}{2}{4}.html'>{3}</a></li>", 
                            dtSec.Rows[j]["listfile"].ToString(), 
                            parentId, dtSec.Rows[j]["listid"].ToString(),
                            dtSec.Rows[j]["listname"].ToString(),str);
                                }
                            }
                        }
                    }
                }
                sbtxt.Append("</ul>");
                text = sbtxt.ToString();
            }
            //*************二级菜单结束*******************



            DataTable dtBottom = bllList.GetBottomList();
            StringBuilder sbBottom = new StringBuilder();
            // str is rewritten in place, so the footer and both banners see "?Ct=dyh". Replace
            // swaps every '&', not just the first.
            if (str == "&Ct=dyh")
            {
                str = str.Replace('&', '?');   
            }
            // Entries are split by "|", and the last one gets "&nbsp" instead.
            for (int j = 0; j < dtBottom.Rows.Count; j++)
            {
               
                // Top-level footer entries (listtopid "0") build their address from their own
                // listid; child entries do the same, using the listid argument {2}. A listfile that
                // is already a full address is used as it is in both.
                if (dtBottom.Rows[j]["listtopid"].ToString() == "0")
                {
                    string shu = "|";
                    if (j == dtBottom.Rows.Count - 1)
                    {
                        shu = "&nbsp";
                    }
                    // Query and ".html" addresses get str, with its '?' turned into '&' when
                    // listfile already has one: "a.aspx?x=1" plus "?Ct=dyh" gives
                    // "a.aspx?x=1&Ct=dyh", while "a.html" gives "a.html?Ct=dyh".
                    if (dtBottom.Rows[j]["listfile"].ToString().Split('?').Length > 1 || dtBottom.Rows[j]["listfile"].ToString().EndsWith(".html"))
                    {
                        sbBottom.AppendFormat("<li><a href='{0}{4}' target='_black'>{2}</a><span>{3}</span></li>", dtBottom.Rows[j]["listfile"].ToString(), dtBottom.Rows[j]["listid"].ToString(), dtBottom.Rows[j]["listname"].ToString(), shu, dtBottom.Rows[j]["listfile"].ToString().Contains("?") ? str.Replace('?', '&') : str);
                    }
                    else
                    {
                        //友情链接判断 有带有电影会的参数时，添加后缀参数
                        if (str == "?Ct=dyh")
                        {
                            // With "?Ct=dyh" the suffix goes after ".html"; otherwise it goes
                            // before it, e.g. "list" and id 3 with an empty str give "list3.html".
                            sbBottom.AppendFormat("<li><a href='{0}{1}.html{4}' target='_black'>{2}</a><span>{3}</span></li>", dtBottom.Rows[j]["listfile"].ToString(), dtBottom.Rows[j]["listid"].ToString(), dtBottom.Rows[j]["listname"].ToString(), shu, str);
                        }
                        else
                        {
                            sbBottom.AppendFormat("<li><a href='{0}{1}{4}.html' target='_black'>{2}</a><span>{3}</span></li>", dtBottom.Rows[j]["listfile"].ToString(), dtBottom.Rows[j]["listid"].ToString(), dtBottom.Rows[j]["listname"].ToString(), shu, str);
                        }
                    }
                }
                else
                {
                    string shu = "|";
                    if (j == dtBottom.Rows.Count - 1)
                    {
                        shu = "&nbsp";
                    }
                    // Child entries use their own listid ({2}) in the same patterns; '?' becomes
                    // '&' only on the "?Ct=dyh" branch, and other suffixes are appended unchanged.
                    if (dtBottom.Rows[j]["listfile"].ToString().Split('?').Length > 1 || dtBottom.Rows[j]["listfile"].ToString().EndsWith(".html"))
                    {
                        //友情链接判断  有带有电影会的参数时，添加后缀参数
                        if (str == "?Ct=dyh")
                        {
                            sbBottom.AppendFormat("<li><a href='{0}{5}' target='_black'>{3}</a><span>{4}</span></li>", dtBottom.Rows[j]["listfile"].ToString(), dtBottom.Rows[j]["listtopid"].ToString(), dtBottom.Rows[j]["listid"].ToString(), dtBottom.Rows[j]["listname"].ToString(), shu, dtBottom.Rows[j]["listfile"].ToString().Contains("?") ? str.Replace('?', '&') : str);
                        }
                        else
                        {
                            sbBottom.AppendFormat("<li><a href='{0}{5}' target='_black'>{3}</a><span>{4}</span></li>", dtBottom.Rows[j]["listfile"].ToString(), dtBottom.Rows[j]["listtopid"].ToString(), dtBottom.Rows[j]["listid"].ToString(), dtBottom.Rows[j]["listname"].ToString(), shu, str);
                        }
                    }
                    else
                    {
                        //友情链接判断  有带有电影会的参数时，添加后缀参数
                        if (str == "?Ct=dyh")
                        {
                            sbBottom.AppendFormat("<li><a href='{0}{2}.html{5}' target='_black'>{3}</a><span>{4}</span></li>", dtBottom.Rows[j]["listfile"].ToString(), dtBottom.Rows[j]["listtopid"].ToString(), dtBottom.Rows[j]["listid"].ToString(), dtBottom.Rows[j]["listname"].ToString(), shu, str);
                        }
                        else
                        {
                            sbBottom.AppendFormat("<li><a href='{0}{2}{5}.html' target='_black'>{3}</a><span>{4}</span></li>", dtBottom.Rows[j]["listfile"].ToString(), dtBottom.Rows[j]["listtopid"].ToString(), dtBottom.Rows[j]["listid"].ToString(), dtBottom.Rows[j]["listname"].ToString(), shu, str);
                        }
                    }
                }

                // Reassigned on every pass with everything built so far, so the last pass leaves
                // the full row; with no rows it stays "".
                bottomListTxt = sbBottom.ToString();
            }

            //**********************网站基本设置*****************************
            DataTable dtHome = bllHomePage.GetHomePageByExhid();
            if (dtHome.Rows.Count > 0)
            {
                topTxt = dtHome.Rows[0]["titlesize"].ToString();
                botTxt = dtHome.Rows[0]["toopsize"].ToString();
                loginUrl = dtHome.Rows[0]["homelogin"].ToString();
                regUrl = dtHome.Rows[0]["homereg"].ToString();
                engUrl = dtHome.Rows[0]["homeeng"].ToString();
            }

            //********************Logo***************************
            DataTable dtLogo = bllOther.GetOtherBySort("1");
            if (dtLogo.Rows.Count > 0)
            {
                index = dtLogo.Rows[0]["otherurl"].ToString();
                imgLogo = imgRoot + dtLogo.Rows[0]["otherimgpath"].ToString();
            }

            //**************************流量统计*****************************
            BLL.InfoBLL bllInfo = new BLL.InfoBLL();
            // The list with this literal name points through infoid to an info row whose
            // infocontent is emitted unchanged as HTML.
            DataTable dt1 = bllList.GetListByListName("流量统计");
            StringBuilder sb1 = new StringBuilder();
            if (dt1.Rows.Count > 0)
            {
                string infoId = dt1.Rows[0]["infoid"].ToString();
                DataTable dt2 = bllInfo.GetInfoByInfoId(infoId);
                if (dt2.Rows.Count > 0)
                {
                    liuliangTxt = dt2.Rows[0]["infocontent"].ToString();
                }
            }

            //**************************************************
            DataTable dtLeftFir = bllOther.GetOtherBySort("2");
            if (dtLeftFir.Rows.Count > 0)
            {
                imgLeftFirUrl = dtLeftFir.Rows[0]["otherurl"].ToString();
                // Contains(char) here is the System.Linq extension over characters. Only URLs that
                // already carry a query get the suffix, as "&Ct=dyh"; others are left unchanged.
                if (imgLeftFirUrl.Contains('?'))
                {
                    imgLeftFirUrl += str.Replace('?', '&');      
                }
                imgLeftFir = imgRoot + dtLeftFir.Rows[0]["otherimgpath"].ToString();
                string aloneFir = dtLeftFir.Rows[0]["otheralone"].ToString();
                // Only the exact literal "是" sets a new-window target; any other value leaves the
                // field null, so the markup gets no target.
                if (aloneFir == "是")
                {
                    imgLeftFirAlone = "target='_blank'";
                }
            }


            // The row with sort "4" gives the second left banner, under the same suffix and target
            // rules as the first.
            DataTable dtLeftSec = bllOther.GetOtherBySort("4");
            if (dtLeftSec.Rows.Count > 0)
            {
                imgLeftSecUrl = dtLeftSec.Rows[0]["otherurl"].ToString();
                if (imgLeftSecUrl.Contains('?'))
                {
                    imgLeftSecUrl += str.Replace('?', '&');
                }

                imgLeftSec = imgRoot + dtLeftSec.Rows[0]["otherimgpath"].ToString();
                string aloneSec = dtLeftSec.Rows[0]["otheralone"].ToString();
                if (aloneSec == "是")
                {
                    imgLeftSecAlone = "target='_blank'";
                }
            }
        }
    }
}
