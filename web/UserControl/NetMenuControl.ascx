<%@ Control Language="C#" AutoEventWireup="false" Inherits="NetMenuControl.TNetMenuControl" %>
<%@ Register TagPrefix="dxnb" Namespace="DevExpress.Web.NavBar" Assembly="stubs" %>
<%-- The code addresses groups and items by position: keep their order. --%>
<dxnb:NavBar id="nbMenu" runat="server">
  <Groups>
    <dxnb:Group Text="Siparis" Expanded="true">
      <Items>
        <dxnb:GroupItem Text="Sipariş Girişi" NavigateUrl="../siparis/NetSiparisUst.aspx" />
        <dxnb:GroupItem Text="Mağaza Önerili Sipariş" NavigateUrl="../siparis/NetSiparisUst.aspx?Oneri=E" />
      </Items>
    </dxnb:Group>
    <dxnb:Group Text="Raporlar" Expanded="true">
      <Items>
        <dxnb:GroupItem Text="Stok Sabit Raporu" NavigateUrl="../rapor/NetStokSabitRapor.aspx" />
        <dxnb:GroupItem Text="Cari Sabit Raporu" NavigateUrl="../rapor/NetCariSabitRapor.aspx" />
        <dxnb:GroupItem Text="Cari Hareket Raporu" NavigateUrl="../rapor/NetCariHareketRapor.aspx" />
        <dxnb:GroupItem Text="Alım Satım Raporu" NavigateUrl="../rapor/raporalimsatim.aspx" />
        <dxnb:GroupItem Text="Sipariş Raporu" NavigateUrl="../rapor/NetSiparisRapor.aspx" />
        <dxnb:GroupItem Text="Çek Senet Raporu" NavigateUrl="../rapor/NetCekSenetRapor.aspx" />
        <dxnb:GroupItem Text="Detaylı Sipariş İcmali" NavigateUrl="../rapor/NetDetayliSiparisIcmal.aspx" />
        <dxnb:GroupItem Text="Cari Koşul Raporu" NavigateUrl="../rapor/NetCariKosulRapor.aspx" />
      </Items>
    </dxnb:Group>
    <dxnb:Group Text="NRP Raporlari" Expanded="true" />
    <dxnb:Group Text="Yonetim" Expanded="true">
      <Items>
        <dxnb:GroupItem Text="Harita Raporu" NavigateUrl="../rapor/NetHaritaRapor.aspx" />
        <dxnb:GroupItem Text="Çek Senet Yönetimi" NavigateUrl="../rapor/NetCekSenetYonetim.aspx" />
        <dxnb:GroupItem Text="Satış Yönetimi" NavigateUrl="../rapor/NetSatisYonetim.aspx" />
        <dxnb:GroupItem Text="Cari Satış Yönetimi" NavigateUrl="../rapor/NetCariSatisYonetim.aspx" />
        <dxnb:GroupItem Text="Açık Hesap Yönetimi" NavigateUrl="../rapor/NetAcikHesapRapor.aspx" />
      </Items>
    </dxnb:Group>
    <dxnb:Group Text="Kullanici" Expanded="true">
      <Items>
        <dxnb:GroupItem Text="Şifre Değiştir" NavigateUrl="../kullanici/NetSifreDegistir.aspx" />
        <dxnb:GroupItem Text="Hakkında" NavigateUrl="../kullanici/NetHakkinda.aspx" />
        <dxnb:GroupItem Text="Şablon Sil" NavigateUrl="../siparis/NetSablonSil.aspx" />
        <dxnb:GroupItem Text="Parametreleri Yükle" NavigateUrl="../kullanici/NetAyarYukle.aspx" />
        <dxnb:GroupItem Text="Çıkış" NavigateUrl="../giris/NetAnaForm.aspx?C=1" Target="_top" />
      </Items>
    </dxnb:Group>
    <dxnb:Group Text="XML" Expanded="true">
      <Items>
        <dxnb:GroupItem Text="Fatura XML" NavigateUrl="../xml/FaturaToXML.aspx" />
        <dxnb:GroupItem Text="Döviz XML" NavigateUrl="../xml/DovizToXML.aspx" />
      </Items>
    </dxnb:Group>
    <dxnb:Group Text="CRM" Expanded="true">
      <Items>
        <dxnb:GroupItem Text="Şikayet Kaydı" NavigateUrl="../NetCrm/NetSkyKayit.aspx" />
        <dxnb:GroupItem Text="Şikayetler" NavigateUrl="../NetCrm/NetCrmSkyList.aspx" />
        <dxnb:GroupItem Text="Anket" NavigateUrl="../NetCrm/NetAnkGiris.aspx" />
      </Items>
    </dxnb:Group>
    <dxnb:Group Text="Kataloglar" Expanded="true" />
  </Groups>
</dxnb:NavBar>
