<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ycfcz.aspx.cs" Inherits="module_jfgl_ycfcz" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>预存收费</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>用户账号：</td><td><asp:TextBox ID="TextBox25" runat="server" Width="120px" /> <asp:Button ID="Button3" runat="server" Text="查找" OnClick="Button3_Click" /></td></tr>
            <tr><td>用户名称：</td><td><asp:TextBox ID="TextBox5" runat="server" Width="200px" ReadOnly="true" /></td></tr>
            <tr><td>现有余额：</td><td><asp:TextBox ID="TextBox21" runat="server" Width="100px" Text="0" ReadOnly="true" /></td></tr>
            <tr><td>预存金额：</td><td><asp:TextBox ID="TextBox23" runat="server" Width="100px" Text="0" /></td></tr>
            <tr><td>备注：</td><td><asp:TextBox ID="TextBox26" runat="server" Width="200px" /></td></tr>
            <tr><td></td><td><dxe:ASPxCheckBox ID="ASPxCheckBox1" runat="server" Text="已保存" Enabled="false" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" Enabled="false" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="重新输入" OnClick="Button2_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
