-- 审查修正的测试数据（id 15000-15999）
-- 展商 15001：名称里有 " and"；类别 15200 没有子类
INSERT INTO actor (atrid, comid, exhid, atrname, bthcode) VALUES (15001, 15001, 101, 'Light and Sound 15001', 'A15001');
INSERT INTO booth (bthid, atrid, exhid, bthcode, btharea) VALUES (15001, 15001, 101, 'A15001', 1);
INSERT INTO catalog (clgid, comid, exhid, clgpdttype) VALUES (15001, 15001, 101, '15200');
INSERT INTO typeinfo (typid, typname, typparentid, typtype, exhid) VALUES (15200, '类别15200', '', '展品', 101);
INSERT INTO product (id, comid, exhid, typid, pdtname) VALUES (15001, 15001, 101, 15200, 'Lamp or Bulb 15001');
INSERT INTO ef_news (newsid, newstitle, newstime) VALUES (15001, 'Rock and Roll 15001', '2001-01-01 10:00:00');
-- 论坛 15001 的嘉宾
INSERT INTO ef_expert (expid, exhid, expname) VALUES (15001, 15000, '嘉宾15001');
INSERT INTO ef_forum_expert (feid, forumid, expid, fetype, sort) VALUES (15001, 15001, 15001, 1, 1);
-- 排序与时间先后不同的文件、买家排序与展会排序不同的买家
INSERT INTO ef_file (fileid, listid, filetitle, filetime, filesort) VALUES
 (15001, 15100, '文件15001', '2001-01-01', 1), (15002, 15100, '文件15002', '2001-01-03', 2), (15003, 15100, '文件15003', '2001-01-02', 3);
INSERT INTO ef_groupbuyer (gbid, exhid, GbComName, GbPurMsg, gbifcom, GbIfShow, GbSort) VALUES
 (15001, 1, 'Review15 A', '', '采购信息', 1, 3), (15002, 1, 'Review15 B', '', '采购信息', 1, 2), (15003, 1, 'Review15 C', '', '采购信息', 1, 1);
INSERT INTO ef_groupbuyer_exh (geid, gbid, exhid, GeSort, GeIfIndex) VALUES (15001, 15001, 1, 15001, 0), (15002, 15002, 1, 15002, 0), (15003, 15003, 1, 15003, 0);
