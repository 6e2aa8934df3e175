<%@ Page Language="C#" MasterPageFile="~/MainShow.Master" AutoEventWireup="true" CodeBehind="VisualFeast.aspx.cs" Inherits="Web.VisualFeast" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<ul><%=title%></ul>
<div><%=content%></div>
</asp:Content>
