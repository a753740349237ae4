<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pllrbj.aspx.cs" Inherits="module_cblr_pllrbj" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>抄表数据批量录入</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>年份：</td><td><asp:TextBox ID="TextBox24" runat="server" Width="50px" />
                月份：<asp:DropDownList ID="DropDownList8" runat="server"><asp:ListItem>01</asp:ListItem><asp:ListItem>02</asp:ListItem><asp:ListItem>03</asp:ListItem><asp:ListItem>04</asp:ListItem><asp:ListItem>05</asp:ListItem><asp:ListItem>06</asp:ListItem><asp:ListItem>07</asp:ListItem><asp:ListItem>08</asp:ListItem><asp:ListItem>09</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem></asp:DropDownList>
                抄表日期：<dxe:ASPxDateEdit ID="ASPxDateEdit1" runat="server" Width="90px" /></td></tr>
            <tr><td>用户编号：</td><td><asp:TextBox ID="TextBox25" runat="server" />
                <asp:Button ID="Button3" runat="server" Text="读取" OnClick="Button3_Click" />
                水表编号：<asp:DropDownList ID="DropDownList5" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList5_SelectedIndexChanged" /></td></tr>
            <tr><td>用户编号：</td><td><asp:TextBox ID="TextBox5" runat="server" />
                用户名称：<asp:TextBox ID="TextBox6" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="TextBox7" runat="server" Width="400px" /></td></tr>
            <tr><td>用水类别：</td><td><asp:TextBox ID="TextBox26" runat="server" />
                抄表员：<asp:TextBox ID="TextBox27" runat="server" />
                区域：<asp:TextBox ID="TextBox28" runat="server" /></td></tr>
            <tr><td>单价：</td><td><asp:TextBox ID="TextBox8" runat="server" Width="600px" /></td></tr>
            <tr><td>其它费用：</td><td><asp:TextBox ID="TextBox9" runat="server" Width="600px" /></td></tr>
            <tr><td>起始数：</td><td><asp:TextBox ID="TextBox21" runat="server" />
                终止数：<asp:TextBox ID="TextBox23" runat="server" /></td></tr>
            <tr><td>减免金额：</td><td><asp:TextBox ID="TextBox11" runat="server" />
                减免备注：<asp:TextBox ID="TextBox10" runat="server" /></td></tr>
        </table>
        <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
        <asp:Button ID="Button5" runat="server" Text="跳过" OnClick="Button5_Click" />
        <asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" />
    </form>
</body>
</html>
