<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetGirisFormforPortal.TNetGirisForm" %>
<%@ Register TagPrefix="dxg" Namespace="DevExpress.Web.ASPxGrid" Assembly="stubs" %>
<html><body>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlMain" runat="server">
    <asp:Panel id="pnlSiparisler" runat="server">
      <dxg:ASPxGrid id="xgSonSiparisler" runat="server" />
    </asp:Panel>
  </asp:Panel>
</form>
</body></html>
