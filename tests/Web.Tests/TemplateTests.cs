/*
 * Tests the home page templates of the running site. Each test fetches a template page with Shows
 * and looks for literal HTML fragments; fragment arrays shared between pages (Model2, Model3,
 * Model4) check that two pages render the same template blocks. The last four tests change the
 * shared database with Sql to create missing or unusual data, then undo the change in a finally
 * block, because every class in the "Site" collection reads the same database and would otherwise
 * see the changed rows.
 */
using Xunit;

namespace Web.Tests
{
    // 首页模板（框架内 IndexModel1-4，Index.Master 上的 Index1、IndexSec、IndexThi、IndexThr、IndexFor；数据：tests/data/05_templates.sql）
    [Collection("Site")]
    public class TemplateTests
    {
        /// <summary>
        /// Shared fixture; the database changes made in this class are visible to every other test
        /// using it.
        /// </summary>
        readonly SiteHost site;

        public TemplateTests(SiteHost site)
        {
            this.site = site;
        }

        /// <summary>
        /// Uses Get rather than Open so the status can be checked with Assert.Equal. With no parts
        /// given, it only checks that the page answers 200.
        /// </summary>
        void Shows(string url, params string[] parts)
        {
            SiteHost.Reply page = site.Get(url);
            Assert.Equal(200, page.Status);
            foreach (string part in parts) Assert.Contains(part, page.Body);
        }

        /// <summary>
        /// Fragments that several templates render: the main slide, the fourth slide link, an
        /// exhibitor, a star exhibitor and a forum link.
        /// </summary>
        const string Slide = "href='Slide5006.aspx?a=1'><img style='width:665px;height:240px' src='/upload/slide5006.jpg'";
        const string Slide4 = "<li><a  href='http://slide5010.example/'>";
        const string Buss = "<a href='ShowBuss5001_7000.html' target='_blank'>展商甲5001</a>";
        const string Star = "href='ShowBuss5001_5011.html'";
        const string Forum = "<a href='http://forum5001.example/' target='_blank'";

        [Fact]
        public void IndexModel1ShowsNewsBannersAndInfo()
        {
            Shows("/IndexModel1.aspx", Slide, "<a href='news5001.html' target='_blank'> 头条新闻5001</a>", "href=\"ShowInfo5001.html\"",
                "<p>展览类别5041</p>", "<p>招展展商5042</p>", "<img src='/upload/map5050.jpg' />", "<p>微博5040</p>",
                "<a href=\"Exh5044.aspx?a=1\" target='_parent'>更多</a>", "<a href=\"Map5043.aspx?a=1\" target='_parent'>更多</a>");
        }

        [Fact]
        public void Index1ShowsNewsBannersInfoAndQrCode()
        {
            Shows("/Index1.aspx", Slide, Slide4, "<a title='头条新闻5001' href='news5001.html' target='_blank'>", "href=\"ShowInfo5001.html\"",
                "<p>展览类别5041</p>", "<img src='/upload/map5050.jpg' />", "src='/upload/qr5051.png'", "<p>微博5040</p>");
        }

        const string Gb1 = "<a href='ShowGroupBuyer5001_5020.html' target='_blank'>国内买家5001</a>";
        /// <summary>
        /// Template 2 blocks, rendered both by the framed IndexModel2 and by IndexSec on the master
        /// page.
        /// </summary>
        static readonly string[] Model2 = { Slide, Buss, Star, "href='news5001.html'>头条新闻5001</a>", "href='news5003.html'", "焦点新闻5003</a>",
            "href='news5004.html' target='_blank'>普通新闻5004</a>", "href=\"ShowInfo5001.html\"", "ForumMgr5061.html", "SelectBussMgr7001.html", "论坛甲5001</a>", "<b>专家甲5001</b>",
            "Expert.aspx?listid=0&listChiId=5060", "<a href='infozp5031.html'", ">主题馆5031</a>", Gb1,
            "<a href='ShowGroupBuyer5002_5020.html' target='_blank'>海外买家5002</a>", "<a href='ShowGroupBuyer5003_5020.html'", ">采购5003：求购5003</a>",
            "<a href='Act5002.aspx?a=1'", ">采购活动5002</a>", "GroupBuyer.aspx?listid=5020&listChiId=5021", "<p>主题展馆5045</p>", "<p>论坛活动5046</p>" };

        [Fact]
        public void IndexModel2ShowsExhibitorsNewsForumsExpertsAndBuyers()
        {
            Shows("/IndexModel2.aspx", Model2);
        }

        [Fact]
        public void IndexSecShowsTemplate2BlocksSlidesAndQrCode()
        {
            Shows("/IndexSec.aspx", Model2);
            Shows("/IndexSec.aspx", Slide4, "src='/upload/qr5051.png'");
        }

