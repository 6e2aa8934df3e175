/*
 * Drives the forum, expert and buyer pages through the shared SiteHost and checks fragments of
 * their HTML. List pages are walked with TwoPages, which follows the page-2 link printed on page
 * 1, so the pager is tested together with the query behind it. Forum detail pages are reached
 * through redirects and through iframe sources taken from the returned HTML. The buyer search is
 * posted back to the action of its own form.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Web.Tests
{
    // 论坛、专家、买家页面（数据：tests/data/08_forums.sql）
    [Collection("Site")]
    public class ForumPagesTests
    {
        readonly SiteHost site;

        public ForumPagesTests(SiteHost site)
        {
            this.site = site;
        }

        // 第 1 页有 first，没有 last；跟第 1 页印出的“2”链接到第 2 页，有 last
        string[] TwoPages(string url, string first, string last)
        {
            string one = site.Open(url);
            Assert.Contains(first, one);
            Assert.DoesNotContain(last, one);
            string two = site.Open("/" + SiteHost.Page2Link(one));
            Assert.Contains(last, two);
            // Both pages are returned so that callers can check more on either one.
            return new[] { one, two };
        }

        [Fact]
        public void ForumMgrListsForumsWithTimeAndPages()
        {
            // There are 23 forums: 01 is on page 1 and 23 only on page 2; dates print as month and
            // day.
            string one = TwoPages("/ForumMgr8001.html", "八号论坛01", "八号论坛23")[0];
            Assert.Contains("<a href='ForumShow8101.html'", one);
            Assert.Contains(">01月01日-01月02日<", one);
            Assert.Contains("<title>论坛列表标题</title>", one);
        }

        [Fact]
        public void ProcurementListsEventsAndItsPagerReachesIt()
        {
            string[] pages = TwoPages("/Procurement8002.html", "八号采购会01", "八号采购会23");
            // The pager link shows 22 a page, so the 23rd event is alone on page 2.
            Assert.Contains("href='Procurement2_22_8002.html'", pages[0]);
            Assert.Contains("<a href='ForumShow8223.html'", pages[1]);
            Assert.Contains(">01月23日<", pages[1]);
        }

        [Fact]
        public void ExpertListsExpertsWithForumLinkAndPages()
        {
            // Each expert row links to its forum in the lower-case forumshow form.
            string one = TwoPages("/Expert8003.html", "<div class='jt8'>八号专家1</div>", "八号专家5")[0];
            Assert.Contains("src='/upload/exp1.jpg'", one);
            Assert.Contains("主讲题目：演讲题目1", one);
            Assert.Contains("<a href='forumshow8101.html'  >八号论坛01</a>", one);
        }

        [Fact]
        public void ForumShowGoesToFirstColumnAndShowsForum()
        {
            SiteHost.Reply r = site.Get("/ForumShow8101.html");
            Assert.Equal(302, r.Status);
            // ForumShow<id>.html redirects to the .aspx page with the forum's first column, 8011,
            // as listid.
            Assert.Equal("/ForumShow.aspx?id=8101&listid=8011", r.Location);
            string page = site.Open(r.Location);
            Assert.Contains("八号论坛01 > 论坛介绍", page);
            Assert.Contains("src=\"TypeText.aspx?infoid=8011\"", page);
            Assert.Contains("<a href='ForumExpert.aspx?id=8101&listid=8012'>论坛嘉宾</a>", page);
        }

        [Fact]
        public void ForumListShowsColumnsAndTheChosenColumn()
        {
            string page = site.Open("/ForumList8101_8011.html");
            Assert.Contains("src=\"TypeText.aspx?infoid=8011\"", page);
            Assert.Contains("<a href='ForumList8101_8014.html'>论坛图片</a>", page);
            Assert.Contains("src=\"TypeImg.aspx?listid=8014\"", site.Open("/ForumList8101_8014.html"));
        }

        [Fact]
        public void ForumListEncodesTheForumIdInItsLinks()
        {
            // id “+8101” 仍对上论坛 8101，链接里的 id 经 URL 编码
            Assert.Contains("<a href='ForumList%2b8101_8011.html'>论坛介绍</a>", site.Open("/ForumList.aspx?id=%2B8101&listid=8011"));
        }

        [Fact]
        public void ForumExpertShowsTheForumsExperts()
        {
            string page = site.Open("/ForumExpert.aspx?id=8101&listid=8012");
            Assert.Contains("八号论坛01 > 论坛嘉宾", page);
            Assert.Contains("<div class='jt8'>八号专家1</div><p class='jt10p'>专家单位1</p>", page);
            Assert.DoesNotContain("八号专家2", page);
        }

        [Fact]
        public void ForumImgShowsThePictureLinksOfItsColumn()
        {
            // The frame source is read from the ForumShow page and then opened itself, so the test
            // follows what the page actually embeds.
            string frame = Regex.Match(site.Open("/ForumShow.aspx?id=8101&listid=8014"), "src=\"(ForumImg[^\"]+)\"").Groups[1].Value;
            Assert.Equal("ForumImg.aspx?listid=8014", frame);
            string page = site.Open("/" + frame);
            Assert.Contains("<a href='http://example.com/f8014' target='_blank'  onclick='javascript:void(0)'><img src='/upload/f8014.jpg' /></a><p>八号图片</p>", page);
        }

        [Fact]
        public void ForumPhotoImgShowsTheGallery()
        {
            // 分页链接是当前页上的查询串，第 2 页仍须带论坛 id（母版按 id 取论坛）
            string one = site.Open("/ForumPhotoImg.aspx?id=8101&listid=8013&pageSize=1");
            // At one picture a page, page 1 holds the picture p8015 and page 2 holds the other
            // one.
            Assert.Contains("href='/upload/p8015.jpg'", one);
            Assert.Contains("<p>八号相片二</p>", one);
            string two = site.Open("/ForumPhotoImg.aspx" + SiteHost.Page2Link(one));
            Assert.Contains("<p>八号相片</p>", two);
        }

        [Fact]
        public void GroupBuyerListsBuyersAndSearchesByCompany()
        {
            string page = site.Open("/GroupBuyer8004.html");
            Assert.Contains("<a href='ShowGroupBuyer8001_8000.html'><p >八号甲公司</p><p>采购电容器</p>", page);
            Assert.Contains("<p >八号乙公司</p><p>采购连接器</p><p style='text-align:center;'>欧洲买家</p>", page);
            // The action attribute is HTML-decoded before use, since it is read straight out of
            // the markup.
            string action = "/" + HttpUtility.HtmlDecode(Regex.Match(page, "action=\"([^\"]+)\"").Groups[1].Value);
            var form = new Dictionary<string, string>
            {
                { "ctl00$ContentPlaceHolder1$TxtComName", "八号甲" },
                { "ctl00$ContentPlaceHolder1$TxtContent", "" },
                { "ctl00$ContentPlaceHolder1$exh_btn", "搜索" }
            };
            // PostBack gets the page the form came from along with the three fields; the company
            // name narrows the list to the one buyer.
            SiteHost.Reply found = site.PostBack(action, page, form);
            Assert.Equal(200, found.Status);
            Assert.Contains("八号甲公司", found.Body);
            Assert.DoesNotContain("八号乙公司", found.Body);
            // A blank company name, posted from the filtered result page, lists both buyers again.
            form["ctl00$ContentPlaceHolder1$TxtComName"] = "";
            string all = site.PostBack(action, found.Body, form).Body;
            Assert.Contains("八号甲公司", all);
            Assert.Contains("八号乙公司", all);
        }

        [Fact]
        public void GroupBuyerWithoutAKnownListStillListsBuyers()
        {
            // With no listid, or with one that matches no list, the buyer list still appears.
            Assert.Contains("<p >八号甲公司</p>", site.Open("/GroupBuyer.aspx"));
            Assert.Contains("<p >八号甲公司</p>", site.Open("/GroupBuyer.aspx?listid=16999"));
        }

        [Fact]
        public void ShowGroupBuyerShowsOneBuyer()
        {
            // The detail link carries buyer 8001 and list 8000, and the page links back to the
            // buyer list 8004.
            string page = site.Open("/ShowGroupBuyer8001_8000.html");
            Assert.Contains("<span>八号甲公司</span>", page);
            Assert.Contains("src='/upload/gb8001.jpg'", page);
            Assert.Contains("href='http://www.example.com'", page);
            Assert.Contains(">甲公司简介</div>", page);
            Assert.Contains(">采购电容器</div>", page);
            Assert.Contains("<a href ='GroupBuyer8004.html'>买家列表</a>", page);
        }
    }
}
