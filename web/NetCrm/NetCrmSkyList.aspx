<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetCrmSkyList.TNetCrmSkyRapor" %>
<%@ Register TagPrefix="dxe" Namespace="DevExpress.Web.ASPxDataControls" Assembly="stubs" %>
<%@ Register TagPrefix="nr" Namespace="UNT_NetGuide" Assembly="dalraro" %>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlSkyOnSorgu" runat="server" />
  <asp:Label id="lblCariKodu" runat="server" Text="Cari Kodu" />
  <asp:TextBox id="txtCariKodu" runat="server" />
  <nr:TNetGuide id="nrCari" runat="server" TargetControl="txtCariKodu" InfoColIndex="1" FormCaption="Cariler" SQL_From="FROM CASABIT">
    <Columns><nr:TNetGuideCol FieldName="CARI_KOD" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblTarih" runat="server" Text="Tarih" />
  <dxe:ASPxDateEdit id="xdeBasTar" runat="server" />
  <dxe:ASPxDateEdit id="xdeBitTar" runat="server" />
  <asp:Label id="lblAcikKapali" runat="server" Text="Durumu" />
  <asp:DropDownList id="cmbAcikKapali" runat="server">
    <asp:ListItem Value="" Text="Hepsi" />
    <asp:ListItem Value="A" Text="Açık" />
    <asp:ListItem Value="K" Text="Kapalı" />
  </asp:DropDownList>
</form>
<%-- The report control fills data and format and submits this form to its target page. --%>
<form id="ReportForm" name="ReportForm" method="post" target="_blank" action="../rapor/NetRapor.aspx">
  <input type="hidden" id="data" runat="server" />
  <input type="hidden" id="format" runat="server" />
</form>
