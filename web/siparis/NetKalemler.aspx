<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetKalemler.TNetKalemler" %>
<%@ Register TagPrefix="dxg" Namespace="DevExpress.Web.ASPxGrid" Assembly="stubs" %>
<html><body>
<form id="NetForm" runat="server">
  <input type="hidden" id="YapKodlar" runat="server" />
  <dxg:ASPxGrid id="xgBasket" runat="server" TitleText="Sipariş Kalemleri" />
  <asp:Button id="BtnYenidenHesapla" runat="server" Text="Sepeti Boşalt" />
</form>
</body></html>
