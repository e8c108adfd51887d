<%@ Page Language="C#" AutoEventWireup="false" Inherits="FaturaToXML.TFaturaXML" %>
<%@ Register TagPrefix="nr" Namespace="UNT_NetGuide" Assembly="dalraro" %>
<%-- After Tamam the page answers XML and hides myhtml, so nothing but whitespace may stand outside it. --%>
<html id="myhtml" runat="server">
<body>
<form id="NetForm" runat="server">
  <h2>Fatura / Sipariş XML</h2>
  <asp:Label id="lblFatTip" runat="server" Text="Belge Tipi" />
  <asp:DropDownList id="cmbBelgeTipi" runat="server" AutoPostBack="true">
    <asp:ListItem Value="1" Text="Satış Faturası" />
    <asp:ListItem Value="2" Text="Alış Faturası" />
    <asp:ListItem Value="6" Text="Satış Siparişi" />
    <asp:ListItem Value="7" Text="Alış Siparişi" />
  </asp:DropDownList><br />
  <asp:Label id="lblBelgeNo" runat="server" Text="Belge No" />
  <asp:TextBox id="txtBelgeNoBas" runat="server" />
  <nr:TNetGuide id="nrBelgeNoBas" runat="server" TargetControl="txtBelgeNoBas" InfoColIndex="1" FormCaption="Belgeler">
    <Columns><nr:TNetGuideCol FieldName="FATIRS_NO" Caption="Belge No" /><nr:TNetGuideCol FieldName="CARI_KODU" Caption="Cari Kodu" /></Columns>
  </nr:TNetGuide>
  <asp:TextBox id="txtBelgeNoBit" runat="server" />
  <nr:TNetGuide id="nrBelgeNoBit" runat="server" TargetControl="txtBelgeNoBit" InfoColIndex="1" FormCaption="Belgeler">
    <Columns><nr:TNetGuideCol FieldName="FATIRS_NO" Caption="Belge No" /><nr:TNetGuideCol FieldName="CARI_KODU" Caption="Cari Kodu" /></Columns>
  </nr:TNetGuide><br />
  <asp:Label id="lblCariKod" runat="server" Text="Cari Kodu" />
  <asp:TextBox id="txtCariKodBas" runat="server" />
  <nr:TNetGuide id="nrCariKodBas" runat="server" TargetControl="txtCariKodBas" InfoColIndex="1" FormCaption="Cariler" SQL_From="FROM CASABIT">
    <Columns><nr:TNetGuideCol FieldName="CARI_KOD" Caption="Cari Kodu" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" /></Columns>
  </nr:TNetGuide>
  <asp:TextBox id="txtCariKodBit" runat="server" />
  <nr:TNetGuide id="nrCariKodBit" runat="server" TargetControl="txtCariKodBit" InfoColIndex="1" FormCaption="Cariler" SQL_From="FROM CASABIT">
    <Columns><nr:TNetGuideCol FieldName="CARI_KOD" Caption="Cari Kodu" /><nr:TNetGuideCol FieldName="CARI_ISIM" Caption="Cari İsmi" /></Columns>
  </nr:TNetGuide><br />
  <asp:Button id="btTamam" runat="server" Text="Tamam" />
</form>
</body>
</html>
