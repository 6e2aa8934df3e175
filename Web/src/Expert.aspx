<%@ Page Language="C#" MasterPageFile="~/MainShow.Master" AutoEventWireup="true" CodeBehind="Expert.aspx.cs" Inherits="Web.Expert" %>
<asp:Content ContentPlaceHolderID="head" runat="server">
<title><%=title%></title>
<meta name="keywords" content="<%=keyword%>" />
<meta name="description" content="<%=description%>" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div><%=txt%></div>
<ul><%=page%></ul>
</asp:Content>
