<%@ Page Language="C#" MasterPageFile="~/MainShow.Master" AutoEventWireup="true" CodeBehind="InfoZp.aspx.cs" Inherits="Web.InfoZp" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<ul>
<li id="taba1" onmouseover="setTab('taba',1,8)">展区概览</li>
<li id="taba2" onmouseover="setTab('taba',2,8)" class="hover">展商</li>
<li id="taba3" onmouseover="setTab('taba',3,8)">展品</li>
<%=reportTitle%>
</ul>
<%=viewTxt%>
<div id="con_taba_2"><ul><%=exhiBussTxt%></ul></div>
<div id="con_taba_3" style="display: none"><ul><%=exhiProduct%></ul></div>
<%=reportTxt%>
<input type="hidden" id="imgUpUrl" value="<%=imgUpUrl%>" />
<input type="hidden" id="iRoot" value="<%=iRoot%>" />
<input type="hidden" id="listId" value="<%=listId%>" />
<input type="hidden" id="zhuTxt" value="<%=zhuTxt%>" />
</asp:Content>
