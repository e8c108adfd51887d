<%@ Page Language="C#" Inherits="NetAyarYukle.TNetAyarYukle" %>
<form id="NetForm" runat="server"></form>
