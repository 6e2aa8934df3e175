/*
 * Tests the news pages of the running site through the shared SiteHost fixture: article pages,
 * news search, section news lists, media lists, past exhibitions and exhibit category tiles. Each
 * test fetches pages with Open, which fails unless the status is 200, and then checks literal HTML
 * fragments, so any change to the rendered markup breaks these assertions. Search fills in the
 * page's own search form as an ASP.NET postback and follows the resulting 302 by hand. Paging is
 * checked by following the second-page link that SiteHost.Page2Link pulls out of the pager, then
 * checking which titles fall on each side of the page break.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Web.Tests
{
    // 新闻、栏目新闻、媒体、往届展会、展品范围（数据：tests/data/06a_news.sql）
    [Collection("Site")]
    public class NewsPagesTests
    {
        /// <summary>
        /// Injected by xUnit from the "Site" collection, so every test class in that collection
        /// uses the same started site and the same database.
        /// </summary>
        readonly SiteHost site;

        public NewsPagesTests(SiteHost site)
        {
            this.site = site;
        }

        // 在 url 的页面里搜 keyword，跟着重定向到结果页
        string Search(string url, string keyword)
        {
            // The search box's name ends in "article", and p captures whatever prefix comes before
            // it; the same prefix is reused for the button name, so the test follows whatever
            // control names the page renders.
            string body = site.Open(url), p = Regex.Match(body, "name=\"([^\"]*)article\"").Groups[1].Value;
            // The action attribute is HTML-encoded in the markup, so it is decoded before posting;
            // the leading slash is needed because Send appends the path directly to BaseUrl.
            string action = "/" + HttpUtility.HtmlDecode(Regex.Match(body, "<form[^>]* action=\"([^\"]*)\"").Groups[1].Value);
            // PostBack resends every hidden field of the page along with the keyword and the
            // button value, so the server handles it as a click on the search button.
            SiteHost.Reply r = site.PostBack(action, body, new Dictionary<string, string> { { p + "article", keyword }, { p + "search", "搜索" } });
            // Redirects are not followed automatically, so the 302 to the result page is visible
            // here.
            Assert.Equal(302, r.Status);
            // Location 是原样的 UTF-8 字节（浏览器按 UTF-8 读），客户端按 Latin-1 读进来
            return site.Open(Encoding.UTF8.GetString(Encoding.GetEncoding(28591).GetBytes(r.Location)));
        }

        [Fact]
        public void NewsShowsArticleAndSideBoxes()
        {
            string body = site.Open("/news6025.html");
            Assert.Contains("<h1>雁栖快讯25</h1>", body);
            Assert.Contains("<p>展会快讯 时间：2199-01-26 来源：六甲社</p>", body);
            Assert.Contains("<div><p>雁栖正文25</p></div>", body);
            Assert.Contains("<li><a href='news6025.html'> 雁栖快讯25</a></li>", body);
            Assert.Contains("<li><a href='news6024.html'> 雁栖快讯24</a></li><li><a href='news6023.html'> 雁栖快讯23</a></li>", body);
            // An id with no news record answers with a redirect rather than an empty article page.
            Assert.Equal(302, site.Get("/news6499.html").Status);
        }

        [Fact]
        public void NewsSearchListsMatchingTitlesAndEmptyBoxListsAllNews()
        {
            // Search matches part of a title: 雁栖快讯12 contains the keyword, while 雁栖快讯25 does not.
            string found = Search("/news6025.html", "雁栖快讯1");
            Assert.Contains(">雁栖快讯12</a><span>2199-01-13</span>", found);
            Assert.DoesNotContain("雁栖快讯25", found);
            // An empty keyword lists all news. The page break falls between 雁栖快讯06 and 雁栖快讯05: 05
            // is missing from the first page and shows up on the second page, which in turn has no
            // 06.
            string all = Search("/news6025.html", "");
            Assert.Contains("<li><a href='news6025.html' target='_blank'>雁栖快讯25</a>", all);
            Assert.DoesNotContain("雁栖快讯05", all);
            // Page2Link returns a relative href, so "/" is added in front before opening it.
            string page2 = site.Open("/" + SiteHost.Page2Link(all));
            Assert.Contains(">雁栖快讯05</a>", page2);
            Assert.DoesNotContain("雁栖快讯06", page2);
        }

        [Fact]
        public void ShowNewsShowsArticleAndSearches()
        {
            string body = site.Open("/ShowNews.aspx?newsid=6024");
            Assert.Contains("<h1>雁栖快讯24</h1>", body);
            Assert.Contains("<div><p>雁栖正文24</p></div>", body);
            // This article page's side list also writes a title attribute on each link.
            Assert.Contains("<li><a title='雁栖快讯22' href='news6022.html'> 雁栖快讯22</a></li>", body);
            // The search form also works from the query-string form of the article page; 雁栖快讯09
            // matches the keyword "雁栖快讯0".
            Assert.Contains(">雁栖快讯09</a>", Search("/ShowNews.aspx?newsid=6024", "雁栖快讯0"));
        }

        [Fact]
        public void ShowNewsOfAMissingIdGoesHome()
        {
            SiteHost.Reply r = site.Get("/ShowNews.aspx?newsid=16999");
            Assert.Equal(302, r.Status);
            // EndsWith keeps the check valid whether the Location header is absolute or relative.
            Assert.EndsWith("/Index.aspx", r.Location);
        }

        [Fact]
        public void TypeListPagesSectionNews()
        {
            string body = site.Open("/TypeList.aspx?listid=6001");
            // The first page of list 6001 ends at 雁栖快讯03, and the second page starts at 雁栖快讯01.
            Assert.Contains("<a href='news6003.html'  target='_parent'  >雁栖快讯03</a>", body);
            Assert.DoesNotContain("雁栖快讯02", body);
            string page2 = site.Open("/" + SiteHost.Page2Link(body));
            Assert.Contains(">雁栖快讯01</a>", page2);
            Assert.DoesNotContain("雁栖快讯03", page2);
        }

        [Fact]
        public void MediaPublishPagesMediaNewsAndShowsMediaLinks()
        {
            string body = site.Open("/MediaPublish6001.html");
            Assert.Contains("<a href='news6016.html' target='_parent' >雁栖快讯16</a>", body);
            Assert.DoesNotContain("雁栖快讯15", body);
            // Each media entry renders its logo at a fixed 225×138 size, linked to the outlet's
            // site, with the outlet name below it.
            Assert.Contains("<a href='http://media6001.example/'  target='_blank'  ><img style='height:138px;width:225px' src='/upload/media/6001.jpg'></a><p><b>六甲日报</b></p>", body);
            string page2 = site.Open("/" + SiteHost.Page2Link(body));
            Assert.Contains(">雁栖快讯15</a>", page2);
            Assert.DoesNotContain("雁栖快讯16", page2);
        }

        [Fact]
        public void ShowBeforPagesPastExhibitionsAndOpensOne()
        {
            string body = site.Open("/ShowBefor6002.html");
            Assert.Contains("<title>往届展会回顾</title>", body);
            // Past exhibitions appear as table rows with name and date range. Entries 01 through
            // 15 are on page 1 and 16 is on page 2, so the break comes after 15 rows.
            Assert.Contains("<tr><td height='32' align='center'>往届六甲展01</td><td align='center'>2025.11.30-12.02</td>", body);
            Assert.Contains("<a href='ExEdite6001_6002.html'>查看</a></td>", body);
            Assert.Contains("<a href='http://exh6001.example/'>点击进入", body);
            Assert.Contains("往届六甲展15", body);
            Assert.DoesNotContain("往届六甲展16", body);
            string page2 = site.Open("/" + SiteHost.Page2Link(body));
            Assert.Contains("<title>往届展会回顾</title>", page2);
            Assert.Contains(">往届六甲展16</td><td align='center'>2025.11.15-11.17</td>", page2);
            Assert.DoesNotContain("往届六甲展15", page2);
            Assert.Contains("<a href='ExEdite6016_6002.html'>查看</a>", page2);
            // The detail page's file name holds the exhibition id, then the list id
            // (ExEdite{exhibition}_{list}.html), and it shows that exhibition's description.
            Assert.Contains("<div><p>六甲展介绍16</p></div>", site.Open("/ExEdite6016_6002.html"));
        }

        [Fact]
        public void ExhiMgrShowsCategoryTilesOfSiblingLists()
        {
            string body = site.Open("/ExhiMgr6004.html");
            Assert.Contains("<title>展品分类一览</title>", body);
            // The tiles link to the infozp pages of lists 6005 and 6006, each with an image from
            // the images folder.
            Assert.Contains("<li><a href='infozp6005.html'><img src='images/images01.jpg' /></a></li><li><a href='infozp6006.html'><img src='images/images04.jpg' /></a></li>", body);
            // The tile image is a static file the site actually serves, not only a reference in
            // the markup.
            Assert.Equal(200, site.Get("/images/images01.jpg").Status);
        }
    }
}
