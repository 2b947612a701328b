<%@ Page Title="论坛管理" Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="LoveWeb.Admin.forumManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:DataList ID="DataList1" runat="server">
        <ItemTemplate><a href='Admin_ForumView.aspx?id=<%# Eval("Invitationid") %>'><%# Eval("Invi_title") %></a> | <%# Eval("Username") %> | <%# Eval("Invi_time") %> | 回复 <%# Eval("ReviNum") %></ItemTemplate>
    </asp:DataList>
</asp:Content>
