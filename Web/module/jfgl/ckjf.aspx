<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ckjf.aspx.cs" Inherits="module_jfgl_ckjf" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>查看缴费</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr>
                <td><asp:RadioButton ID="RadioButton5" runat="server" GroupName="cx" Text="全部" Checked="true" /></td>
                <td><asp:RadioButton ID="RadioButton1" runat="server" GroupName="cx" Text="用户账号" /> <asp:TextBox ID="TextBox1" runat="server" Width="100px" /></td>
                <td><asp:RadioButton ID="RadioButton2" runat="server" GroupName="cx" Text="用户名称" /> <asp:TextBox ID="TextBox2" runat="server" Width="100px" /></td>
                <td><asp:RadioButton ID="RadioButton3" runat="server" GroupName="cx" Text="电话" /> <asp:TextBox ID="TextBox3" runat="server" Width="100px" /></td>
                <td><asp:RadioButton ID="RadioButton4" runat="server" GroupName="cx" Text="地址" /> <asp:TextBox ID="TextBox4" runat="server" Width="150px" /></td>
            </tr>
            <tr>
                <td><asp:CheckBox ID="CheckBox1" runat="server" Text="区域" /> <asp:DropDownList ID="DropDownList1" runat="server" /></td>
                <td><asp:CheckBox ID="CheckBox2" runat="server" Text="抄表员" /> <asp:DropDownList ID="DropDownList2" runat="server" /></td>
                <td><asp:CheckBox ID="CheckBox3" runat="server" Text="抄本号" /> <asp:DropDownList ID="DropDownList3" runat="server" /></td>
                <td><asp:CheckBox ID="CheckBox4" runat="server" Text="个性费率" /></td>
                <td><asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" /></td>
            </tr>
        </table>
        <asp:Button ID="Button8" runat="server" Text="缴费" OnClick="Button8_Click" />
        <asp:Button ID="Button9" runat="server" Text="按账号缴费" OnClick="Button9_Click" />
        每页行数：<dxe:ASPxSpinEdit ID="ASPxSpinEdit1" runat="server" Width="50px" />
        <asp:Button ID="Button7" runat="server" Text="保存设置" OnClick="Button7_Click" />
        <dxwgv:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="useraccount" OnFocusedRowChanged="ASPxGridView1_FocusedRowChanged">
            <SettingsPager PageSize="10" />
        </dxwgv:ASPxGridView>
    </form>
</body>
</html>
