<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="qtpricebj.aspx.cs" Inherits="module_jbxx_qtpricebj" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>其它费率</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>费用名称：</td><td><asp:TextBox ID="TextBox25" runat="server" /></td></tr>
            <tr><td>单价/比例：</td><td><asp:TextBox ID="TextBox29" runat="server" /></td></tr>
            <tr><td>计算方式：</td><td>
                <asp:DropDownList ID="DropDownList2" runat="server">
                    <asp:ListItem>固定</asp:ListItem>
                    <asp:ListItem>水费*比例</asp:ListItem>
                    <asp:ListItem>水量*比例</asp:ListItem>
                </asp:DropDownList></td></tr>
            <tr><td>状态：</td><td>
                <asp:DropDownList ID="DropDownList3" runat="server">
                    <asp:ListItem>启用</asp:ListItem>
                    <asp:ListItem>停用</asp:ListItem>
                </asp:DropDownList></td></tr>
        </table>
        <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" />
    </form>
</body>
</html>
