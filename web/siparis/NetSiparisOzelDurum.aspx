<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetSiparisOzelDurum.TNetSiparisOzelDurum" %>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlSituation" runat="server" />
  <asp:Button id="btnGeri" runat="server" Text="Geri" />
  <asp:Button id="btnIleri" runat="server" Text="İleri" />
</form>
