<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TypeList.aspx.cs" Inherits="Web.TypeList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<ul><%=txt%></ul>
<ul><%=page%></ul>
</form>
</body>
</html>
