/*
 * Fills telTxt with the contact text for the page, on first load only. It first looks for a list
 * named with a fixed prefix plus the Ct query value and uses the info record that list points to.
 * If there is no such list, it falls back to the telsize column of the home-page record.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BLL;
using System.Configuration;

namespace Web
{
    public partial class PhoneMe : System.Web.UI.Page
    {
        HomePageBLL bllHomePage = new HomePageBLL();
        ListBLL bllList = new ListBLL();
        InfoBLL bllInfo = new InfoBLL();
        protected string telTxt = "";
        protected string imgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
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
        private void ShowTxt()
        {
            string ct = Request["Ct"];
           
            // If Ct is absent, joining null gives just the prefix, so the lookup uses the bare
            // prefix name.
            DataTable dst = bllList.GetListByListName("联系人"+ct);
            if (dst.Rows.Count > 0)
            {
                DataTable dsInfo = bllInfo.GetInfoByInfoId(dst.Rows[0]["infoid"].ToString());
                // Only the first row of the list table and of the info table is read.
                telTxt = dsInfo.Rows[0]["infocontent"].ToString();
            }
            else
            {
                // If the home-page table is empty as well, telTxt keeps its empty starting value.
                DataTable dshomePage = bllHomePage.GetHomePageByExhid();
                if (dshomePage.Rows.Count > 0)
                {
                    telTxt = dshomePage.Rows[0]["telsize"].ToString();
                }
            }           
        }
    }
}
