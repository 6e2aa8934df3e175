<%@ Page Language="C#" MasterPageFile="~/ForumList1.Master" AutoEventWireup="true" CodeBehind="ForumExpert.aspx.cs" Inherits="Web.ForumExpert" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div><%=txt%></div>
<ul><%=page%></ul>
</asp:Content>
