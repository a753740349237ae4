<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="sbinfobj.aspx.cs" Inherits="module_yhda_sbinfobj" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>水表信息</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr>
                <td>水表编号：</td><td><asp:TextBox ID="TextBox5" runat="server" /></td>
                <td>厂家：</td><td><asp:TextBox ID="TextBox6" runat="server" /></td>
                <td>规格：</td><td><asp:TextBox ID="TextBox7" runat="server" /></td>
            </tr>
            <tr>
                <td>出厂编号：</td><td><asp:TextBox ID="TextBox8" runat="server" /></td>
                <td>表身号：</td><td><asp:TextBox ID="TextBox9" runat="server" /></td>
                <td>铅封号：</td><td><asp:TextBox ID="TextBox10" runat="server" /></td>
            </tr>
            <tr>
                <td>用水类别：</td><td><asp:DropDownList ID="DropDownList4" runat="server" /></td>
                <td>安装位置：</td>
                <td>
                    <asp:DropDownList ID="DropDownList5" runat="server">
                        <asp:ListItem>厨房</asp:ListItem>
                        <asp:ListItem>卫生间</asp:ListItem>
                        <asp:ListItem>户外</asp:ListItem>
                        <asp:ListItem>其它</asp:ListItem>
                    </asp:DropDownList>
                </td>
                <td>水表状态：</td>
                <td>
                    <asp:DropDownList ID="DropDownList6" runat="server">
                        <asp:ListItem>正常</asp:ListItem>
                        <asp:ListItem>停用</asp:ListItem>
                        <asp:ListItem>定量</asp:ListItem>
                    </asp:DropDownList>
                </td>
            </tr>
            <tr>
                <td>水表口径：</td>
                <td>
                    <asp:DropDownList ID="DropDownList7" runat="server">
                        <asp:ListItem>10</asp:ListItem>
                        <asp:ListItem>15</asp:ListItem>
                        <asp:ListItem>20</asp:ListItem>
                        <asp:ListItem>25</asp:ListItem>
                        <asp:ListItem>30</asp:ListItem>
                        <asp:ListItem>35</asp:ListItem>
                        <asp:ListItem>40</asp:ListItem>
                        <asp:ListItem>45</asp:ListItem>
                    </asp:DropDownList>
                </td>
                <td>初始读数：</td><td><asp:TextBox ID="TextBox21" runat="server" /></td>
                <td>定量吨数：</td><td><asp:TextBox ID="TextBox22" runat="server" /></td>
            </tr>
            <tr>
                <td>最低用水量：</td><td><asp:TextBox ID="TextBox23" runat="server" /></td>
                <td>最大量程：</td><td><asp:TextBox ID="TextBox11" runat="server" /></td>
                <td>建档日期：</td><td><dxe:ASPxDateEdit ID="ASPxDateEdit1" runat="server" /></td>
            </tr>
        </table>
        <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" />
    </form>
</body>
</html>
