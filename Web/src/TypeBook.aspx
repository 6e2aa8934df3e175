<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TypeBook.aspx.cs" Inherits="Web.TypeBook" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title></title>
<script type="text/javascript" src="js/site.js"></script>
</head>
<body data-imgroot="<%=iRoot%>">
<form id="form1" runat="server">
<ul><%=title%></ul>
<div><%=content%></div>
</form>
</body>
</html>
