<%@ Page Language="C#" AutoEventWireup="false" Inherits="DovizToXML.Tdoviztoxml" %>
<%@ Register TagPrefix="dxe" Namespace="DevExpress.Web.ASPxDataControls" Assembly="stubs" %>
<%-- After Tamam the page answers XML and hides myhtml, so nothing but whitespace may stand outside it. --%>
<html id="myhtml" runat="server">
<body>
<form id="NetForm" runat="server">
  <h2>Döviz Kurları XML</h2>
  <asp:Label id="lbTarih" runat="server" Text="Tarih Aralığı" />
  <dxe:ASPxDateEdit id="trhBasTar" runat="server" />
  <dxe:ASPxDateEdit id="trhBitTar" runat="server" />
  <asp:Button id="btTamam" runat="server" Text="Tamam" />
</form>
</body>
</html>
