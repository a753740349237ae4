<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ycsf.aspx.cs" Inherits="module_jfgl_ycsf" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>预存收费</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr>
                <td>日期：<dxe:ASPxDateEdit ID="ASPxDateEdit1" runat="server" Width="90px" /> 至 <dxe:ASPxDateEdit ID="ASPxDateEdit2" runat="server" Width="90px" /></td>
                <td><asp:RadioButton ID="RadioButton5" runat="server" GroupName="cx" Text="全部" Checked="true" /></td>
                <td><asp:RadioButton ID="RadioButton1" runat="server" GroupName="cx" Text="用户账号" /> <asp:TextBox ID="TextBox1" runat="server" Width="100px" /></td>
                <td><asp:RadioButton ID="RadioButton2" runat="server" GroupName="cx" Text="用户名称" /> <asp:TextBox ID="TextBox2" runat="server" Width="100px" /></td>
                <td>
                    <asp:CheckBox ID="CheckBox1" runat="server" Text="类型" />
                    <asp:DropDownList ID="DropDownList1" runat="server">
                        <asp:ListItem>预存</asp:ListItem>
                        <asp:ListItem>结转</asp:ListItem>
                    </asp:DropDownList>
                </td>
                <td><asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" /></td>
            </tr>
        </table>
        <asp:Button ID="Button2" runat="server" Text="预存收费" OnClick="Button2_Click" />
        <asp:Button ID="Button3" runat="server" Text="打印票据" OnClick="Button3_Click" />
        <asp:Button ID="Button10" runat="server" Text="导出报表" OnClick="Button10_Click" />
        每页行数：<dxe:ASPxSpinEdit ID="ASPxSpinEdit1" runat="server" Width="50px" />
        <asp:Button ID="Button7" runat="server" Text="保存设置" OnClick="Button7_Click" />
        预存余额合计：<asp:Label ID="Label2" runat="server" />
        <dxwgv:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="ycid" OnFocusedRowChanged="ASPxGridView1_FocusedRowChanged">
            <SettingsPager PageSize="10" />
        </dxwgv:ASPxGridView>
    </form>
</body>
</html>
