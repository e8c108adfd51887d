<%@ Page Language="C#" %>
<%@ Register TagPrefix="nr" Namespace="UNT_NetGuide" Assembly="dalraro" %>
<html><body><form runat="server">
  <nr:TNetGuide id="nrStok" runat="server" FormCaption="Stoklar" SQL_From="FROM STSABIT">
    <Columns><nr:TNetGuideCol FieldName="STOK_KODU" Caption="Stok Kodu" /><nr:TNetGuideCol FieldName="YAPILANDIR" Caption="Yapılandırılır" FieldType="Boolean" /></Columns>
  </nr:TNetGuide>
</form></body></html>
