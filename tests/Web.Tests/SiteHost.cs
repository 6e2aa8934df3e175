/*
 * Runs the real site for the tests. The constructor copies the site sources to a fresh temporary
 * folder, builds the database into App_Data, picks a free loopback port, launches Web/start.sh and
 * polls until a static file answers 200. Tests then use Get, Open and PostBack, which all go
 * through Send with one shared cookie container, so a session set up by one request is sent with
 * later ones. Sql changes the same database file while the site is running. xUnit creates a single
 * instance for the "Site" collection and calls Dispose at the end, which stops the script and
 * deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Xunit;

namespace Web.Tests
{
    // 真站点：Web/src（含 bin）复制到临时目录，建测试库，用 Web/start.sh 在空闲端口启动，结束时停止
    public class SiteHost : IDisposable
    {
        /// <summary>
        /// The raw answer to one request; Location is null when the response has no such header.
        /// </summary>
        public class Reply
        {
            public int Status;
            public string Location;
            public string Body;
        }

        /// <summary>
        /// Each fixture instance gets its own folder, so copies from separate runs do not collide.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
        readonly Process process;
        /// <summary>
        /// Shared by every request from every test in the collection, so cookies set by one page
        /// are sent with later requests.
        /// </summary>
        readonly CookieContainer cookies = new CookieContainer();
        public string BaseUrl { get; }
        public string DbPath { get; }

        public SiteHost()
        {
            string src = Path.Combine(SiteDatabase.RepoRoot, "Web", "src");
            foreach (string file in Directory.GetFiles(src, "*", SearchOption.AllDirectories))
            {
                string rel = file.Substring(src.Length + 1);
                // App_Data is skipped because the database is built there fresh below; obj holds
                // build output that is not copied.
                if (rel.StartsWith("App_Data") || rel.StartsWith("obj")) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, rel)));
                File.Copy(file, Path.Combine(folder, rel));
            }
            DbPath = Path.Combine(folder, "App_Data", "site.db");
            Directory.CreateDirectory(Path.GetDirectoryName(DbPath));
            SiteDatabase.Build(DbPath);

            // Port 0 makes the OS assign a free port. The listener is stopped right away so the
            // site can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BaseUrl = "http://127.0.0.1:" + port;
            string script = Path.Combine(SiteDatabase.RepoRoot, "Web", "start.sh");
            var output = new StringBuilder();
            process = new Process { StartInfo = new ProcessStartInfo("bash", "\"" + script + "\" \"" + folder + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true } };
            // Output and error lines arrive on separate threads, so appending is done under a
            // lock.
            DataReceivedEventHandler keep = (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.OutputDataReceived += keep;
            process.ErrorDataReceived += keep;
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // Polls every 100 ms, giving up after 600 tries (about 60 seconds) or as soon as the
            // script exits. A WebException means the connection was refused while the site is
            // still starting, and it is ignored.
            for (int i = 0; ; i++)
            {
                try { if (Get("/js/site.js").Status == 200) break; } catch (WebException) { }
                if (process.HasExited || i == 600) throw new InvalidOperationException("site did not start: " + output);
                Thread.Sleep(100);
            }
        }

        // GET，不跟随重定向
        public Reply Get(string pathAndQuery)
        {
            return Send(pathAndQuery, null);
        }

        // GET，须是 200，返回页面
        public string Open(string pathAndQuery)
        {
            Reply r = Get(pathAndQuery);
            // On failure, the message includes the path, the status and the body, so server error
            // pages show up in the test output.
            Assert.True(200 == r.Status, pathAndQuery + " " + r.Status + r.Body);
            return r.Body;
        }

        // 分页条印出的第 2 页链接
        public static string Page2Link(string html)
        {
            // Matches the first anchor whose text is exactly "2". The href must use single quotes;
            // an empty string is returned when there is no match.
            return Regex.Match(html, "href='([^']*)'>2</a>").Groups[1].Value;
        }

        // 回发页面的表单：页面里的隐藏字段（__VIEWSTATE、__EVENTVALIDATION…）加上 fields；eventTarget 为 AutoPostBack 的控件名
        public Reply PostBack(string path, string pageHtml, IDictionary<string, string> fields, string eventTarget = null)
        {
            var form = new Dictionary<string, string>();
            // Only hidden inputs written with type="hidden" and double-quoted attributes are
            // collected.
            foreach (Match m in Regex.Matches(pageHtml, "<input[^>]*type=\"hidden\"[^>]*>", RegexOptions.IgnoreCase))
            {
                Match name = Regex.Match(m.Value, "name=\"([^\"]*)\""), value = Regex.Match(m.Value, "value=\"([^\"]*)\"");
                // A hidden input without a value attribute is sent as empty; a repeated name keeps
                // the last value.
                if (name.Success) form[HttpUtility.HtmlDecode(name.Groups[1].Value)] = HttpUtility.HtmlDecode(value.Groups[1].Value);
            }
            // Setting __EVENTTARGET makes the server raise the change event of that AutoPostBack
            // control instead of a button click.
            if (eventTarget != null)
            {
                form["__EVENTTARGET"] = eventTarget;
                form["__EVENTARGUMENT"] = "";
            }
            // Given fields are added last, so they override a hidden field of the same name.
            foreach (var f in fields) form[f.Key] = f.Value;
            // HttpUtility.UrlEncode uses UTF-8, which matches the UTF-8 bytes Send writes.
            return Send(path, string.Join("&", form.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value))));
        }

        // 在本站的库上执行 SQL（sqlite3）
        public void Sql(string sql)
        {
            using (Process p = Process.Start(new ProcessStartInfo("sqlite3", "-bail \"" + DbPath + "\"") { UseShellExecute = false, RedirectStandardInput = true }))
            {
                p.StandardInput.Write(sql);
                p.StandardInput.Close();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException(sql);
            }
        }

        /// <summary>
        /// A null form sends a GET; otherwise the form is posted as an urlencoded body.
        /// </summary>
        Reply Send(string pathAndQuery, string form)
        {
            var req = (HttpWebRequest)WebRequest.Create(BaseUrl + pathAndQuery);
            req.AllowAutoRedirect = false;
            req.CookieContainer = cookies;
            if (form != null)
            {
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                byte[] bytes = Encoding.UTF8.GetBytes(form);
                using (Stream s = req.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse res;
            try { res = (HttpWebResponse)req.GetResponse(); }
            catch (WebException e) when (e.Response != null) { res = (HttpWebResponse)e.Response; }
            using (res)
            using (var reader = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
            {
                return new Reply { Status = (int)res.StatusCode, Location = res.Headers["Location"], Body = reader.ReadToEnd() };
            }
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                // Sends SIGTERM to the bash process running start.sh, then waits up to 20 seconds
                // for it to exit.
                Process.Start("kill", "-TERM " + process.Id).WaitForExit();
                process.WaitForExit(20000);
            }
            // A failure to delete the temporary folder is ignored, so cleanup never fails the run.
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Links the "Site" name to SiteHost, so all [Collection("Site")] classes share one instance
    /// and do not run in parallel with each other.
    /// </summary>
    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteHost>
    {
    }
}
