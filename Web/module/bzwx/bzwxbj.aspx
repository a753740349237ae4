<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="bzwxbj.aspx.cs" Inherits="ServiceRequestEditPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>报装维修资料</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>申请人名称：</td><td><asp:TextBox ID="TextBox5" runat="server" /></td>
                <td>联系人：</td><td><asp:TextBox ID="TextBox9" runat="server" /></td></tr>
            <tr><td>联系电话：</td><td><asp:TextBox ID="TextBox10" runat="server" /></td>
                <td>电子邮件：</td><td><asp:TextBox ID="TextBox8" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="TextBox11" runat="server" /></td>
                <td>区域：</td><td><asp:DropDownList ID="DropDownList1" runat="server" /></td></tr>
            <tr><td>申请类别：</td><td><asp:DropDownList ID="DropDownList2" runat="server">
                    <asp:ListItem>报装</asp:ListItem>
                    <asp:ListItem>维修</asp:ListItem>
                </asp:DropDownList></td>
                <td>申请时间：</td><td><dxe:ASPxDateEdit ID="ASPxDateEdit1" runat="server" /></td></tr>
            <tr><td>申请原因：</td><td colspan="3"><dxe:ASPxMemo ID="ASPxMemo2" runat="server" Rows="3" Columns="60" /></td></tr>
            <tr><td>负责人：</td><td><asp:TextBox ID="TextBox12" runat="server" /></td>
                <td>结果时间：</td><td><dxe:ASPxDateEdit ID="ASPxDateEdit2" runat="server" /></td></tr>
            <tr><td>结果情况：</td><td><asp:DropDownList ID="DropDownList3" runat="server">
                    <asp:ListItem>未处理</asp:ListItem>
                    <asp:ListItem>处理中</asp:ListItem>
                    <asp:ListItem>已处理</asp:ListItem>
                </asp:DropDownList></td></tr>
            <tr><td>结果小结：</td><td colspan="3"><dxe:ASPxMemo ID="ASPxMemo1" runat="server" Rows="3" Columns="60" /></td></tr>
        </table>
        <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" />
    </form>
</body>
</html>
