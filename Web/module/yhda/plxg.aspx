<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="plxg.aspx.cs" Inherits="module_yhda_plxg" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>批量修改</title></head>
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
        <asp:Label ID="Label1" runat="server" Visible="false" />
        <asp:Label ID="Label4" runat="server" Visible="false" />
        <asp:Label ID="Label5" runat="server" Visible="false" />
        <h4>客户资料</h4>
        <%-- The TextChanged handlers are wired to SelectedIndexChanged: Mono's ListControl never raises TextChanged (.NET raises both on the same change). --%>
        修改项目：<asp:DropDownList ID="DropDownList4" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList4_TextChanged">
            <asp:ListItem>联系地址</asp:ListItem>
            <asp:ListItem>用户类型</asp:ListItem>
            <asp:ListItem>所属区域</asp:ListItem>
            <asp:ListItem>抄表员</asp:ListItem>
            <asp:ListItem>水表口径</asp:ListItem>
            <asp:ListItem>经办人</asp:ListItem>
            <asp:ListItem>负责人</asp:ListItem>
        </asp:DropDownList>
        改为：<asp:TextBox ID="TextBox5" runat="server" />
        <asp:TextBox ID="TextBox6" runat="server" Visible="false" />
        <asp:DropDownList ID="DropDownList5" runat="server" Visible="false" />
        <asp:Button ID="Button8" runat="server" Text="批量修改客户资料" OnClick="Button8_Click" />
        每页行数：<dxe:ASPxSpinEdit ID="ASPxSpinEdit1" runat="server" Width="50px" />
        <asp:Button ID="Button7" runat="server" Text="保存设置" OnClick="Button7_Click" />
        <dxwgv:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="useraccount">
            <SettingsPager PageSize="10" />
        </dxwgv:ASPxGridView>
        <h4>水表信息</h4>
        修改项目：<asp:DropDownList ID="DropDownList6" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList6_TextChanged">
            <asp:ListItem>安装位置</asp:ListItem>
            <asp:ListItem>水表状态</asp:ListItem>
            <asp:ListItem>水表口径</asp:ListItem>
            <asp:ListItem>用水类别</asp:ListItem>
            <asp:ListItem>定量吨数</asp:ListItem>
            <asp:ListItem>最低用水量</asp:ListItem>
            <asp:ListItem>最大量程</asp:ListItem>
        </asp:DropDownList>
        改为：<asp:TextBox ID="TextBox7" runat="server" Visible="false" />
        <asp:TextBox ID="TextBox8" runat="server" Visible="false" />
        <asp:DropDownList ID="DropDownList7" runat="server">
            <asp:ListItem>厨房</asp:ListItem>
            <asp:ListItem>卫生间</asp:ListItem>
            <asp:ListItem>户外</asp:ListItem>
            <asp:ListItem>其它</asp:ListItem>
        </asp:DropDownList>
        <asp:Button ID="Button14" runat="server" Text="批量修改水表信息" OnClick="Button14_Click" />
        每页行数：<dxe:ASPxSpinEdit ID="ASPxSpinEdit2" runat="server" Width="50px" />
        <asp:Button ID="Button15" runat="server" Text="保存设置" OnClick="Button15_Click" />
        <dxwgv:ASPxGridView ID="ASPxGridView2" runat="server" KeyFieldName="sbinfoid">
            <SettingsPager PageSize="10" />
        </dxwgv:ASPxGridView>
    </form>
</body>
</html>
