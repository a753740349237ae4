<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main.aspx.cs" Inherits="module_main_main" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>首页</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Image ID="Image1" runat="server" ImageUrl="~/images/main.png" AlternateText="营业收费系统" />
    </form>
</body>
</html>
