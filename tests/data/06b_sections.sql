-- 问题6b 栏目页测试数据（id 6500-6999）
INSERT INTO ef_info (infoid, infocontent) VALUES (6500, '<p>栏目正文6500</p>'), (6541, '<p>分栏正文6541</p>'), (6590, '<p>联系电话6590</p>');
INSERT INTO ef_list (listid, listtopid, listgrandparentid, exhid, listname, listtitle, listkeyword, listdescription, listfile, listtype, infoid, listorder, listifshow, ifbottom) VALUES
 (6500, 0, 0, 1, '栏目6500', '', '', '', 'ShowInfo', 1, 6500, 6500, 3, 0),
 (6510, 6500, 0, 1, '下载6510', '', '', '', 'ShowInfo', 3, 0, 1, 1, 0),
 (6520, 6500, 0, 1, '文件6520', '', '', '', 'ShowInfo', 5, 0, 2, 1, 0),
 (6530, 6500, 0, 1, '图片6530', '', '', '', 'ShowInfo', 4, 0, 3, 1, 0),
 (6540, 6500, 0, 1, '分栏6540', '', '', '', 'ShowInfo', 1, 0, 4, 1, 0),
 (6541, 6540, 6500, 1, '正文页6541', '', '', '', '', 1, 6541, 1, 1, 0),
 (6542, 6540, 6500, 1, '下载页6542', '', '', '', '', 3, 0, 2, 1, 0),
 (6543, 6540, 6500, 1, '图片页6543', '', '', '', '', 4, 0, 3, 1, 0),
 (6550, 6500, 0, 1, '视觉6550', '', '', '', 'VisualFeast', 0, 0, 5, 1, 0),
 (6551, 6550, 6500, 1, '相片6551', '', '', '', '', 4, 0, 1, 1, 0),
 (6552, 6550, 6500, 1, '资料6552', '', '', '', '', 3, 0, 2, 1, 0),
 (6560, 6500, 0, 1, '相册6560', '相册标题6560', '', '', 'PhotoShow', 6, 0, 6, 1, 0),
 (6570, 6500, 0, 1, '媒体6570', '合作媒体标题6570', '', '', 'TogMedia', 0, 0, 7, 1, 0),
 (6571, 6570, 6500, 1, '媒体组6571', '', '', '', '', 4, 0, 1, 1, 0),
 (6580, 6500, 0, 1, '联系方式', '', '', '', 'ShowInfo', 1, 6500, 8, 1, 0),
 (6590, 0, 0, 1, '联系人t6b', '', '', '', '', 1, 6590, 6590, 3, 0);
-- 下载 6510：21 个文件（第 2 页只剩最早的 6500）；直链 6520：21 个（第 2 页 6530）
WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 20)
INSERT INTO ef_file (fileid, listid, filetitle, filepath, filetime, filesort)
SELECT 6500 + i, 6510, '下载文件' || (6500 + i), 'up/d' || (6500 + i) || '.pdf', datetime('2020-01-01 00:00:00', '+' || i || ' days'), 0 FROM n
UNION ALL SELECT 6530 + i, 6520, '直链文件' || (6530 + i), 'up/s' || (6530 + i) || '.pdf', datetime('2020-01-01 00:00:00', '+' || i || ' days'), 0 FROM n;
INSERT INTO ef_file (fileid, listid, filetitle, filepath, filetime, filesort) VALUES
 (6560, 6542, '手册文件6560', 'up/b6560.pdf', '2020-03-01 10:00:00', 0),
 (6561, 6552, '资料文件6561', 'up/v6561.pdf', '2020-03-01 10:00:00', 0);
-- 图片 6530：13 条（第 2 页 6512）；相册 6560 引用同样 13 张（第 2 页 sort 最小的 6500）
WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 12)
INSERT INTO ef_link (imgid, listid, imgtitle, imgpath, imgcontent, imgalone, imgsort, imgtime, imgifindex)
SELECT 6500 + i, 6530, '图' || (6500 + i), 'img/' || (6500 + i) || '.jpg', 'http://link' || (6500 + i) || '.example/', '是', i, '2020-01-01 00:00:00', 0 FROM n;
WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 12)
INSERT INTO ef_link_list (llid, listid, imgid, sort, ifindex) SELECT 6500 + i, 6560, 6500 + i, i, 0 FROM n;
INSERT INTO ef_link (imgid, listid, imgtitle, imgpath, imgcontent, imgalone, imgsort, imgtime, imgifindex) VALUES
 (6520, 6571, '媒体6520', 'img/m6520.jpg', 'http://media6520.example/', '是', 1, '2020-01-01 00:00:00', 0),
 (6530, 6551, '视觉图6530', 'img/v6530.jpg', 'http://v6530.example/', '是', 1, '2020-01-01 00:00:00', 0),
 (6543, 6543, '分栏图6543', 'img/b6543.jpg', 'http://b6543.example/', '是', 1, '2020-01-01 00:00:00', 0);
