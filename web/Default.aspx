<%@ Page Language="C#" AutoEventWireup="false" Inherits="Default.TDefault" %>
