-- issue 7：展商查询、展品查询、展商详细、明星展商、展区（id 7000-7999；Connection 库 exhid 101）
INSERT INTO ef_list (listid, listtopid, listgrandparentid, exhid, listname, listtitle, listfile, listtype, infoid, listorder, listifshow, ifbottom) VALUES
 (7000, 0, 0, 1, '展商服务7000', '', 'ShowInfo', 1, NULL, 70, 3, 0),
 (7001, 7000, 0, 1, '展商精选', '展商查询7001', 'SelectBussMgr', 1, NULL, 1, 1, 0),
 (7002, 7000, 0, 1, '展品查询', '展品查询7002', 'SelectExhiBitMgr', 1, NULL, 2, 1, 0),
 (7003, 7000, 0, 1, '明星展商7003', '', 'StarExhiMgr', 1, NULL, 3, 1, 0),
 (7004, 7000, 0, 1, '展区7004', '', 'InfoZp', 1, NULL, 4, 1, 0),
 (7010, 7003, 7000, 1, '照明类7010', '', 'StarExhiMgr', 1, NULL, 1, 1, 0),
 (7020, 7004, 7000, 1, '展区概览', '', 'InfoZp', 1, 7020, 1, 1, 0),
 (7021, 7004, 7000, 1, '展区介绍7021', '', 'InfoZp', 1, 7021, 2, 1, 0),
 (7022, 7004, 7000, 1, '展区图片7022', '', 'InfoZp', 4, NULL, 3, 1, 0);
INSERT INTO ef_link (imgid, listid, imgtitle, imgpath, imgcontent, imgalone, imgsort, imgtime, imgifindex) VALUES
 (7022, 7022, '展区图7022', 'img/z7022.jpg', 'http://z7022.example/', '是', 1, '2020-01-01 00:00:00', 0);
INSERT INTO ef_info (infoid, infocontent) VALUES (7020, '<p>概览内容7020</p>'), (7021, '<p>介绍内容7021</p>');
INSERT INTO typeinfo (typid, typname, typparentid, typtype, exhid) VALUES
 (7000, '照明7000', '', '展品', 101), (7001, 'LED7001', '7000', '展品', 101);
INSERT INTO showroom (srmid, srmname, ehcid) VALUES (7000, '柒馆7000', 7000);
-- 展商 7000 详细；展商 7001-7023（柒商NN号）与展品 7001-7006（柒品NN号）供分页
INSERT INTO actor (atrid, comid, exhid, atrname, bthcode, atrlogo, atrcreatetime)
 WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 23)
 SELECT 7000 + i, 7000 + i, 101, CASE i WHEN 0 THEN '柒光电科技' ELSE '柒商' || printf('%02d', i) || '号' END,
  'T7-' || i, NULL, '2024-01-01 00:00:00' FROM n;
INSERT INTO booth (bthid, atrid, srmid, exhid, bthcode, btharea) SELECT atrid, atrid, 7000, 101, bthcode,
 CASE atrid WHEN 7000 THEN 99999 ELSE 99998 END FROM actor WHERE atrid BETWEEN 7000 AND 7023;
INSERT INTO product (id, comid, exhid, typid, pdtname, pdtcreatetime, pdtfield1, pdtfield6)
 WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 6)
 SELECT 7000 + i, 7000 + i, 101, 7001, CASE i WHEN 0 THEN '柒灯管' ELSE '柒品' || printf('%02d', i) || '号' END,
  '2024-01-01 00:00:00', '节能7000', 'M7000' FROM n;
INSERT INTO catalog (clgid, comid, exhid, clgintro, clgpdtkey, clgpdttype, clgapprange, clgweburl) VALUES
 (7000, 7000, 101, '简介7000', '灯具7000', '7001', '7000', 'www.led7000.example');
INSERT INTO fileinfo (filid, filsourceid, filsource, filtype, filname, filpath, filspath, comid, exhid) VALUES
 (7000, 7000, 'Catalog', '', '会刊上传Logo图片', 'logo7000.jpg', 's_logo7000.jpg', 7000, 101),
 (7001, 7000, 'Product', '展商上传产品图片', '', 'pdt7000.jpg', 's_pdt7000.jpg', 7000, 101),
 (7002, 0, '', '现场图片', '', 'now7000.jpg', '', 7000, 101);
INSERT INTO staractor (atrid, efexhid, atrsort, listid, stratrsort, starlistid, strifshow) VALUES
 (7000, 1, 1, '7004', 1, '7010', 1);
INSERT INTO starproduct (pid, exhid, efexhid, listid, pdtsort, strpdtsort, strifshow) VALUES
 (7000, 101, 1, '7004', 1, 1, 1);
