<%@ Page Title="论坛" Language="C#" MasterPageFile="~/MasterPage/SPage.Master" Inherits="LoveWeb.Forum" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:DataList ID="DataList1" runat="server">
        <HeaderTemplate>标题 | 作者 | 时间 | 点击 | 回复</HeaderTemplate>
        <ItemTemplate><a href='ForumView.aspx?id=<%# Eval("Invitationid") %>'><%# GetPartString((string)Eval("Invi_title"), 40) %></a> | <%# Eval("Username") %> | <%# Eval("Invi_time") %> | <%# Eval("Invi_click") %> | <%# Eval("ReviNum") %></ItemTemplate>
    </asp:DataList>
    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" PageSize="10" OnPageChanged="AspNetPager1_PageChanged" />
</asp:Content>
