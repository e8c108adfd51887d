<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetCekSenetYonetim.TNetCekSenetRapor" %>
<%@ Register TagPrefix="dxe" Namespace="DevExpress.Web.ASPxDataControls" Assembly="stubs" %>
<%@ Register TagPrefix="nr" Namespace="UNT_NetGuide" Assembly="dalraro" %>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlStokOnSorgu" runat="server" />
  <asp:Table id="tblStokOnSorgu" runat="server" />
  <asp:Label id="lblTipi" runat="server" Text="Tipi" />
  <asp:DropDownList id="cmbTipi" runat="server">
    <asp:ListItem Value="MCEK" Text="Müşteri Çeki" />
    <asp:ListItem Value="MSEN" Text="Müşteri Senedi" />
    <asp:ListItem Value="BCEK" Text="Borç Çeki" />
    <asp:ListItem Value="BSEN" Text="Borç Senedi" />
  </asp:DropDownList>
  <asp:Label id="lblTarih" runat="server" Text="Tarih" />
  <dxe:ASPxDateEdit id="xdeBasTar" runat="server" />
  <dxe:ASPxDateEdit id="xdeBitTar" runat="server" />
</form>
<%-- The report control fills data and format and submits this form to its target page. --%>
<form id="ReportForm" name="ReportForm" method="post" target="_blank" action="NetRapor.aspx">
  <input type="hidden" id="data" runat="server" />
  <input type="hidden" id="format" runat="server" />
</form>
