<%@ Page Title="搜索" Language="C#" MasterPageFile="~/MasterPage/SPage.Master" Inherits="LoveWeb.InviSouView" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="Label1" runat="server"></asp:Label>
    <asp:DataList ID="DataList1" runat="server">
        <ItemTemplate><a href='ForumView.aspx?id=<%# Eval("Invitationid") %>'><%# GetPartString((string)Eval("Invi_title"), 40) %></a> | <%# Eval("Username") %> | <%# Eval("Invi_time") %></ItemTemplate>
    </asp:DataList>
    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" PageSize="10" OnPageChanged="AspNetPager1_PageChanged" />
</asp:Content>
