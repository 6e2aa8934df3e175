-- 新闻、展区、栏目页补充数据（id 16100-16999）：正文带花括号的展区页签；直链文件（类型 5）在展区、视觉盛宴、分栏页
INSERT INTO ef_info (infoid, infocontent) VALUES (16101, '<p>报价{含税}16101</p>');
INSERT INTO ef_list (listid, listtopid, listgrandparentid, exhid, listname, listtitle, listkeyword, listdescription, listfile, listtype, infoid, listorder, listifshow, ifbottom) VALUES
 (16100, 0, 0, 1, '展区16100', '', '', '', 'InfoZp', 1, 0, 16100, 3, 0),
 (16101, 16100, 0, 1, '报价16101', '', '', '', '', 1, 16101, 1, 1, 0),
 (16102, 16100, 0, 1, '直链16102', '', '', '', '', 5, 0, 2, 1, 0),
 (16110, 0, 0, 1, '视觉16110', '', '', '', 'VisualFeast', 0, 0, 16110, 3, 0),
 (16111, 16110, 0, 1, '直链16111', '', '', '', '', 5, 0, 1, 1, 0),
 (16120, 0, 0, 1, '分栏16120', '', '', '', 'ShowInfo', 1, 0, 16120, 3, 0),
 (16121, 16120, 0, 1, '直链16121', '', '', '', '', 5, 0, 1, 1, 0);
INSERT INTO ef_file (fileid, listid, filetitle, filepath, filetime, filesort) VALUES
 (16102, 16102, '直链文件16102', 'up/z16102.pdf', '2020-03-01 10:00:00', 0),
 (16111, 16111, '直链文件16111', 'up/f16111.pdf', '2020-03-01 10:00:00', 0),
 (16121, 16121, '直链文件16121', 'up/t16121.pdf', '2020-03-01 10:00:00', 0);
