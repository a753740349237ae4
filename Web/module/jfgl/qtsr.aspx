<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="qtsr.aspx.cs" Inherits="module_jfgl_qtsr" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>其它收入</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr>
                <td>缴费日期：<dxe:ASPxDateEdit ID="ASPxDateEdit1" runat="server" Width="90px" /> 至 <dxe:ASPxDateEdit ID="ASPxDateEdit2" runat="server" Width="90px" /></td>
                <td><asp:RadioButton ID="RadioButton5" runat="server" GroupName="cx" Text="全部" Checked="true" /></td>
                <td><asp:RadioButton ID="RadioButton1" runat="server" GroupName="cx" Text="缴费人" /> <asp:TextBox ID="TextBox1" runat="server" Width="100px" /></td>
                <td><asp:RadioButton ID="RadioButton2" runat="server" GroupName="cx" Text="备注" /> <asp:TextBox ID="TextBox2" runat="server" Width="100px" /></td>
                <td><asp:CheckBox ID="CheckBox1" runat="server" Text="费用名称" /> <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="SqlDataSource1" DataTextField="qtname" /></td>
                <td><asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" /></td>
            </tr>
        </table>
        <asp:Button ID="Button2" runat="server" Text="新增" OnClick="Button2_Click" />
        <asp:Button ID="Button11" runat="server" Text="删除" OnClick="Button11_Click" />
        <asp:Button ID="Button3" runat="server" Text="打印票据" OnClick="Button3_Click" />
        <asp:Button ID="Button10" runat="server" Text="导出报表" OnClick="Button10_Click" />
        每页行数：<dxe:ASPxSpinEdit ID="ASPxSpinEdit1" runat="server" Width="50px" />
        <asp:Button ID="Button7" runat="server" Text="保存设置" OnClick="Button7_Click" />
        <dxwgv:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="qid" OnFocusedRowChanged="ASPxGridView1_FocusedRowChanged">
            <SettingsPager PageSize="10" />
        </dxwgv:ASPxGridView>
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>"
            ProviderName="<%$ ConnectionStrings:ConnectionString.ProviderName %>" SelectCommand="select qtname from qtprice" />
    </form>
</body>
</html>
