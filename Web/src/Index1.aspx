<%@ Page Language="C#" MasterPageFile="~/Index.Master" AutoEventWireup="true" CodeBehind="Index1.aspx.cs" Inherits="Web.Index1" %>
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
<div>
<% if (dtL.Rows.Count > 0) { %><a href="ShowInfo<%=dtL.Rows[0]["listid"]%><%=showId%>.html">更多</a><% } %>
<ul><%=newsTxt%></ul>
</div>
<div><%=sortTxt%></div>
<div><%=bussTxt%> <a href="<%=newsExh%>">更多</a></div>
<div><%=imgBZTxt%> <a href="<%=disMap%>">更多</a></div>
<div><%=weiboTxt%></div>
<table><tr><%=code%></tr></table>
<iframe src="PhoneMe.aspx<%=phoneId%>" frameborder="0"></iframe>
</asp:Content>
