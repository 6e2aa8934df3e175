-- 网站自己的数据库结构（SQLite，经 stubs/SqlClient 代替 SQL Server）：代码读到的每张表、每一列。
-- 类型用 SQL Server 的名字；Mono.Data.Sqlite 据此给 .NET 类型：int->Int32, bit->Boolean,
-- datetime->DateTime（存成 'yyyy-MM-dd HH:mm:ss'）, nvarchar/ntext->String。SQLite 不认 nvarchar(max)，长文本用 ntext。
-- 文本列 COLLATE NOCASE，同 SQL Server 默认排序规则一样不分大小写。
-- 三个连接串 SELVOZA、Connection、CCEF 用同一个库文件：sqlite3 Web/src/App_Data/site.db ".read DAL/schema.sql"

-- ===== SELVOZA（DBHelper）、CCEF（Common.GetCrmExhidByExhid 读 ef_exh.crmexhid） =====
CREATE TABLE ef_exh (
  exhid int PRIMARY KEY, crmexhid nvarchar(200) COLLATE NOCASE,
  exhname nvarchar(200) COLLATE NOCASE, exhclass nvarchar(50) COLLATE NOCASE,
  exhbgtime datetime, exhendtime datetime, exhadress nvarchar(200) COLLATE NOCASE,
  exhurl nvarchar(500) COLLATE NOCASE, exhcontent ntext COLLATE NOCASE, ifeng bit);
CREATE TABLE ef_bookmarks (
  bmid int PRIMARY KEY, exhid int, bmname nvarchar(50) COLLATE NOCASE, bmsort int, bmifshow bit);
CREATE TABLE ef_expert (
  expid int PRIMARY KEY, exhid int, exptype int, exsort int, forumid nvarchar(200) COLLATE NOCASE,
  expname nvarchar(50) COLLATE NOCASE, exppic nvarchar(500) COLLATE NOCASE,
  expcompany nvarchar(200) COLLATE NOCASE, exptitle nvarchar(200) COLLATE NOCASE,
  expsynopsis ntext COLLATE NOCASE, exppost nvarchar(100) COLLATE NOCASE, expforumtype int);
CREATE TABLE ef_forum_expert (feid int PRIMARY KEY, forumid int, expid int, fetype int, sort int);
CREATE TABLE ef_expert_exh (eid int PRIMARY KEY, expid int, exhid int, esort int, eindex int);
CREATE TABLE ef_file (
  fileid int PRIMARY KEY, listid int, filetitle nvarchar(200) COLLATE NOCASE,
  filepath nvarchar(500) COLLATE NOCASE, filetime datetime, filesort int);
CREATE TABLE ef_forum (
  forumid int PRIMARY KEY, exhid int, forclass nvarchar(50) COLLATE NOCASE, fortype int, forsort int,
  forumtitle nvarchar(200) COLLATE NOCASE, forurl nvarchar(500) COLLATE NOCASE, foralone bit,
  fortime datetime, forendtime datetime, theme nvarchar(200) COLLATE NOCASE,
  forroom nvarchar(100) COLLATE NOCASE, forContent ntext COLLATE NOCASE,
  forimg nvarchar(500) COLLATE NOCASE);
CREATE TABLE ef_forum_exh (feid int PRIMARY KEY, forumid int, exhid int, fesort int, fetop bit, feindex bit);
CREATE TABLE ef_groupbuyer (
  gbid int PRIMARY KEY, exhid int, GbComName nvarchar(200) COLLATE NOCASE,
  gbsimname nvarchar(100) COLLATE NOCASE, GbComUrl nvarchar(500) COLLATE NOCASE,
  GbLogo nvarchar(500) COLLATE NOCASE, GbContent ntext COLLATE NOCASE, GbPurMsg ntext COLLATE NOCASE,
  GbClafiy nvarchar(50) COLLATE NOCASE, GbOtherCla nvarchar(50) COLLATE NOCASE,
  gbifcom nvarchar(50) COLLATE NOCASE, GbIfShow bit, GbSort int);
CREATE TABLE ef_groupbuyer_exh (geid int PRIMARY KEY, gbid int, exhid int, GeSort int, GeIfIndex bit);
CREATE TABLE ef_homepage (
  exhid int PRIMARY KEY, titlesize nvarchar(50) COLLATE NOCASE, toopsize nvarchar(50) COLLATE NOCASE,
  telsize ntext COLLATE NOCASE, homelogin nvarchar(500) COLLATE NOCASE,
  homereg nvarchar(500) COLLATE NOCASE, homeeng nvarchar(500) COLLATE NOCASE,
  hometitle nvarchar(200) COLLATE NOCASE, homekeyword nvarchar(500) COLLATE NOCASE,
  homedescription nvarchar(500) COLLATE NOCASE, indexmodel int);
CREATE TABLE ef_info (infoid int PRIMARY KEY, infocontent ntext COLLATE NOCASE);
CREATE TABLE ef_link (
  imgid int PRIMARY KEY, listid int, imgtitle nvarchar(200) COLLATE NOCASE,
  imgpath nvarchar(500) COLLATE NOCASE, imgcontent nvarchar(500) COLLATE NOCASE,
  imgalone nvarchar(10) COLLATE NOCASE, imgsort int, imgtime datetime, imgifindex bit);
