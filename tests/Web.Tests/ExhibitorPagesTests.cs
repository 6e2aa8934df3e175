/*
 * Drives the exhibitor and product pages through the shared SiteHost. Each test requests a page,
 * sometimes posts its form back, and asserts on the status, the redirect target or fragments of
 * the HTML. Post builds the form fields under the content-placeholder prefix and hands them to
 * PostBack together with the page they came from, so a search runs against that page's form.
 */
using System.Collections.Generic;
using Xunit;

namespace Web.Tests
{
    // 展商查询、展品查询、展商详细、明星展商、展区（数据：tests/data/07_exhibitors.sql）
    [Collection("Site")]
    public class ExhibitorPagesTests
    {
        /// <summary>
        /// Prefix of the control names inside the master page's content placeholder; a posted
        /// field's name is this prefix plus the control id.
        /// </summary>
        const string P = "ctl00$ContentPlaceHolder1$";
        readonly SiteHost site;

        public ExhibitorPagesTests(SiteHost site)
        {
            this.site = site;
        }

        string Post(string url, string html, string field, string value, bool button = true)
        {
            var fields = new Dictionary<string, string> { { P + field, value } };
            // Button1 with its caption marks the search button as pressed; without it, the field
            // name goes to PostBack in its place, as the category-list step below does.
            if (button) fields[P + "Button1"] = "查询";
            SiteHost.Reply r = site.PostBack(url, html, fields, button ? null : P + field);
            Assert.Equal(200, r.Status);
            return r.Body;
        }

        // 查询页：空查询列出全部；按名称只找到匹配项；选一级类别填二级；第 2 页接着列出；Ct 带到两个按钮上
        [Theory]
        [InlineData("/SelectBussMgr7001.html", "TxtAtrName", "光电", "柒光电科技", "柒商01号", "柒商", "柒商22号", "柒商23号", "SelectBussMgr2_22_7001.html")]
        [InlineData("/SelectExhiBitMgr7002.html", "TxtExhiName", "灯管", "柒灯管", "柒品01号", "柒品", "柒品05号", "柒品06号", "SelectExhiBitMgr2_5_7002.html")]
        public void SearchPageAnswersPostedInput(string url, string box, string word, string found, string other, string many, string last1, string first2, string page2)
        {
            string all = site.Get(url).Body;
            Assert.Contains(found, all);
            Assert.Contains(other, all);
            Assert.Contains("href='ShowBuss7000_7000.html'", all);
            Assert.DoesNotContain("TxtWord", all);

            string one = Post(url, all, box, word);
            Assert.Contains(found, one);
            Assert.DoesNotContain(other, one);
            // An empty search word lists everything again.
            Assert.Contains(found, Post(url, all, box, ""));

            // Posting the first-level category 7000 without pressing search fills the second-level
            // list with its child 7001.
            Assert.Contains("<option value=\"7001\">LED7001</option>", Post(url, all, "DropDownList1", "7000", false));

            // The page-2 link gives the page size: SelectBussMgr2_22_7001 means 22 a page, so the
            // 22nd match ends page 1 and the 23rd starts page 2; products go 5 a page and split
            // between the 5th and 6th.
            string first = Post(url, all, box, many);
            Assert.Contains(last1, first);
            Assert.DoesNotContain(first2, first);
            Assert.Contains("href='" + page2 + "'", first);
            string second = site.Get("/" + page2).Body;
            Assert.Contains(first2, second);
            Assert.DoesNotContain(other, second);

            // Ct goes in front of .html, and the links to both search pages carry it.
            string ct = site.Get(url.Replace(".html", "&Ct=abc.html")).Body;
            Assert.Contains("href=\"SelectExhiBitMgr7002&Ct=abc.html\"", ct);
            Assert.Contains("href=\"SelectBussMgr7001&Ct=abc.html\"", ct);
        }

        // 查询词按输入原样查找（数据：tests/data/15_review.sql）
        [Theory]
        [InlineData("/SelectBussMgr7001.html", "TxtAtrName", "Light and Sound")]
        [InlineData("/SelectExhiBitMgr7002.html", "TxtExhiName", "Lamp or Bulb")]
        public void SearchWordIsTakenAsTyped(string url, string box, string word)
        {
            Assert.Contains(word + " 15001", Post(url, site.Get(url).Body, box, word));
        }

        [Fact]
        public void ShowBussShowsExhibitorOrRedirects()
        {
            string body = site.Get("/ShowBuss7000_7000.html").Body;
            Assert.Contains("<h1>柒光电科技</h1>", body);
            Assert.Contains("<b>展位号：</b>T7-0", body);
            Assert.Contains("<div class='jt8'>柒灯管</div>", body);
            Assert.Contains("src='/actor/pdt7000.jpg'", body);
            Assert.Contains("src='/actor/s_logo7000.jpg'", body);
            Assert.Contains("<b>展品类别：</b>LED7001", body);
            Assert.Contains("简介7000", body);
            Assert.Contains("src='/actor/now7000.jpg'", body);
            Assert.Contains("<a href ='SelectBussMgr7001.html'>展商精选</a>", body);
            // With no list id, or with an unknown one (7999), the page sends the visitor to
            // Index.aspx; with no exhibitor id it goes to the exhibitor search.
            Assert.EndsWith("/Index.aspx", site.Get("/ShowBuss.aspx?atrid=7000").Location);
            Assert.EndsWith("/Index.aspx", site.Get("/ShowBuss7000_7999.html").Location);
            Assert.EndsWith("/SelectBussMgr.aspx", site.Get("/ShowBuss_7000.html").Location);
        }

        [Fact]
        public void ShowBussOfAMissingExhibitorGoesToTheSearch()
        {
            // An exhibitor id that has no row also ends in a 302 to the search.
            SiteHost.Reply r = site.Get("/ShowBuss16999_7000.html");
            Assert.Equal(302, r.Status);
            Assert.EndsWith("/SelectBussMgr.aspx", r.Location);
        }

        [Fact]
        public void StarExhiMgrShowsStarsOfTheCategory()
        {
            string body = site.Get("/StarExhiMgr7003.html").Body;
            Assert.Contains("<a href='StarExhiMgr.aspx?typid=7010&listId=7003&listChiId=7003'><b>照明类7010</b></a>", body);
            Assert.Contains("href='ShowBuss.aspx?atrid=7000&listId=7003' target='_blank'><img  onload=javascript:DrawImage(this,100,70); src='/actor/s_logo7000.jpg'", body);
            Assert.Contains("src='/actor/s_pdt7000.jpg' /></a></p></div></div> <p class='pp2'>柒灯管</p>", body);
        }

        [Fact]
        public void InfoZpShowsZoneWallsAndTabs()
        {
            string body = site.Get("/infozp7004.html").Body;
            Assert.Contains("<a  href='ShowBuss7000_7004.html' target='_blank'><img class='notimg' onload=javascript:DrawImage(this,85,60);  src='/actor/s_logo7000.jpg'", body);
            Assert.Contains("<p class='ppp'>柒灯管</p>", body);
            Assert.Contains("<div id='con_taba_1' style='display: none'  class=''><div class='pdiv'><p>概览内容7020</p>", body);
            Assert.Contains("<li id='taba4' onmouseover=\"setTab('taba',4,8)\">展区介绍7021</li>", body);
            Assert.Contains("<div id='con_taba_4' style='display: none'  class=''><div class='pdiv'><p>介绍内容7021</p>", body);
            Assert.Contains("<li><a href='http://z7022.example/' target='_blank'><img style='height:70px;width:92px'  src='/upload/img/z7022.jpg' />", body);
        }
    }
}
