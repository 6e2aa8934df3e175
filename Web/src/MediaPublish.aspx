<%@ Page Language="C#" MasterPageFile="~/MainShow.Master" AutoEventWireup="true" CodeBehind="MediaPublish.aspx.cs" Inherits="Web.MediaPublish" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<ul><%=txt%></ul>
<ul><%=page%></ul>
<ul><%=link%></ul>
</asp:Content>
