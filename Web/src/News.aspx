<%@ Page Language="C#" MasterPageFile="~/MainShow.Master" AutoEventWireup="true" CodeBehind="News.aspx.cs" Inherits="Web.News" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<form id="form1" runat="server">
<div><asp:TextBox ID="article" runat="server" /><asp:Button ID="search" runat="server" Text="搜索" OnClick="search_Click" /></div>
<h1><%=title%></h1>
<p><%=type%> <%=time%> <%=source%></p>
<div><%=content%></div>
<ul><%=newsTxt%></ul>
<ul><%=exHiReportTxt%></ul>
<ul><%=exViewTxt%></ul>
<ul><%=inFocusTxt%></ul>
<ul><%=inforReportTxt%></ul>
<a href="<%=indexPage%>">首页</a>
<input type="hidden" value="<%=imgRoot%>" />
</form>
</asp:Content>
