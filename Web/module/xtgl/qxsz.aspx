<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="qxsz.aspx.cs" Inherits="RolePermissionPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>权限设置</title>
    <script type="text/javascript">
        // a click on a tree check box posts back, so the tree raises TreeNodeCheckChanged
        function postBackByObject() {
            var o = window.event.srcElement || window.event.target;
            if (o.tagName == "INPUT" && o.type == "checkbox") {
                __doPostBack("", "");
            }
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="Button2" runat="server" Text="添加角色" OnClick="Button2_Click" />
        <asp:Button ID="Button3" runat="server" Text="修改角色" OnClick="Button3_Click" />
        <asp:Button ID="Button4" runat="server" Text="删除角色" OnClick="Button4_Click" />
        <asp:Button ID="Button1" runat="server" Text="保存权限" OnClick="Button1_Click" />
        <table>
            <tr>
                <td style="vertical-align:top">
                    <dxwgv:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="ROLEID" OnFocusedRowChanged="ASPxGridView1_FocusedRowChanged">
                        <SettingsPager PageSize="10" />
                    </dxwgv:ASPxGridView>
                </td>
                <td style="vertical-align:top">
                    <asp:TreeView ID="Tree_left" runat="server" ShowCheckBoxes="All" OnTreeNodeCheckChanged="Tree_left_TreeNodeCheckChanged" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
