/*
 * Checks the static helpers of Common.Common that list pages share by calling them directly and
 * asserting on fragments of the returned HTML or text. It covers the .html pager, the forum
 * query-string pager, trimming with a length cap and the filter on search input.
 */
using Xunit;

namespace Web.Tests
{
    // 分页条、截取与过滤：每个列表页都靠 Common 的这些规则
    public class CommonRulesTests
    {
        [Fact]
        public void PagerLinksCarryPageSizeListAndCt()
        {
            // Links read name, page, _size, _list id and then the Ct text before .html; 35 rows at
            // 10 a page make 4 pages, so the last-page link is News4 and next from page 2 is
            // News3.
            string html = Common.Common.ShowPageNavigate("News", 10, 2, 35, "7", "", "&Ct=abc");
            Assert.Contains("href='News1_10_7&Ct=abc.html'><<", html);
            Assert.Contains("href='News1_10_7&Ct=abc.html'><", html);
            Assert.Contains("background:#999' href='News2_10_7&Ct=abc.html'>2<", html);
            Assert.Contains("href='News3_10_7&Ct=abc.html'>></a>", html);
            Assert.Contains("href='News4_10_7&Ct=abc.html'>>></a>", html);
        }

        [Fact]
        public void PagerDisablesEndsOnFirstAndLastPage()
        {
            // 11 rows at 5 a page make 3 pages; on page 1 the first and previous links go nowhere,
            // and on page 3 the next and last ones do.
            string first = Common.Common.ShowPageNavigate("Expert", 5, 1, 11, "4", "", "");
            Assert.StartsWith("<li><a class='pageLink' href='javascript:void(0)'><<</a></li> <li><a class='pageLink' href='javascript:void(0)'><</a></li>", first);
            Assert.Contains("href='Expert2_5_4.html'>></a>", first);
            string last = Common.Common.ShowPageNavigate("Expert", 5, 3, 11, "4", "", "");
            Assert.Contains("href='javascript:void(0)'>></a></li>  <li><a class='pageLink' href='javascript:void(0)'>>></a>", last);
            Assert.Contains("href='Expert1_5_4.html'><<", last);
        }

        [Fact]
        public void PagerPutsDyhAfterHtmlCollapsesListIdAndSkipsSinglePage()
        {
            // A Ct starting with ? goes after .html instead of before it, the list id 5,5 is
            // written once, and a single page of 10 rows gives no pager at all.
            string dyh = Common.Common.ShowPageNavigate("PhotoShow", 12, 1, 30, "5,5", "", "?Ct=dyh");
            Assert.Contains("href='PhotoShow2_12_5.html?Ct=dyh'>2<", dyh);
            Assert.DoesNotContain("5,5", dyh);
            Assert.Equal("", Common.Common.ShowPageNavigate("News", 10, 1, 10, "7", "", ""));
        }

        [Fact]
        public void ForumPagerUsesQueryOnCurrentPath()
        {
            string html = Common.Common.ForumShowPageNavigate(4, 2, 9, "3", "12", "&Ct=x");
            Assert.Contains("href='?pageIndex=1&pageSize=4&listId=3&id=12&Ct=x'><<", html);
            Assert.Contains("href='?pageIndex=3&pageSize=4&listId=3&id=12&Ct=x'>>></a>", html);
            Assert.Equal("", Common.Common.ForumShowPageNavigate(4, 1, 4, "3", "12", ""));
        }

        [Fact]
        public void GetLengthCutsOnlyPastTheLimit()
        {
            Assert.Equal("short", Common.Common.GetLength("  short ", 10));
            string cut = Common.Common.GetLength("abcdefghijklmnopqrstuvwxyz", 8);
            Assert.Equal("abcdefghij...", cut);
        }

        [Fact]
        public void PreventSqlLowersAndStripsInjection()
        {
            Assert.Equal("led", Common.Common.PreventSql("LED"));
            // Input is lowered, and the quote, the word or, = and -- are taken out, leaving
            // spaces.
            Assert.Equal("x   1 1 ", Common.Common.PreventSql("x' or 1=1--"));
            Assert.Equal("<>alert(1)</>", Common.Common.PreventSql("<SCRIPT>alert(1)</script>"));
            Assert.Null(Common.Common.PreventSql(null));
        }
    }
}
