<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetAcikHesapYonetim.TNetAcikHesapRapor" %>
<%@ Register TagPrefix="dxe" Namespace="DevExpress.Web.ASPxDataControls" Assembly="stubs" %>
<%@ Register TagPrefix="nr" Namespace="UNT_NetGuide" Assembly="dalraro" %>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlStokOnSorgu" runat="server" />
  <asp:Table id="tblCariOnSorgu" runat="server" />
  <asp:Label id="lblTarih" runat="server" Text="Tarih" />
  <dxe:ASPxDateEdit id="xdeBasTar" runat="server" />
  <dxe:ASPxDateEdit id="xdeBitTar" runat="server" />
  <asp:Label id="lblCariKodu" runat="server" Text="Cari Kodu" />
  <asp:TextBox id="txtBasCariKodu" runat="server" />
  <asp:TextBox id="txtBitCariKodu" runat="server" />
  <nr:TNetGuide id="nrBasCari" runat="server" TargetControl="txtBasCariKodu" InfoColIndex="1" FormCaption="Cari Kodu" SQL_From="FROM CASABIT">
    <Columns><nr:TNetGuideCol FieldName="CARI_KOD" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitCari" runat="server" TargetControl="txtBitCariKodu" InfoColIndex="1" FormCaption="Cari Kodu" SQL_From="FROM CASABIT">
    <Columns><nr:TNetGuideCol FieldName="CARI_KOD" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblCariGrup" runat="server" Text="Cari Grup Kodu" />
  <asp:TextBox id="txtBasCariGrup" runat="server" />
  <asp:TextBox id="txtBitCariGrup" runat="server" />
  <nr:TNetGuide id="nrBasGrupKodu" runat="server" TargetControl="txtBasCariGrup" InfoColIndex="1" FormCaption="Cari Grup Kodu" SQL_From="FROM CASABIT WHERE GRUP_KODU IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="GRUP_KODU" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitGrupKodu" runat="server" TargetControl="txtBitCariGrup" InfoColIndex="1" FormCaption="Cari Grup Kodu" SQL_From="FROM CASABIT WHERE GRUP_KODU IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="GRUP_KODU" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblKod1" runat="server" Text="Rapor Kodu 1" />
  <asp:TextBox id="txtBasKod1" runat="server" />
  <asp:TextBox id="txtBitKod1" runat="server" />
  <nr:TNetGuide id="nrBasKod1" runat="server" TargetControl="txtBasKod1" InfoColIndex="1" FormCaption="Rapor Kodu 1" SQL_From="FROM CASABIT WHERE RAPOR_KODU1 IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="RAPOR_KODU1" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod1" runat="server" TargetControl="txtBitKod1" InfoColIndex="1" FormCaption="Rapor Kodu 1" SQL_From="FROM CASABIT WHERE RAPOR_KODU1 IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="RAPOR_KODU1" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblKod2" runat="server" Text="Rapor Kodu 2" />
  <asp:TextBox id="txtBasKod2" runat="server" />
  <asp:TextBox id="txtBitKod2" runat="server" />
  <nr:TNetGuide id="nrBasKod2" runat="server" TargetControl="txtBasKod2" InfoColIndex="1" FormCaption="Rapor Kodu 2" SQL_From="FROM CASABIT WHERE RAPOR_KODU2 IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="RAPOR_KODU2" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod2" runat="server" TargetControl="txtBitKod2" InfoColIndex="1" FormCaption="Rapor Kodu 2" SQL_From="FROM CASABIT WHERE RAPOR_KODU2 IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="RAPOR_KODU2" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblKod3" runat="server" Text="Rapor Kodu 3" />
  <asp:TextBox id="txtBasKod3" runat="server" />
  <asp:TextBox id="txtBitKod3" runat="server" />
  <nr:TNetGuide id="nrBasKod3" runat="server" TargetControl="txtBasKod3" InfoColIndex="1" FormCaption="Rapor Kodu 3" SQL_From="FROM CASABIT WHERE RAPOR_KODU3 IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="RAPOR_KODU3" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod3" runat="server" TargetControl="txtBitKod3" InfoColIndex="1" FormCaption="Rapor Kodu 3" SQL_From="FROM CASABIT WHERE RAPOR_KODU3 IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="RAPOR_KODU3" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblKod4" runat="server" Text="Rapor Kodu 4" />
  <asp:TextBox id="txtBasKod4" runat="server" />
  <asp:TextBox id="txtBitKod4" runat="server" />
  <nr:TNetGuide id="nrBasKod4" runat="server" TargetControl="txtBasKod4" InfoColIndex="1" FormCaption="Rapor Kodu 4" SQL_From="FROM CASABIT WHERE RAPOR_KODU4 IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="RAPOR_KODU4" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod4" runat="server" TargetControl="txtBitKod4" InfoColIndex="1" FormCaption="Rapor Kodu 4" SQL_From="FROM CASABIT WHERE RAPOR_KODU4 IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="RAPOR_KODU4" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblKod5" runat="server" Text="Rapor Kodu 5" />
  <asp:TextBox id="txtBasKod5" runat="server" />
  <asp:TextBox id="txtBitKod5" runat="server" />
  <nr:TNetGuide id="nrBasKod5" runat="server" TargetControl="txtBasKod5" InfoColIndex="1" FormCaption="Rapor Kodu 5" SQL_From="FROM CASABIT WHERE RAPOR_KODU5 IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="RAPOR_KODU5" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod5" runat="server" TargetControl="txtBitKod5" InfoColIndex="1" FormCaption="Rapor Kodu 5" SQL_From="FROM CASABIT WHERE RAPOR_KODU5 IS NOT NULL">
    <Columns><nr:TNetGuideCol FieldName="RAPOR_KODU5" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblGosterimKriter" runat="server" Text="Gösterim Kriteri" />
  <asp:DropDownList id="cmbGosterimKriter" runat="server">
    <asp:ListItem Value="GRUP_KODU" Text="Grup Kodu" />
    <asp:ListItem Value="RAPOR_KODU1" Text="Rapor Kodu 1" />
    <asp:ListItem Value="RAPOR_KODU2" Text="Rapor Kodu 2" />
    <asp:ListItem Value="RAPOR_KODU3" Text="Rapor Kodu 3" />
    <asp:ListItem Value="RAPOR_KODU4" Text="Rapor Kodu 4" />
    <asp:ListItem Value="RAPOR_KODU5" Text="Rapor Kodu 5" />
    <asp:ListItem Value="CARI_IL" Text="İl" />
  </asp:DropDownList>
</form>
<%-- The report control fills data and format and submits this form to its target page. --%>
<form id="ReportForm" name="ReportForm" method="post" target="_blank" action="NetRapor.aspx">
  <input type="hidden" id="data" runat="server" />
  <input type="hidden" id="format" runat="server" />
</form>
