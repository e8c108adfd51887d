<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetHakkinda.TNetHakkinda" %>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlMain" runat="server">
    <table>
      <tr><td>Veritabanı oturumu</td><td><asp:Literal id="ltrSessionID" runat="server" /></td></tr>
      <tr><td>NetOpenX sürümü</td><td><asp:Literal id="ltrNetOpenXVersiyon" runat="server" /></td></tr>
      <tr><td>Onaylı sürüm</td><td><asp:Literal id="ltrOnayliSurum" runat="server" /></td></tr>
      <tr><td>DalraRo sürümü</td><td><asp:Literal id="ltrDalraRoSurum" runat="server" /></td></tr>
    </table>
  </asp:Panel>
</form>
