/*
 * Tests the stock pages around an order: choosing a configured code by ticking features, stock
 * pictures, the catalogue lookup, priced stock information and line notes. The order comes from
 * OrderTests.SiparisAc or OrderTests.IkiKalemliSiparis. Each page is opened with GET before its
 * form is posted.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
  public class StockTests
  {
    [Fact]
    public void TickedFeaturesNarrowTheCodesAndTheChosenCodeBecomesAPricedLine()
    {
      TTarayici T = OrderTests.SiparisAc();
      // Adding ST4 with Yap=E leads to the configuration code page instead of adding a line.
      Assert.Contains("../esnek/NetYapKod.aspx", T.Git("/siparis/NetKalemler.aspx?Ekle=ST4&Yap=E&KosKod=&Bak=").Metin);
      Assert.Contains("Renk", T.Git("/esnek/NetYapKodSorgu.aspx").Metin);
      // L is the first size, Kırmızı the first colour.
      Assert.Contains("parent.Secim.location.href", T.Gonder("/esnek/NetYapKodSorgu.aspx", "Beden$0", "on", "Renk$0", "on", "btnAra", "Ara").Metin);
      string Sayfa = T.Git("/esnek/NetYapKodSecim.aspx").Metin;
      // Only Y2 carries both ticked features.
      Assert.Contains(">Y2<", Sayfa);
      Assert.DoesNotContain(">Y1<", Sayfa);
      Assert.DoesNotContain(">Y3<", Sayfa);
      // Posting Y2 picks it, and the page closes its window.
      Assert.Contains("top.window.close()", T.Gonder("/esnek/NetYapKodSecim.aspx", "Y2", "1").Metin);
      Sayfa = T.Git("/siparis/NetSiparisKalemDeger.aspx").Metin;
      Assert.Contains(">Y2<", Sayfa);
      // The chosen code becomes a line priced 12,00 in the first line's price field.
      Assert.Matches("value=\"12,00\"[^>]*name=\"txtFiyat0\"", Sayfa);
    }

    [Fact]
    public void PicturesOfAStockAreShownOneAtATimeAndSent()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      T.Git("/siparis/NetResimGoster.aspx?ResimInd=2");
      // The stock is chosen by posting its code as the postback argument.
      string Sayfa = T.Gonder("/siparis/NetResimGoster.aspx?ResimInd=2", "__EVENTARGUMENT", "ST1").Metin;
      Assert.Contains("ST1 - Vida", Sayfa);
      Assert.Contains("NetResim.aspx?ResimInd=2&StokKodu=ST1", Sayfa);
      Assert.Contains("2 - Arka", Sayfa);
      // Picture 2 links back to picture 1.
      Assert.Contains("NetResimGoster.aspx?ResimInd=1", Sayfa);
      // NetResim answers with the stored picture's bytes, which begin with the fixture's marker.
      Assert.StartsWith("BM-ikinci", T.Git("/siparis/NetResim.aspx?ResimInd=2&StokKodu=ST1").Govde);
    }

    [Fact]
    public void CatalogueOpensItsLookupOnlyWithItsRight()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      string Sayfa = T.Git("/katalog/NetKatalog.aspx?Sira=2").Metin;
      // Sira=2 lacks the right, so the page only closes its window.
      Assert.Contains("top.window.close()", Sayfa);
      Assert.DoesNotContain("NetRehberGrid.aspx", Sayfa);
      Sayfa = T.Git("/katalog/NetKatalog.aspx?Sira=1").Metin;
      Assert.Contains("document.getElementById('rhbKatalog').click()", Sayfa);
      // The lookup's argument is taken from the catalogue page's script and then posted to the
      // grid.
      string Arguman = Regex.Match(Sayfa, "NetRehberGrid.aspx','([^']*)'").Groups[1].Value;
      T.Git("/siparis/NetRehberGrid.aspx");
      T.Gonder("/siparis/NetRehberGrid.aspx", "__EVENTARGUMENT", Arguman);
      // Searches the catalogue's stocks for "ST".
      Sayfa = T.Gonder("/siparis/NetRehberGrid.aspx", "txtAramaKriter", "ST", "BTN_Search", "Ara").Metin;
      Assert.Contains("Vida M8", Sayfa);
      // The catalogue's restriction leaves the configurable stock out.
      Assert.DoesNotContain("Tişört", Sayfa);
    }

    [Fact]
    public void StockInformationIsPricedForTheOrdersCustomer()
    {
      TTarayici T = OrderTests.SiparisAc();
      T.Git("/siparis/NetDizaynGoster.aspx");
      // The stock is chosen by postback argument, and its price is the one for the order's
      // customer.
      string Sayfa = T.Gonder("/siparis/NetDizaynGoster.aspx", "__EVENTARGUMENT", "ST3").Metin;
      Assert.Contains("ST3 - Vida M8", Sayfa);
      Assert.Contains("3,50", Sayfa);
      Assert.Contains("Deniz Ticaret", Sayfa);
    }

    [Fact]
    public void LineNotesAreSavedAndReadBack()
    {
      TTarayici T = OrderTests.IkiKalemliSiparis();
      string Sayfa = T.Git("/siparis/NetSatirAciklama.aspx?Sira=1").Metin;
      Assert.Contains("Renk notu", Sayfa);
      Assert.DoesNotContain("Ack2", Sayfa);
      T.Gonder("/siparis/NetSatirAciklama.aspx?Sira=1", "Ack3", "Kutulu", "btnKaydet", "Kaydet");
      Assert.Contains("value=\"Kutulu\"", T.Git("/siparis/NetSatirAciklama.aspx?Sira=1").Metin);
      Assert.DoesNotContain("Kutulu", T.Git("/siparis/NetSatirAciklama.aspx?Sira=0").Metin);
    }
  }
}
