<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetSkyKayit.TNetSkyKayit" %>
<%@ Register TagPrefix="nr" Namespace="UNT_NetGuide" Assembly="dalraro" %>
<form id="NetForm" runat="server">
  <asp:Label id="lblCariKodu" runat="server" Text="Cari Kodu" />
  <asp:TextBox id="txtCariKodu" runat="server" />
  <nr:TNetGuide id="nrCari" runat="server" TargetControl="txtCariKodu" InfoColIndex="1" FormCaption="Cariler" SQL_From="FROM CASABIT">
    <Columns><nr:TNetGuideCol FieldName="CARI_KOD" Caption="Kod" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Açıklama" /></Columns>
  </nr:TNetGuide>
  <asp:Label id="lblKonu" runat="server" Text="Konu" />
  <asp:TextBox id="txtKonu" runat="server" />
  <asp:Label id="lblAciklama" runat="server" Text="Açıklama" />
  <asp:TextBox id="txtAciklama" runat="server" TextMode="MultiLine" Rows="5" />
  <asp:Button id="btnKaydet" runat="server" Text="Kaydet" />
</form>
