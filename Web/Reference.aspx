<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Reference.aspx.cs" Inherits="Reference" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>营业收费系统</title></head>
<body style="margin:4px">
    <form id="form1" runat="server">
        <b>营业收费系统</b>&nbsp;&nbsp;<asp:Label ID="Label1" runat="server" />
    </form>
</body>
</html>
