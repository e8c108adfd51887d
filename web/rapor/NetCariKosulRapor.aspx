<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetCariKosulRapor.TNetCariKosulRapor" %>
<%@ Register TagPrefix="dxe" Namespace="DevExpress.Web.ASPxDataControls" Assembly="stubs" %>
<%@ Register TagPrefix="nr" Namespace="UNT_NetGuide" Assembly="dalraro" %>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlCariKosulOnSorgu" runat="server" />
  <asp:Table id="tblCariKosulOnSorgu" runat="server" />
  <asp:Label id="lblRaporTipi" runat="server" Text="Rapor Tipi" />
  <asp:DropDownList id="cmbRaporTipi" runat="server">
    <asp:ListItem Value="Ekstre" Text="Ekstre" />
    <asp:ListItem Value="Icmal" Text="İcmal" />
  </asp:DropDownList>
  <asp:Label id="lblCariKodu" runat="server" Text="Cari Kodu" />
  <asp:TextBox id="txtBasCariKodu" runat="server" />
  <asp:TextBox id="txtBitCariKodu" runat="server" />
  <nr:TNetGuide id="nrBasCari" runat="server" TargetControl="txtBasCariKodu" InfoColIndex="1" FormCaption="Cariler" SQL_From="FROM CASABIT">
    <Columns>
      <nr:TNetGuideCol FieldName="CARI_KOD" Caption="Cari Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitCari" runat="server" TargetControl="txtBitCariKodu" InfoColIndex="1" FormCaption="Cariler" SQL_From="FROM CASABIT">
    <Columns>
      <nr:TNetGuideCol FieldName="CARI_KOD" Caption="Cari Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblKosulKodu" runat="server" Text="Koşul Kodu" />
  <asp:TextBox id="txtBasKosulKodu" runat="server" />
  <asp:TextBox id="txtBitKosulKodu" runat="server" />
  <nr:TNetGuide id="nrBasKosulKodu" runat="server" TargetControl="txtBasKosulKodu" InfoColIndex="1" FormCaption="Koşullar" SQL_From="FROM KOSULMAS">
    <Columns>
      <nr:TNetGuideCol FieldName="KOSUL_KOD" Caption="Koşul Kodu" />
      <nr:TNetGuideCol FieldName="ACIKLAMA" Caption="Açıklama" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKosulKodu" runat="server" TargetControl="txtBitKosulKodu" InfoColIndex="1" FormCaption="Koşullar" SQL_From="FROM KOSULMAS">
    <Columns>
      <nr:TNetGuideCol FieldName="KOSUL_KOD" Caption="Koşul Kodu" />
      <nr:TNetGuideCol FieldName="ACIKLAMA" Caption="Açıklama" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblTarih" runat="server" Text="Tarih" />
  <dxe:ASPxDateEdit id="xdeBasTar" runat="server" />
  <dxe:ASPxDateEdit id="xdeBitTar" runat="server" />
  <asp:Label id="lblVadeTarih" runat="server" Text="Vade Tarihi" />
  <dxe:ASPxDateEdit id="xdeBasVadeTar" runat="server" />
  <dxe:ASPxDateEdit id="xdeBitVadeTar" runat="server" />
</form>
<%-- The report control fills data and format and submits this form to the report page. --%>
<form id="ReportForm" name="ReportForm" method="post" target="_blank" action="NetRapor.aspx">
  <input type="hidden" id="data" runat="server" />
  <input type="hidden" id="format" runat="server" />
</form>
