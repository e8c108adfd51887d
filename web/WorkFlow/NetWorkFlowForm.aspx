<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetWorkFlowForm.TfrmWorkFlow" %>
<%@ Register TagPrefix="dxg" Namespace="DevExpress.Web.ASPxGrid" Assembly="stubs" %>
<html><head><title>İş Akışı</title></head><body><form id="NetForm" runat="server">
  <dxg:ASPxGrid id="xgWorkFlow" runat="server" />
</form></body></html>
