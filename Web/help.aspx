<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="help.aspx.cs" Inherits="help" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>帮助</title></head>
<body>
    <h3>帮助</h3>
    <p>左侧菜单按角色列出可用的模块：系统管理、基本信息、用户档案、抄表录入、缴费管理、统计查询、报装维修。</p>
    <p>列表页中单击一行即选中该行，再按页面上的按钮对所选记录进行修改、删除、缴费或打印。</p>
    <p>“退出”结束本次登录并回到登录页。</p>
</body>
</html>
