<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetCariSabitRapor.TNetCariSabitRapor" %>
<%@ Register TagPrefix="nr" Namespace="UNT_NetGuide" Assembly="dalraro" %>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlStokOnSorgu" runat="server" />
  <asp:Table id="tblStokOnSorgu" runat="server" />
  <asp:Label id="lblCariTipi" runat="server" Text="Cari Tipi" />
  <asp:DropDownList id="cmbCariTipi" runat="server">
    <asp:ListItem>Hepsi</asp:ListItem>
    <asp:ListItem>Alıcı</asp:ListItem>
    <asp:ListItem>Satıcı</asp:ListItem>
  </asp:DropDownList>
  <asp:Label id="lblGrupKodu" runat="server" Text="Grup Kodu" />
  <asp:TextBox id="txtBasGrupKodu" runat="server" />
  <asp:TextBox id="txtBitGrupKodu" runat="server" />
  <nr:TNetGuide id="nrBasGrupKodu" runat="server" TargetControl="txtBasGrupKodu" InfoColIndex="1" FormCaption="Grup Kodları" SQL_From="FROM CASABIT WHERE GRUP_KODU IS NOT NULL">
    <Columns>
      <nr:TNetGuideCol FieldName="GRUP_KODU" Caption="Grup Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitGrupKodu" runat="server" TargetControl="txtBitGrupKodu" InfoColIndex="1" FormCaption="Grup Kodları" SQL_From="FROM CASABIT WHERE GRUP_KODU IS NOT NULL">
    <Columns>
      <nr:TNetGuideCol FieldName="GRUP_KODU" Caption="Grup Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblRaporKodu1" runat="server" Text="Rapor Kodu 1" />
  <asp:TextBox id="txtBasRaporKodu1" runat="server" />
  <asp:TextBox id="txtBitRaporKodu1" runat="server" />
  <nr:TNetGuide id="nrBasKod1" runat="server" TargetControl="txtBasRaporKodu1" InfoColIndex="1" FormCaption="Rapor Kodu 1" SQL_From="FROM CASABIT WHERE RAPOR_KODU1 IS NOT NULL">
    <Columns>
      <nr:TNetGuideCol FieldName="RAPOR_KODU1" Caption="Rapor Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod1" runat="server" TargetControl="txtBitRaporKodu1" InfoColIndex="1" FormCaption="Rapor Kodu 1" SQL_From="FROM CASABIT WHERE RAPOR_KODU1 IS NOT NULL">
    <Columns>
      <nr:TNetGuideCol FieldName="RAPOR_KODU1" Caption="Rapor Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblRaporKodu2" runat="server" Text="Rapor Kodu 2" />
  <asp:TextBox id="txtBasRaporKodu2" runat="server" />
  <asp:TextBox id="txtBitRaporKodu2" runat="server" />
  <nr:TNetGuide id="nrBasKod2" runat="server" TargetControl="txtBasRaporKodu2" InfoColIndex="1" FormCaption="Rapor Kodu 2" SQL_From="FROM CASABIT WHERE RAPOR_KODU2 IS NOT NULL">
    <Columns>
      <nr:TNetGuideCol FieldName="RAPOR_KODU2" Caption="Rapor Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod2" runat="server" TargetControl="txtBitRaporKodu2" InfoColIndex="1" FormCaption="Rapor Kodu 2" SQL_From="FROM CASABIT WHERE RAPOR_KODU2 IS NOT NULL">
    <Columns>
      <nr:TNetGuideCol FieldName="RAPOR_KODU2" Caption="Rapor Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblRaporKodu3" runat="server" Text="Rapor Kodu 3" />
  <asp:TextBox id="txtBasRaporKodu3" runat="server" />
  <asp:TextBox id="txtBitRaporKodu3" runat="server" />
  <nr:TNetGuide id="nrBasKod3" runat="server" TargetControl="txtBasRaporKodu3" InfoColIndex="1" FormCaption="Rapor Kodu 3" SQL_From="FROM CASABIT WHERE RAPOR_KODU3 IS NOT NULL">
    <Columns>
      <nr:TNetGuideCol FieldName="RAPOR_KODU3" Caption="Rapor Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod3" runat="server" TargetControl="txtBitRaporKodu3" InfoColIndex="1" FormCaption="Rapor Kodu 3" SQL_From="FROM CASABIT WHERE RAPOR_KODU3 IS NOT NULL">
    <Columns>
      <nr:TNetGuideCol FieldName="RAPOR_KODU3" Caption="Rapor Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblRaporKodu4" runat="server" Text="Rapor Kodu 4" />
  <asp:TextBox id="txtBasRaporKodu4" runat="server" />
  <asp:TextBox id="txtBitRaporKodu4" runat="server" />
  <nr:TNetGuide id="nrBasKod4" runat="server" TargetControl="txtBasRaporKodu4" InfoColIndex="1" FormCaption="Rapor Kodu 4" SQL_From="FROM CASABIT WHERE RAPOR_KODU4 IS NOT NULL">
    <Columns>
      <nr:TNetGuideCol FieldName="RAPOR_KODU4" Caption="Rapor Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod4" runat="server" TargetControl="txtBitRaporKodu4" InfoColIndex="1" FormCaption="Rapor Kodu 4" SQL_From="FROM CASABIT WHERE RAPOR_KODU4 IS NOT NULL">
    <Columns>
      <nr:TNetGuideCol FieldName="RAPOR_KODU4" Caption="Rapor Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="lblRaporKodu5" runat="server" Text="Rapor Kodu 5" />
  <asp:TextBox id="txtBasRaporKodu5" runat="server" />
  <asp:TextBox id="txtBitRaporKodu5" runat="server" />
  <nr:TNetGuide id="nrBasKod5" runat="server" TargetControl="txtBasRaporKodu5" InfoColIndex="1" FormCaption="Rapor Kodu 5" SQL_From="FROM CASABIT WHERE RAPOR_KODU5 IS NOT NULL">
    <Columns>
      <nr:TNetGuideCol FieldName="RAPOR_KODU5" Caption="Rapor Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <nr:TNetGuide id="nrBitKod5" runat="server" TargetControl="txtBitRaporKodu5" InfoColIndex="1" FormCaption="Rapor Kodu 5" SQL_From="FROM CASABIT WHERE RAPOR_KODU5 IS NOT NULL">
    <Columns>
      <nr:TNetGuideCol FieldName="RAPOR_KODU5" Caption="Rapor Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <asp:Label id="LblIl" runat="server" Text="İl" />
  <asp:TextBox id="txtIl" runat="server" />
</form>
<%-- The report control fills data and format and submits this form to the report page. --%>
<form id="ReportForm" name="ReportForm" method="post" target="_blank" action="NetRapor.aspx">
  <input type="hidden" id="data" runat="server" />
  <input type="hidden" id="format" runat="server" />
</form>
