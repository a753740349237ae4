<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="bzwx.aspx.cs" Inherits="module_bzwx_bzwx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>报装维修</title></head>
<body>
    <form id="form1" runat="server">
        申请时间：<dxe:ASPxDateEdit ID="ASPxDateEdit1" runat="server" Width="100px" />
        至 <dxe:ASPxDateEdit ID="ASPxDateEdit2" runat="server" Width="100px" /><br />
        <asp:RadioButton ID="RadioButton5" runat="server" GroupName="cx" Text="全部" Checked="true" />
        <asp:RadioButton ID="RadioButton1" runat="server" GroupName="cx" Text="申请人：" />
        <asp:TextBox ID="TextBox1" runat="server" Width="100px" />
        <asp:RadioButton ID="RadioButton2" runat="server" GroupName="cx" Text="申请原因：" />
        <asp:TextBox ID="TextBox2" runat="server" Width="100px" />
        <asp:CheckBox ID="CheckBox1" runat="server" Text="申请类别：" />
        <asp:DropDownList ID="DropDownList1" runat="server">
            <asp:ListItem>报装</asp:ListItem>
            <asp:ListItem>维修</asp:ListItem>
        </asp:DropDownList>
        <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
        <dxwgv:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="id" OnFocusedRowChanged="ASPxGridView1_FocusedRowChanged">
            <SettingsPager PageSize="10" />
        </dxwgv:ASPxGridView>
        <asp:Button ID="Button12" runat="server" Text="添加" OnClick="Button12_Click" />
        <asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click" />
        <asp:Button ID="Button11" runat="server" Text="删除" OnClick="Button11_Click" />
        <asp:Button ID="Button3" runat="server" Text="打印派工单" OnClick="Button3_Click" />
        <asp:Button ID="Button10" runat="server" Text="导出报表" OnClick="Button10_Click" />
        每页行数：<dxe:ASPxSpinEdit ID="ASPxSpinEdit1" runat="server" Width="50px" />
        <asp:Button ID="Button7" runat="server" Text="保存设置" OnClick="Button7_Click" />
    </form>
</body>
</html>
