<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetCekSenetRapor.TNetCekSenetRapor" %>
<%@ Register TagPrefix="dxe" Namespace="DevExpress.Web.ASPxDataControls" Assembly="stubs" %>
<%@ Register TagPrefix="nr" Namespace="UNT_NetGuide" Assembly="dalraro" %>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlStokOnSorgu" runat="server" />
  <asp:Table id="tblStokOnSorgu" runat="server" />
  <asp:Label id="lblCariKodu" runat="server" Text="Cari Kodu" />
  <asp:TextBox id="txtCariKodu" runat="server" />
  <nr:TNetGuide id="nrCari" runat="server" TargetControl="txtCariKodu" InfoColIndex="1" FormCaption="Cariler" SQL_From="FROM CASABIT">
    <Columns>
      <nr:TNetGuideCol FieldName="CARI_KOD" Caption="Cari Kodu" />
      <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
    </Columns>
  </nr:TNetGuide>
  <%-- Each value is the table the report reads. --%>
  <asp:Label id="lblTipi" runat="server" Text="Tipi" />
  <asp:DropDownList id="cmbTipi" runat="server">
    <asp:ListItem Value="MCEK" Text="Müşteri Çeki" />
    <asp:ListItem Value="MSEN" Text="Müşteri Senedi" />
    <asp:ListItem Value="BCEK" Text="Borç Çeki" />
    <asp:ListItem Value="BSEN" Text="Borç Senedi" />
  </asp:DropDownList>
  <asp:Label id="lblTarih" runat="server" Text="Vade Tarihi" />
  <dxe:ASPxDateEdit id="xdeBasTar" runat="server" />
  <dxe:ASPxDateEdit id="xdeBitTar" runat="server" />
  <asp:Label id="lblYeri" runat="server" Text="Yeri" />
  <asp:DropDownList id="cmbYeri" runat="server">
    <asp:ListItem Value="" Text="Tümü" />
    <asp:ListItem Value="P" Text="Portföy" />
    <asp:ListItem Value="C" Text="Ciro" />
    <asp:ListItem Value="T" Text="Tahsil" />
    <asp:ListItem Value="E" Text="Teminat" />
    <asp:ListItem Value="I" Text="İade" />
  </asp:DropDownList>
  <asp:Label id="lblDurumu" runat="server" Text="Durumu" />
  <asp:DropDownList id="cmbDurumu" runat="server">
    <asp:ListItem Value="" Text="Tümü" />
    <asp:ListItem Value="B" Text="Bekleyen" />
  </asp:DropDownList>
</form>
<%-- The report control fills data and format and submits this form to the report page. --%>
<form id="ReportForm" name="ReportForm" method="post" target="_blank" action="NetRapor.aspx">
  <input type="hidden" id="data" runat="server" />
  <input type="hidden" id="format" runat="server" />
</form>
