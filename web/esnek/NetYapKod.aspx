<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetYapKod.TNetYapKod" %>
<html><head><title>Yapılandırma</title></head>
<frameset rows="45%,55%">
  <frame name="Sorgu" src="NetYapKodSorgu.aspx">
  <frame name="Secim" src="NetYapKodSecim.aspx">
</frameset></html>
