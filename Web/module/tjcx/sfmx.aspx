<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="sfmx.aspx.cs" Inherits="module_tjcx_sfmx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>收费明细</title></head>
<body>
    <form id="form1" runat="server">
        年份：<dxe:ASPxSpinEdit ID="ASPxSpinEdit2" runat="server" Width="60px" />
        月份：<asp:DropDownList ID="DropDownList4" runat="server">
            <asp:ListItem>01</asp:ListItem><asp:ListItem>02</asp:ListItem><asp:ListItem>03</asp:ListItem>
            <asp:ListItem>04</asp:ListItem><asp:ListItem>05</asp:ListItem><asp:ListItem>06</asp:ListItem>
            <asp:ListItem>07</asp:ListItem><asp:ListItem>08</asp:ListItem><asp:ListItem>09</asp:ListItem>
            <asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem>
        </asp:DropDownList>
        报表类别：<asp:DropDownList ID="DropDownList5" runat="server">
            <asp:ListItem>按用水类型统计月表</asp:ListItem>
            <asp:ListItem>按用水类型统计年表</asp:ListItem>
            <asp:ListItem>按月份统计年表</asp:ListItem>
        </asp:DropDownList>
        <asp:Button ID="Button10" runat="server" Text="生成报表" OnClick="Button10_Click" />
        <asp:Button ID="Button1" runat="server" Text="刷新" OnClick="Button1_Click" />
        <dxwgv:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="id" OnFocusedRowChanged="ASPxGridView1_FocusedRowChanged">
            <SettingsPager PageSize="10" />
        </dxwgv:ASPxGridView>
        <asp:Button ID="Button3" runat="server" Text="打开报表" OnClick="Button3_Click" />
        <asp:Button ID="Button11" runat="server" Text="删除报表" OnClick="Button11_Click" />
        每页行数：<dxe:ASPxSpinEdit ID="ASPxSpinEdit1" runat="server" Width="50px" />
        <asp:Button ID="Button7" runat="server" Text="保存设置" OnClick="Button7_Click" />
    </form>
</body>
</html>
