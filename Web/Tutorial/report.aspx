<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="report.aspx.cs" Inherits="Tutorial_report" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>报表</title></head>
<body>
    <h3><asp:Label ID="Label1" runat="server" /></h3>
    <input type="button" value="打印" onclick="window.print()" />
    <asp:GridView ID="GridView1" runat="server" CellPadding="3" EmptyDataText="没有数据" />
</body>
</html>
