<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="whbg.aspx.cs" Inherits="module_yhda_whbg" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>维护变更</title></head>
<body>
    <form id="form1" runat="server">
        用户账号：<asp:TextBox ID="TextBox1" runat="server" Width="90px" />
        <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="添加" OnClick="Button2_Click" />
        <asp:Button ID="Button3" runat="server" Text="修改" OnClick="Button3_Click" />
        <asp:Button ID="Button4" runat="server" Text="删除" OnClick="Button4_Click" />
        每页行数：<dxe:ASPxSpinEdit ID="ASPxSpinEdit1" runat="server" Width="50px" />
        <asp:Button ID="Button7" runat="server" Text="保存设置" OnClick="Button7_Click" />
        <dxwgv:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="id1" OnFocusedRowChanged="ASPxGridView1_FocusedRowChanged">
            <SettingsPager PageSize="10" />
        </dxwgv:ASPxGridView>
    </form>
</body>
</html>
