<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetSablonSil.TNetSablonSil" %>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlMain" runat="server">
    <asp:Label id="lblMevcutSablonlar" runat="server" Text="Şablonlar" />
    <asp:DropDownList id="cmbSablonlar" runat="server" />
    <asp:Button id="btnSil" runat="server" Text="Sil" />
  </asp:Panel>
</form>
