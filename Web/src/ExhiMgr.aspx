<%@ Page Language="C#" MasterPageFile="~/MainShow.Master" AutoEventWireup="true" CodeBehind="ExhiMgr.aspx.cs" Inherits="Web.ExhiMgr" %>
<asp:Content ContentPlaceHolderID="head" runat="server">
<title><%=title%></title>
<meta name="keywords" content="<%=keyword%>" />
<meta name="description" content="<%=description%>" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<ul><%=txt%></ul>
</asp:Content>
