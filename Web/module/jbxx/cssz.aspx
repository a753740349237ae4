<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="cssz.aspx.cs" Inherits="module_jbxx_cssz" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>参数设置</title></head>
<body>
    <form id="form1" runat="server">
        <h3>基础参数</h3>
        <asp:Button ID="Button2" runat="server" Text="添加参数" OnClick="Button2_Click" />
        <asp:Button ID="Button4" runat="server" Text="删除参数" OnClick="Button4_Click" />
        <dxwgv:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="id" OnFocusedRowChanged="ASPxGridView1_FocusedRowChanged">
            <SettingsPager PageSize="10" />
        </dxwgv:ASPxGridView>

        <h3>收费设置</h3>
        <asp:CheckBox ID="CheckBox1" runat="server" Text="缴费后打印票据" />
        <asp:CheckBox ID="CheckBox2" runat="server" Text="套打" />
        <asp:CheckBox ID="CheckBox3" runat="server" Text="打印预览" />
        <table>
            <tr><td>最低余额：</td><td><asp:TextBox ID="TextBox11" runat="server" /></td></tr>
            <tr><td>滞纳金比例（每天）：</td><td><asp:TextBox ID="TextBox12" runat="server" /></td></tr>
            <tr><td>滞纳金免收天数：</td><td><asp:TextBox ID="TextBox13" runat="server" /></td></tr>
            <tr><td>单位名称：</td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
            <tr><td>服务电话：</td><td><asp:TextBox ID="TextBox18" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="TextBox19" runat="server" /></td></tr>
            <tr><td>公告信息：</td><td><asp:TextBox ID="TextBox20" runat="server" TextMode="MultiLine" Rows="3" /></td></tr>
        </table>
        <asp:Button ID="Button7" runat="server" Text="保存收费设置" OnClick="Button7_Click" />

        <h3>居民用水设置</h3>
        <asp:CheckBox ID="CheckBox4" runat="server" Text="启用居民减免水量" />
        <table>
            <tr><td>人口基数：</td><td><asp:TextBox ID="TextBox14" runat="server" /></td></tr>
            <tr><td>每人调整量：</td><td><asp:TextBox ID="TextBox15" runat="server" /></td></tr>
            <tr><td>减免用水量：</td><td><asp:TextBox ID="TextBox16" runat="server" /></td></tr>
            <tr><td>环保基金：</td><td><asp:TextBox ID="TextBox17" runat="server" /></td></tr>
        </table>
        <asp:Button ID="Button16" runat="server" Text="保存居民设置" OnClick="Button16_Click" />

        <h3>水费费率</h3>
        <asp:Button ID="Button17" runat="server" Text="添加费率" OnClick="Button17_Click" />
        <asp:Button ID="Button18" runat="server" Text="修改费率" OnClick="Button18_Click" />
        <asp:Button ID="Button19" runat="server" Text="删除费率" OnClick="Button19_Click" />
        <dxwgv:ASPxGridView ID="ASPxGridView2" runat="server" KeyFieldName="id" OnFocusedRowChanged="ASPxGridView2_FocusedRowChanged">
            <SettingsPager PageSize="10" />
        </dxwgv:ASPxGridView>

        <h3>其它费用</h3>
        <asp:Button ID="Button20" runat="server" Text="添加其它费用" OnClick="Button20_Click" />
        <asp:Button ID="Button21" runat="server" Text="修改其它费用" OnClick="Button21_Click" />
        <asp:Button ID="Button22" runat="server" Text="删除其它费用" OnClick="Button22_Click" />
        <asp:Button ID="Button23" runat="server" Text="刷新" OnClick="Button23_Click" />
        <dxwgv:ASPxGridView ID="ASPxGridView3" runat="server" KeyFieldName="qtid" OnFocusedRowChanged="ASPxGridView3_FocusedRowChanged">
            <SettingsPager PageSize="10" />
        </dxwgv:ASPxGridView>
    </form>
</body>
</html>
