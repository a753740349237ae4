<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="yhgl.aspx.cs" Inherits="UserManagementPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>用户管理</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click" />
        <asp:Button ID="Button3" runat="server" Text="删除" OnClick="Button3_Click" />
        <dxwgv:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="USERNAME" OnFocusedRowChanged="ASPxGridView1_FocusedRowChanged">
            <SettingsPager PageSize="10" />
        </dxwgv:ASPxGridView>
    </form>
</body>
</html>
