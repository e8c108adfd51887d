<%@ Page Language="C#" Inherits="Default.TDefault" %>
