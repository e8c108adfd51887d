<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetSiparisUst.TNetSiparisUst" %>
<%@ Register TagPrefix="dxe" Namespace="DevExpress.Web.ASPxDataControls" Assembly="stubs" %>
<%@ Register TagPrefix="nr" Namespace="UNT_NetGuide" Assembly="dalraro" %>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlUst" runat="server">
    <asp:Label id="lblCariKodu" runat="server" Text="Cari Kodu" />
    <asp:TextBox id="txtCariKodu" runat="server" AutoPostBack="true" />
    <nr:TNetGuide id="nrCari" runat="server" TargetControl="txtCariKodu" InfoColIndex="1" FormCaption="Cariler" SQL_From="FROM CASABIT">
      <Columns>
        <nr:TNetGuideCol FieldName="CARI_KOD" Caption="Cari Kodu" />
        <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
      </Columns>
    </nr:TNetGuide>
    <asp:Label id="lblSiparisTarihi" runat="server" Text="Sipariş Tarihi" />
    <dxe:ASPxDateEdit id="trhSiparis" runat="server" />
    <asp:Label id="lblTeslimTarihi" runat="server" Text="Teslim Tarihi" />
    <dxe:ASPxDateEdit id="trhTeslimTarihi" runat="server" />
    <asp:Label id="lblKosulTip" runat="server" Text="Koşul Tipi" />
    <asp:DropDownList id="cmbKosulTip" runat="server" AutoPostBack="true" />
    <asp:Label id="lblKosul" runat="server" Text="Koşul" />
    <asp:DropDownList id="cmbKosul" runat="server" />
    <asp:Label id="lblTesCariKodu" runat="server" Text="Teslim Cari Kodu" />
    <asp:TextBox id="txtTesCariKodu" runat="server" />
    <nr:TNetGuide id="nrTesCari" runat="server" TargetControl="txtTesCariKodu" InfoColIndex="1" FormCaption="Teslim Carileri" SQL_From="FROM CASABIT">
      <Columns>
        <nr:TNetGuideCol FieldName="CARI_KOD" Caption="Cari Kodu" />
        <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
      </Columns>
    </nr:TNetGuide>
    <asp:Label id="lblOzelKod1" runat="server" Text="Özel Kod 1" />
    <asp:DropDownList id="cmbOzelKod1" runat="server" />
    <asp:Label id="lblOzelKod2" runat="server" Text="Özel Kod 2" />
    <asp:DropDownList id="cmbOzelKod2" runat="server" />
    <asp:Label id="lblSiparisAciklama" runat="server" Text="Açıklama" />
    <asp:TextBox id="txtSiparisAciklama" runat="server" />
    <asp:Label id="lblTip" runat="server" Text="Tip" />
    <asp:DropDownList id="cmbTip" runat="server" />
    <asp:Label id="lblEPosta" runat="server" Text="E-Posta" />
    <asp:TextBox id="txtEPosta" runat="server" />
    <asp:CheckBox id="chbOtomatikSiparis" runat="server" Text="Mağaza Önerisi" />
    <asp:Label id="lblMevcutSablonlar" runat="server" Text="Şablon" />
    <asp:DropDownList id="cmbSablonlar" runat="server" />
    <asp:Button id="btnIleri" runat="server" Text="İleri" />
  </asp:Panel>
</form>
