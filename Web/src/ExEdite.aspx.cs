/*
 * Loads the exhcontent of the exhibition row named by the exhid request value into txt on the
 * first request; txt stays empty when no row matches.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using BLL;
using System.Data;

namespace Web
{
    public partial class ExEdite : System.Web.UI.Page
    {
        protected string txt="";
        protected ExhiBLL bllList = new ExhiBLL();
        protected string iRoot = ConfigurationSettings.AppSettings["ImgRoot"];
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowTxt();
            }
        }
        public void ShowTxt()
        {
            // The Request indexer looks the key up in the query string, form, cookies and server
            // variables, so exhid can come from any of them.
            string exhid = Request["exhid"];
            DataTable dt = bllList.GetExhiByExhId(exhid);
            if (dt.Rows.Count > 0)
            {
                txt = dt.Rows[0]["exhcontent"].ToString();

            }
        }
    }
}
