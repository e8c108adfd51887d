<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetHaritaRapor.TNetHaritaRapor" %>
<%@ Register TagPrefix="dxe" Namespace="DevExpress.Web.ASPxDataControls" Assembly="stubs" %>
<%@ Register TagPrefix="nr" Namespace="UNT_NetGuide" Assembly="dalraro" %>
<form id="NetForm" runat="server">
  <table id="tblMain" runat="server" width="100%"><tr><td></td></tr></table>
  <asp:Panel id="pnlMain" runat="server" />
  <asp:Panel id="pnlStokOnSorgu" runat="server" />
  <asp:Panel id="pnlCariOnSorgu" runat="server" />
  <asp:Panel id="pnlHareketOnSorgu" runat="server" />
  <asp:Label id="lblStokGrup" runat="server" Text="Stok Grup Kodu" />
  <asp:TextBox id="txtBasStokGrup" runat="server" />
  <asp:TextBox id="txtBitStokGrup" runat="server" />
  <nr:TNetGuide id="nrBasGrupKodu" runat="server" TargetControl="txtBasStokGrup" InfoColIndex="1" FormCaption="Stok Grup Kodu" SQL_From="FROM STGRUP">
    <Columns><nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" /><nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitGrupKodu" runat="server" TargetControl="txtBitStokGrup" InfoColIndex="1" FormCaption="Stok Grup Kodu" SQL_From="FROM STGRUP">
    <Columns><nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" /><nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblKod1" runat="server" Text="Kod 1" />
  <asp:TextBox id="txtBasKod1" runat="server" />
  <asp:TextBox id="txtBitKod1" runat="server" />
  <nr:TNetGuide id="nrBasKod1" runat="server" TargetControl="txtBasKod1" InfoColIndex="1" FormCaption="Kod 1" SQL_From="FROM STOKKOD1">
    <Columns><nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" /><nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod1" runat="server" TargetControl="txtBitKod1" InfoColIndex="1" FormCaption="Kod 1" SQL_From="FROM STOKKOD1">
    <Columns><nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" /><nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblKod2" runat="server" Text="Kod 2" />
  <asp:TextBox id="txtBasKod2" runat="server" />
  <asp:TextBox id="txtBitKod2" runat="server" />
  <nr:TNetGuide id="nrBasKod2" runat="server" TargetControl="txtBasKod2" InfoColIndex="1" FormCaption="Kod 2" SQL_From="FROM STOKKOD2">
    <Columns><nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" /><nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod2" runat="server" TargetControl="txtBitKod2" InfoColIndex="1" FormCaption="Kod 2" SQL_From="FROM STOKKOD2">
    <Columns><nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" /><nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblGrupKodu" runat="server" Text="Cari Grup Kodu" />
  <asp:TextBox id="txtBasGrupKodu" runat="server" />
  <asp:TextBox id="txtBitGrupKodu" runat="server" />
  <nr:TNetGuide id="nrBasCariGrupKodu" runat="server" TargetControl="txtBasGrupKodu" InfoColIndex="1" FormCaption="Cari Grup Kodu" SQL_From="FROM CASABIT WHERE GRUP_KODU IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="GRUP_KODU" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitCariGrupKodu" runat="server" TargetControl="txtBitGrupKodu" InfoColIndex="1" FormCaption="Cari Grup Kodu" SQL_From="FROM CASABIT WHERE GRUP_KODU IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="GRUP_KODU" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblRaporKodu1" runat="server" Text="Rapor Kodu 1" />
  <asp:TextBox id="txtBasRaporKodu1" runat="server" />
  <asp:TextBox id="txtBitRaporKodu1" runat="server" />
  <nr:TNetGuide id="nrBasCariKod1" runat="server" TargetControl="txtBasRaporKodu1" InfoColIndex="1" FormCaption="Rapor Kodu 1" SQL_From="FROM CASABIT WHERE RAPOR_KODU1 IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="RAPOR_KODU1" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitCariKod1" runat="server" TargetControl="txtBitRaporKodu1" InfoColIndex="1" FormCaption="Rapor Kodu 1" SQL_From="FROM CASABIT WHERE RAPOR_KODU1 IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="RAPOR_KODU1" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblRaporKodu2" runat="server" Text="Rapor Kodu 2" />
  <asp:TextBox id="txtBasRaporKodu2" runat="server" />
  <asp:TextBox id="txtBitRaporKodu2" runat="server" />
  <nr:TNetGuide id="nrBasCariKod2" runat="server" TargetControl="txtBasRaporKodu2" InfoColIndex="1" FormCaption="Rapor Kodu 2" SQL_From="FROM CASABIT WHERE RAPOR_KODU2 IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="RAPOR_KODU2" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitCariKod2" runat="server" TargetControl="txtBitRaporKodu2" InfoColIndex="1" FormCaption="Rapor Kodu 2" SQL_From="FROM CASABIT WHERE RAPOR_KODU2 IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="RAPOR_KODU2" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblAlimSatim" runat="server" Text="Alım / Satım" />
  <asp:DropDownList id="cmbAlimSatim" runat="server">
    <asp:ListItem Value="G" Text="Alım" />
    <asp:ListItem Value="C" Text="Satış" />
  </asp:DropDownList>
  <asp:Label id="lblTip" runat="server" Text="Değer" />
  <asp:DropDownList id="cmbTip" runat="server">
    <asp:ListItem Value="0" Text="Miktar" />
    <asp:ListItem Value="1" Text="Net Tutar" />
    <asp:ListItem Value="2" Text="Brüt Tutar" />
    <asp:ListItem Value="3" Text="İskonto" />
    <asp:ListItem Value="4" Text="Mal Fazlası" />
    <asp:ListItem Value="5" Text="İkinci Miktar" />
    <asp:ListItem Value="6" Text="İade Tutarı" />
    <asp:ListItem Value="7" Text="Hareket Sayısı" />
  </asp:DropDownList>
  <asp:Label id="lblTarih" runat="server" Text="Tarih" />
  <dxe:ASPxDateEdit id="xdeBasTar" runat="server" />
  <dxe:ASPxDateEdit id="xdeBitTar" runat="server" />
  <asp:Table id="tblStokOnSorgu" runat="server" />
  <asp:Table id="tblCariOnSorgu" runat="server" />
  <asp:Table id="tblHareketOnSorgu" runat="server" />
</form>
<%-- The report control fills data and format and submits this form to its target page. --%>
<form id="ReportForm" name="ReportForm" method="post" target="_blank" action="NetRapor.aspx">
  <input type="hidden" id="data" runat="server" />
  <input type="hidden" id="format" runat="server" />
</form>
