<%@ Page Language="C#" AutoEventWireup="false" Inherits="untPortalYonetim.TfrmPortalYonetim" %>
<html><head><title>Portal</title></head><body id="NetPortalBody" runat="server"></body></html>
