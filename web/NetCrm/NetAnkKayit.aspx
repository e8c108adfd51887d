<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetAnkKayit.TNetAnkKayit" %>
<form id="NetForm" runat="server">
  <asp:Button id="btnKaydet" runat="server" Text="Kaydet" />
</form>
