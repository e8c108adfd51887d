<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetYapKodSorgu.TNetYapKodSorgu" %>
<html><body><form runat="server">
  <asp:Panel id="pnlSihirbaz" runat="server" Visible="false" />
  <asp:Button id="btnAra" runat="server" Text="Ara" />
</form></body></html>
