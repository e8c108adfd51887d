<%@ Control Language="C#" AutoEventWireup="false" Inherits="NetRaporOnsorgu.TNetRaporOnSorgu" %>
<%-- The page puts its criteria table into pnlOnSorgu as its first control: keep the panel empty. The
     control's scripts show pnlWait while a report is prepared, then pnlGenel again. With the Excel option
     the control moves lblExcel and cbExcel into the criteria table: they stay last, so that the controls
     before them keep their places in view state. The box keeps no view state: the browser posts its value. --%>
<div id="pnlWait" style="display:none"><center><h2>Lütfen Bekleyiniz ...</h2></center></div>
<div id="pnlGenel">
  <asp:Label id="lblBaslik" runat="server" />
  <asp:Panel id="pnlOnSorgu" runat="server"></asp:Panel>
  <center><asp:Button id="btnRapor" runat="server" Text="Rapor" /></center>
</div><asp:Label id="lblExcel" runat="server" /><asp:CheckBox id="cbExcel" runat="server" Text="Excel'e aktar" EnableViewState="false" />