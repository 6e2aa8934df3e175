<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TypeUpLoad.aspx.cs" Inherits="Web.TypeUpLoad" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title></title>
</head>
<body>
<form id="form1" runat="server">
<ul><%=loadTxt%></ul>
<ul><%=page%></ul>
</form>
</body>
</html>
