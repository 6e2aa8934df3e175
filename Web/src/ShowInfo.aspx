<%@ Page Language="C#" MasterPageFile="~/MainShow.Master" AutoEventWireup="true" CodeBehind="ShowInfo.aspx.cs" Inherits="Web.ShowInfo" %>
<asp:Content ContentPlaceHolderID="head" runat="server">
<title><%=title%></title>
<meta name="keywords" content="<%=keyword%>" />
<meta name="description" content="<%=description%>" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<iframe id="showFrame" src="<%=modelUrl%>" data-listtype="<%=listType%>" width="100%" height="800" frameborder="0" scrolling="auto"></iframe>
</asp:Content>
