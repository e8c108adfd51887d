<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetGrafikGoster.TNetGrafikGoster" %>
<html><head><title>Grafikler</title></head><body>
  <table width="100%">
    <tr><td><asp:Literal id="TutarBar" runat="server" /></td><td><asp:Literal id="TutarPie" runat="server" /></td></tr>
    <tr><td><asp:Literal id="MiktarBar" runat="server" /></td><td><asp:Literal id="MiktarPie" runat="server" /></td></tr>
  </table>
</body></html>
