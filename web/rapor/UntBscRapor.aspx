<%@ Page Language="C#" AutoEventWireup="false" Inherits="UntBscRapor.FrmBscRapor" %>
<html><head><title>BSC</title></head><body id="NetBscBody" runat="server"></body></html>
