<%@ Page Language="C#" MasterPageFile="~/ForumList1.Master" AutoEventWireup="true" CodeBehind="ForumList.aspx.cs" Inherits="Web.ForumList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<ul><%=listTxt%></ul>
<iframe id="showFrame" src="<%=modelUrl%>" data-listtype="<%=listType%>" width="100%" height="800" frameborder="0" scrolling="auto"></iframe>
</asp:Content>
