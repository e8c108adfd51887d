<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetDizaynGoster.TNetDizaynGoster" %>
<html><body><form runat="server">
  <center><asp:Literal id="ltrBaslik" runat="server" /></center>
  <asp:Literal id="ltrStBilgi" runat="server" />
  <asp:Literal id="ltrKapat" runat="server" />
  <asp:LinkButton id="lb" runat="server" />
</form></body></html>
