<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TypeText.aspx.cs" Inherits="Web.TypeText" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title></title>
</head>
<body data-imgroot="<%=imgRoot%>">
<form id="form1" runat="server">
<div><%=txt%></div>
</form>
</body>
</html>
