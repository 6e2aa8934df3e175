/*
 * Tests the section pages of the running site. ShowInfo pages render a frame whose iframe source
 * depends on the list's type: TypeText, TypeUpLoad, TypeShow, TypeImg or TypeBook. The Framed
 * helper opens the ShowInfo page and then the page it frames, the same way a visitor would. Other
 * tests cover the VisualFeast, PhotoShow, TogMedia and PhoneMe pages. List pages are checked for
 * paging by following the link from SiteHost.Page2Link and making sure no item appears on both
 * pages. A Ct value in the rewritten URL switches contact content in and is passed along into
 * links and iframe sources.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests
{
    // 栏目页：ShowInfo 及其框入的 Type* 页、VisualFeast、PhotoShow、TogMedia、PhoneMe（数据：tests/data/06b_sections.sql）
    [Collection("Site")]
    public class SectionPagesTests
    {
        /// <summary>
        /// Shared fixture from the "Site" collection; every test here works against the same site
        /// and database.
        /// </summary>
        readonly SiteHost site;

        public SectionPagesTests(SiteHost site)
        {
            this.site = site;
        }

        // 访客打开 ShowInfo{listid}.html，再打开它框入的页面
        string Framed(string showInfo)
        {
            // Takes the src of the first iframe, written with double quotes. That src is relative,
            // so "/" is added in front before opening it.
            return site.Open("/" + Regex.Match(site.Open(showInfo), "<iframe[^>]* src=\"([^\"]*)\"").Groups[1].Value);
        }

        [Fact]
        public void ShowInfoFramesTheTypePageItsListTypePicks()
        {
            string top = site.Open("/ShowInfo6500.html");
            // The page title combines the list name with further fixed parts, separated by "|".
            Assert.Contains("<title>栏目6500|电子展|dralelor</title>", top);
            Assert.Contains("src=\"TypeText.aspx?infoid=6500\"", top);
            // A Ct suffix in the rewritten file name is carried into the iframe query as lid and
            // Ct, next to the infoid.
            Assert.Contains("src=\"TypeText.aspx?infoid=6500&lid=6580&Ct=t6b\"", site.Open("/ShowInfo6580&Ct=t6b.html"));
            // The rewritten name is also accepted in lower case ("showinfo").
            Assert.Contains("src=\"TypeUpLoad.aspx?listid=6510\"", site.Open("/showinfo6510.html"));
            Assert.Contains("src=\"TypeShow.aspx?listid=6520\"", site.Open("/ShowInfo6520.html"));
            Assert.Contains("src=\"TypeImg.aspx?listid=6530\"", site.Open("/ShowInfo6530.html"));
            Assert.Contains("src=\"TypeBook.aspx?chilid=6540\"", site.Open("/ShowInfo6540.html"));
        }

        [Fact]
        public void TypeTextShowsInfoOrTheContactOfCt()
        {
            Assert.Contains("<div><p>栏目正文6500</p></div>", Framed("/ShowInfo6500.html"));
            // When Ct is present, TypeText shows the contact text for Ct instead of the section's
            // own text.
            string contact = Framed("/ShowInfo6580&Ct=t6b.html");
            Assert.Contains("<div><p>联系电话6590</p></div>", contact);
            Assert.DoesNotContain("栏目正文6500", contact);
        }

        [Fact]
        public void TypeUpLoadListsDownloadsThroughUpLoadAndPages()
        {
            string first = Framed("/ShowInfo6510.html");
            // Downloads link to UpLoad.ashx by file id, not to the stored path. File 6520 is on
            // page 1 and 6500 is on page 2.
            Assert.Contains("<li><a href='UpLoad.ashx?fileid=6520' target='_blank'>下载文件6520</a>", first);
            Assert.DoesNotContain("下载文件6500", first);
            SiteHost.Reply file = site.Get("/UpLoad.ashx?fileid=6520");
            // UpLoad.ashx looks up the id and redirects (302) to the stored file under /upload/up.
            Assert.Equal(302, file.Status);
            Assert.Equal("/upload/up/d6520.pdf", file.Location);
            // The pager writes rewritten URLs whose last part is the list id, 6510 here.
            Assert.Equal("TypeUpLoad2_20_6510.html", SiteHost.Page2Link(first));
            string second = site.Open("/" + SiteHost.Page2Link(first));
            Assert.Contains("<li><a href='UpLoad.ashx?fileid=6500' target='_blank'>下载文件6500</a>", second);
            Assert.DoesNotContain("下载文件6520", second);
        }

        [Fact]
        public void TypeShowListsFileLinksAndPages()
        {
            string first = Framed("/ShowInfo6520.html");
            // Unlike TypeUpLoad, TypeShow links straight to the file path under /upload/up.
            Assert.Contains("<li><a href='/upload/up/s6550.pdf' target='_blank'>直链文件6550</a>", first);
            Assert.DoesNotContain("直链文件6530", first);
            Assert.Equal("TypeShow2_20_6520.html", SiteHost.Page2Link(first));
            string second = site.Open("/" + SiteHost.Page2Link(first));
            Assert.Contains("<li><a href='/upload/up/s6530.pdf' target='_blank'>直链文件6530</a>", second);
            Assert.DoesNotContain("直链文件6550", second);
        }

        [Fact]
        public void TypeImgShowsPictureLinksAndPages()
        {
            string first = Framed("/ShowInfo6530.html");
            Assert.Contains("<li><a href='http://link6500.example/'  class='preview'  target='_blank'  ><img src='/upload/img/6500.jpg' /></a><p>图6500</p></li>", first);
            Assert.DoesNotContain("图6512", first);
            string second = site.Open("/TypeImg.aspx" + SiteHost.Page2Link(first));
            Assert.Contains("<img src='/upload/img/6512.jpg' /></a><p>图6512</p>", second);
            Assert.DoesNotContain("图6500", second);
        }

        [Fact]
        public void TypeBookShowsATabAndPanelPerChild()
        {
            string book = Framed("/ShowInfo6540.html");
            // Each child list gets one tab. Only the first tab has class hover1, and setTab's
            // third argument is 3, matching the three children checked in this test.
            Assert.Contains("<li class='hover1' id=taba1 onMouseOver=\"setTab('taba',1,3)\">正文页6541</li><li  id=taba2 onMouseOver=\"setTab('taba',2,3)\">下载页6542</li>", book);
            // The first panel is shown; the second panel carries style='display:none' (checked
            // below), so only the hovered tab's panel is visible.
            Assert.Contains("<div id='con_taba_1'  class=''><div class='pdiv'><p>分栏正文6541</p></div></div>", book);
            // An image child renders preview links whose onclick returns false, so clicking shows
            // the preview instead of following the link.
            Assert.Contains("<li><a href='/upload/img/b6543.jpg' onclick='javascript:return false;'  class='preview' target='_blank'><img  src='/upload/img/b6543.jpg'  /></a><p>分栏图6543</p></li>", book);
            // A download-type child renders its file list through UpLoad.ashx inside its own
            // panel.
            Assert.Contains("<div id='con_taba_2' style='display:none' class=''>    <div class='newsList'><ul class='mian-ul' ><li><a href='UpLoad.ashx?fileid=6560' target='_blank'>手册文件6560</a>", book);
        }

        [Fact]
        public void VisualFeastShowsTabsOfListChiId()
        {
            // The tabs here come from the list's child lists: two tabs, so setTab is passed 2.
            string feast = site.Open("/VisualFeast6550.html");
            Assert.Contains("<li class='hover1' id=taba1 onMouseOver=\"setTab('taba',1,2)\">相片6551</li>", feast);
            Assert.Contains("<li><a rel='example_group' href='/upload/img/v6530.jpg' title=''><img alt=''  src='/upload/img/v6530.jpg' /></a><p>视觉图6530</p></li>", feast);
            Assert.Contains("<li><a href='UpLoad.ashx?fileid=6561' target='_blank'>资料文件6561</a>", feast);
            // A breadcrumb joins parent and child list names with "&nbsp;>&nbsp;".
            Assert.Contains("栏目6500&nbsp;>&nbsp;视觉6550", feast);
        }

        // 直链文件（类型 5）与 UpLoad.ashx 一样放在 ImgRoot 下（数据：tests/data/16_news.sql）
        [Fact]
        public void DirectFileLinksKeepImgRoot()
        {
            // The same file-path rule holds for VisualFeast, for TypeBook opened directly by
            // chilid, and for the infozp tab pages.
            Assert.Contains("<li><a href='/upload/up/f16111.pdf' target='_blank'>直链文件16111</a>", site.Open("/VisualFeast16110.html"));
            Assert.Contains("<li><a href='/upload/up/t16121.pdf' target='_blank'>直链文件16121</a>", site.Open("/TypeBook.aspx?chilid=16120"));
            Assert.Contains("<li><a href='/upload/up/z16102.pdf' target='_blank'>直链文件16102</a>", site.Open("/infozp16100.html"));
        }

        // 展区页签的正文里有花括号
        [Fact]
        public void InfoZpTabShowsTextWithBraces()
        {
            // The text of the fourth tab is written out with its braces unchanged.
            Assert.Contains("<div id='con_taba_4' style='display: none'  class=''><div class='pdiv'><p>报价{含税}16101</p></div></div>", site.Open("/infozp16100.html"));
        }

        [Fact]
        public void PhotoShowShowsPicturesAndPages()
        {
            // PhotoShow uses its own title. Image 6512 is on page 1 and 6500 is on page 2.
            string first = site.Open("/PhotoShow6560.html");
            Assert.Contains("<title>相册标题6560</title>", first);
            Assert.Contains("rel='example_group' href='/upload/img/6512.jpg' title='' target='_blank' ><img alt=''  src='/upload/img/6512.jpg' /></a><p>图6512</p>", first);
            Assert.DoesNotContain("图6500", first);
            // The pager link holds the page number and, last, the list id.
            Assert.Equal("PhotoShow2_12_6560.html", SiteHost.Page2Link(first));
            string second = site.Open("/" + SiteHost.Page2Link(first));
            Assert.Contains("href='/upload/img/6500.jpg' title='' target='_blank' ><img alt=''  src='/upload/img/6500.jpg' /></a><p>图6500</p>", second);
            Assert.DoesNotContain("图6512", second);
        }

        [Fact]
        public void TogMediaShowsPictureLinksPerChild()
        {
            string media = site.Open("/TogMedia6570.html");
            Assert.Contains("<title>合作媒体标题6570</title>", media);
            // Each child list becomes an h5 group heading, followed by its linked images at
            // 130×80.
            Assert.Contains("<h5><div>媒体组6571</div></h5><ul class='con_taba_ulb'><li><a href='http://media6520.example/'  target='_blank'  ><img style='height:80px;width:130px' src='/upload/img/m6520.jpg'></a></li>", media);
        }

        [Fact]
        public void TogMediaWithoutAKnownListShowsNoGroups()
        {
            // With no listid, or an unknown one, the page still answers 200 (Open checks this) but
            // renders no groups.
            Assert.DoesNotContain("媒体组", site.Open("/TogMedia.aspx"));
            Assert.DoesNotContain("媒体组", site.Open("/TogMedia.aspx?listid=16999"));
        }

        [Fact]
        public void PhoneMeShowsTheContactOfCt()
        {
            // The PhoneMe link on the ShowInfo page keeps the Ct taken from the rewritten URL, and
            // PhoneMe shows that Ct's contact text.
            Assert.Contains("<a href=\"PhoneMe.aspx?&Ct=t6b\">", site.Open("/ShowInfo6500&Ct=t6b.html"));
            Assert.Contains("<div><p>联系电话6590</p></div>", site.Open("/PhoneMe.aspx?&Ct=t6b"));
        }
    }
}
