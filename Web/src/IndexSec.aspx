<%@ Page Language="C#" MasterPageFile="~/Index.Master" AutoEventWireup="true" CodeBehind="IndexSec.aspx.cs" Inherits="Web.IndexSec" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div>
<a href="<%=imgLeftFirUrl%>" <%=imgLeftFirAlone%>><img src="<%=imgLeftFir%>" alt="" /></a>
<a href="<%=imgLeftSecUrl%>" <%=imgLeftSecAlone%>><img src="<%=imgLeftSec%>" alt="" /></a>
</div>
<div>
<ul><%=timgFir%><%=timgSec%><%=timgThi%><%=timgFor%><%=timgFive%></ul>
<ul><%=Fir%><%=Sec%><%=Thi%><%=For%><%=Five%></ul>
<a href="<%=imgFirUrl%>" <%=imgFirAlone%>><img src="<%=imgFir%>" alt="" /></a>
<a href="<%=imgSecUrl%>" <%=imgSecAlone%>><img src="<%=imgSec%>" alt="" /></a>
<a href="<%=imgThiUrl%>" <%=imgThiAlone%>><img src="<%=imgThi%>" alt="" /></a>
</div>
<div>
<a href="<%=imgRightFirUrl%>" <%=imgRightFirAlone%>><img src="<%=imgRightFir%>" alt="" /></a>
<a href="<%=imgRightSecUrl%>" <%=imgRightSecAlone%>><img src="<%=imgRightSec%>" alt="" /></a>
</div>
<div><a href="SelectBussMgr<%=selectBussListId%><%=showId%>.html">参展企业</a> <a href="ShowInfo<%=selectBussParentListId%><%=showId%>.html">展商服务</a> <a href="SelectExhiBitMgr<%=selctExhiListId%><%=showId%>.html">展品</a> <a href="<%=selectBussBtnUrl%>">更多</a>
<ul><%=bussTxt%></ul>
</div>
<div><table><tr><td><%=starBussTxt%></td></tr></table>
<table><tr><td><%=starExhiTxt%></td></tr></table></div>
<div><a href="ShowInfo<%=newsParentListid%><%=showId%>.html">新闻资讯</a> <a href="ShowInfo<%=newsListId%><%=showId%>.html">更多</a>
<div><%=firstNewsTxt%></div>
<div class='left1_c3'><%=focusNewsTxt%></div>
<ul><%=snewsTxt%></ul>
</div>
<div><a href="<%=forumUrlTxt%>">更多</a>
<div class='left3_c3'><%=forumTxt%></div>
</div>
<div><a href="<%=expertUrl%>">更多</a>
<div class='slide' style='height:240px; width:675px'><table width='100%' border='0' cellspacing='0' cellpadding='0'><tr><%=expertTxt%></tr></table></div>
</div>
<div><%=personTitleTxt%></div>
<table><tr><%=themeTxt%></tr></table>
<div><ul><%=ComName%></ul>
<div><%=Gb%></div>
<div class='left1_c3'><%=gbNotTop1%></div>
<a href="<%=GuoUrl%>">更多</a>
<table><%=GuoneiTop1%></tr></table>
<ul><%=Guonei%></ul>
<ul><%=Haiwai%></ul>
</div>
<div><%=themePavilions%></div>
<div><%=weiboTxt%></div>
<div><%=fAcitxt%></div>
<table><tr><%=code%></tr></table>
<script type="text/javascript">var imgRoot = '<%=imgRoot%>', imgUpUrl = '<%=imgUpUrl%>';</script>
</asp:Content>
