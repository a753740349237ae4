<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="yybb.aspx.cs" Inherits="module_tjcx_yybb" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>营业报表</title></head>
<body>
    <form id="form1" runat="server">
        <dxtc:ASPxPageControl ID="ASPxPageControl1" runat="server">
            <TabPages>
                <dxtc:TabPage Text="营业日报表">
                    <ContentCollection>
                        <dxw:ContentControl ID="ContentControl1" runat="server">
                            <dxp:ASPxPanel ID="ASPxPanel1" runat="server">
                                <PanelCollection>
                                    <dxp:PanelContent ID="PanelContent1" runat="server">
                                        <asp:Label ID="Label3" runat="server" Text="起始日期：" />
                                        <dxe:ASPxDateEdit ID="ASPxDateEdit1" runat="server" Width="100px" />
                                        <asp:Label ID="Label4" runat="server" Text="截止日期：" />
                                        <dxe:ASPxDateEdit ID="ASPxDateEdit2" runat="server" Width="100px" />
                                        <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
                                        <asp:Button ID="Button10" runat="server" Text="生成截止日期日报表" OnClick="Button10_Click" />
                                    </dxp:PanelContent>
                                </PanelCollection>
                            </dxp:ASPxPanel>
                            <dxwgv:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="id" OnFocusedRowChanged="ASPxGridView1_FocusedRowChanged">
                                <SettingsPager PageSize="10" />
                            </dxwgv:ASPxGridView>
                            <asp:Button ID="Button2" runat="server" Text="期间汇总报表" OnClick="Button2_Click" />
                            <asp:Button ID="Button3" runat="server" Text="打开日报表" OnClick="Button3_Click" />
                            <asp:Button ID="Button11" runat="server" Text="删除日报表" OnClick="Button11_Click" />
                            <asp:Button ID="Button7" runat="server" Text="保存设置" OnClick="Button7_Click" />
                            每页行数：<dxe:ASPxSpinEdit ID="ASPxSpinEdit1" runat="server" Width="50px" />
                        </dxw:ContentControl>
                    </ContentCollection>
                </dxtc:TabPage>
            </TabPages>
        </dxtc:ASPxPageControl>
    </form>
</body>
</html>
