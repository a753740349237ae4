<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="khzlbj.aspx.cs" Inherits="CustomerRecordEditPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>客户资料</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr>
                <td>用户账号：</td><td><asp:TextBox ID="TextBox5" runat="server" /></td>
                <td>用户名称：</td><td><asp:TextBox ID="TextBox6" runat="server" /></td>
                <td>人口数：</td><td><asp:TextBox ID="TextBox7" runat="server" Width="60px" /></td>
            </tr>
            <tr>
                <td>电话：</td><td><asp:TextBox ID="TextBox8" runat="server" /></td>
                <td>地址：</td><td colspan="3"><asp:TextBox ID="TextBox9" runat="server" Width="300px" /></td>
            </tr>
            <tr>
                <td>用户类型：</td><td><asp:DropDownList ID="DropDownList4" runat="server" /></td>
                <td>所属区域：</td><td><asp:DropDownList ID="DropDownList5" runat="server" /></td>
                <td>抄表员：</td><td><asp:DropDownList ID="DropDownList6" runat="server" /></td>
            </tr>
            <tr>
                <td>抄本号：</td><td><asp:DropDownList ID="DropDownList7" runat="server" /></td>
                <td>阶梯类型：</td>
                <td colspan="3">
                    <asp:DropDownList ID="DropDownList9" runat="server">
                        <asp:ListItem>普通类型</asp:ListItem>
                        <asp:ListItem>居民生活用水合表用户</asp:ListItem>
                        <asp:ListItem>以人为单位的集体用户</asp:ListItem>
                        <asp:ListItem>以户为单位的居民用户</asp:ListItem>
                    </asp:DropDownList>
                </td>
            </tr>
            <tr>
                <td>银行：</td><td><asp:TextBox ID="TextBox10" runat="server" /></td>
                <td>水表口径：</td><td><asp:TextBox ID="TextBox21" runat="server" /></td>
                <td>经办人：</td><td><asp:TextBox ID="TextBox22" runat="server" /></td>
            </tr>
            <tr>
                <td>负责人：</td><td><asp:TextBox ID="TextBox23" runat="server" /></td>
                <td>接户日期：</td><td><dxe:ASPxDateEdit ID="ASPxDateEdit1" runat="server" /></td>
                <td>启用日期：</td><td><dxe:ASPxDateEdit ID="ASPxDateEdit2" runat="server" /></td>
            </tr>
            <tr>
                <td>资料：</td>
                <td colspan="5">
                    <asp:CheckBox ID="CheckBox5" runat="server" Text="资料一" />
                    <asp:CheckBox ID="CheckBox6" runat="server" Text="资料二" />
                    <asp:CheckBox ID="CheckBox7" runat="server" Text="资料三" />
                    <asp:CheckBox ID="CheckBox8" runat="server" Text="xcc" />
                    <asp:CheckBox ID="CheckBox9" runat="server" Text="收排污费" />
                    <asp:CheckBox ID="CheckBox10" runat="server" Text="预存收费" />
                </td>
            </tr>
            <tr>
                <td>备注：</td><td colspan="5"><asp:TextBox ID="TextBox11" runat="server" Width="500px" /></td>
            </tr>
            <tr>
                <td colspan="6"><asp:CheckBox ID="CheckBox4" runat="server" Text="启用个性费率" /></td>
            </tr>
            <tr>
                <td>第一阶梯单价：</td><td><asp:TextBox ID="TextBox12" runat="server" Width="60px" /></td>
                <td>第一阶梯上限：</td><td><asp:TextBox ID="TextBox13" runat="server" Width="60px" /></td>
                <td>第二阶梯单价：</td><td><asp:TextBox ID="TextBox14" runat="server" Width="60px" /></td>
            </tr>
            <tr>
                <td>第二阶梯上限：</td><td><asp:TextBox ID="TextBox15" runat="server" Width="60px" /></td>
                <td>第三阶梯单价：</td><td><asp:TextBox ID="TextBox17" runat="server" Width="60px" /></td>
                <td>污水单价：</td><td><asp:TextBox ID="TextBox19" runat="server" Width="60px" /></td>
            </tr>
            <tr>
                <td>滞纳金类型：</td>
                <td colspan="5">
                    <asp:DropDownList ID="DropDownList8" runat="server">
                        <asp:ListItem>费用X天数X比例</asp:ListItem>
                        <asp:ListItem>水费X天数X比例</asp:ListItem>
                    </asp:DropDownList>
                </td>
            </tr>
        </table>
        <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" />
    </form>
</body>
</html>
