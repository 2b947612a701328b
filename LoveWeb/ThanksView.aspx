<%@ Page Title="新闻内容" Language="C#" MasterPageFile="~/MasterPage/IndexMaster.Master" Inherits="LoveWeb.ThanksView" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:DataList ID="DataList1" runat="server">
        <ItemTemplate>
            <h3><%# Eval("Title") %></h3>
            <p><%# Eval("News_cotename") %> | <%# Eval("News_author") %> | <%# Eval("Newstime") %></p>
            <div><%# Eval("News_contents") %></div>
        </ItemTemplate>
    </asp:DataList>
</asp:Content>
