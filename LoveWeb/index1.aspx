<%@ Page Title="首页" Language="C#" MasterPageFile="~/MasterPage/IndexMaster.Master" Inherits="LoveWeb.index1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>最新新闻</h3>
    <asp:DataList ID="DataList1" runat="server">
        <ItemTemplate><a href='ThanksView.aspx?id=<%# Eval("Newsid") %>'><%# Eval("Title") %></a> <%# GetPartString((string)Eval("News_contents"), 30) %> <%# Eval("Newstime") %></ItemTemplate>
    </asp:DataList>
    <h3>最新文章</h3>
    <asp:DataList ID="DataList2" runat="server">
        <ItemTemplate><%# Eval("Arti_title") %>: <%# GetPartString((string)Eval("Arti_contents"), 30) %> (<%# Eval("Username") %>)</ItemTemplate>
    </asp:DataList>
    <h3>最新帖子</h3>
    <asp:DataList ID="DataList3" runat="server">
        <ItemTemplate><a href='ForumView.aspx?id=<%# Eval("Invitationid") %>'><%# Eval("Invi_title") %></a> <%# Eval("Username") %> <%# Eval("Invi_time") %></ItemTemplate>
    </asp:DataList>
</asp:Content>
