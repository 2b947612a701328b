<%@ Page Title="写文章" Language="C#" MasterPageFile="~/Site1.Master" Inherits="LoveWeb.SoulAdd" ValidateRequest="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>作者：<asp:Label ID="Label1" runat="server"></asp:Label></p>
    <p>标题：<asp:TextBox ID="btnArtiTitle" runat="server"></asp:TextBox></p>
    <p>分类：<asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="ObjectDataSource1" DataTextField="Arti_cotename" DataValueField="Arti_coteid"></asp:DropDownList></p>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="LoveBLL.ArticleCoteManager" SelectMethod="GetArtCote"></asp:ObjectDataSource>
    <FCKeditorV2:FCKeditor ID="FCK_arti" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="发表" OnClick="Button1_Click" />
</asp:Content>
