<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetSiparisKalemSecim.TNetSiparisKalemSecim" %>
<form id="NetForm" runat="server">
  <asp:Label id="lblRisk" runat="server" />
  <asp:Panel id="pnlKalem" runat="server" Height="500px">
    <asp:Literal id="ltrProduct" runat="server" />
    <asp:Literal id="ltrFrame" runat="server" />
  </asp:Panel>
  <asp:Button id="btnGeri" runat="server" Text="Geri" />
  <asp:Button id="btnIleri" runat="server" Text="İleri" />
</form>
