-- issue 4：首页设置、菜单、底部栏目、友情链接、图片链接、LOGO、流量统计、文件（id 1-999、4000-4999）
INSERT INTO ef_homepage (exhid, titlesize, toopsize, telsize, homelogin, homereg, homeeng, hometitle, homekeyword, homedescription, indexmodel)
VALUES (1, '页头4001', '版权4001', '电话4001', 'Login4001.aspx', 'Reg4001.aspx', 'Eng4001.aspx', '首页标题4001', '关键字4001', '描述4001', 2);
INSERT INTO ef_list (listid, listtopid, listgrandparentid, exhid, listname, listfile, listtype, infoid, listorder, listifshow, ifbottom) VALUES
 (7, 0, 0, 1, '网站首页7', 'Index', 1, NULL, 1, 1, 1),
 (4001, 0, 0, 1, '展会介绍4001', 'ShowInfo', 1, NULL, 2, 1, 0),
 (4002, 4001, 0, 1, '展会概况4002', 'ShowInfo', 1, NULL, 1, 1, 0),
 (4003, 0, 0, 1, '联系方式4003', 'ShowInfo', 1, NULL, 3, 3, 1),
 (4010, 0, 0, 1, '文字链接', '', 1, NULL, 90, 3, 0),
 (4011, 0, 0, 1, '图片链接', '', 1, NULL, 91, 3, 0),
 (4012, 0, 0, 1, '流量统计', '', 1, 4001, 92, 3, 0);
INSERT INTO ef_info (infoid, infocontent) VALUES (4001, '<script>var tongji4001;</script>');
INSERT INTO ef_link (imgid, listid, imgtitle, imgpath, imgcontent, imgalone, imgsort) VALUES
 (4001, 4010, '友链甲4001', '', 'http://friend4001.example/', '', 1),
 (4002, 4010, '友链乙4002', '', 'http://friend4002.example/', '', 2),
 (4003, 4011, '图链4003', 'pic4003.jpg', 'http://pic4003.example/', '是', 1);
INSERT INTO ef_other (otherid, exhid, sort, otherurl, otherimgpath, otheralone) VALUES
 (4001, 1, 1, 'Index.aspx', 'logo4001.png', ''),
 (4002, 1, 2, 'Banner4002.aspx?a=1', 'banner4002.jpg', '是'),
 (4004, 1, 4, 'http://banner4004.example/', 'banner4004.jpg', '');
INSERT INTO ef_file (fileid, listid, filetitle, filepath, filetime, filesort) VALUES
 (4001, 4002, '参展指南4001', 'files/guide4001.pdf', '2026-01-01 10:00:00', 1);
