<%@ Page Title="新闻" Language="C#" MasterPageFile="~/MasterPage/IndexMaster.Master" Inherits="LoveWeb.Thanks" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>国内新闻</h3>
    <asp:DataList ID="DataList1" runat="server">
        <ItemTemplate><a href='ThanksView.aspx?id=<%# Eval("Newsid") %>'><%# Eval("Title") %></a> <%# GetPartString((string)Eval("News_contents"), 30) %> <%# Eval("Newstime") %></ItemTemplate>
    </asp:DataList>
    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" PageSize="10" OnPageChanged="AspNetPager1_PageChanged" />
    <h3>国际新闻</h3>
    <asp:DataList ID="DataList2" runat="server">
        <ItemTemplate><a href='ThanksView.aspx?id=<%# Eval("Newsid") %>'><%# Eval("Title") %></a> <%# GetPartString((string)Eval("News_contents"), 30) %> <%# Eval("Newstime") %></ItemTemplate>
    </asp:DataList>
    <webdiyer:AspNetPager ID="AspNetPager2" runat="server" PageSize="10" OnPageChanged="AspNetPager2_PageChanged" />
</asp:Content>
