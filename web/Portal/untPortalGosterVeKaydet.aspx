<%@ Page Language="C#" AutoEventWireup="false" Inherits="untPortalGosterVeKaydet.TfrmPortalGosterim" %>
<html><body id="NetPortletBody" runat="server"></body></html>
