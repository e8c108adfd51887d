<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetAnaForm.TNetAnaForm" %>
<%@ Register TagPrefix="dxnb" Namespace="DevExpress.Web.NavBar" Assembly="stubs" %>
<html>
<head><title>Dorlevel E-Ticaret Uygulamaları</title></head>
<body>
<form id="AnaForm" runat="server">
  <h3 id="Baslik" runat="server">Dorlevel E-Ticaret Uygulamaları</h3>
  <table width="100%">
    <tr><td><asp:Literal id="Logo" runat="server" /></td><td><asp:Literal id="Reklam" runat="server" /></td></tr>
    <tr valign="top">
      <td width="200">
        <dxnb:NavBar id="nbKOBA1" runat="server"><Groups><dxnb:Group /></Groups></dxnb:NavBar>
        <asp:Literal id="KOBA1" runat="server" />
      </td>
      <td align="center">
        <asp:Label id="lblKullaniciAdi" runat="server" Text="Kullanıcı Adı" />
        <asp:TextBox id="txtKullaniciAdi" runat="server" /><br>
        <asp:Label id="lblSifre" runat="server" Text="Şifre" />
        <asp:TextBox id="txtSifre" runat="server" TextMode="Password" /><br>
        <asp:Button id="btnGiris" runat="server" Text="Giriş" /><br>
        <a href="../kullanici/NetSifreUnuttum.aspx">Şifremi unuttum</a>
      </td>
      <td width="200">
        <dxnb:NavBar id="nbKOBA2" runat="server"><Groups><dxnb:Group /></Groups></dxnb:NavBar>
        <asp:Literal id="KOBA2" runat="server" />
      </td>
    </tr>
    <tr><td colspan="3"><asp:Literal id="AltResim" runat="server" /></td></tr>
  </table>
</form>
</body>
</html>
