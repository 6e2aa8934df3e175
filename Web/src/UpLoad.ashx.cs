/*
 * Redirects a file request to the file's address. It looks up the fileid query value through
 * FileBLL, and a found row gives imgRoot plus filepath, sent as a redirect with a
 * Content-Disposition attachment header. An unknown id redirects to the DefaultIndex setting plus
 * ShowUrlExhid.
 */
using System.Web;
using Common;
using System.Configuration;
using BLL;
using System.Data;

namespace Web
{
    public class UpLoad : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            SeForCommon common = new SeForCommon();
            string ShowUrlExhid = common.ShowUrlExhid();
            string listSiteindex = ConfigurationSettings.AppSettings["DefaultIndex"];
            string listimgRoot = ConfigurationSettings.AppSettings["ImgRoot"];
            FileBLL fileBll = new FileBLL();
            string fid = context.Request["fileid"];
            DataTable dt = fileBll.GetFileByFileid(fid);
            if (dt.Rows.Count > 0)
            {
                string path = listimgRoot + dt.Rows[0]["filepath"].ToString();
                // The attachment filename is the whole URL-encoded path, including imgRoot, not
                // just the file's name.
                string filename = HttpUtility.UrlEncode(path);
                context.Response.AddHeader("Content-Disposition", string.Format("attachment;filename=\"{0}\"", filename));
                // The Content-Disposition header is added before Redirect, so it goes out on the
                // redirect response itself.
                context.Response.Redirect(path);
                
            }
            else
            {
                // An id with no file row sends the client to the configured default page, with the
                // ShowUrlExhid fragment appended.
                context.Response.Redirect(listSiteindex + ShowUrlExhid);
            }
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler instance for each request.
                return false;
            }
        }
    }
}
