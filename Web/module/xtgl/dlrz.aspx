<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="dlrz.aspx.cs" Inherits="LoginLogPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>登录日志</title></head>
<body>
    <form id="form1" runat="server">
        每页行数：<dxe:ASPxSpinEdit ID="ASPxSpinEdit1" runat="server" Width="50px" />
        <asp:Button ID="Button2" runat="server" Text="保存设置" OnClick="Button2_Click" />
        <asp:Button ID="Button1" runat="server" Text="清空日志" OnClick="Button1_Click" />
        <dxwgv:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="id">
            <SettingsPager PageSize="10" />
        </dxwgv:ASPxGridView>
    </form>
</body>
</html>
