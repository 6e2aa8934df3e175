<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="IndexModel.aspx.cs" Inherits="Web.IndexModel" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<script type="text/javascript" src="js/site.js"></script>
</head>
<body>
<div id="top"><%=topTxt%></div>
<div id="logo"><a href="<%=index%>"><img src="<%=imgLogo%>" alt="logo" /></a></div>
<div id="links"><a href="<%=loginUrl%>">登录</a> <a href="<%=regUrl%>">注册</a> <a href="<%=engUrl%>">English</a></div>
<ul id="menu"><%=txt%></ul>
<iframe id="model" src="<%=modelUrl%>" width="100%" height="2000" frameborder="0" scrolling="no"></iframe>
<table id="friend"><%=titleTxt%></table>
<div id="imglinks"><%=imgTxt%></div>
<ul id="bottomlist"><%=bottomListTxt%></ul>
<div id="bottom"><%=botTxt%></div>
<%=liuliangTxt%>
</body>
</html>
