<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetGirisForm.TNetGirisFrm" %>
<%@ Register TagPrefix="dxg" Namespace="DevExpress.Web.ASPxGrid" Assembly="stubs" %>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlMain" runat="server">
    <asp:Label id="lblHosGlediniz" runat="server" />
    <asp:Label id="lblSonGirisTar" runat="server" />
    <asp:Panel id="pnlSiparisler" runat="server">
      <dxg:ASPxGrid id="xgSonSiparisler" runat="server" />
    </asp:Panel>
  </asp:Panel>
</form>
