<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetSiparisBasim.TNetSiparisBasim" %>
<html><body><form runat="server">
  <asp:Literal id="ltrLogo" runat="server" />
  <asp:Literal id="ltrDizayn" runat="server" />
</form></body></html>
