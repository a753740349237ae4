<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="_Default" %>
<%@ Register Src="treeview.ascx" TagName="treeview" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>营业收费系统</title>
</head>
<body style="margin:0">
    <form id="form1" runat="server">
        <iframe src="Reference.aspx" style="width:100%;height:40px;border:0"></iframe>
        <table style="width:100%;height:600px">
            <tr>
                <td style="width:200px;vertical-align:top">
                    <uc:treeview ID="treeview1" runat="server" />
                    <p><a href="help.aspx" target="main">帮助</a> | <a href="closewin.aspx?action=2" target="_top">退出</a></p>
                </td>
                <td style="vertical-align:top">
                    <iframe name="main" src="module/main/main.aspx" style="width:100%;height:600px;border:0"></iframe>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
