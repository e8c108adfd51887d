<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetSatisYonetim.TNetSatisRapor" %>
<%@ Register TagPrefix="dxe" Namespace="DevExpress.Web.ASPxDataControls" Assembly="stubs" %>
<%@ Register TagPrefix="nr" Namespace="UNT_NetGuide" Assembly="dalraro" %>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlStokOnSorgu" runat="server" />
  <asp:Table id="tblStokOnSorgu" runat="server" />
  <asp:Label id="lblTarih" runat="server" Text="Tarih" />
  <dxe:ASPxDateEdit id="xdeBasTar" runat="server" />
  <dxe:ASPxDateEdit id="xdeBitTar" runat="server" />
  <asp:Label id="lblStokKodu" runat="server" Text="Stok Kodu" />
  <asp:TextBox id="txtBasStokKodu" runat="server" />
  <asp:TextBox id="txtBitStokKodu" runat="server" />
  <nr:TNetGuide id="nrBasStokKodu" runat="server" TargetControl="txtBasStokKodu" InfoColIndex="1" FormCaption="Stok Kodu" SQL_From="FROM STSABIT">
    <Columns><nr:TNetGuideCol FieldName="STOK_KODU" Caption="Kod" /><nr:TNetGuideCol FieldName="STOK_ADI" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitStokKodu" runat="server" TargetControl="txtBitStokKodu" InfoColIndex="1" FormCaption="Stok Kodu" SQL_From="FROM STSABIT">
    <Columns><nr:TNetGuideCol FieldName="STOK_KODU" Caption="Kod" /><nr:TNetGuideCol FieldName="STOK_ADI" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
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
  <asp:Label id="lblKod3" runat="server" Text="Kod 3" />
  <asp:TextBox id="txtBasKod3" runat="server" />
  <asp:TextBox id="txtBitKod3" runat="server" />
  <nr:TNetGuide id="nrBasKod3" runat="server" TargetControl="txtBasKod3" InfoColIndex="1" FormCaption="Kod 3" SQL_From="FROM STOKKOD3">
    <Columns><nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" /><nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod3" runat="server" TargetControl="txtBitKod3" InfoColIndex="1" FormCaption="Kod 3" SQL_From="FROM STOKKOD3">
    <Columns><nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" /><nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblKod4" runat="server" Text="Kod 4" />
  <asp:TextBox id="txtBasKod4" runat="server" />
  <asp:TextBox id="txtBitKod4" runat="server" />
  <nr:TNetGuide id="nrBasKod4" runat="server" TargetControl="txtBasKod4" InfoColIndex="1" FormCaption="Kod 4" SQL_From="FROM STOKKOD4">
    <Columns><nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" /><nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod4" runat="server" TargetControl="txtBitKod4" InfoColIndex="1" FormCaption="Kod 4" SQL_From="FROM STOKKOD4">
    <Columns><nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" /><nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblKod5" runat="server" Text="Kod 5" />
  <asp:TextBox id="txtBasKod5" runat="server" />
  <asp:TextBox id="txtBitKod5" runat="server" />
  <nr:TNetGuide id="nrBasKod5" runat="server" TargetControl="txtBasKod5" InfoColIndex="1" FormCaption="Kod 5" SQL_From="FROM STOKKOD5">
    <Columns><nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" /><nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod5" runat="server" TargetControl="txtBitKod5" InfoColIndex="1" FormCaption="Kod 5" SQL_From="FROM STOKKOD5">
    <Columns><nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" /><nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblGosterimKriter" runat="server" Text="Gösterim Kriteri" />
  <asp:DropDownList id="cmbGosterimKriter" runat="server">
    <asp:ListItem Value="GRUP_KODU" Text="Grup Kodu" />
    <asp:ListItem Value="KOD_1" Text="Kod 1" />
    <asp:ListItem Value="KOD_2" Text="Kod 2" />
    <asp:ListItem Value="KOD_3" Text="Kod 3" />
    <asp:ListItem Value="KOD_4" Text="Kod 4" />
    <asp:ListItem Value="KOD_5" Text="Kod 5" />
  </asp:DropDownList>
  <%-- Declared by the page but placed nowhere by it. --%>
  <asp:Label id="lblAyAraligi" runat="server" Visible="false" Text="Ay Aralığı" />
  <asp:TextBox id="txtBaslangicAy" runat="server" Visible="false" />
  <asp:TextBox id="txtBitisAy" runat="server" Visible="false" />
  <asp:Label id="lblCariGrup" runat="server" Visible="false" Text="Cari Grup Kodu" />
  <asp:TextBox id="txtBasCariGrup" runat="server" Visible="false" />
  <asp:TextBox id="txtBitCariGrup" runat="server" Visible="false" />
  <asp:Label id="lblCariKodu" runat="server" Visible="false" Text="Cari Kodu" />
  <asp:TextBox id="txtBasCariKodu" runat="server" Visible="false" />
  <asp:TextBox id="txtBitCariKodu" runat="server" Visible="false" />
</form>
<%-- The report control fills data and format and submits this form to its target page. --%>
<form id="ReportForm" name="ReportForm" method="post" target="_blank" action="NetRapor.aspx">
  <input type="hidden" id="data" runat="server" />
  <input type="hidden" id="format" runat="server" />
</form>
