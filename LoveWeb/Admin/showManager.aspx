<%@ Page Title="乐购管理" Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="LoveWeb.Admin.showManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:DataList ID="DataList1" runat="server">
        <ItemTemplate><a href='showManagerView.aspx?id=<%# Eval("Goodsid") %>'><%# Eval("Goodsname") %></a> | <%# Eval("Author") %> | <%# Eval("Goodstime") %></ItemTemplate>
    </asp:DataList>
    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" PageSize="10" OnPageChanged="AspNetPager1_PageChanged" />
</asp:Content>
