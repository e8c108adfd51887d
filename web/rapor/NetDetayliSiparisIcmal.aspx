<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetDetayliSiparisIcmal.TNetDetayliSiparisIcmal" %>
<%@ Register TagPrefix="dxe" Namespace="DevExpress.Web.ASPxDataControls" Assembly="stubs" %>
<%@ Register TagPrefix="nr" Namespace="UNT_NetGuide" Assembly="dalraro" %>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlSipIcmalOnSorgu" runat="server" />
  <asp:Table id="tblDetayliSipIcmal" runat="server" />
  <%-- The order type's value is the orders' FTIRSIP: the order number guides are narrowed to it. --%>
  <asp:Label id="lblSiparisTip" runat="server" Text="Sipariş Tipi" />
  <asp:DropDownList id="cmbSiparisTip" runat="server" AutoPostBack="true">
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
  <nr:TNetGuide id="nrBasSiparisNo" runat="server" TargetControl="txtBasSiparisNo" InfoColIndex="1" FormCaption="Siparişler" SQL_From="FROM SIPAMAS">
    <Columns>
      <nr:TNetGuideCol FieldName="FATIRS_NO" Caption="Sipariş No" />
      <nr:TNetGuideCol FieldName="CARI_KODU" Caption="Cari Kodu" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitSiparisNo" runat="server" TargetControl="txtBitSiparisNo" InfoColIndex="1" FormCaption="Siparişler" SQL_From="FROM SIPAMAS">
    <Columns>
      <nr:TNetGuideCol FieldName="FATIRS_NO" Caption="Sipariş No" />
      <nr:TNetGuideCol FieldName="CARI_KODU" Caption="Cari Kodu" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblCariKodu" runat="server" Text="Cari Kodu" />
  <asp:TextBox id="txtBasCariKodu" runat="server" />
  <asp:TextBox id="txtBitCariKodu" runat="server" />
  <nr:TNetGuide id="nrBasCariKodu" runat="server" TargetControl="txtBasCariKodu" InfoColIndex="1" FormCaption="Cariler" SQL_From="FROM CASABIT">
    <Columns>
      <nr:TNetGuideCol FieldName="CARI_KOD" Caption="Cari Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitCariKodu" runat="server" TargetControl="txtBitCariKodu" InfoColIndex="1" FormCaption="Cariler" SQL_From="FROM CASABIT">
    <Columns>
      <nr:TNetGuideCol FieldName="CARI_KOD" Caption="Cari Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblTarih" runat="server" Text="Sipariş Tarihi" />
  <dxe:ASPxDateEdit id="xdeBasTar" runat="server" />
  <dxe:ASPxDateEdit id="xdeBitTar" runat="server" />
  <asp:Label id="lblTesCari" runat="server" Text="Teslim Cari Kodu" />
  <asp:TextBox id="txtBasTesCari" runat="server" />
  <asp:TextBox id="txtBitTesCari" runat="server" />
  <nr:TNetGuide id="nrBasTesCari" runat="server" TargetControl="txtBasTesCari" InfoColIndex="1" FormCaption="Cariler" SQL_From="FROM CASABIT">
    <Columns>
      <nr:TNetGuideCol FieldName="CARI_KOD" Caption="Cari Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitTesCari" runat="server" TargetControl="txtBitTesCari" InfoColIndex="1" FormCaption="Cariler" SQL_From="FROM CASABIT">
    <Columns>
      <nr:TNetGuideCol FieldName="CARI_KOD" Caption="Cari Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblTesTar" runat="server" Text="Teslim Tarihi" />
  <dxe:ASPxDateEdit id="xdeBasTesTar" runat="server" />
  <dxe:ASPxDateEdit id="xdeBitTesTar" runat="server" />
  <asp:Label id="lblFarkVerenSipler" runat="server" Text="Yalnız Fark Veren Siparişler" />
  <asp:CheckBox id="chbFarkVerenSipler" runat="server" />
  <asp:Label id="lblTesCariBasilsin" runat="server" Text="Teslim Carisi Basılsın" />
  <asp:CheckBox id="chbTesCariBasilsin" runat="server" />
  <asp:Label id="lblTesTarBasilsin" runat="server" Text="Teslim Tarihleri Basılsın" />
  <asp:CheckBox id="chbTesTarBasilsin" runat="server" />
</form>
<%-- The report control fills data and format and submits this form to the report page. --%>
<form id="ReportForm" name="ReportForm" method="post" target="_blank" action="NetRapor.aspx">
  <input type="hidden" id="data" runat="server" />
  <input type="hidden" id="format" runat="server" />
</form>
