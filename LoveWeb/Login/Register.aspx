<%@ Page Language="C#" Inherits="LoveWeb.Login.Register" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>注册</title>
</head>
<body>
    <form id="form1" runat="server">
    <p>用户名：<asp:TextBox ID="txtRegName" runat="server"></asp:TextBox></p>
    <p>密码：<asp:TextBox ID="txtRegPwd" runat="server" TextMode="Password"></asp:TextBox></p>
    <asp:Button ID="btnRegister" runat="server" Text="注册" OnClick="btnRegister_Click" />
    <asp:Label ID="lblMessage" runat="server"></asp:Label>
    </form>
</body>
</html>
