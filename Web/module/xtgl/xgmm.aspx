<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="xgmm.aspx.cs" Inherits="ChangePasswordPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改密码</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>旧密码：</td><td><asp:TextBox ID="TextBox1" runat="server" TextMode="Password" /></td></tr>
            <tr><td>新密码：</td><td><asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /></td></tr>
            <tr><td>确认新密码：</td><td><asp:TextBox ID="TextBox3" runat="server" TextMode="Password" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
                <asp:Button ID="Button2" runat="server" Text="重置" OnClick="Button2_Click" />
            </td></tr>
        </table>
    </form>
</body>
</html>
