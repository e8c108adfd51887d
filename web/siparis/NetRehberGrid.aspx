<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetRehberGrid.TNetRehberGrid" %>
<%@ Register TagPrefix="dxg" Namespace="DevExpress.Web.ASPxGrid" Assembly="stubs" %>
<%-- The code adds its buttons to the page's second control: the form must come right after this text. --%>
<html><head><title>Rehber</title></head><body><form id="RehberForm" runat="server">
  <h3 id="RehberTitle" runat="server"></h3>
  <asp:TextBox id="txtAramaKriter" runat="server" />
  <asp:Button id="BTN_Search" runat="server" Text="Ara" />
  <dxg:ASPxGrid id="xgRehber" runat="server" />
</form></body></html>
