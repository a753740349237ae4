<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pllr.aspx.cs" Inherits="module_cblr_pllr" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>批量录入</title></head>
<body>
    <form id="form1" runat="server">
        年份：<asp:TextBox ID="TextBox1" runat="server" Width="50px" />
        月份：<asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>01</asp:ListItem><asp:ListItem>02</asp:ListItem><asp:ListItem>03</asp:ListItem><asp:ListItem>04</asp:ListItem><asp:ListItem>05</asp:ListItem><asp:ListItem>06</asp:ListItem><asp:ListItem>07</asp:ListItem><asp:ListItem>08</asp:ListItem><asp:ListItem>09</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem></asp:DropDownList>
        <asp:Button ID="Button1" runat="server" Text="正常水表批量录入" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="定量水表录入" OnClick="Button2_Click" />
    </form>
</body>
</html>
