<%@ Page Title="帖子" Language="C#" MasterPageFile="~/MasterPage/SPage.Master" Inherits="LoveWeb.ForumView" ValidateRequest="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="发帖" OnClick="ImageButton1_Click" />
    <asp:ImageButton ID="ImageButton3" runat="server" AlternateText="返回论坛" OnClick="ImageButton3_Click" />
    <asp:DataList ID="DataList1" runat="server">
        <ItemTemplate>
            <h3><%# Eval("Invi_title") %></h3>
            <p><%# Eval("Username") %> | <%# Eval("Invi_time") %> | 点击 <%# Eval("Invi_click") %> | 回复 <%# Eval("ReviNum") %></p>
            <div><%# Eval("Invi_contents") %></div>
        </ItemTemplate>
    </asp:DataList>
    <asp:DataList ID="DataList2" runat="server">
        <ItemTemplate>
            <asp:Image ID="Image1" runat="server" ImageUrl='<%# Eval("Userimage") %>' Width="48" />
            <%# Eval("Username") %> | <%# Eval("Submit_date") %>
            <div><%# Eval("Revi_contents") %></div>
        </ItemTemplate>
    </asp:DataList>
    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" PageSize="5" OnPageChanged="AspNetPager1_PageChanged" />
    <p>回复人：<asp:Label ID="Label1" runat="server"></asp:Label></p>
    <FCKeditorV2:FCKeditor ID="FCK_invi" runat="server" />
    <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="回复" OnClick="ImageButton2_Click" />
</asp:Content>
