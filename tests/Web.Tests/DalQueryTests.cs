/*
 * Runs BLL and Common lookups against the fixture database, reads one column of each returned
 * table as strings and compares it in row order with the expected values. Counts are checked next
 * to the pages they belong to. Each test covers one kind of query that a page relies on: paging,
 * search, multi-table batches, date filters, and empty or missing keys.
 */
using System.Data;
using System.Linq;
using BLL;
using DAL;
using Xunit;

namespace Web.Tests
{
    // 各页面依赖的几类查询，经 stubs/SqlClient 在 SQLite 上按 SQL Server 的结果返回
    [Collection("Dal")]
    public class DalQueryTests
    {
        /// <summary>
        /// Row order is kept, so Equal also checks sorting; a DBNull cell comes out as an empty
        /// string.
        /// </summary>
        private static string[] Col(DataTable dt, string name)
        {
            return dt.Rows.Cast<DataRow>().Select(r => r[name].ToString()).ToArray();
        }

        [Fact]
        public void NewsPageTwoComesInOrder()
        {
            // Page 2, at 2 rows a page over the five rows of list 3700, holds the third and fourth
            // rows, here 3003 then 3002.
            DataTable dt = new NewsBLL().GetNewsIdByListId("3700", 2, 2);
            Assert.Equal(new[] { "新闻3003", "新闻3002" }, Col(dt, "newstitle"));
            Assert.Equal(5, new NewsBLL().GetNewsIdCountByListId("3700"));
        }

        [Fact]
        public void ActorSearchByNameAndCategoryPagesAndCounts()
        {
            ActorBLL bll = new ActorBLL();
            // The name search ignores case: ZETA and zeta find the same two rows, and page 2 at
            // one row a page holds only the second, 3001.
            Assert.Equal(new[] { "3002", "3001" }, Col(bll.GetSelectedActor(1, 10, "ZETA", "", "3100", "2", ""), "AtrId"));
            Assert.Equal(new[] { "3001" }, Col(bll.GetSelectedActor(2, 1, "zeta", "", "3100", "2", ""), "AtrId"));
            Assert.Equal(2, bll.GetSelectActorCount("zeta", "", "3100", "2", ""));
        }

        [Fact]
        public void ExhiBussListFillsStarredAndNewestTables()
        {
            // One batch of two selects fills Table and Table1, one result set each.
            DataSet ds = new ActorBLL().GetExhiBussList("3500");
            Assert.Equal(new[] { "3001" }, Col(ds.Tables["Table"], "atrid"));
            Assert.Equal("logo3001.jpg", ds.Tables["Table"].Rows[0]["FilPath"]);
            Assert.Equal(new[] { "3002" }, Col(ds.Tables["Table1"], "atrid"));
        }

        [Fact]
        public void PhotoGalleryPageAndLinkCount()
        {
            Assert.Equal(new[] { "图3003", "图3002" }, Col(new Link_ListBLL().GetLLByListid(2, 2, "3600"), "imgtitle"));
            Assert.Equal(5, new LinkBLL().GetLinkCountByListId("3600"));
        }

        [Fact]
        public void PastExhibitionsEndBeforeNow()
        {
            ExhiBLL bll = new ExhiBLL();
            // A page size of 1000 puts every past exhibition on one page; 3002 and exhibition 1
            // must not be among them.
            string[] ids = Col(bll.GetPastExhi(1, 1000), "exhid");
            Assert.Contains("3001", ids);
            Assert.DoesNotContain("3002", ids);
            Assert.DoesNotContain("1", ids);
            Assert.True(bll.GetExhiCount() >= 1);
        }

        [Fact]
        public void CrmExhidLookup()
        {
            Assert.Equal("101", Common.Common.GetCrmExhidByExhid("1"));
            Assert.Equal("", Common.Common.GetCrmExhidByExhid(null));
        }
        [Fact]
        public void EmptyForumOrListIdFindsNothing()
        {
            ExpertBLL expert = new ExpertBLL();
            // An empty id must find nothing rather than match every row.
            Assert.Equal(1, expert.GetNewExpertCount("15001"));
            Assert.Equal(0, expert.GetNewExpertCount(""));
            Assert.Equal(0, expert.GetNewPageExpert(1, 4, "").Rows.Count);
            Assert.Equal(5, new Link_ListBLL().GetLLCount("3600"));
            Assert.Equal(0, new Link_ListBLL().GetLLCount(""));
            Assert.Equal(0, new Link_ListBLL().GetLL("", "照片回顾").Rows.Count);
            Assert.Equal(0, new ActorBLL().GetCatalogByAtrid("").Rows.Count);
        }

        [Fact]
        public void SearchTextWithAndOrMatchesAsTyped()
        {
            ActorBLL actor = new ActorBLL();
            // The words and and or inside the search text match literally, so each phrase finds
            // exactly its one row.
            Assert.Equal(new[] { "15001" }, Col(actor.GetSelectedActor(1, 10, "Light and Sound", "", "", "2", ""), "AtrId"));
            Assert.Equal(1, actor.GetSelectActorCount("Light and Sound", "", "", "2", ""));
            Assert.Equal(new[] { "Lamp or Bulb 15001" }, Col(new ProductBLL().GetProductList(1, 10, "Lamp or Bulb", "", "", "", "3"), "pdtname"));
            Assert.Equal(new[] { "Rock and Roll 15001" }, Col(new NewsBLL().GetNewsLikeNewsTitle("Rock and Roll", 1, 10), "newstitle"));
        }

        [Fact]
        public void MissingRowGivesEmptyText()
        {
            Assert.Equal("", new ActorBLL().GetCompanyShowByAtrId("15999"));
            Assert.Equal("", new TypeInfoBLL().GetTypNameByTypid("15999"));
        }

        [Fact]
        public void PagesFollowTheListOrder()
        {
            int[] pages = { 1, 2, 3 };
            // Three pages of one row each, joined in page order, must give the rows in the list's
            // own order.
            Assert.Equal(new[] { "文件15001", "文件15002", "文件15003" }, pages.SelectMany(p => Col(new FileBLL().GetFileByListId("15100", p, 1), "filetitle")).ToArray());
            Assert.Equal(new[] { "Review15 A", "Review15 B", "Review15 C" }, pages.SelectMany(p => Col(new GroupBuyer_ExhBLL().GetGBExh(p, 1, "Review15", ""), "gbcomname")).ToArray());
        }

        [Fact]
        public void CountsMatchTheListedRows()
        {
            ForumBLL forum = new ForumBLL();
            // The forum count must equal the number of rows listed on one 1000-row page.
            Assert.Equal(forum.GetForumByExhid(1, 1000).Rows.Count, forum.GetForumCount());
            ActorBLL actor = new ActorBLL();
            Assert.Equal(new[] { "15001" }, Col(actor.GetSelectedActor(1, 10, "", "", "15200", "1", ""), "AtrId"));
            Assert.Equal(1, actor.GetSelectActorCount("", "", "15200", "1", ""));
        }
    }
}
