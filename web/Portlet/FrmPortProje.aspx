<%@ Page Language="C#" AutoEventWireup="false" Inherits="Dorlevel.Portlet.FrmPortProje" %>
<html><body><form runat="server">
  <asp:Label id="LblRapor" runat="server" Text="Rapor Kodu" />
  <asp:DropDownList id="drpRaporKod" runat="server" AutoPostBack="true" />
  <table>
    <tr><td><asp:Literal id="LtrTutarPieIn" runat="server" /></td><td><asp:Literal id="LtrTutarPieOut" runat="server" /></td></tr>
    <tr><td><asp:Literal id="LtrMiktarPieIn" runat="server" /></td><td><asp:Literal id="LtrMiktarPieOut" runat="server" /></td></tr>
    <tr><td><asp:Literal id="LtrFirmaDTutPieIn" runat="server" /></td><td><asp:Literal id="LtrFirmaDTutPieOut" runat="server" /></td></tr>
  </table>
</form></body></html>
