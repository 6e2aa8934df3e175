<%@ Page Language="C#" MasterPageFile="~/MainShow.Master" AutoEventWireup="true" CodeBehind="NewsList.aspx.cs" Inherits="Web.NewsList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<ul><%=txt%></ul>
<ul><%=page%></ul>
</asp:Content>
