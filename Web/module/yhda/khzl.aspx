<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="khzl.aspx.cs" Inherits="module_yhda_khzl" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>客户资料</title></head>
<body>
    <form id="form1" runat="server">
        <asp:RadioButton ID="RadioButton5" runat="server" GroupName="cx" Text="全部" Checked="true" />
        <asp:RadioButton ID="RadioButton1" runat="server" GroupName="cx" Text="用户账号" />
        <asp:TextBox ID="TextBox1" runat="server" Width="90px" />
        <asp:RadioButton ID="RadioButton2" runat="server" GroupName="cx" Text="用户名称" />
        <asp:TextBox ID="TextBox2" runat="server" Width="90px" />
        <asp:RadioButton ID="RadioButton4" runat="server" GroupName="cx" Text="地址" />
        <asp:TextBox ID="TextBox4" runat="server" Width="90px" />
        <asp:RadioButton ID="RadioButton3" runat="server" GroupName="cx" Text="电话" />
        <asp:TextBox ID="TextBox3" runat="server" Width="90px" />
        <br />
        <asp:CheckBox ID="CheckBox1" runat="server" Text="区域" />
        <asp:DropDownList ID="DropDownList1" runat="server" />
        <asp:CheckBox ID="CheckBox2" runat="server" Text="抄表员" />
        <asp:DropDownList ID="DropDownList2" runat="server" />
        <asp:CheckBox ID="CheckBox3" runat="server" Text="抄本号" />
        <asp:DropDownList ID="DropDownList3" runat="server" />
        <asp:CheckBox ID="CheckBox4" runat="server" Text="个性费率" />
        <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
        每页行数：<dxe:ASPxSpinEdit ID="ASPxSpinEdit1" runat="server" Width="50px" />
        <asp:Button ID="Button7" runat="server" Text="保存设置" OnClick="Button7_Click" />
        <dxtc:ASPxPageControl ID="ASPxPageControl1" runat="server">
            <TabPages>
                <dxtc:TabPage Text="客户资料">
                    <ContentCollection>
                        <dxw:ContentControl ID="ContentControl1" runat="server">
                            <asp:Button ID="Button2" runat="server" Text="添加" OnClick="Button2_Click" />
                            <asp:Button ID="Button3" runat="server" Text="修改" OnClick="Button3_Click" />
                            <asp:Button ID="Button4" runat="server" Text="删除" OnClick="Button4_Click" />
                            <asp:Button ID="Button5" runat="server" Text="上传图片" OnClick="Button5_Click" />
                            <asp:Button ID="Button6" runat="server" Text="打印档案" OnClick="Button6_Click" />
                            <asp:Button ID="Button10" runat="server" Text="打印列表" OnClick="Button10_Click" />
                            <asp:Button ID="Button9" runat="server" Text="水表信息" OnClick="Button9_Click" />
                            <dxwgv:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="useraccount" OnFocusedRowChanged="ASPxGridView1_FocusedRowChanged">
                                <SettingsPager PageSize="10" />
                            </dxwgv:ASPxGridView>
                        </dxw:ContentControl>
                    </ContentCollection>
                </dxtc:TabPage>
                <dxtc:TabPage Text="水表信息">
                    <ContentCollection>
                        <dxw:ContentControl ID="ContentControl2" runat="server">
                            <asp:Button ID="Button11" runat="server" Text="添加水表" OnClick="Button11_Click" />
                            <asp:Button ID="Button12" runat="server" Text="修改水表" OnClick="Button12_Click" />
                            <asp:Button ID="Button13" runat="server" Text="删除水表" OnClick="Button13_Click" />
                            <asp:Button ID="Button15" runat="server" Text="刷新" OnClick="Button15_Click" />
                            <asp:Button ID="Button14" runat="server" Text="返回客户资料" OnClick="Button14_Click" />
                            <dxwgv:ASPxGridView ID="ASPxGridView2" runat="server" KeyFieldName="sbinfoid" OnFocusedRowChanged="ASPxGridView2_FocusedRowChanged">
                                <SettingsPager PageSize="10" />
                            </dxwgv:ASPxGridView>
                        </dxw:ContentControl>
                    </ContentCollection>
                </dxtc:TabPage>
            </TabPages>
        </dxtc:ASPxPageControl>
    </form>
</body>
</html>