CREATE TABLE ef_link_list (llid int PRIMARY KEY, listid int, imgid int, sort int, ifindex int);
CREATE TABLE ef_list (
  listid int PRIMARY KEY, listtopid int, listgrandparentid int, exhid int, forumid int,
  listname nvarchar(100) COLLATE NOCASE, listtitle nvarchar(200) COLLATE NOCASE,
  listkeyword nvarchar(500) COLLATE NOCASE, listdescription nvarchar(500) COLLATE NOCASE,
  listfile nvarchar(200) COLLATE NOCASE, listtype int, infoid int,
  newsid nvarchar(200) COLLATE NOCASE, listorder int, listifshow int, ifbottom bit);
CREATE TABLE ef_news (
  newsid int PRIMARY KEY, newstitle nvarchar(200) COLLATE NOCASE, newsname nvarchar(100) COLLATE NOCASE,
  newscontent ntext COLLATE NOCASE, newstime datetime, newsource nvarchar(200) COLLATE NOCASE,
  newskeyword nvarchar(500) COLLATE NOCASE, newsdescription nvarchar(500) COLLATE NOCASE,
  newurl nvarchar(500) COLLATE NOCASE, newvoid ntext COLLATE NOCASE, newalone bit, ifcolor bit,
  newthumbnail nvarchar(500) COLLATE NOCASE, newsynopsis nvarchar(1000) COLLATE NOCASE);
CREATE TABLE ef_news_list (nlid int PRIMARY KEY, newsid int, listid int, sort int, iftop bit, ifindex bit);
CREATE TABLE ef_other (
  otherid int PRIMARY KEY, exhid int, sort int, otherurl nvarchar(500) COLLATE NOCASE,
  otherimgpath nvarchar(500) COLLATE NOCASE, otheralone nvarchar(10) COLLATE NOCASE);

-- ===== Connection（SqlHelper）：其中的 exhid 是 ef_exh.crmexhid 里的 CRM 展会号 =====
CREATE TABLE actor (
  atrid int PRIMARY KEY, comid int, exhid int, atrname nvarchar(200) COLLATE NOCASE,
  bthcode nvarchar(50) COLLATE NOCASE, atrlogo int, atrcreatetime datetime, atrsaledate datetime);
CREATE TABLE booth (
  bthid int PRIMARY KEY, atrid int, srmid int, exhid int, bthcode nvarchar(50) COLLATE NOCASE,
  btharea decimal(18,2));
CREATE TABLE showroom (srmid int PRIMARY KEY, srmname nvarchar(100) COLLATE NOCASE, ehcid int);
CREATE TABLE exhibitioncenter (ehcid int PRIMARY KEY);
CREATE TABLE catalog (
  clgid int PRIMARY KEY, comid int, exhid int, clgintro ntext COLLATE NOCASE,
  clgpdtkey nvarchar(500) COLLATE NOCASE, clgpdttype nvarchar(500) COLLATE NOCASE,
  clgapprange nvarchar(500) COLLATE NOCASE, clgweburl nvarchar(500) COLLATE NOCASE);
CREATE TABLE company (comid int PRIMARY KEY);
CREATE TABLE fileinfo (
  filid int PRIMARY KEY, filsourceid int, filsource nvarchar(50) COLLATE NOCASE,
  filtype nvarchar(50) COLLATE NOCASE, filname nvarchar(200) COLLATE NOCASE,
  filpath nvarchar(500) COLLATE NOCASE, filspath nvarchar(500) COLLATE NOCASE, comid int, exhid int);
CREATE TABLE product (
  id int PRIMARY KEY, comid int, exhid int, typid int, pdtname nvarchar(200) COLLATE NOCASE,
  pdtcreatetime datetime, pdtfield1 nvarchar(1000) COLLATE NOCASE, pdtfield2 nvarchar(1000) COLLATE NOCASE,
  pdtfield3 nvarchar(1000) COLLATE NOCASE, pdtfield4 nvarchar(1000) COLLATE NOCASE,
  pdtfield6 nvarchar(200) COLLATE NOCASE, pdtfield11 nvarchar(500) COLLATE NOCASE);
CREATE TABLE staractor (
  atrid int, efexhid int, atrsort int, listid nvarchar(200) COLLATE NOCASE, stratrsort int,
  starlistid nvarchar(200) COLLATE NOCASE, strifshow int);
CREATE TABLE starproduct (
  pid int, exhid int, efexhid int, listid nvarchar(50) COLLATE NOCASE, pdtsort int, strpdtsort int,
  strifshow int);
CREATE TABLE typeinfo (
  typid int PRIMARY KEY, typname nvarchar(100) COLLATE NOCASE, typename nvarchar(100) COLLATE NOCASE,
  typparentid nvarchar(20) COLLATE NOCASE, typtype nvarchar(20) COLLATE NOCASE, exhid int);
