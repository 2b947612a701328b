<%@ Page Title="乐购" Language="C#" MasterPageFile="~/MasterPage/IndexMaster.Master" Inherits="LoveWeb.ShowLove" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:DataList ID="DataList1" runat="server" RepeatColumns="2">
        <ItemTemplate>
            <asp:Image ID="Image1" runat="server" ImageUrl='<%# Eval("GoodsImage") %>' Width="120" />
            <h4><%# Eval("Goodsname") %></h4>
            <p><%# GetPartString((string)Eval("Introduce"), 40) %></p>
            <p><%# Eval("Author") %> <%# Eval("Goodstime") %></p>
        </ItemTemplate>
    </asp:DataList>
    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" PageSize="6" OnPageChanged="AspNetPager1_PageChanged" />
</asp:Content>
