<%@ Page Title="发帖" Language="C#" MasterPageFile="~/MasterPage/SPage.Master" Inherits="LoveWeb.Review" ValidateRequest="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ImageButton ID="ImageButton3" runat="server" AlternateText="返回论坛" OnClick="ImageButton3_Click" />
    <p>发帖人：<asp:Label ID="Label1" runat="server"></asp:Label></p>
    <p>标题：<asp:TextBox ID="btnInviTitle" runat="server"></asp:TextBox></p>
    <FCKeditorV2:FCKeditor ID="FCK_invi" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="发表" OnClick="Button1_Click" />
</asp:Content>
