<%@ Application Inherits="Tests.TTestGlobal" %>