        /// <summary>
        /// Template 3 blocks, shared by IndexModel3 and IndexThr.
        /// </summary>
        static readonly string[] Model3 = { Slide, Buss, Star, Forum, "href='news5004.html'", " 普通新闻5004</a>", "href=\"ShowInfo5001.html\"",
            "href='news5005.html' target='_blank'>专家报道5005</a>", "专家甲5001", "href=\"ShowInfo5053.html\"", "<li><img src='/upload/photo5053.jpg' /></li>",
            "href='Theme5030.aspx?a=1'", "ShowGroupBuyer5001_5020.html' target='_blank'>国内买家5001</a>" };

        // 框架内的"更多"在整页打开
        const string MoreBuss = "<a href=\"SelectBussMgr7001.html\" target='_parent'>更多</a>";

        [Fact]
        public void IndexModel3ShowsExhibitorsNewsExpertsPhotosThemesAndBuyers()
        {
            Shows("/IndexModel3.aspx", Model3);
            // Inside the frame, both the headline link and the "more" link use target='_parent',
            // so they open in the whole window.
            Shows("/IndexModel3.aspx", "<a target='_parent' href='News.aspx?newsid=5001'>头条新闻5001</a>", MoreBuss);
        }

        [Fact]
        public void IndexThrShowsTemplate3BlocksWithBookmarkTabs()
        {
            Shows("/IndexThr.aspx", Model3);
            // IndexThr adds a second bookmark tab for group buyers, whose panel starts hidden.
            Shows("/IndexThr.aspx", Slide4, "<li id='taba2'  onmouseover=\"setTab('taba',2,2)\">集团买家</li>", "<div id='con_taba_2' style='display: none;'>");
        }

        [Fact]
        public void IndexThiShowsTemplate3BlocksWithDirectLinks()
        {
            // IndexThi links through query-string pages (ShowBuss.aspx, ShowNews.aspx,
            // ShowGroupBuyer.aspx) instead of rewritten .html names.
            Shows("/IndexThi.aspx", Slide, Slide4, "<a href='ShowBuss.aspx?atrid=5001&listId=7000' target='_blank'>展商甲5001</a>", "href='ShowBuss.aspx?atrid=5001&listId=5011'",
                Forum, "href='ShowNews.aspx?newsid=5001'>头条新闻5001</a>", "href=\"ShowInfo5001.html?\"", ">专家甲5001&nbsp&nbsp教授<",
                "<a href='ShowGroupBuyer.aspx?gbid=5001&listId=5020' target='_blank'>国内买家5001</a>", "setTab('taba',2,2)\">集团买家</li>", "<p>视觉盛宴5047</p>");
        }

        /// <summary>
        /// Template 4 blocks, shared by IndexModel4 and IndexFor; exhibitor images are scaled by
        /// DrawImage on load.
        /// </summary>
        static readonly string[] Model4 = { Slide, Buss, Star, "ShowBuss5001_5011.html' target='_blank'><img onload=javascript:DrawImage(this,93,60)", Forum,
            "href='news5001.html'", "href='news5004.html'", " 普通新闻5004</a>", "href=\"ShowInfo5002.html\"", "href=\"ShowInfo5001.html\"", "<li><img src='/upload/flash5052.jpg' /></li>",
            "<a href='infozp5031.html' target='_blank'>主题馆5031</a>", "news5005.html' target='_blank'>专家报道5005</a>", "<p>微博5040</p>" };

        [Fact]
        public void IndexModel4ShowsBlocksStatisticsAndCarriesCt()
        {
            Shows("/IndexModel4.aspx", Model4);
            // 流量统计栏目的 infocontent（issue 4 的数据）
            Shows("/IndexModel4.aspx", "<div><script>var tongji4001;</script></div>", MoreBuss,
                "<a href=\"ShowInfo5001.html\" target='_parent'>更多</a>", "<a href=\"ShowInfo5002.html\" target='_parent'>更多</a>");
            // With Ct=x in the query, the suffix &Ct=x is placed in front of .html in each
            // rewritten link.
            Shows("/IndexModel4.aspx?Ct=x", "ShowBuss5001_7000&Ct=x.html", "news5001&Ct=x.html", "infozp5031&Ct=x.html");
        }

        [Fact]
        public void IndexForShowsTemplate4BlocksAndStatistics()
        {
            Shows("/IndexFor.aspx", Model4);
            Shows("/IndexFor.aspx", Slide4, "<div><script>var tongji4001;</script></div>");
        }

        /// <summary>
        /// All eight template pages, used by the tests below that check each page still opens after
        /// a data change.
        /// </summary>
        static readonly string[] Templates = { "/Index1.aspx", "/IndexModel2.aspx", "/IndexModel3.aspx", "/IndexModel4.aspx",
            "/IndexSec.aspx", "/IndexThr.aspx", "/IndexFor.aspx", "/IndexThi.aspx" };

