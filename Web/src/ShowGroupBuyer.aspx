<%@ Page Language="C#" MasterPageFile="~/OtherMain.Master" AutoEventWireup="true" CodeBehind="ShowGroupBuyer.aspx.cs" Inherits="Web.ShowGroupBuyer" %>
<asp:Content ContentPlaceHolderID="head" runat="server">
<title><%=title%></title>
<meta name="keywords" content="<%=keyword%>" />
<meta name="description" content="<%=description%>" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div data-imgroot="<%=iRoot%>"><%=text%></div>
<a href="<%=imgLeftFirUrl%>" <%=imgLeftFirAlone%>><img src="<%=imgLeftFir%>" /></a>
<a href="<%=imgLeftSecUrl%>" <%=imgLeftSecAlone%>><img src="<%=imgLeftSec%>" /></a>
<a href="PhoneMe.aspx<%=phoneId%>">联系我们</a>
<%=atrImg%>
<ul><li><b>买家名称：</b><span><%=atrName%></span></li><%=atrUrl%></ul>
<%=comShow%>
<%=txt%>
</asp:Content>
