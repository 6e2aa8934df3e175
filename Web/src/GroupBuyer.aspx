<%@ Page Language="C#" MasterPageFile="~/MainShow.Master" AutoEventWireup="true" CodeBehind="GroupBuyer.aspx.cs" Inherits="Web.GroupBuyer" %>
<asp:Content ContentPlaceHolderID="head" runat="server">
<title><%=title%></title>
<meta name="keywords" content="<%=keyword%>" />
<meta name="description" content="<%=description%>" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<form id="Form1" runat="server">
公司名称：<asp:TextBox ID="TxtComName" runat="server" />
采购信息：<asp:TextBox ID="TxtContent" runat="server" />
<asp:Button ID="exh_btn" runat="server" Text="搜索" OnClick="exh_btn_Click" />
</form>
<ul><%=txt%></ul>
<ul><%=page%></ul>
</asp:Content>
