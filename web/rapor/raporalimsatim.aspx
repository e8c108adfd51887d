<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetAlimSatimRapor.TNetAlimSatimRapor" %>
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
  <asp:Label id="lblAlimSatim" runat="server" Text="Alım / Satım" />
  <asp:DropDownList id="cmbAlimSatim" runat="server">
    <asp:ListItem Value="T" Text="Tümü" />
    <asp:ListItem Value="A" Text="Alım" />
    <asp:ListItem Value="S" Text="Satım" />
  </asp:DropDownList>
  <asp:Label id="lblTarih" runat="server" Text="Tarih" />
  <dxe:ASPxDateEdit id="xdeBasTar" runat="server" />
  <dxe:ASPxDateEdit id="xdeBitTar" runat="server" />
  <asp:Label id="lblStokKodu" runat="server" Text="Stok Kodu" />
  <asp:TextBox id="txtBasStokKodu" runat="server" />
  <asp:TextBox id="txtBitStokKodu" runat="server" />
  <nr:TNetGuide id="nrBasStokKodu" runat="server" TargetControl="txtBasStokKodu" InfoColIndex="1" FormCaption="Stoklar" SQL_From="FROM STSABIT">
    <Columns>
      <nr:TNetGuideCol FieldName="STOK_KODU" Caption="Stok Kodu" />
      <nr:TNetGuideCol FieldName="STOK_ADI" Caption="Stok Adı" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitStokKodu" runat="server" TargetControl="txtBitStokKodu" InfoColIndex="1" FormCaption="Stoklar" SQL_From="FROM STSABIT">
    <Columns>
      <nr:TNetGuideCol FieldName="STOK_KODU" Caption="Stok Kodu" />
      <nr:TNetGuideCol FieldName="STOK_ADI" Caption="Stok Adı" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblGrupKodu" runat="server" Text="Grup Kodu" />
  <asp:TextBox id="txtBasGrupKodu" runat="server" />
  <asp:TextBox id="txtBitGrupKodu" runat="server" />
  <nr:TNetGuide id="nrBasGrupKodu" runat="server" TargetControl="txtBasGrupKodu" InfoColIndex="1" FormCaption="Grup Kodları" SQL_From="FROM STGRUP">
    <Columns>
      <nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Grup Kodu" />
      <nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="Grup İsmi" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitGrupKodu" runat="server" TargetControl="txtBitGrupKodu" InfoColIndex="1" FormCaption="Grup Kodları" SQL_From="FROM STGRUP">
    <Columns>
      <nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Grup Kodu" />
      <nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="Grup İsmi" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblKod1" runat="server" Text="Kod 1" />
  <asp:TextBox id="txtBasKod1" runat="server" />
  <asp:TextBox id="txtBitKod1" runat="server" />
  <nr:TNetGuide id="nrBasKod1" runat="server" TargetControl="txtBasKod1" InfoColIndex="1" FormCaption="Kod 1" SQL_From="FROM STOKKOD1">
    <Columns>
      <nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" />
      <nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="İsim" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod1" runat="server" TargetControl="txtBitKod1" InfoColIndex="1" FormCaption="Kod 1" SQL_From="FROM STOKKOD1">
    <Columns>
      <nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" />
      <nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="İsim" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblKod2" runat="server" Text="Kod 2" />
  <asp:TextBox id="txtBasKod2" runat="server" />
  <asp:TextBox id="txtBitKod2" runat="server" />
  <nr:TNetGuide id="nrBasKod2" runat="server" TargetControl="txtBasKod2" InfoColIndex="1" FormCaption="Kod 2" SQL_From="FROM STOKKOD2">
    <Columns>
      <nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" />
      <nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="İsim" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod2" runat="server" TargetControl="txtBitKod2" InfoColIndex="1" FormCaption="Kod 2" SQL_From="FROM STOKKOD2">
    <Columns>
      <nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" />
      <nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="İsim" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblKod3" runat="server" Text="Kod 3" />
  <asp:TextBox id="txtBasKod3" runat="server" />
  <asp:TextBox id="txtBitKod3" runat="server" />
  <nr:TNetGuide id="nrBasKod3" runat="server" TargetControl="txtBasKod3" InfoColIndex="1" FormCaption="Kod 3" SQL_From="FROM STOKKOD3">
    <Columns>
      <nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" />
      <nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="İsim" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod3" runat="server" TargetControl="txtBitKod3" InfoColIndex="1" FormCaption="Kod 3" SQL_From="FROM STOKKOD3">
    <Columns>
      <nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" />
      <nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="İsim" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblKod4" runat="server" Text="Kod 4" />
  <asp:TextBox id="txtBasKod4" runat="server" />
  <asp:TextBox id="txtBitKod4" runat="server" />
  <nr:TNetGuide id="nrBasKod4" runat="server" TargetControl="txtBasKod4" InfoColIndex="1" FormCaption="Kod 4" SQL_From="FROM STOKKOD4">
    <Columns>
      <nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" />
      <nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="İsim" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod4" runat="server" TargetControl="txtBitKod4" InfoColIndex="1" FormCaption="Kod 4" SQL_From="FROM STOKKOD4">
    <Columns>
      <nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" />
      <nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="İsim" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblKod5" runat="server" Text="Kod 5" />
  <asp:TextBox id="txtBasKod5" runat="server" />
  <asp:TextBox id="txtBitKod5" runat="server" />
  <nr:TNetGuide id="nrBasKod5" runat="server" TargetControl="txtBasKod5" InfoColIndex="1" FormCaption="Kod 5" SQL_From="FROM STOKKOD5">
    <Columns>
      <nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" />
      <nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="İsim" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod5" runat="server" TargetControl="txtBitKod5" InfoColIndex="1" FormCaption="Kod 5" SQL_From="FROM STOKKOD5">
    <Columns>
      <nr:TNetGuideCol FieldName="GRUP_KOD" Caption="Kod" />
      <nr:TNetGuideCol FieldName="GRUP_ISIM" Caption="İsim" />
    </Columns>
  </nr:TNetGuide>
</form>
<%-- The report control fills data and format and submits this form to the report page. --%>
<form id="ReportForm" name="ReportForm" method="post" target="_blank" action="NetRapor.aspx">
  <input type="hidden" id="data" runat="server" />
  <input type="hidden" id="format" runat="server" />
</form>
