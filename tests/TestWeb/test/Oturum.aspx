<%@ Page Language="C#" Inherits="Tests.TTestOturum" %>
