<%@ Page Title="个人中心" Language="C#" MasterPageFile="~/Site1.Master" Inherits="LoveWeb.Login.User_Admin" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>修改密码</h3>
    <p>新密码：<asp:TextBox ID="textpwd1" runat="server" TextMode="Password"></asp:TextBox></p>
    <p>确认密码：<asp:TextBox ID="textpwd" runat="server" TextMode="Password"></asp:TextBox>
        <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="textpwd" ControlToCompare="textpwd1" ErrorMessage="两次输入的密码不一致"></asp:CompareValidator></p>
    <asp:Button ID="Button1" runat="server" Text="修改密码" OnClick="Button1_Click" />
    <h3>头像</h3>
    <asp:FileUpload ID="FileUpload1" runat="server" />
    <asp:Button ID="Button2" runat="server" Text="上传" />
    <asp:Button ID="Button3" runat="server" Text="设为头像" OnClick="Button3_Click" />
    <asp:Label ID="Label2" runat="server"></asp:Label>
</asp:Content>
