<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PhoneMe.aspx.cs" Inherits="Web.PhoneMe" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title></title>
</head>
<body data-imgroot="<%=imgRoot%>">
<form id="form1" runat="server">
<div><%=telTxt%></div>
</form>
</body>
</html>