        // 栏目的 infoid 没有信息记录时，各模板照常打开，该块留空
        [Fact]
        public void TemplatesLeaveABlockEmptyWhenItsInfoRecordIsMissing()
        {
            try
            {
                // Adding 100000 hides records 5040 to 5047 without deleting them, and subtracting
                // it again restores the same rows. Every template must still answer 200.
                site.Sql("update ef_info set infoid = infoid + 100000 where infoid between 5040 and 5047;");
                foreach (string url in Templates) Shows(url);
                // 流量统计（母版页也读它，所以只查框架内的模板 4）
                site.Sql("update ef_info set infoid = 104001 where infoid = 4001;");
                // The statistics record is hidden only after the loop, and then only IndexModel4
                // is opened.
                Shows("/IndexModel4.aspx");
            }
            finally
            {
                // Runs even if an assertion fails. The two ranges (105040 to 105047, and 104001)
                // undo both earlier updates, so other tests see the original rows.
                site.Sql("update ef_info set infoid = infoid - 100000 where infoid between 105040 and 105047 or infoid = 104001;");
            }
        }

        // 配置的 PersonServe 栏目名找不到栏目时，各模板照常打开，买家块留空
        [Fact]
        public void TemplatesLeaveBuyersOutWhenThePersonServeListIsMissing()
        {
            try
            {
                // Renaming list 5020 keeps the configured PersonServe name from matching any list.
                site.Sql("update ef_list set listname = '观众服务16000' where listid = 5020;");
                foreach (string url in Templates) Shows(url);
            }
            finally
            {
                // Puts back the name that the lookup expects, so the buyer blocks in other tests
                // still render.
                site.Sql("update ef_list set listname = '观众服务' where listid = 5020;");
            }
        }

        // 买家名称、采购说明里的 &、'、< 按 HTML 编码输出
        [Fact]
        public void IndexSecEncodesBuyerNamesAndPurchaseNotes()
        {
            try
            {
                // In SQL, '' is an escaped quote and || joins strings, so gbid 5001 becomes A&B's
                // <5001>. The expected output A&amp;B&#39;s &lt;5001&gt; shows &, ' and < each
                // encoded.
                site.Sql("update ef_groupbuyer set GbComName = 'A&B''s <' || gbid || '>' where gbid in (5001, 5002);" +
                    "update ef_groupbuyer set GbPurMsg = 'C&D''s <p>' where gbid = 5003;");
                Shows("/IndexSec.aspx", "A&amp;B&#39;s &lt;5001&gt;</a>", "A&amp;B&#39;s &lt;5002&gt;</a>", "采购5003：C&amp;D&#39;s &lt;p&gt;</a>");
                // The unencoded text must not appear anywhere on the page.
                Assert.DoesNotContain("<5001>", site.Open("/IndexSec.aspx"));
            }
            finally
            {
                // Restores the original names and purchase note that the shared fragments such as
                // Gb1 expect.
                site.Sql("update ef_groupbuyer set GbComName = case gbid when 5001 then '国内买家5001' else '海外买家5002' end where gbid in (5001, 5002);" +
                    "update ef_groupbuyer set GbPurMsg = '求购5003' where gbid = 5003;");
            }
        }

        // 没有查询串的主题链接不接 &Ct=（与轮播图相同）
        [Fact]
        public void ThemeLinksWithoutQueryStringGetNoCtSuffix()
        {
            try
            {
                // Adds a theme link for list 5030 whose target Theme16001.aspx has no query
                // string, next to the existing Theme5030.aspx?a=1.
                site.Sql("insert into ef_link (imgid, listid, imgtitle, imgpath, imgcontent, imgalone, imgsort, imgtime, imgifindex) " +
                    "values (16001, 5030, '主题链接16001', 'theme16001.jpg', 'Theme16001.aspx', '', 2, '2026-05-01 10:00:00', 1);");
                foreach (string url in new[] { "/IndexThi.aspx?Ct=x", "/IndexThr.aspx?Ct=x", "/IndexModel3.aspx?Ct=x" })
                {
                    // The link that already has a query string gets &Ct=x; the link without one is
                    // written unchanged.
                    Shows(url, "href='Theme16001.aspx'", "href='Theme5030.aspx?a=1&Ct=x'");
                    Assert.DoesNotContain("Theme16001.aspx&", site.Open(url));
                }
            }
            finally
            {
                // Removes the added row, so the list of theme links is the same as before for
                // later tests.
                site.Sql("delete from ef_link where imgid = 16001;");
            }
        }
    }
}
