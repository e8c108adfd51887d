<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetResimGoster.TNetResimGoster" %>
<html><body><form runat="server">
  <center><asp:Literal id="Baslik" runat="server" /></center>
  <asp:Literal id="ltrResim" runat="server" />
  <center><asp:DropDownList id="cmbResim" runat="server" AutoPostBack="true" /></center>
  <asp:Literal id="ltrBilgi" runat="server" />
  <asp:Literal id="ltrKapat" runat="server" />
  <asp:LinkButton id="lb" runat="server" />
</form></body></html>
