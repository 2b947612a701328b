<%@ Page Title="新闻管理" Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="LoveWeb.Admin.newsManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:DataList ID="DataList1" runat="server">
        <ItemTemplate><%# Eval("Newsid") %> | <%# Eval("Title") %> | <%# Eval("News_cotename") %> | <%# GetPartString((string)Eval("News_contents"), 30) %> | <%# Eval("News_author") %> | <%# Eval("Newstime") %></ItemTemplate>
    </asp:DataList>
    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" PageSize="10" OnPageChanged="AspNetPager1_PageChanged" />
</asp:Content>
