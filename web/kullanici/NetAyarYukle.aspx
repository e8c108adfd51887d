<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetAyarYukle.TNetAyarYukle" %>
<form id="NetForm" runat="server"></form>
