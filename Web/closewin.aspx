<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="closewin.aspx.cs" Inherits="closewin" %>
