<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ForumImg.aspx.cs" Inherits="Web.ForumImg" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title></title>
</head>
<body>
<form id="form1" runat="server">
<ul><%=imgTxt%></ul>
<ul><%=page%></ul>
</form>
</body>
</html>
