<%@ Page Title="文章" Language="C#" MasterPageFile="~/MasterPage/IndexMaster.Master" Inherits="LoveWeb.Admin.soulManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <a href="SoulAdd.aspx">写文章</a>
    <asp:DataList ID="DataList1" runat="server">
        <ItemTemplate>
            <h4><%# Eval("Arti_title") %></h4>
            <p><%# GetPartString((string)Eval("Arti_contents"), 60) %></p>
            <p><%# Eval("Username") %> <%# Eval("Arti_time") %></p>
        </ItemTemplate>
    </asp:DataList>
    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" PageSize="10" OnPageChanged="AspNetPager1_PageChanged" />
</asp:Content>
