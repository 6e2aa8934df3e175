<%@ Page Language="C#" MasterPageFile="~/ForumList1.Master" AutoEventWireup="true" CodeBehind="ForumPhotoImg.aspx.cs" Inherits="Web.ForumPhotoImg" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<ul><%=imgTxt%></ul>
<ul><%=page%></ul>
</asp:Content>
