<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetSiparisRapor.TNetSiparisRapor" %>
<%@ Register TagPrefix="dxe" Namespace="DevExpress.Web.ASPxDataControls" Assembly="stubs" %>
<%@ Register TagPrefix="nr" Namespace="UNT_NetGuide" Assembly="dalraro" %>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlStokOnSorgu" runat="server" />
  <asp:Table id="tblAlimSatimOnSorgu" runat="server" />
  <asp:Label id="lblCariKodu" runat="server" Text="Cari Kodu" />
  <asp:TextBox id="txtCariKodu" runat="server" />
  <nr:TNetGuide id="nrCari" runat="server" TargetControl="txtCariKodu" InfoColIndex="1" FormCaption="Cariler" SQL_From="FROM CASABIT">
    <Columns>
      <nr:TNetGuideCol FieldName="CARI_KOD" Caption="Cari Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblTarih" runat="server" Text="Tarih" />
  <dxe:ASPxDateEdit id="xdeBasTar" runat="server" />
  <dxe:ASPxDateEdit id="xdeBitTar" runat="server" />
  <asp:Label id="lblSiparisTip" runat="server" Text="Sipariş Tipi" />
  <asp:DropDownList id="cmbSiparisTip" runat="server">
    <asp:ListItem Value="6" Text="Müşteri Siparişi" />
    <asp:ListItem Value="7" Text="Satıcı Siparişi" />
  </asp:DropDownList>
  <%-- The first letter of the value filters the line's type (H, K); any other letter takes every line. --%>
  <asp:Label id="lblSiparisTuru" runat="server" Text="Sipariş Türü" />
  <asp:DropDownList id="cmbSiparisTuru" runat="server">
    <asp:ListItem Value="T" Text="Tümü" />
    <asp:ListItem Value="H" Text="H" />
    <asp:ListItem Value="K" Text="K" />
  </asp:DropDownList>
  <asp:Label id="lblSiparisNo" runat="server" Text="Sipariş No" />
  <asp:TextBox id="txtBasSiparisNo" runat="server" />
  <asp:TextBox id="txtBitSiparisNo" runat="server" />
  <asp:Label id="lblStokKodu" runat="server" Text="Stok Kodu" />
  <asp:TextBox id="txtStokKodu" runat="server" />
  <nr:TNetGuide id="nrStokKodu" runat="server" TargetControl="txtStokKodu" InfoColIndex="1" FormCaption="Stoklar" SQL_From="FROM STSABIT">
    <Columns>
      <nr:TNetGuideCol FieldName="STOK_KODU" Caption="Stok Kodu" />
      <nr:TNetGuideCol FieldName="STOK_ADI" Caption="Stok Adı" />
    </Columns>
  </nr:TNetGuide>
  <%-- Index 0 is the detailed report, index 1 the summary, which turns the order tracking off. --%>
  <asp:Label id="lblDetayIcmal" runat="server" Text="Detaylı / İcmal" />
  <asp:DropDownList id="cmbDetayIcmal" runat="server" AutoPostBack="true">
    <asp:ListItem Value="D" Text="Detaylı" />
    <asp:ListItem Value="I" Text="İcmal" />
  </asp:DropDownList>
  <asp:Label id="lblSipTakip" runat="server" Text="Sipariş Takibi" />
  <asp:CheckBox id="cbSipTakip" runat="server" />
</form>
<%-- The report control fills data and format and submits this form to the report page. --%>
<form id="ReportForm" name="ReportForm" method="post" target="_blank" action="NetRapor.aspx">
  <input type="hidden" id="data" runat="server" />
  <input type="hidden" id="format" runat="server" />
</form>
