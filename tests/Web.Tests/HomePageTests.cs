/*
 * Checks the home page, the file download handler and the .html rewrites through the shared
 * SiteHost, asserting on status codes, redirect targets and HTML fragments built from the seeded
 * data. Two tests change rows with site.Sql to reach a fallback or a missing-data case and restore
 * those rows in finally, because the whole Site collection shares the database.
 */
using Xunit;

namespace Web.Tests
{
    // 首页（Index.aspx = IndexModel 框架页）、UpLoad.ashx、通用 .html 重写（数据：tests/data/04_site.sql）
    [Collection("Site")]
    public class HomePageTests
    {
        readonly SiteHost site;

        public HomePageTests(SiteHost site)
        {
            this.site = site;
        }

        [Fact]
        public void HomePageShowsFrameFromDataAndFramesTheChosenTemplate()
        {
            SiteHost.Reply home = site.Get("/Index.aspx");
            Assert.Equal(200, home.Status);
            Assert.Contains("<a href='Index7.html' target='_self'>网站首页7</a>", home.Body);
            Assert.Contains("<a href='ShowInfo4002.html' class='mobanwang' target='_self'>展会概况4002</a>", home.Body);
            Assert.Contains("<a href='ShowInfo4003.html' target='_black'>联系方式4003</a>", home.Body);
            Assert.Contains("<a href='http://friend4001.example/' target='_black'>友链甲4001</a>", home.Body);
            Assert.Contains("<a href='http://pic4003.example/'  target='_blank'  ><img style='height:40px;width:75px' src='/upload/pic4003.jpg' />", home.Body);
            Assert.Contains("<img src=\"/upload/logo4001.png\"", home.Body);
            Assert.Contains("<script>var tongji4001;</script>", home.Body);
            // The home page frames IndexModel2.aspx because ef_homepage.indexmodel is 2 for
            // exhibition 1.
            Assert.Contains("src=\"IndexModel2.aspx\"", home.Body);
            try
            {
                site.Sql("update ef_homepage set indexmodel=null where exhid=1;");
                // With indexmodel null, the frame falls back to IndexModel1.aspx.
                Assert.Contains("src=\"IndexModel1.aspx\"", site.Get("/Index.aspx").Body);
            }
            finally
            {
                site.Sql("update ef_homepage set indexmodel=2 where exhid=1;");
            }
        }

        [Fact]
        public void UpLoadRedirectsToFileOrHome()
        {
            SiteHost.Reply file = site.Get("/UpLoad.ashx?fileid=4001");
            Assert.Equal(302, file.Status);
            // A known fileid redirects straight to the stored file path.
            Assert.Equal("/upload/files/guide4001.pdf", file.Location);
            // An unknown fileid redirects to the home page and keeps the Ct text in the query.
            SiteHost.Reply none = site.Get("/UpLoad.ashx?fileid=4999&Ct=x");
            Assert.Equal(302, none.Status);
            Assert.Equal("/Index.aspx?&Ct=x", none.Location);
        }

        [Fact]
        public void ListfileLinksReachTheirPageAndCarryCt()
        {
            // The rewrite also matches the lower-case index7.html, and a Ct before .html carries
            // into the links and into the frame source.
            Assert.Contains("<a href='Index7.html' target='_self'>网站首页7</a>", site.Get("/index7.html").Body);
            string ct = site.Get("/Index7&Ct=x.html").Body;
            Assert.Contains("<a href='Index7&Ct=x.html' target='_self'>网站首页7</a>", ct);
            Assert.Contains("href='ShowInfo4002&Ct=x.html'", ct);
            Assert.Contains("src=\"IndexModel2.aspx?&Ct=x\"", ct);
        }

        // 流量统计栏目指向的正文不在了：首页和各母版页（Index、MainShow、OtherMain、ForumList1）照常打开，只是没有统计代码
        [Fact]
        public void HomeAndMastersOpenWhenStatisticsInfoIsGone()
        {
            try
            {
                // Listid 4012 is the statistics column; pointing it at info 16999, which has no
                // row, must leave every master page working, only without the tongji script.
                site.Sql("update ef_list set infoid=16999 where listid=4012;");
                Assert.DoesNotContain("tongji4001", site.Open("/Index.aspx"));
                Assert.DoesNotContain("tongji4001", site.Open("/Index1.aspx"));
                Assert.Contains("<title>栏目6500|电子展|dralelor</title>", site.Open("/ShowInfo6500.html"));
                Assert.Contains("<h1>柒光电科技</h1>", site.Open("/ShowBuss7000_7000.html"));
                Assert.Contains("src=\"TypeText.aspx?infoid=8011\"", site.Open("/ForumList8101_8011.html"));
            }
            finally
            {
                site.Sql("update ef_list set infoid=4001 where listid=4012;");
            }
        }

        // 底部子栏目的 listfile 已是完整地址时原样使用：首页框架、Index、MainShow、ForumList1 母版（数据：tests/data/16_masters.sql）
        [Fact]
        public void MastersFooterChildUsesItsFinishedTarget()
        {
            // The same two footer links must appear on the home frame and on each master page, one
            // a static .html address and one a query address.
            foreach (string body in new[] { site.Open("/Index.aspx"), site.Open("/Index1.aspx"), site.Open("/ShowInfo6500.html"), site.Open("/ForumList8101_8011.html") })
            {
                Assert.Contains("<a href='ShowInfo16000.html' target='_black'>底部静态16001</a>", body);
                Assert.Contains("<a href='ShowInfo.aspx?listid=16000' target='_black'>底部查询16002</a>", body);
            }
            // Both footer targets are then opened through the site.
            site.Open("/ShowInfo16000.html");
            site.Open("/ShowInfo.aspx?listid=16000");
        }
    }
}
