<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="qtsrbj.aspx.cs" Inherits="module_jfgl_qtsrbj" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>其它收入</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>缴费人：</td><td><asp:TextBox ID="TextBox25" runat="server" Width="200px" /></td></tr>
            <tr><td>费用名称：</td><td><asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="SqlDataSource1" DataTextField="qtname" /></td></tr>
            <tr><td>缴费金额：</td><td><asp:TextBox ID="TextBox23" runat="server" Width="100px" Text="0" /></td></tr>
            <tr><td>备注：</td><td><asp:TextBox ID="TextBox26" runat="server" Width="200px" /></td></tr>
            <tr><td></td><td><dxe:ASPxCheckBox ID="ASPxCheckBox1" runat="server" Text="已保存" Enabled="false" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="清空" OnClick="Button2_Click" /></td></tr>
        </table>
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>"
            ProviderName="<%$ ConnectionStrings:ConnectionString.ProviderName %>" SelectCommand="select qtname from qtprice" />
    </form>
</body>
</html>
