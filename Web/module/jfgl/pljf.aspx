<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pljf.aspx.cs" Inherits="module_jfgl_pljf" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>批量缴费</title></head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr>
                <td><asp:RadioButton ID="RadioButton5" runat="server" GroupName="cx" Text="全部" Checked="true" /></td>
                <td><asp:RadioButton ID="RadioButton1" runat="server" GroupName="cx" Text="用户账号" /> <asp:TextBox ID="TextBox1" runat="server" Width="100px" /></td>
                <td><asp:RadioButton ID="RadioButton2" runat="server" GroupName="cx" Text="用户名称" /> <asp:TextBox ID="TextBox2" runat="server" Width="100px" /></td>
                <td><asp:RadioButton ID="RadioButton3" runat="server" GroupName="cx" Text="表号" /> <asp:TextBox ID="TextBox3" runat="server" Width="100px" /></td>
                <td><asp:RadioButton ID="RadioButton4" runat="server" GroupName="cx" Text="地址" /> <asp:TextBox ID="TextBox4" runat="server" Width="150px" /></td>
            </tr>
            <tr>
                <td><asp:CheckBox ID="CheckBox1" runat="server" Text="区域" /> <asp:DropDownList ID="DropDownList1" runat="server" /></td>
                <td><asp:CheckBox ID="CheckBox2" runat="server" Text="抄表员" /> <asp:DropDownList ID="DropDownList2" runat="server" /></td>
                <td><asp:CheckBox ID="CheckBox4" runat="server" Text="个性费率" /></td>
                <td>
                    <asp:CheckBox ID="CheckBox5" runat="server" Text="年月" /> <asp:TextBox ID="TextBox5" runat="server" Width="50px" />
                    <asp:DropDownList ID="DropDownList4" runat="server">
                        <asp:ListItem>01</asp:ListItem><asp:ListItem>02</asp:ListItem><asp:ListItem>03</asp:ListItem>
                        <asp:ListItem>04</asp:ListItem><asp:ListItem>05</asp:ListItem><asp:ListItem>06</asp:ListItem>
                        <asp:ListItem>07</asp:ListItem><asp:ListItem>08</asp:ListItem><asp:ListItem>09</asp:ListItem>
                        <asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem>
                    </asp:DropDownList>
                </td>
                <td><asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" /></td>
            </tr>
        </table>
        <asp:Button ID="Button2" runat="server" Text="生成缴费记录" OnClick="Button2_Click" />
        <asp:Button ID="Button3" runat="server" Text="预存费扣款" OnClick="Button3_Click" />
        <asp:Button ID="Button10" runat="server" Text="导出报表" OnClick="Button10_Click" />
        每页行数：<dxe:ASPxSpinEdit ID="ASPxSpinEdit1" runat="server" Width="50px" />
        表格宽度：<dxe:ASPxSpinEdit ID="ASPxSpinEdit2" runat="server" Width="60px" />
        <asp:Button ID="Button7" runat="server" Text="保存设置" OnClick="Button7_Click" />
        <asp:Label ID="Label3" runat="server" Visible="false" />
        <asp:Panel ID="Panel1" runat="server" ScrollBars="Auto">
            <dxwgv:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="rid">
                <SettingsPager PageSize="10" />
                <Templates>
                    <DetailRow>
                        <dxwgv:ASPxGridView ID="ASPxGridView2" runat="server" KeyFieldName="qid" DataSourceID="SqlDataSource1"
                            OnBeforePerformDataSelect="ASPxGridView_Detail_BeforePerformDataSelect">
                        </dxwgv:ASPxGridView>
                    </DetailRow>
                </Templates>
            </dxwgv:ASPxGridView>
        </asp:Panel>
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>"
            ProviderName="<%$ ConnectionStrings:ConnectionString.ProviderName %>" SelectCommand="select * from qtdata where qrid=@rid">
            <SelectParameters>
                <asp:SessionParameter Name="rid" SessionField="rid1_cs" Type="String" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
