<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetKatalog.TNetKatalog" %>
<html><body><form id="NetForm" runat="server">
</form></body></html>
