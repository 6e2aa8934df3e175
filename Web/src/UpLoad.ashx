<%@ WebHandler Language="C#" CodeBehind="UpLoad.ashx.cs" Class="Web.UpLoad" %>
