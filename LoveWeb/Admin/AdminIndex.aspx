<%@ Page Title="后台首页" Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="LoveWeb.Admin.AdminIndex" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>欢迎进入后台管理</h3>
</asp:Content>
