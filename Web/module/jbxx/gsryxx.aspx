<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="gsryxx.aspx.cs" Inherits="module_jbxx_gsryxx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>公司人员</title></head>
<body>
    <form id="form1" runat="server">
        <asp:RadioButton ID="RadioButton5" runat="server" GroupName="cx" Text="全部" Checked="true" />
        <asp:RadioButton ID="RadioButton1" runat="server" GroupName="cx" Text="按姓名" />
        <asp:TextBox ID="TextBox1" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
        <asp:Button ID="Button12" runat="server" Text="添加" OnClick="Button12_Click" />
        <asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click" />
        <asp:Button ID="Button11" runat="server" Text="删除" OnClick="Button11_Click" />
        <asp:Button ID="Button10" runat="server" Text="导出" OnClick="Button10_Click" />
        每页行数：<dxe:ASPxSpinEdit ID="ASPxSpinEdit1" runat="server" Width="50px" />
        <asp:Button ID="Button7" runat="server" Text="保存设置" OnClick="Button7_Click" />
        <dxwgv:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="id" OnFocusedRowChanged="ASPxGridView1_FocusedRowChanged">
            <SettingsPager PageSize="10" />
        </dxwgv:ASPxGridView>
    </form>
</body>
</html>
