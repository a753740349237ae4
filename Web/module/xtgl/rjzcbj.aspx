<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="rjzcbj.aspx.cs" Inherits="module_xtgl_rjzcbj" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>软件注册</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>机器码：</td><td><asp:TextBox ID="TextBox25" runat="server" ReadOnly="true" Width="250px" /></td></tr>
            <tr><td>注册码1：</td><td><asp:TextBox ID="TextBox26" runat="server" Width="250px" /></td></tr>
            <tr><td>注册码2：</td><td><asp:TextBox ID="TextBox27" runat="server" Width="250px" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="Button1" runat="server" Text="注册" OnClick="Button1_Click" />
                <asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" />
            </td></tr>
        </table>
    </form>
</body>
</html>
