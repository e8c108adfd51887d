<%@ Page Language="C#" Inherits="Tests.TTestGiris" %>
