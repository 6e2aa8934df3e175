-- 问题 6a：新闻、栏目新闻、媒体、往届展会、展品范围（id 6000-6499）；顶层栏目 listifshow=3，不进菜单
INSERT INTO ef_list (listid, listtopid, exhid, listname, listtitle, listfile, listtype, listorder, listifshow) VALUES
 (6001, 0, 1, '六甲快讯', '', 'MediaPublish', 2, 1, 3),
 (6002, 0, 1, '往届展会', '往届展会回顾', 'ShowBefor', 1, 2, 3),
 (6003, 0, 1, '展品范围', '', 'ExhiMgr', 1, 3, 3),
 (6004, 6003, 1, '展品分类', '展品分类一览', 'ExhiMgr', 1, 1, 1),
 (6005, 6003, 1, '锂电池', '', 'InfoZp', 1, 2, 1),
 (6006, 6003, 1, 'LED', '', 'InfoZp', 1, 3, 1),
 (6007, 0, 1, '支持媒体', '', 'MediaPublish', 1, 4, 3),
 (6008, 0, 1, '展会报道', '', 'TypeList', 2, 5, 3),
 (6009, 6012, 1, '焦点关注', '', 'TypeList', 2, 6, 3),
 (6010, 0, 1, '展商动态', '', 'TypeList', 2, 7, 3),
 (6011, 0, 1, '论坛报道', '', 'TypeList', 2, 8, 3),
 (6012, 0, 1, '展会新闻', '', 'TypeList', 2, 9, 3);
-- 25 条新闻 6001-6025（雁栖快讯01..25，2199 年，越大越新），都在栏目 6001
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 25)
INSERT INTO ef_news (newsid, newstitle, newsname, newscontent, newstime, newsource, newalone)
SELECT 6000 + i, '雁栖快讯' || printf('%02d', i), '展会快讯', '<p>雁栖正文' || i || '</p>',
 datetime('2199-01-01 08:00:00', '+' || i || ' days'), '六甲社', 0 FROM n;
INSERT INTO ef_news_list (nlid, newsid, listid, sort, iftop, ifindex) SELECT newsid, newsid, 6001, 0, 0, 0 FROM ef_news WHERE newsid BETWEEN 6001 AND 6025;
-- 新闻页旁栏（展会报道、焦点关注、展商动态、论坛报道）
INSERT INTO ef_news_list (nlid, newsid, listid, sort, iftop, ifindex) VALUES
 (6101, 6025, 6008, 0, 0, 0), (6102, 6022, 6009, 0, 0, 0), (6103, 6024, 6010, 0, 0, 0), (6104, 6023, 6011, 0, 0, 0);
INSERT INTO ef_link (imgid, listid, imgtitle, imgpath, imgcontent, imgalone, imgsort) VALUES
 (6001, 6007, '六甲日报', 'media/6001.jpg', 'http://media6001.example/', '是', 1);
-- 16 届往届展会 6001-6016（2025 年，6001 最新）
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 16)
INSERT INTO ef_exh (exhid, exhname, exhclass, exhbgtime, exhendtime, exhadress, exhurl, exhcontent, ifeng)
SELECT 6000 + i, '往届六甲展' || printf('%02d', i), '展会', datetime('2025-12-01 09:00:00', '-' || i || ' days'),
 datetime('2025-12-03 17:00:00', '-' || i || ' days'), '六甲会展中心', CASE i WHEN 1 THEN 'http://exh6001.example/' ELSE '' END, '<p>六甲展介绍' || i || '</p>', 0 FROM n;
