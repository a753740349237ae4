<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Code.aspx.cs" Inherits="Code" %>
<html><body><form id="form1" runat="server"></form></body></html>
