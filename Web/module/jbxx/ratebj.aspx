<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ratebj.aspx.cs" Inherits="module_jbxx_ratebj" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>水费费率</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" />
    </form>
</body>
</html>
