<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetSiparisToplam.TNetSiparisToplam" %>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlToplamlar" runat="server">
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
    <asp:Label id="lblMevcutSablonlar" runat="server" Text="Şablonun Üzerine Yaz" />
    <asp:DropDownList id="cmbSablonlar" runat="server" />
    <asp:Label id="lblYeniSablon" runat="server" Text="Yeni Şablon Adı" />
    <asp:TextBox id="txtYeniSablon" runat="server" />
  </asp:Panel>
  <asp:Button id="btnGeri" runat="server" Text="Geri" />
  <asp:Button id="btnIleri" runat="server" Text="Kaydet" />
</form>
