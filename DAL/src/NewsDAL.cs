/*
 * Reads news through ef_news joined to the ef_news_list link table, where each link row carries a
 * listid, a per-list sort and the nlid used for paging. Lists are ordered by nl.sort, then by
 * newest newstime. The iftop and ifindex flags split a list into a top item, focus items and the
 * rest, and methods that take a skip count page within one of those groups. Title search binds a
 * parameter, while ids and list ids pass through NumberList.
 */
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using Common;

namespace DAL
{
    public class NewsDAL
    {
        ListDAL dalList = new ListDAL();

        private static string NumberList(string value)
        {
            // Each comma-separated part must parse as a long, so "3, 7" becomes "3,7" and a
            // non-numeric part throws FormatException.
            return string.Join(",", value.Split(',').Select(v => long.Parse(v.Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)).ToArray());
        }

        /// <summary>
        /// 获取listid 下的 但数据类型 并且按分页返回
        /// </summary>
        /// <param name="listid"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetNewsIdByListId(string listid, int pageIndex, int pageSize)
        {

            dalList.GetListByListid(listid);
            // The where clause on nl.listid drops news rows with no link, so the left join acts
            // like an inner join here. newstitle is not null is repeated in the subquery so the
            // skipped nlids match the page: pageIndex 2 with pageSize 10 returns rows 11–20.
            string sql = string.Format(@"select top {0} * from ef_news as n left join ef_news_list as nl on n.newsid=nl.newsid  where   nlid not in ( select top {1}  nlid from ef_news as n left join ef_news_list as nl on n.newsid=nl.newsid where nl.listid={2} and newstitle is not null order by nl.sort,newstime desc  )
                                           and  nl.listid={2} and newstitle is not null order by nl.sort,newstime desc  ", pageSize, (pageIndex - 1) * pageSize, NumberList(listid));
            return DBHelper.SelectCommand(sql);
        }
        
        /// <summary>
        /// 根据listid获取新闻总条数
        /// </summary>
        /// <param name="listid"></param>
        /// <returns></returns>
        public object GetNewsIdCountByListId(string listid)
        {
            dalList.GetListByListid(listid);

            // Counts with the same join and filters as GetNewsIdByListId, giving that method's
            // total.
            string sql = string.Format(@"select count(*)  from ef_news as n left join ef_news_list as nl on n.newsid=nl.newsid  where nl.listid={0} and newstitle is not null ", NumberList(listid));
            return DBHelper.ExecuteScalar(sql);
        }
        /// <summary>
        /// 根据listid 获取新闻ids
        /// </summary>
        /// <param name="listId"></param>
        /// <returns></returns>
        public DataTable GetNewsByListId(string listId)
        {
            dalList.GetListByListid(listId);

            // Returns all linked news with a title for one list, in display order.
            string sql = string.Format(@"select * from ef_news as n left join ef_news_list as nl on n.newsid=nl.newsid  where nl.listid={0} and newstitle is not null order by nl.sort,newstime desc ", NumberList(listId));
            return DBHelper.SelectCommand(sql);
        }



        /// <summary>
        /// 根据newsid获取相应的新闻内容
        /// </summary>
        /// <param name="newsId">newsid</param>
        /// <returns></returns>
        public DataTable GetNewsByNewsId(string newsId)
        {
            // newsId may hold several ids: "3, 7" becomes in (3,7).
            string sql = string.Format(@"select * from  ef_news where newsid in ({0})", NumberList(newsId));
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 展会首页-新闻动态top 5
        /// </summary>
        /// <returns></returns>
        public DataTable GetTopNews(string topCount,string listId)
        {
            // listId may name several lists. distinct merges link rows only when every selected
            // column matches, so a news item in two lists with different sort values appears
            // twice.
            string sql = string.Format(@"select distinct top {0} n.newsid,newstitle,newscontent,newstime,sort,newurl from ef_news as n left join ef_news_list as nl  on n.newsid=nl.newsid where  nl.listid in ({1})  order by nl.sort,newstime desc ", NumberList(topCount), NumberList(listId));
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 根据模糊查询获取新闻资讯
        /// </summary>
        /// <param name="title"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetNewsLikeNewsTitle(string title,int pageIndex,int pageSize)
        {
            // @title is bound in both halves of the query, while pageIndex and pageSize are
            // formatted in as ints.
            string sql = string.Format(@"select  top {0} * from ef_news where newsid not in 
                     (select top {1} newsid from ef_news where newstitle like '%'+@title+'%' order by newstime desc) and newstitle like '%'+@title+'%' order by newstime desc", pageSize, (pageIndex - 1) * pageSize);
            // A null title becomes "", so the pattern '%%' matches every row with a non-null
            // newstitle.
            return DBHelper.SelectCommand(sql, new SqlParameter("@title", title ?? ""));

        }

        /// <summary>
        /// 根据模糊查询后的相应条数
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public object GetNewsCountLikeNewsTitle(string title)
        {
            string sql = @"select count(*) from ef_news where newstitle like '%'+@title+'%'";
            // Uses the same pattern and null handling as the paged search, giving its total.
            return DBHelper.ExecuteScalar(sql, new SqlParameter("@title", title ?? ""));
        }

        /// <summary>
        /// 第一条
        /// </summary>
        /// <param name="newsIds"></param>
        /// <returns></returns>
        public DataTable GetFirstNews(string newsIds,string listid)
        {
            // Returns the first iftop=1 item of the list in display order, so at most one row.
            string sql =string.Format( @" select top 1 * from ef_news as n left join ef_news_list as nl on n.newsid=nl.newsid  where nl.listid={0} and iftop=1 order by nl.sort,newstime desc ",NumberList(listid));
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 不去 第一个
        /// </summary>
        /// <param name="newsids"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable GetNoFirstNews(string newsids,int count,string listid)
        {
            // Skips the first count iftop=1 items and returns the next one, so count=2 yields the
            // third top item.
            string sql = string.Format(@" select top 1 * from ef_news as n left join ef_news_list as nl on n.newsid=nl.newsid where nl.listid={0} and iftop=1 and  nlid not in (
                                          select top {1} nlid from ef_news as n left join ef_news_list as nl on n.newsid=nl.newsid where nl.listid={0} and iftop=1  order by nl.sort,newstime desc )  order by nl.sort,newstime desc   ", NumberList(listid),count);
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 只有多条
        /// </summary>
        public DataTable GetFocusNews(string newsIds, int count, string listid)
        {
            // Focus items are those with ifindex=1 and iftop=0; this returns the first count of
            // them in display order.
            string sql = string.Format(@" select top {1} * from ef_news as n left join ef_news_list as nl on n.newsid=nl.newsid where nl.listid={0} and ifindex=1 and iftop=0  order by nl.sort,newstime desc", NumberList(listid), count);
            return DBHelper.SelectCommand(sql);
        }


        /// <summary>
        /// 不取第一条
        /// </summary>
        public DataTable GetNoFocusNews(string newsids, int topCount, int notTopCount, string listid)
        {
            // Covers the same group as GetFocusNews, with the join written from the link table. It
            // skips notTopCount rows and takes topCount, so 1 and 4 give rows 2–5.
            string sql = string.Format(@"  select top {0} * from ef_news_list as nl left join  ef_news n on n.newsid=nl.newsid where nl.listid={1} and ifindex=1 and iftop=0 and nlid not in (
                                  select top {2} nlid from ef_news_list as nl left join  ef_news n on n.newsid=nl.newsid where nl.listid={1} and ifindex=1 and iftop=0 order by nl.sort,newstime desc ) order by nl.sort,newstime desc  ",topCount,NumberList(listid),notTopCount);
            return DBHelper.SelectCommand(sql);
        }

        /// <summary>
        /// 详细参考以上
        /// </summary>
        /// <param name="newsIds"></param>
        /// <returns></returns>
        public DataTable GetSNews(string newsIds, int count, string listid)
        {
            // Rows where ifindex or iftop is null also fail the != tests, so only rows with both
            // flags set to a value other than 1 are returned.
            string sql = string.Format(@" select top {0} * from ef_news as n left join ef_news_list as nl on n.newsid=nl.newsid where nl.listid={1} and ifindex!=1 and iftop!=1  order by nl.sort,newstime desc", count, NumberList(listid));
            return DBHelper.SelectCommand(sql);
        }


    }
}
