<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="dllr.aspx.cs" Inherits="module_cblr_dllr" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>定量水表数据录入</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label38" runat="server" Text="抄表日期：" />
        <dxe:ASPxDateEdit ID="ASPxDateEdit1" runat="server" Width="90px" />
        <asp:Button ID="Button1" runat="server" Text="抄表" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" />
    </form>
</body>
</html>
