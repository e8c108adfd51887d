<%@ Page Language="C#" AutoEventWireup="false" Inherits="NetResim.TNetResim" %>
