<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetRapor.TNetRapor" %>
<%@ Register TagPrefix="dxg" Namespace="DevExpress.Web.ASPxGrid" Assembly="stubs" %>
<html><head><title>Rapor</title></head><body><form runat="server">
  <dxg:ASPxGrid id="xgNetRapor" runat="server" />
</form></body></html>
