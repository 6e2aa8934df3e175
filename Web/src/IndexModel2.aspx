<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="IndexModel2.aspx.cs" Inherits="Web.IndexModel2" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>首页</title>
<script type="text/javascript" src="js/site.js"></script>
</head>
<body>
<div>
<a href="<%=imgLeftFirUrl%>" <%=imgLeftFirAlone%>><img src="<%=imgLeftFir%>" alt="" /></a>
<a href="<%=imgLeftSecUrl%>" <%=imgLeftSecAlone%>><img src="<%=imgLeftSec%>" alt="" /></a>
</div>
<div>
<ul><%=timgFir%><%=timgSec%><%=timgThi%></ul>
<ul><%=Fir%><%=Sec%><%=Thi%></ul>
<a href="<%=imgFirUrl%>" <%=imgFirAlone%>><img src="<%=imgFir%>" alt="" /></a>
<a href="<%=imgSecUrl%>" <%=imgSecAlone%>><img src="<%=imgSec%>" alt="" /></a>
<a href="<%=imgThiUrl%>" <%=imgThiAlone%>><img src="<%=imgThi%>" alt="" /></a>
</div>
<div>
<a href="<%=imgRightFirUrl%>" <%=imgRightFirAlone%>><img src="<%=imgRightFir%>" alt="" /></a>
<a href="<%=imgRightSecUrl%>" <%=imgRightSecAlone%>><img src="<%=imgRightSec%>" alt="" /></a>
</div>
<div><a href="SelectBussMgr<%=selectBussListId%><%=showId%>.html" target='_parent'>参展企业</a> <a href="ShowInfo<%=selectBussParentListId%><%=showId%>.html" target='_parent'>展商服务</a> <a href="SelectExhiBitMgr<%=selctExhiListId%><%=showId%>.html" target='_parent'>展品</a> <a href="<%=selectBussBtnUrl%>" target='_parent'>更多</a>
<ul><%=bussTxt%></ul>
</div>
<div><table><tr><td><%=starBussTxt%></td></tr></table>
<table><tr><td><%=starExhiTxt%></td></tr></table></div>
<div><a href="ShowInfo<%=newsParentListid%><%=showId%>.html" target='_parent'>新闻资讯</a> <a href="ShowInfo<%=newsListId%><%=showId%>.html" target='_parent'>更多</a>
<div><%=firstNewsTxt%></div>
<div class='left1_c3'><%=focusNewsTxt%></div>
<ul><%=snewsTxt%></ul>
</div>
<div><a href="<%=forumUrlTxt%>" target='_parent'>更多</a>
<div class='left3_c3'><%=forumTxt%></div>
</div>
<div><a href="<%=expertUrl%>" target='_parent'>更多</a>
<div class='slide' style='height:240px; width:675px'><table width='100%' border='0' cellspacing='0' cellpadding='0'><tr><%=expertTxt%></tr></table></div>
</div>
<div><%=personTitleTxt%></div>
<table><tr><%=themeTxt%></tr></table>
<div><ul><%=ComName%></ul>
<div><%=Gb%></div>
<div class='left1_c3'><%=gbNotTop1%></div>
<a href="<%=GuoUrl%>" target='_parent'>更多</a>
<table><%=GuoneiTop1%></tr></table>
<ul><%=Guonei%></ul>
<ul><%=Haiwai%></ul>
</div>
<div><%=themePavilions%></div>
<div><%=weiboTxt%></div>
<div><%=fAcitxt%></div>
<script type="text/javascript">var imgRoot = '<%=imgRoot%>', imgUpUrl = '<%=imgUpUrl%>';</script>
</body>
</html>
