-- issue 5：首页模板（IndexModel1-4、Index1、IndexSec、IndexThi、IndexThr、IndexFor）读的栏目、新闻、轮播图、展商、论坛、专家、买家（id 5000-5999）
-- 栏目名取自 Web.config（新闻中心、展会观察、明星展商、展品精选、主题展区、专家视点、同期论坛、观众服务）和代码里写死的名字；展商精选（7001，上级 7000）是 issue 7 的
INSERT INTO ef_list (listid, listtopid, listgrandparentid, exhid, listname, listfile, listtype, infoid, newsid, listorder, listifshow, ifbottom) VALUES
 (5000, 0, 0, 1, '展会资讯5000', 'ShowInfo', 2, NULL, NULL, 50, 3, 0),
 (5001, 5000, 0, 1, '新闻中心', 'ShowInfo', 2, NULL, '5001', 1, 1, 0),
 (5002, 5000, 0, 1, '展会观察', 'ShowInfo', 2, NULL, '5004', 2, 1, 0),
 (5003, 5000, 0, 1, '专家报道', 'ShowInfo', 2, NULL, NULL, 3, 1, 0),
 (5009, 0, 0, 1, '展商服务5009', 'ShowInfo', 2, NULL, NULL, 51, 3, 0),
 (5011, 5009, 0, 1, '明星展商', 'StarExhiMgr', 2, NULL, NULL, 2, 1, 0),
 (5012, 5009, 0, 1, '展品精选', 'SelectExhiBitMgr', 2, NULL, NULL, 3, 1, 0),
 (5020, 0, 0, 1, '观众服务', 'ShowInfo', 2, NULL, NULL, 52, 3, 0),
 (5021, 5020, 0, 1, '买家及采购信息', 'GroupBuyer', 2, NULL, NULL, 1, 1, 0),
 (5030, 0, 0, 1, '主题展区', 'ShowInfo', 4, NULL, NULL, 53, 3, 0),
 (5031, 5030, 0, 1, '主题馆5031', 'infozp', 2, NULL, NULL, 1, 1, 0),
 (5040, 0, 0, 1, '新浪微博', '', 1, 5040, NULL, 60, 3, 0),
 (5041, 0, 0, 1, '展览类别', '', 1, 5041, NULL, 61, 3, 0),
 (5042, 0, 0, 1, '招展展商', '', 1, 5042, NULL, 62, 3, 0),
 (5043, 0, 0, 1, '布展分析图更多', '', 1, 5043, NULL, 63, 3, 0),
 (5044, 0, 0, 1, '报展展商更多', '', 1, 5044, NULL, 64, 3, 0),
 (5045, 0, 0, 1, '主题展馆', '', 1, 5045, NULL, 65, 3, 0),
 (5046, 0, 0, 1, '首页论坛活动链接', '', 1, 5046, NULL, 66, 3, 0),
 (5047, 0, 0, 1, '视觉盛宴更多', '', 1, 5047, NULL, 67, 3, 0),
 (5050, 0, 0, 1, '布展分析图', '', 4, NULL, NULL, 70, 3, 0),
 (5051, 0, 0, 1, '微博微信二维码', '', 4, NULL, NULL, 71, 3, 0),
 (5052, 0, 0, 1, '现场闪回', '', 4, NULL, NULL, 72, 3, 0),
 (5053, 0, 0, 1, '照片回顾', 'ShowInfo', 4, NULL, NULL, 73, 3, 0),
 (5060, 0, 0, 1, '专家视点', 'Expert', 2, NULL, NULL, 74, 3, 0),
 (5061, 0, 0, 1, '同期论坛', 'ForumMgr', 2, NULL, NULL, 75, 3, 0);
INSERT INTO ef_info (infoid, infocontent) VALUES
 (5040, '<p>微博5040</p>'), (5041, '<p>展览类别5041</p>'), (5042, '<p>招展展商5042</p>'), (5043, 'Map5043.aspx?a=1'),
 (5044, 'Exh5044.aspx?a=1'), (5045, '<p>主题展馆5045</p>'), (5046, '<p>论坛活动5046</p>'), (5047, '<p>视觉盛宴5047</p>');
-- 新闻：5001 头条、5002 第二条（iftop=1）、5003 焦点（ifindex=1）、5004 普通，5005 专家报道
INSERT INTO ef_news (newsid, newstitle, newstime, newurl, newalone, ifcolor, newthumbnail, newsynopsis) VALUES
 (5001, '头条新闻5001', '2026-05-01 10:00:00', '', 0, 0, 'n5001.jpg', '头条摘要5001'),
 (5002, '次条新闻5002', '2026-05-02 10:00:00', '', 0, 0, 'n5002.jpg', '次条摘要5002'),
 (5003, '焦点新闻5003', '2026-05-03 10:00:00', '', 0, 0, '', ''),
 (5004, '普通新闻5004', '2026-05-04 10:00:00', '', 0, 0, '', ''),
 (5005, '专家报道5005', '2026-05-05 10:00:00', '', 0, 0, '', '');
