<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetRaporHazirlama.TNetRaporHazirlama" %>
<html><head><asp:Literal id="ltrRedirect" runat="server" /></head><body>
  <asp:Literal id="ltrWaitPicture" runat="server" />
</body></html>
