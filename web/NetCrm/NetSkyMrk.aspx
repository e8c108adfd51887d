<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetSkyMrk.TNetSkyMrk" %>
<html><body><form id="NetForm" runat="server">
  <asp:Label id="lblSkyToplam" runat="server" Text="Toplam Şikayet" />
  <asp:Label id="lblSkyToplamS" runat="server" />
  <asp:Label id="lblSkyGunGecmisA" runat="server" Text="Günü Geçmiş Açık Şikayet" />
  <asp:Label id="lblSkyGunGecmisAS" runat="server" />
  <asp:Label id="lblSkyGunGecmemisA" runat="server" Text="Günü Geçmemiş Açık Şikayet" />
  <asp:Label id="lblSkyGunGecmemisAS" runat="server" />
  <asp:Label id="lblSkyToplamA" runat="server" Text="Açık Şikayet" />
  <asp:Label id="lblSkyToplamAS" runat="server" />
  <asp:Label id="lblSkyToplamK" runat="server" Text="Kapalı Şikayet" />
  <asp:Label id="lblSkyToplamKS" runat="server" />
</form></body></html>
