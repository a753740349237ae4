<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>营业收费系统 - 登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>营业收费系统</h2>
        <table>
            <tr><td>用户名：</td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
            <tr><td>密码：</td><td><asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /></td></tr>
            <tr><td>验证码：</td><td><asp:TextBox ID="TextBox3" runat="server" Width="60px" /> <img src="Code.aspx" alt="验证码" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
