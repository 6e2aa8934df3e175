<%@ Page Language="C#" MasterPageFile="~/MainShow.Master" AutoEventWireup="true" CodeBehind="PhotoShow.aspx.cs" Inherits="Web.PhotoShow" %>
<asp:Content ContentPlaceHolderID="head" runat="server">
<title><%=title%></title>
<meta name="keywords" content="<%=keyword%>" />
<meta name="description" content="<%=description%>" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<ul><%=imgTxt%></ul>
<ul><%=page%></ul>
</asp:Content>
