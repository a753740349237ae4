<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="jfjm.aspx.cs" Inherits="module_jfgl_jfjm" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>缴费</title>
    <script type="text/javascript">
        function dy() {
            window.showModalDialog('../../Tutorial/ckjfPrint.htm', '', 'dialogHeight:550px;dialogWidth:950px;status:no;help:no');
        }
        function dyt() {
            window.showModalDialog('../../Tutorial/ckjfPrintt.htm', '', 'dialogHeight:550px;dialogWidth:950px;status:no;help:no');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr>
                <td>用户账号：</td><td><asp:TextBox ID="TextBox25" runat="server" Width="100px" /> <asp:Button ID="Button3" runat="server" Text="查询" OnClick="Button3_Click" /></td>
                <td>表号：</td><td><asp:DropDownList ID="DropDownList5" runat="server" /></td>
                <td>年份：</td><td><asp:DropDownList ID="DropDownList8" runat="server" /></td>
                <td>月份：</td>
                <td>
                    <asp:DropDownList ID="DropDownList9" runat="server">
                        <asp:ListItem>全部</asp:ListItem>
                        <asp:ListItem>01</asp:ListItem><asp:ListItem>02</asp:ListItem><asp:ListItem>03</asp:ListItem>
                        <asp:ListItem>04</asp:ListItem><asp:ListItem>05</asp:ListItem><asp:ListItem>06</asp:ListItem>
                        <asp:ListItem>07</asp:ListItem><asp:ListItem>08</asp:ListItem><asp:ListItem>09</asp:ListItem>
                        <asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem>
                    </asp:DropDownList>
                </td>
            </tr>
            <tr>
                <td>账号：</td><td><asp:TextBox ID="TextBox32" runat="server" Width="100px" ReadOnly="true" /></td>
                <td>户名：</td><td><asp:TextBox ID="TextBox5" runat="server" Width="100px" ReadOnly="true" /></td>
                <td>地址：</td><td colspan="3"><asp:TextBox ID="TextBox7" runat="server" Width="250px" ReadOnly="true" /></td>
            </tr>
            <tr>
                <td>区域：</td><td><asp:TextBox ID="TextBox26" runat="server" Width="100px" ReadOnly="true" /></td>
                <td>用水类型：</td><td><asp:TextBox ID="TextBox27" runat="server" Width="100px" ReadOnly="true" /></td>
                <td>抄表员：</td><td colspan="3"><asp:TextBox ID="TextBox28" runat="server" Width="100px" ReadOnly="true" /></td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="dsbinfoid" HeaderText="表号" />
                <asp:BoundField DataField="beginnum" HeaderText="上次读数" />
                <asp:BoundField DataField="endnum" HeaderText="本次读数" />
                <asp:BoundField DataField="syear" HeaderText="年份" />
                <asp:BoundField DataField="smonth" HeaderText="月份" />
                <asp:BoundField DataField="ysl" HeaderText="用水量" />
                <asp:BoundField DataField="sje" HeaderText="水费" />
                <asp:BoundField DataField="wsje" HeaderText="污水费" />
                <asp:BoundField DataField="qtprice" HeaderText="其它费用" />
                <asp:TemplateField HeaderText="滞纳金" />
                <asp:BoundField DataField="jm" HeaderText="减免" />
                <asp:TemplateField HeaderText="合计" />
            </Columns>
        </asp:GridView>
        <table>
            <tr>
                <td>应缴合计：</td><td><asp:TextBox ID="TextBox29" runat="server" Width="100px" ReadOnly="true" /></td>
                <td>大写：</td><td colspan="3"><asp:TextBox ID="TextBox8" runat="server" Width="250px" ReadOnly="true" /></td>
            </tr>
            <tr>
                <td>上次余额：</td><td><asp:TextBox ID="TextBox21" runat="server" Width="100px" ReadOnly="true" /></td>
                <td>实收金额：</td><td><asp:TextBox ID="TextBox23" runat="server" Width="100px" /></td>
                <td>找零转存：</td><td><asp:TextBox ID="TextBox11" runat="server" Width="100px" ReadOnly="true" /></td>
            </tr>
            <tr>
                <td>本次余额：</td><td><asp:TextBox ID="TextBox30" runat="server" Width="100px" ReadOnly="true" /></td>
                <td>最低余额：</td><td><asp:TextBox ID="TextBox31" runat="server" Width="100px" ReadOnly="true" /></td>
                <td>滞纳金比例/天数：</td><td><asp:TextBox ID="TextBox33" runat="server" Width="50px" ReadOnly="true" /> <asp:TextBox ID="TextBox34" runat="server" Width="40px" ReadOnly="true" /></td>
            </tr>
        </table>
        <dxe:ASPxCheckBox ID="ASPxCheckBox1" runat="server" Text="打印票据" />
        <dxe:ASPxCheckBox ID="ASPxCheckBox2" runat="server" Text="套打" />
        <dxe:ASPxCheckBox ID="ASPxCheckBox3" runat="server" Text="预览" />
        <asp:Button ID="Button1" runat="server" Text="收款" Enabled="false" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" />
        <asp:Label ID="Label46" runat="server" Visible="false" />
        <asp:Label ID="Label47" runat="server" Visible="false" />
    </form>
</body>
</html>
