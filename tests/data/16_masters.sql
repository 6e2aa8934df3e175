-- 母版页底部栏目：子栏目的 listfile 已是完整地址（.html 结尾或带查询串）（id 16000-16999）
INSERT INTO ef_list (listid, listtopid, listgrandparentid, exhid, listname, listfile, listtype, infoid, listorder, listifshow, ifbottom) VALUES
 (16000, 0, 0, 1, '底部栏目16000', 'ShowInfo', 1, NULL, 160, 3, 0),
 (16001, 16000, 0, 1, '底部静态16001', 'ShowInfo16000.html', 1, NULL, 161, 1, 1),
 (16002, 16000, 0, 1, '底部查询16002', 'ShowInfo.aspx?listid=16000', 1, NULL, 162, 1, 1);
