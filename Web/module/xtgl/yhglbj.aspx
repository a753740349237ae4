<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="yhglbj.aspx.cs" Inherits="UserEditPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>用户</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>用户账号：</td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
            <tr><td>密码：</td><td><asp:TextBox ID="TextBox2" runat="server" /></td></tr>
            <tr><td>部门编号：</td><td><asp:TextBox ID="TextBox3" runat="server" /></td></tr>
            <tr><td>部门名称：</td><td><asp:TextBox ID="TextBox4" runat="server" /></td></tr>
            <tr><td>角色编号：</td><td><dxe:ASPxComboBox ID="ASPxComboBox1" runat="server" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
                <asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" />
            </td></tr>
        </table>
    </form>
</body>
</html>
