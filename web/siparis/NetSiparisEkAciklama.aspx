<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetSiparisEkAciklama.TNetSiparisEkAciklama" %>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlAciklamalar" runat="server">
    <asp:Label id="lblEkAcik1" runat="server" /><asp:TextBox id="txtEkAcik1" runat="server" />
    <asp:Label id="lblEkAcik2" runat="server" /><asp:TextBox id="txtEkAcik2" runat="server" />
    <asp:Label id="lblEkAcik3" runat="server" /><asp:TextBox id="txtEkAcik3" runat="server" />
    <asp:Label id="lblEkAcik4" runat="server" /><asp:TextBox id="txtEkAcik4" runat="server" />
    <asp:Label id="lblEkAcik5" runat="server" /><asp:TextBox id="txtEkAcik5" runat="server" />
    <asp:Label id="lblEkAcik6" runat="server" /><asp:TextBox id="txtEkAcik6" runat="server" />
    <asp:Label id="lblEkAcik7" runat="server" /><asp:TextBox id="txtEkAcik7" runat="server" />
    <asp:Label id="lblEkAcik8" runat="server" /><asp:TextBox id="txtEkAcik8" runat="server" />
    <asp:Label id="lblEkAcik9" runat="server" /><asp:TextBox id="txtEkAcik9" runat="server" />
    <asp:Label id="lblEkAcik10" runat="server" /><asp:TextBox id="txtEkAcik10" runat="server" />
    <asp:Label id="lblEkAcik11" runat="server" /><asp:TextBox id="txtEkAcik11" runat="server" />
    <asp:Label id="lblEkAcik12" runat="server" /><asp:TextBox id="txtEkAcik12" runat="server" />
    <asp:Label id="lblEkAcik13" runat="server" /><asp:TextBox id="txtEkAcik13" runat="server" />
    <asp:Label id="lblEkAcik14" runat="server" /><asp:TextBox id="txtEkAcik14" runat="server" />
    <asp:Label id="lblEkAcik15" runat="server" /><asp:TextBox id="txtEkAcik15" runat="server" />
    <asp:Label id="lblEkAcik16" runat="server" /><asp:TextBox id="txtEkAcik16" runat="server" />
  </asp:Panel>
  <asp:Button id="btnGeri" runat="server" Text="Geri" />
  <asp:Button id="btnIleri" runat="server" Text="İleri" />
</form>
