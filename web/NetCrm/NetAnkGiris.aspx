<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetAnkGiris.TNetAnkGiris" %>
<%@ Register TagPrefix="dxg" Namespace="DevExpress.Web.ASPxGrid" Assembly="stubs" %>
<form id="NetForm" runat="server">
  <dxg:ASPxGrid id="xgAnket" runat="server" />
</form>
