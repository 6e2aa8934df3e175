<%@ Page Language="C#" MasterPageFile="~/MainShow.Master" AutoEventWireup="true" CodeBehind="ShowBefor.aspx.cs" Inherits="Web.ShowBefor" %>
<asp:Content ContentPlaceHolderID="head" runat="server">
<title><%=title%></title>
<meta name="keywords" content="<%=keyword%>" />
<meta name="description" content="<%=description%>" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<table>
<tr><th>展会名称</th><th>时间</th><th>地点</th><th>详情</th><th>网站</th></tr>
<%=txt%>
</table>
<ul><%=page%></ul>
<input type="hidden" value="<%=url%>" />
</asp:Content>
