<%@ Page Language="C#" MasterPageFile="~/OtherMain.Master" AutoEventWireup="true" CodeBehind="ShowBuss.aspx.cs" Inherits="Web.ShowBuss" %>
<asp:Content ContentPlaceHolderID="head" runat="server">
<title><%=title%></title>
<meta name="keywords" content="<%=keyword%>" />
<meta name="description" content="<%=description%>" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div>
<%=text%>
<p><a href="<%=imgLeftFirUrl%>" <%=imgLeftFirAlone%>><img src="<%=imgLeftFir%>" alt="" /></a></p>
<p><a href="<%=imgLeftSecUrl%>" <%=imgLeftSecAlone%>><img src="<%=imgLeftSec%>" alt="" /></a></p>
<p><a href="PhoneMe.aspx<%=phoneId%>">联系我们</a></p>
</div>
<div>
<%=atrImg%>
<h1><%=atrName%></h1>
<ul>
<li><%=pdtKey%></li>
<li><%=atrCode%></li>
<%=atrUrl%>
<%=typName%>
</ul>
<%=comShow%>
<%=pdtShow%>
<%=txt%>
<%=atrNowImg%>
<input type="hidden" id="imgUpUrl" value="<%=imgUpUrl%>" />
</div>
</asp:Content>
