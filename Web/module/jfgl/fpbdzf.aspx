<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="fpbdzf.aspx.cs" Inherits="module_jfgl_fpbdzf" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>发票补打作废</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr>
                <td>缴费日期：<dxe:ASPxDateEdit ID="ASPxDateEdit1" runat="server" Width="90px" /> 至 <dxe:ASPxDateEdit ID="ASPxDateEdit2" runat="server" Width="90px" /></td>
                <td><asp:RadioButton ID="RadioButton5" runat="server" GroupName="cx" Text="全部" Checked="true" /></td>
                <td><asp:RadioButton ID="RadioButton1" runat="server" GroupName="cx" Text="用户账号" /> <asp:TextBox ID="TextBox1" runat="server" Width="100px" /></td>
                <td><asp:RadioButton ID="RadioButton2" runat="server" GroupName="cx" Text="用户名称" /> <asp:TextBox ID="TextBox2" runat="server" Width="100px" /></td>
            </tr>
            <tr>
                <td><asp:CheckBox ID="CheckBox1" runat="server" Text="区域" /> <asp:DropDownList ID="DropDownList1" runat="server" /></td>
                <td><asp:CheckBox ID="CheckBox2" runat="server" Text="抄表员" /> <asp:DropDownList ID="DropDownList2" runat="server" /></td>
                <td><asp:CheckBox ID="CheckBox3" runat="server" Text="收费员" /> <asp:DropDownList ID="DropDownList3" runat="server" /></td>
                <td><asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" /></td>
            </tr>
        </table>
        <asp:Button ID="Button2" runat="server" Text="作废票据" OnClick="Button2_Click" />
        <asp:CheckBox ID="CheckBox4" runat="server" Text="套打" />
        <asp:Button ID="Button3" runat="server" Text="补打票据" OnClick="Button3_Click" />
        <asp:Button ID="Button11" runat="server" Text="批量补打" OnClick="Button11_Click" />
        <asp:Button ID="Button10" runat="server" Text="导出报表" OnClick="Button10_Click" />
        每页行数：<dxe:ASPxSpinEdit ID="ASPxSpinEdit1" runat="server" Width="50px" />
        <asp:Button ID="Button7" runat="server" Text="保存设置" OnClick="Button7_Click" />
        <dxwgv:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="mpayid" OnFocusedRowChanged="ASPxGridView1_FocusedRowChanged">
            <SettingsPager PageSize="10" />
        </dxwgv:ASPxGridView>
    </form>
</body>
</html>
