<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetsisHata.TNetsisHata" %>
<html><body>
<form id="NetForm" runat="server">
  <asp:Literal id="ltrLogo" runat="server" />
  <h3 id="Baslik" runat="server">Hata</h3>
  <asp:Literal id="ltrHata" runat="server" />
</form>
</body></html>
