<%@ Page Language="C#" MasterPageFile="~/MainShow.Master" AutoEventWireup="true" CodeBehind="StarExhiMgr.aspx.cs" Inherits="Web.StarExhiMgr" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<%=type%>
<h3>明星展商</h3>
<ul><%=bussTxt%></ul>
<h3>明星展品</h3>
<ul><%=exhiTxt%></ul>
<input type="hidden" id="imgUpUrl" value="<%=imgUpUrl%>" />
</asp:Content>
