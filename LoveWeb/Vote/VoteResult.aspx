<%@ Page Title="调查结果" Language="C#" MasterPageFile="~/Site1.Master" Inherits="LoveWeb.Vote.VoteResult" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:GridView ID="GridView1" runat="server" DataSourceID="ObjectDataSource1"></asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="LoveBLL.VoteManager" SelectMethod="GetQestAndAnswerAll"></asp:ObjectDataSource>
</asp:Content>
