<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index11.aspx.cs" Inherits="Web.Index11" %>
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
<div>
<% if (dtL.Rows.Count > 0) { %><a href="ShowInfo<%=dtL.Rows[0]["listid"]%><%=showId%>.html" target='_parent'>更多</a><% } %>
<ul><%=newsTxt%></ul>
</div>
<div><%=sortTxt%></div>
<div><%=bussTxt%> <a href="<%=newsExh%>" target='_parent'>更多</a></div>
<div><%=imgBZTxt%> <a href="<%=disMap%>" target='_parent'>更多</a></div>
<div><%=weiboTxt%></div>
<iframe src="PhoneMe.aspx<%=phoneId%>" frameborder="0"></iframe>
</body>
</html>
