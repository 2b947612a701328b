<%@ Page Language="C#" Inherits="LoveWeb.Login.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>登录</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
    <p>用户名：<asp:TextBox ID="txtLogName" runat="server"></asp:TextBox>
        <asp:CheckBox ID="chkBox" runat="server" Text="记住用户名" OnCheckedChanged="chkBox_CheckedChanged" /></p>
    <p>密码：<asp:TextBox ID="txtLogPwd" runat="server" TextMode="Password"></asp:TextBox></p>
    <p>验证码：<asp:TextBox ID="txtVerify" runat="server"></asp:TextBox>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <cc1:SerialNumber ID="SerialNumber1" runat="server" />
                <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">看不清，换一个</asp:LinkButton>
            </ContentTemplate>
        </asp:UpdatePanel></p>
    <asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" />
    <asp:Button ID="btn2Register" runat="server" Text="注册" OnClick="btn2Register_Click" />
    </form>
</body>
</html>
