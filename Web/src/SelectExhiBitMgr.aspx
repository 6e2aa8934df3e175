<%@ Page Language="C#" MasterPageFile="~/MainShow.Master" AutoEventWireup="true" CodeBehind="SelectExhiBitMgr.aspx.cs" Inherits="Web.SelectExhiBitMgr" %>
<asp:Content ContentPlaceHolderID="head" runat="server">
<title><%=title%></title>
<meta name="keywords" content="<%=keyword%>" />
<meta name="description" content="<%=description%>" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<form id="form1" runat="server">
<p><a href="<%=selectBussBtnUrl%>">展商查询</a> <a href="<%=selectExhiBtnUrl%>">展品查询</a></p>
<p>展商名称：<asp:TextBox ID="TxtBussName" runat="server" /><asp:HiddenField ID="HiddenField1" runat="server" />
<asp:TextBox ID="TxtWord" runat="server" /><asp:HiddenField ID="HiddenField2" runat="server" />
展品名称：<asp:TextBox ID="TxtExhiName" runat="server" /><asp:HiddenField ID="HiddenField3" runat="server" />
展品类别：<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
<asp:DropDownList ID="DropDownList2" runat="server" />
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" /></p>
<input type="hidden" id="showId" value="<%=showId%>" />
<input type="hidden" id="imgUpUrl" value="<%=imgUpUrl%>" />
</form>
<div><%=product%></div>
<ul><%=page%></ul>
</asp:Content>
