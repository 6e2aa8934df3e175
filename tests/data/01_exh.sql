-- 本届展会 exhid=1（设置 ExhIDList=1）：crmexhid 101 是 Connection 那边 exhid in (…) 用的 CRM 展会号，exhclass 同设置 ExhClass
INSERT INTO ef_exh (exhid, crmexhid, exhname, exhclass, exhbgtime, exhendtime, exhadress, exhurl, exhcontent, ifeng)
VALUES (1, '101', '国际展览会', '展会', '2026-09-01 09:00:00', '2026-09-04 17:00:00', '国际展览中心', 'Index.aspx', '本届展会介绍', 0);
