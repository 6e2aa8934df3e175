-- issue 3 的 DAL 查询测试数据（id 3000-3999）
INSERT INTO ef_exh (exhid, crmexhid, exhname, exhclass, exhbgtime, exhendtime, ifeng) VALUES
 (3001, '3001', '往届展会3001', '展会', '2020-05-01 09:00:00', '2020-05-04 17:00:00', 0),
 (3002, '3002', '将来展会3002', '展会', '2098-05-01 09:00:00', '2099-05-04 17:00:00', 0);
INSERT INTO ef_news (newsid, newstitle, newstime) VALUES
 (3001, '新闻3001', '2024-01-01 10:00:00'), (3002, '新闻3002', '2024-01-02 10:00:00'),
 (3003, '新闻3003', '2024-01-03 10:00:00'), (3004, '新闻3004', '2024-01-04 10:00:00'),
 (3005, '新闻3005', '2024-01-05 10:00:00');
INSERT INTO ef_news_list (nlid, newsid, listid, sort, iftop, ifindex) VALUES
 (3001, 3001, 3700, 1, 0, 0), (3002, 3002, 3700, 1, 0, 0), (3003, 3003, 3700, 1, 0, 0),
 (3004, 3004, 3700, 1, 0, 0), (3005, 3005, 3700, 1, 0, 0);
INSERT INTO ef_link (imgid, listid, imgtitle, imgpath, imgsort) VALUES
 (3001, 3600, '图3001', 'p3001.jpg', 1), (3002, 3600, '图3002', 'p3002.jpg', 2),
 (3003, 3600, '图3003', 'p3003.jpg', 3), (3004, 3600, '图3004', 'p3004.jpg', 4),
 (3005, 3600, '图3005', 'p3005.jpg', 5);
INSERT INTO ef_link_list (llid, listid, imgid, sort, ifindex) VALUES
 (3001, 3600, 3001, 0, 0), (3002, 3600, 3002, 0, 0), (3003, 3600, 3003, 0, 0),
 (3004, 3600, 3004, 0, 0), (3005, 3600, 3005, 0, 0);
-- 展商（Connection 库，exhid 101 即 ef_exh 1 的 crmexhid）
INSERT INTO actor (atrid, comid, exhid, atrname, bthcode, atrlogo, atrcreatetime) VALUES
 (3001, 3001, 101, 'Zeta光电3001', 'A3001', 3001, '2024-01-01 00:00:00'),
 (3002, 3002, 101, 'Zeta照明3002', 'A3002', NULL, '2024-02-01 00:00:00'),
 (3003, 3003, 101, 'Zeta电子3003', 'A3003', NULL, '2024-03-01 00:00:00');
INSERT INTO booth (bthid, atrid, exhid, bthcode, btharea) VALUES
 (3001, 3001, 101, 'A3001', 18), (3002, 3002, 101, 'A3002', 36), (3003, 3003, 101, 'A3003', 54);
INSERT INTO catalog (clgid, comid, exhid, clgpdttype) VALUES
 (3001, 3001, 101, '3100,3200'), (3002, 3002, 101, '3100'), (3003, 3003, 101, '3200');
INSERT INTO fileinfo (filid, filpath) VALUES (3001, 'logo3001.jpg');
INSERT INTO staractor (atrid, efexhid, atrsort, listid) VALUES
 (3001, 1, 1, '3499,3500'), (3002, 1, 1000, '3500');
