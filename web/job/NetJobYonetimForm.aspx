<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetJobYonetimForm.TNetJobYonetim" %>
<html><head>
<script type="text/javascript">
// A job's form posts it to its frame: at opening, or at opening and then every period.
function AcilistaGoster(Form) { document.getElementById(Form).submit(); }
function Goster(Form, Sure) { AcilistaGoster(Form); setInterval(function () { AcilistaGoster(Form); }, Sure); }
// A job's link closes its frame, and opens it again.
function MesajiGoster(Link, Cerceve) {
  var F = document.getElementsByName(Cerceve)[0], Acik = F.style.display == "none";
  F.style.display = Acik ? "block" : "none";
  document.getElementById(Link).innerHTML = Acik ? "Kapat" : "Göster";
}
</script>
</head>
<%-- The jobs' forms are added to the body after this server form, which carries the page's scripts. --%>
<body id="NetJobYonetimBody" runat="server"><form runat="server"></form></body></html>
