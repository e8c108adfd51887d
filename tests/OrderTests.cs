using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
  public class OrderTests
  {
    /// <summary>Signs ali in and creates an order from the header page, opened at the address.</summary>
    private static TTarayici SiparisAc(string adres = "/siparis/NetSiparisUst.aspx", params string[] alanlar)
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      T.Git(adres);
      T.Gonder(adres, alanlar.Length > 0 ? alanlar : new[] { "btnIleri", "İleri" });
      return T;
    }

    [Fact]
    public void HeaderCreatesTheOrderAndLeadsToItemSelection()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      string Sayfa = T.Git("/siparis/NetSiparisUst.aspx").Metin;
      // A customer user gets his own customer, locked.
      Assert.Matches("value=\"C001\"[^>]*disabled", Sayfa);
      Assert.EndsWith("NetSiparisEkAciklama.aspx", T.Gonder("/siparis/NetSiparisUst.aspx", "btnIleri", "İleri").Yer);
      T.Git("/siparis/NetSiparisEkAciklama.aspx");
      Assert.EndsWith("NetSiparisKalemSecim.aspx", T.Gonder("/siparis/NetSiparisEkAciklama.aspx", "btnIleri", "İleri").Yer);
      Sayfa = T.Git("/siparis/NetSiparisKalemSecim.aspx").Metin;
      Assert.Contains("1.500,00", Sayfa);
      Assert.Contains("NAME=\"Urunler\" SRC=\"NetUrunler.aspx\"", Sayfa);
      Assert.Contains("NAME=\"Kalemler\" SRC=\"NetKalemler.aspx\"", Sayfa);
    }

    [Fact]
    public void StoreSuggestedOrderStartsWithItsStoreLines()
    {
      TTarayici T = SiparisAc("/siparis/NetSiparisUst.aspx?Oneri=E", "chbOtomatikSiparis", "on", "btnIleri", "İleri");
      string Sayfa = T.Git("/siparis/NetKalemler.aspx").Metin;
      Assert.Contains(">ST2</a>", Sayfa);
      Assert.Contains("Somun", Sayfa);
      Assert.DoesNotContain(">ST2</a>", SiparisAc().Git("/siparis/NetKalemler.aspx").Metin);
    }

    [Fact]
    public void ExtraNotesAreKeptInTheHeader()
    {
      TTarayici T = SiparisAc();
      Assert.Contains("Teslim Yeri", T.Git("/siparis/NetSiparisEkAciklama.aspx").Metin);
      T.Gonder("/siparis/NetSiparisEkAciklama.aspx", "txtEkAcik1", "Köprü", "txtEkAcik16", "Son", "btnIleri", "İleri");
      string Sayfa = T.Git("/siparis/NetSiparisEkAciklama.aspx").Metin;
      Assert.Contains("value=\"Köprü\"", Sayfa);
      Assert.Contains("value=\"Son\"", Sayfa);
    }

    [Fact]
    public void SearchFindsTheStocksWhoseNameHasTheText()
    {
      TTarayici T = SiparisAc();
      T.Git("/siparis/NetUrunler.aspx");
      string Sayfa = T.Gonder("/siparis/NetUrunler.aspx", "txtStokAdi", "Vida", "btnAra", "Ara").Metin;
      Assert.Contains("NetKalemler.aspx?Ekle=ST1&Yap=H", Sayfa);
      Assert.Contains("NetKalemler.aspx?Ekle=ST3&Yap=H", Sayfa);
      Assert.DoesNotContain("Ekle=ST2", Sayfa);
    }

    [Fact]
    public void BasketAddsLinesAndDeletesOne()
    {
      TTarayici T = SiparisAc();
      T.Git("/siparis/NetKalemler.aspx?Ekle=ST1&Yap=H&KosKod=&Bak=");
      Assert.Contains(">ST2</a>", T.Git("/siparis/NetKalemler.aspx?Ekle=ST2&Yap=H&KosKod=&Bak=").Metin);
      string Sayfa = T.Git("/siparis/NetKalemler.aspx?Sil=0").Metin;
      Assert.DoesNotContain(">ST1</a>", Sayfa);
      Assert.Contains("Sil=0\">ST2</a>", Sayfa);
    }

    [Fact]
    public void BasketIsKeptForTheNextOrderWhenBasketsAreUsed()
    {
      TVeri.Calistir("INSERT INTO ENETPARAM VALUES ('SEPETUYG', 'E')");
      TTarayici Yonetici = TTarayici.GirisYap("yonetici", "abc");
      try
      {
        Yonetici.Git("/kullanici/NetAyarYukle.aspx");
        SiparisAc().Git("/siparis/NetKalemler.aspx?Ekle=ST3&Yap=H&KosKod=&Bak=");
        Assert.Contains(">ST3</a>", SiparisAc().Git("/siparis/NetKalemler.aspx").Metin);
      }
      finally
      {
        TVeri.Calistir("DELETE FROM ENETPARAM WHERE PARAMADI = 'SEPETUYG'; DELETE FROM ENETSEPET");
        Yonetici.Git("/kullanici/NetAyarYukle.aspx");
      }
    }

    [Fact]
    public void HeaderRefusesUsersWithoutTheRightAndOrdersWithoutACustomer()
    {
      Assert.EndsWith("giris/NetAnaForm.aspx", TTarayici.GirisYap("misafir", "m").Git("/siparis/NetSiparisUst.aspx").Yer);
      TTarayici T = TTarayici.GirisYap("yonetici", "abc");
      T.Git("/siparis/NetSiparisUst.aspx");
      TYanit Yanit = T.Gonder("/siparis/NetSiparisUst.aspx", "btnIleri", "İleri");
      Assert.Null(Yanit.Yer);
      Assert.Contains("Geçerli bir cari kodu giriniz.", Regex.Unescape(Yanit.Metin));
    }

    [Fact]
    public void LookupFindsACustomerAndReturnsIt()
    {
      TTarayici T = TTarayici.GirisYap("yonetici", "abc");
      string Arguman = Regex.Match(T.Git("/siparis/NetSiparisUst.aspx").Metin, "NetRehberGrid.aspx','([^']*)'").Groups[1].Value;
      T.Git("/siparis/NetRehberGrid.aspx");
      Assert.Contains("Cari İsmi", T.Gonder("/siparis/NetRehberGrid.aspx", "__EVENTARGUMENT", Arguman).Metin);
      // The criterion is for the column of the active button, the code.
      string Sayfa = T.Gonder("/siparis/NetRehberGrid.aspx", "txtAramaKriter", "002", "BTN_Search", "Ara").Metin;
      Assert.Contains("C002", Sayfa);
      Assert.DoesNotContain("C001", Sayfa);
      Sayfa = T.Gonder("/siparis/NetRehberGrid.aspx", "__EVENTTARGET", "xgRehber", "__EVENTARGUMENT", "R0").Metin;
      Assert.Contains("DonusDegerler[0]='C002'; DonusDegerler[1]='Kara Gıda'; window.returnValue = DonusDegerler;", Sayfa);
    }
  }
}
