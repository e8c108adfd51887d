<%@ Page Language="C#" AutoEventWireup="false" EnableEventValidation="false" Inherits="NetNRPRapor.TNetNRPRapor" %>
<%-- From the portal the page posts its report button back with the argument True, which event validation refuses. --%>
<form id="NetForm" runat="server">
  <asp:Panel id="pnlStokOnSorgu" runat="server" />
  <asp:Table id="tblStokOnSorgu" runat="server" />
  <asp:Label id="lblRaporAdi" runat="server" Text="Rapor Adı" />
  <asp:TextBox id="txtRaporAdi" runat="server" />
  <%-- Renders __doPostBack, which the page's script calls to run the report named in the address. --%>
  <asp:LinkButton id="lbRapor" runat="server" />
</form>
<%-- The report control fills data and format and submits this form to the report page. --%>
<form id="ReportForm" name="ReportForm" method="post" action="NetRapor.aspx">
  <input type="hidden" id="data" runat="server" />
  <input type="hidden" id="format" runat="server" />
</form>
