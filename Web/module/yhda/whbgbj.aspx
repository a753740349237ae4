<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="whbgbj.aspx.cs" Inherits="module_yhda_whbgbj" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>维护及变更记录</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>用户账号：</td><td><asp:TextBox ID="TextBox5" runat="server" /></td></tr>
            <tr><td>经办人：</td><td><asp:TextBox ID="TextBox8" runat="server" /></td></tr>
            <tr><td>时间：</td><td><dxe:ASPxDateEdit ID="ASPxDateEdit1" runat="server" /></td></tr>
            <tr><td>事由：</td><td><dxe:ASPxMemo ID="ASPxMemo1" runat="server" Width="500px" Rows="6" /></td></tr>
        </table>
        <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" />
    </form>
</body>
</html>
