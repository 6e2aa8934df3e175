<%@ Page Language="C#" MasterPageFile="~/OtherMain.Master" AutoEventWireup="true" CodeBehind="ShowNews.aspx.cs" Inherits="Web.ShowNews" %>
<asp:Content ContentPlaceHolderID="head" runat="server">
<title><%=title%></title>
<meta name="keywords" content="<%=keyword%>" />
<meta name="description" content="<%=description%>" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<form id="form1" runat="server">
<div><asp:TextBox ID="article" runat="server" /><asp:Button ID="search" runat="server" Text="搜索" OnClick="search_Click" /></div>
<a href="<%=imgLeftFirUrl%>" <%=imgLeftFirAlone%>><img src="<%=imgLeftFir%>" /></a>
<a href="<%=imgLeftSecUrl%>" <%=imgLeftSecAlone%>><img src="<%=imgLeftSec%>" /></a>
<h1><%=title%></h1>
<p><%=type%> <%=source%></p>
<%=time%>
<div><%=txtVoid%></div>
<div><%=content%></div>
<ul><%=newsTxt%></ul>
<ul><%=exHiReportTxt%></ul>
<ul><%=exViewTxt%></ul>
<ul><%=inFocusTxt%></ul>
<ul><%=inforReportTxt%></ul>
<a href="<%=indexPage%>">首页</a>
<input type="hidden" value="<%=imgRoot%>" />
<input type="hidden" value="<%=showId%>" />
</form>
</asp:Content>
