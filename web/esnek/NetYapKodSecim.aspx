<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetYapKodSecim.TNetYapKodSecim" %>
<%@ Register TagPrefix="dxg" Namespace="DevExpress.Web.ASPxGrid" Assembly="stubs" %>
<html><body><form runat="server">
  <dxg:ASPxGrid id="xgYapKod" runat="server" />
  <asp:Button id="btnTamam" runat="server" Text="Tamam" />
</form></body></html>