INSERT INTO ef_news_list (nlid, newsid, listid, sort, iftop, ifindex) VALUES
 (5001, 5001, 5001, 1, 1, 0), (5002, 5002, 5001, 2, 1, 0), (5003, 5003, 5001, 3, 0, 1), (5004, 5004, 5001, 4, 0, 0),
 (5005, 5004, 5002, 1, 0, 0), (5006, 5005, 5003, 1, 0, 0);
-- 轮播图（sort 2、4 是 issue 4 的）
INSERT INTO ef_other (otherid, exhid, sort, otherurl, otherimgpath, otheralone) VALUES
 (5003, 1, 3, 'Left5003.aspx?a=1', 'left5003.jpg', ''),
 (5006, 1, 6, 'Slide5006.aspx?a=1', 'slide5006.jpg', '是'),
 (5010, 1, 10, 'http://slide5010.example/', 'slide5010.jpg', '');
INSERT INTO ef_link (imgid, listid, imgtitle, imgpath, imgcontent, imgalone, imgsort, imgtime, imgifindex) VALUES
 (5030, 5030, '主题链接5030', 'theme5030.jpg', 'Theme5030.aspx?a=1', '是', 1, '2026-05-01 10:00:00', 1),
 (5050, 5050, '布展图5050', 'map5050.jpg', '', '', 1, '2026-05-01 10:00:00', 1),
 (5051, 5051, '二维码5051', 'qr5051.png', '', '', 1, '2026-05-01 10:00:00', 1),
 (5052, 5052, '闪回5052', 'flash5052.jpg', '', '', 1, '2026-05-01 10:00:00', 1),
 (5053, 5053, '照片5053', 'photo5053.jpg', '', '', 1, '2026-05-01 10:00:00', 1);
INSERT INTO ef_link_list (llid, listid, imgid, sort, ifindex) VALUES (5053, 5053, 5053, 1, 1);
INSERT INTO ef_bookmarks (bmid, exhid, bmname, bmsort, bmifshow) VALUES (5001, 1, '主题展区', 1, 1), (5002, 1, '集团买家', 2, 1);
-- 论坛（论坛、采购活动）与专家
INSERT INTO ef_forum (forumid, exhid, forclass, forsort, forumtitle, forurl, foralone, fortime, forendtime, forContent, forimg) VALUES
 (5001, 1, '论坛', 1, '论坛甲5001', 'http://forum5001.example/', 1, '2026-06-01 09:00:00', '2026-06-01 17:00:00', '', ''),
 (5002, 1, '采购活动', 1, '采购活动5002', 'Act5002.aspx?a=1', 0, '2026-06-01 09:00:00', '2026-06-01 17:00:00', '活动介绍5002', 'act5002.jpg');
INSERT INTO ef_forum_exh (feid, forumid, exhid, fesort, fetop, feindex) VALUES (5001, 5001, 1, 1, 1, 1), (5002, 5002, 1, 1, 1, 1);
INSERT INTO ef_expert (expid, exhid, forumid, expname, exppic, expcompany, exptitle, expsynopsis, exppost) VALUES
 (5001, 1, '5001', '专家甲5001', 'e5001.jpg', '公司5001', '题目5001', '简介5001', '教授');
INSERT INTO ef_expert_exh (eid, expid, exhid, esort, eindex) VALUES (5001, 5001, 1, 1, 1);
-- 买家：国内、海外（买家信息）与采购信息
INSERT INTO ef_groupbuyer (gbid, exhid, GbComName, gbsimname, GbLogo, GbPurMsg, GbClafiy, gbifcom, GbIfShow, GbSort) VALUES
 (5001, 1, '国内买家5001', '国内5001', 'gb5001.jpg', '', '国内买家', '买家信息', 1, 1),
 (5002, 1, '海外买家5002', '海外5002', '', '', '海外买家', '买家信息', 1, 2),
 (5003, 1, '采购商5003', '采购5003', '', '求购5003', '', '采购信息', 1, 3);
INSERT INTO ef_groupbuyer_exh (geid, gbid, exhid, GeSort, GeIfIndex) VALUES (5001, 5001, 1, 1, 1), (5002, 5002, 1, 2, 1), (5003, 5003, 1, 3, 1);
-- 展商（CRM 展会号 101）、明星展商、明星展品
INSERT INTO actor (atrid, comid, exhid, atrname, bthcode) VALUES (5001, 5001, 101, '展商甲5001', 'A5001');
INSERT INTO booth (bthid, atrid, srmid, exhid, bthcode, btharea) VALUES (5001, 5001, NULL, 101, 'A5001', 5);
INSERT INTO staractor (atrid, efexhid, atrsort, stratrsort, strifshow) VALUES (5001, 1, 1, 1, 1);
INSERT INTO typeinfo (typid, typname, typtype, exhid) VALUES (5001, '展品类5001', '展品', 101);
INSERT INTO product (id, comid, exhid, typid, pdtname) VALUES (5001, 5001, 101, 5001, '展品甲5001');
INSERT INTO starproduct (pid, exhid, efexhid, strpdtsort, strifshow) VALUES (5001, 101, 1, 1, 1);
