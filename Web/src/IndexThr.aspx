<%@ Page Language="C#" MasterPageFile="~/Index.Master" AutoEventWireup="true" CodeBehind="IndexThr.aspx.cs" Inherits="Web.IndexThr" %>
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
<div><a href="<%=selectBussBtnUrl%>">更多</a>
<ul><%=bussTxt%></ul>
</div>
<div><table><tr><td><%=starBussTxt%></td></tr></table>
<table><tr><td><%=starExhiTxt%></td></tr></table></div>
<div class='left3_c3'><%=forumTxt%></div>
<div><a href="<%=eVUrl%>">更多</a>
<ul><%=exViewTxt%></ul>
</div>
<div><a href="<%=newsUrl%>">更多</a>
<div><%=firstNewsTxt%></div>
<div><%=secNewsTxt%></div>
</div>
<div class='zjfc'><table><tr><td><%=expertTxt%></td></tr></table></div>
<div><ul><%=exReportsTxt%></ul></div>
<div><a href="<%=shiUrl%>">更多</a>
<div class='slide'><div class='htnrr'><ul><%=flashBackTxt%></ul></div></div>
</div>
<table><tr><td><%=themeTxt%></td></tr></table>
<div><%=weiboTxt%></div>
<div class='htnr'><ul><%=groupBuyer%></ul></div>
<ul><%=bookMark%></ul>
<div><%=bookTxt%></div>
<table><tr><%=code%></tr></table>
<iframe src="PhoneMe.aspx?<%=showId%>" frameborder="0"></iframe>
<script type="text/javascript">var imgUpUrl = '<%=imgUpUrl%>';</script>
</asp:Content>
