<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetSiparisKalemDeger.TNetSiparisKalemDeger" %>
<%@ Register TagPrefix="dxe" Namespace="DevExpress.Web.ASPxDataControls" Assembly="stubs" %>
<%@ Register TagPrefix="nr" Namespace="UNT_NetGuide" Assembly="dalraro" %>
<form id="NetForm" runat="server">
  <asp:Label id="lblRisk" runat="server" />
  <asp:Panel id="pnlKalem" runat="server">
    <asp:Label id="lblYapKod" runat="server" Text="Yap. Kodu" Visible="false" />
    <asp:Label id="lblTesCari" runat="server" Text="Teslim Cari" />
    <asp:TextBox id="txtTesCari" runat="server" />
    <nr:TNetGuide id="nrTesCari" runat="server" TargetControl="txtTesCari" InfoColIndex="1" FormCaption="Teslim Carileri" SQL_From="FROM CASABIT WHERE BAGCARIKOD =">
      <Columns>
        <nr:TNetGuideCol FieldName="CARI_KOD" Caption="Cari Kodu" />
        <nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" />
      </Columns>
    </nr:TNetGuide>
    <asp:Label id="lblTesTar" runat="server" Text="Teslim Tarihi" />
    <dxe:ASPxDateEdit id="trhTesTar" runat="server" />
    <asp:Label id="lblBrutToplam" runat="server" Text="Brüt Toplam" /><asp:TextBox id="txtBrutToplam" runat="server" ReadOnly="true" />
    <asp:Label id="lblMalFazlasiIsk" runat="server" Text="Mal Fazlası İsk." /><asp:TextBox id="txtMalFazlasiIsk" runat="server" ReadOnly="true" />
    <asp:Label id="lblSatirIsk" runat="server" Text="Satır İsk." /><asp:TextBox id="txtSatirIsk" runat="server" ReadOnly="true" />
    <asp:Label id="lblFatAltIsk1" runat="server" Text="Fatura Altı İsk. 1" /><asp:TextBox id="txtFatAltIsk1" runat="server" ReadOnly="true" />
    <asp:Label id="lblFatAltIsk2" runat="server" Text="Fatura Altı İsk. 2" /><asp:TextBox id="txtFatAltIsk2" runat="server" ReadOnly="true" />
    <asp:Label id="lblFatAltIsk3" runat="server" Text="Fatura Altı İsk. 3" /><asp:TextBox id="txtFatAltIsk3" runat="server" ReadOnly="true" />
    <asp:Label id="lblAraToplam" runat="server" Text="Ara Toplam" /><asp:TextBox id="txtAraToplam" runat="server" ReadOnly="true" />
    <asp:Label id="lblToplamKDV" runat="server" Text="KDV" /><asp:TextBox id="txtToplamKDV" runat="server" ReadOnly="true" />
    <asp:Label id="lblGenelToplam" runat="server" Text="Genel Toplam" /><asp:TextBox id="txtGenelToplam" runat="server" ReadOnly="true" />
    <asp:Label id="lblVadeGun" runat="server" Text="Vade Gün" /><asp:TextBox id="txtVadeGun" runat="server" ReadOnly="true" />
    <asp:Label id="lblVadeTarih" runat="server" Text="Vade Tarihi" /><asp:TextBox id="txtVadeTarih" runat="server" ReadOnly="true" />
    <asp:Button id="BtnYenidenHesapla" runat="server" Text="Yeniden Hesapla" />
  </asp:Panel>
  <asp:Button id="btnGeri" runat="server" Text="Geri" />
  <asp:Button id="btnIleri" runat="server" Text="İleri" />
</form>
