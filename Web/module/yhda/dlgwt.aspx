<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="dlgwt.aspx.cs" Inherits="module_yhda_dlgwt" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>上传图片</title></head>
<body>
    <form id="form1" runat="server">
        图片文件：<asp:FileUpload ID="FileUpload1" runat="server" />
        <br />
        <asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" />
    </form>
</body>
</html>
