<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="gsrybj.aspx.cs" Inherits="module_jbxx_gsrybj" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>公司人员信息</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>姓名：</td><td><asp:TextBox ID="TextBox5" runat="server" /></td>
                <td>身份证号：</td><td><asp:TextBox ID="TextBox13" runat="server" /></td></tr>
            <tr><td>学历：</td><td><asp:TextBox ID="TextBox9" runat="server" /></td>
                <td>电话：</td><td><asp:TextBox ID="TextBox10" runat="server" /></td></tr>
            <tr><td>电子邮件：</td><td><asp:TextBox ID="TextBox8" runat="server" /></td>
                <td>地址：</td><td><asp:TextBox ID="TextBox11" runat="server" /></td></tr>
            <tr><td>部门：</td><td><asp:TextBox ID="TextBox14" runat="server" /></td>
                <td>职务：</td><td><asp:TextBox ID="TextBox15" runat="server" /></td></tr>
            <tr><td>性别：</td><td colspan="3">
                <asp:DropDownList ID="DropDownList1" runat="server">
                    <asp:ListItem>男</asp:ListItem>
                    <asp:ListItem>女</asp:ListItem>
                </asp:DropDownList></td></tr>
            <tr><td>备注：</td><td colspan="3"><dxe:ASPxMemo ID="ASPxMemo1" runat="server" Rows="4" Width="500px" /></td></tr>
        </table>
        <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" />
    </form>
</body>
</html>
