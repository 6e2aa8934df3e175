<%@ Page Language="C#" MasterPageFile="~/MainShow.Master" AutoEventWireup="true" CodeBehind="ExEdite.aspx.cs" Inherits="Web.ExEdite" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div><%=txt%></div>
<input type="hidden" value="<%=iRoot%>" />
</asp:Content>
