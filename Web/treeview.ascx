<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="treeview.ascx.cs" Inherits="treeview" %>
<asp:TreeView ID="Tree_left" runat="server" ExpandDepth="0" />
