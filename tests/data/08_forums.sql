-- issue 8：论坛、专家、买家页面的测试数据（id 8000-8999）
-- 栏目：8000 为上级（不进顶部菜单），8001-8004 为其子栏目；8011-8014 为论坛 8101 的栏目
INSERT INTO ef_list (listid, listtopid, exhid, forumid, listname, listtitle, listkeyword, listdescription, listfile, listtype, infoid, listorder, listifshow) VALUES
 (8000, 8999, 1, NULL, '八号活动', '', '', '', 'ForumMgr', NULL, NULL, 1, 1),
 (8001, 8000, 1, NULL, '论坛列表', '论坛列表标题', '', '', 'ForumMgr', NULL, NULL, 1, 1),
 (8002, 8000, 1, NULL, '采购列表', '', '', '', 'Procurement', NULL, NULL, 2, 1),
 (8003, 8000, 1, NULL, '专家列表', '', '', '', 'Expert', NULL, NULL, 3, 1),
 (8004, 8000, 1, NULL, '买家列表', '', '', '', 'GroupBuyer', NULL, NULL, 4, 1),
 (8011, 8010, 1, 8101, '论坛介绍', '', '', '', 'ForumShow', 1, 8011, 1, 1),
 (8012, 8010, 1, 8101, '论坛嘉宾', '', '', '', 'ForumExpert', NULL, NULL, 2, 1),
 (8013, 8010, 1, 8101, '论坛相册', '', '', '', 'ForumPhotoImg', NULL, NULL, 3, 1),
 (8014, 8010, 1, 8101, '论坛图片', '', '', '', 'ForumShow', 4, NULL, 4, 1);
INSERT INTO ef_info (infoid, infocontent) VALUES (8011, '八号论坛介绍');

-- 论坛 8101-8123（论坛）与 8201-8223（采购活动），时间最早，排在列表最前；23 条即两页
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 23)
INSERT INTO ef_forum (forumid, exhid, forclass, forsort, forumtitle, forurl, foralone, fortime, forendtime, theme, forroom)
SELECT 8100 + i, 1, '论坛', i, '八号论坛' || printf('%02d', i), '', 0, printf('2000-01-%02d 09:00:00', i), printf('2000-01-%02d 17:00:00', i + 1), '主题' || i, '八号厅' FROM n
UNION ALL
SELECT 8200 + i, 1, '采购活动', i, '八号采购会' || printf('%02d', i), '', 0, printf('2000-01-%02d 09:00:00', i), printf('2000-01-%02d 17:00:00', i), '采购主题' || i, '采购厅' FROM n;
INSERT INTO ef_forum_exh (feid, forumid, exhid, fesort, fetop, feindex) SELECT forumid, forumid, 1, forsort, 0, 0 FROM ef_forum WHERE forumid BETWEEN 8101 AND 8223;

-- 专家 8001-8005，esort 最小，排在最前；每页 4 人，第 5 人在第 2 页；8001 是论坛 8101 的嘉宾
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 5)
INSERT INTO ef_expert (expid, exhid, expname, exppic, expcompany, exptitle, expsynopsis, exppost, expforumtype, forumid)
SELECT 8000 + i, 1, '八号专家' || i, 'exp' || i || '.jpg', '专家单位' || i, '演讲题目' || i, '简介' || i, '教授', 1, '8101' FROM n;
INSERT INTO ef_expert_exh (eid, expid, exhid, esort, eindex) SELECT expid, expid, 1, expid - 9000, 0 FROM ef_expert WHERE expid BETWEEN 8001 AND 8005;
INSERT INTO ef_forum_expert (feid, forumid, expid, fetype, sort) VALUES (8001, 8101, 8001, 1, 1);

-- 论坛图片链接（8014）与相册（8013）
INSERT INTO ef_link (imgid, listid, imgtitle, imgpath, imgcontent, imgalone, imgsort) VALUES
 (8014, 8014, '八号图片', 'f8014.jpg', 'http://example.com/f8014', '是', 1),
 (8013, 8013, '八号相片', 'p8013.jpg', '', '否', 1),
 (8015, 8013, '八号相片二', 'p8015.jpg', '', '否', 2);
INSERT INTO ef_link_list (llid, listid, imgid, sort, ifindex) VALUES (8013, 8013, 8013, 1, 0), (8015, 8013, 8015, 2, 0);

-- 买家 8001、8002
INSERT INTO ef_groupbuyer (gbid, exhid, GbComName, GbComUrl, GbLogo, GbContent, GbPurMsg, GbClafiy, GbOtherCla, gbifcom, GbIfShow, GbSort) VALUES
 (8001, 1, '八号甲公司', 'www.example.com', 'gb8001.jpg', '甲公司简介', '采购电容器', '国内买家', '', '买家信息', 1, -1),
 (8002, 1, '八号乙公司', '', '', '', '采购连接器', '海外买家', '欧洲买家', '买家信息', 1, -1);
INSERT INTO ef_groupbuyer_exh (geid, gbid, exhid, GeSort, GeIfIndex) VALUES (8001, 8001, 1, -1, 0), (8002, 8002, 1, -1, 0);
