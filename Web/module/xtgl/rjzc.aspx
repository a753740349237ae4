<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="rjzc.aspx.cs" Inherits="module_xtgl_rjzc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>软件注册</title></head>
<body>
    <form id="form1" runat="server">
        软件注册
    </form>
</body>
</html>
