/*
 * Walks the order pages in sequence: header, extra notes, item selection with product search and
 * basket, line values, special situations and totals. Tests run as the C001 user or the yonetici
 * login and check both the pages and what is saved. OrderTests builds orders without saving them,
 * so it needs no cleanup. OrderSaveTests saves orders and, after each test, deletes every order
 * numbered above S0004. Rows a test adds to the parameter or special-situation tables are removed
 * in finally blocks, and SiparisAc gives each test a fresh sign-in and a newly opened order.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
  public class OrderTests
  {
    /// <summary>Signs ali in and creates an order from the header page, opened at the address.</summary>
    internal static TTarayici SiparisAc(string adres = "/siparis/NetSiparisUst.aspx", params string[] alanlar)
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      // The page is fetched first so that Gonder posts its hidden fields. With no fields given,
      // the post is just the İleri button.
      T.Git(adres);
      // The same address is posted back, query included, so a header opened with Oneri=E keeps it.
      T.Gonder(adres, alanlar.Length > 0 ? alanlar : new[] { "btnIleri", "İleri" });
      return T;
    }

    /// <summary>An order of ali with a line of ST1 and one of ST2, its header sent with the fields.</summary>
    internal static TTarayici IkiKalemliSiparis(params string[] ustAlanlar)
    {
      TTarayici T = SiparisAc("/siparis/NetSiparisUst.aspx", ustAlanlar);
      // Each Ekle request adds one line through the basket frame's address, with empty KosKod and
      // Bak values.
      T.Git("/siparis/NetKalemler.aspx?Ekle=ST1&Yap=H&KosKod=&Bak=");
      T.Git("/siparis/NetKalemler.aspx?Ekle=ST2&Yap=H&KosKod=&Bak=");
      return T;
    }

    [Fact]
    public void HeaderCreatesTheOrderAndLeadsToItemSelection()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      string Sayfa = T.Git("/siparis/NetSiparisUst.aspx").Metin;
      // A customer user gets his own customer, locked.
      Assert.Matches("value=\"C001\"[^>]*disabled", Sayfa);
      // Each İleri post answers with a redirect, and its Location names the next page of the
      // order.
      Assert.EndsWith("NetSiparisEkAciklama.aspx", T.Gonder("/siparis/NetSiparisUst.aspx", "btnIleri", "İleri").Yer);
      T.Git("/siparis/NetSiparisEkAciklama.aspx");
      Assert.EndsWith("NetSiparisKalemSecim.aspx", T.Gonder("/siparis/NetSiparisEkAciklama.aspx", "btnIleri", "İleri").Yer);
      Sayfa = T.Git("/siparis/NetSiparisKalemSecim.aspx").Metin;
      // 1.600,00 uses a dot for thousands and a comma for decimals.
      Assert.Contains("1.600,00", Sayfa);
      Assert.Contains("NAME=\"Urunler\" SRC=\"NetUrunler.aspx\"", Sayfa);
      Assert.Contains("NAME=\"Kalemler\" SRC=\"NetKalemler.aspx\"", Sayfa);
    }

    [Fact]
    public void StoreSuggestedOrderStartsWithItsStoreLines()
    {
      // Opening with Oneri=E and the automatic-order box checked starts the basket with the
      // store's lines.
      TTarayici T = SiparisAc("/siparis/NetSiparisUst.aspx?Oneri=E", "chbOtomatikSiparis", "on", "btnIleri", "İleri");
      string Sayfa = T.Git("/siparis/NetKalemler.aspx").Metin;
      Assert.Contains(">ST2</a>", Sayfa);
      Assert.Contains("Somun", Sayfa);
      // A plain order opened the same way has no ST2 line, which shows the line came from the
      // store.
      Assert.DoesNotContain(">ST2</a>", SiparisAc().Git("/siparis/NetKalemler.aspx").Metin);
    }

    [Fact]
    public void ExtraNotesAreKeptInTheHeader()
    {
      TTarayici T = SiparisAc();
      Assert.Contains("Teslim Yeri", T.Git("/siparis/NetSiparisEkAciklama.aspx").Metin);
      // The first and sixteenth note fields are filled, and both values must show again on a later
      // visit.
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
      // Searching for Vida lists add links for ST1 and ST3 but not for ST2.
      string Sayfa = T.Gonder("/siparis/NetUrunler.aspx", "txtStokAdi", "Vida", "btnAra", "Ara").Metin;
      Assert.Contains("NetKalemler.aspx?Ekle=ST1&Yap=H", Sayfa);
      Assert.Contains("NetKalemler.aspx?Ekle=ST3&Yap=H", Sayfa);
      Assert.DoesNotContain("Ekle=ST2", Sayfa);
    }

    [Fact]
    public void BasketAddsLinesAndDeletesOne()
    {
      TTarayici T = IkiKalemliSiparis();
      Assert.Contains(">ST2</a>", T.Son.Metin);
      // Sil takes a line's position counted from zero. Deleting 0 removes ST1, and ST2 moves to
      // position 0, as its link shows.
      string Sayfa = T.Git("/siparis/NetKalemler.aspx?Sil=0").Metin;
      Assert.DoesNotContain(">ST1</a>", Sayfa);
      Assert.Contains("Sil=0\">ST2</a>", Sayfa);
    }

    [Fact]
    public void BasketIsEmptiedAfterALineIsDeleted()
    {
      TTarayici T = IkiKalemliSiparis();
      // The delete is requested first, and the answer to it is the page whose form is posted.
      T.Git("/siparis/NetKalemler.aspx?Sil=1");
      // The form posts back to the address with Sil.
      string Sayfa = T.Gonder("/siparis/NetKalemler.aspx?Sil=1", "BtnYenidenHesapla", "Sepeti Boşalt").Metin;
      // After emptying, the button label is still on the page, but ST1 is gone.
      Assert.Contains("Sepeti Boşalt", Sayfa);
      Assert.DoesNotContain(">ST1</a>", Sayfa);
    }

    [Fact]
    public void BasketIsKeptForTheNextOrderWhenBasketsAreUsed()
    {
      // SEPETUYG set to E turns baskets on. NetAyarYukle.aspx is visited after the insert and
      // again after the delete.
      TVeri.Calistir("INSERT INTO ENETPARAM VALUES ('SEPETUYG', 'E')");
      TTarayici Yonetici = TTarayici.GirisYap("yonetici", "abc");
      try
      {
        Yonetici.Git("/kullanici/NetAyarYukle.aspx");
        // A first order adds ST3 and is left unsaved. A second order by the same user then starts
        // with ST3 in its basket.
        SiparisAc().Git("/siparis/NetKalemler.aspx?Ekle=ST3&Yap=H&KosKod=&Bak=");
        Assert.Contains(">ST3</a>", SiparisAc().Git("/siparis/NetKalemler.aspx").Metin);
      }
      finally
      {
        // The parameter and all stored baskets go, so later tests start without them.
        TVeri.Calistir("DELETE FROM ENETPARAM WHERE PARAMADI = 'SEPETUYG'; DELETE FROM ENETSEPET");
        Yonetici.Git("/kullanici/NetAyarYukle.aspx");
      }
    }

    [Fact]
    public void HeaderRefusesUsersWithoutTheRightAndOrdersWithoutACustomer()
    {
      // A user without the order right is redirected to the main form straight away.
      Assert.EndsWith("giris/NetAnaForm.aspx", TTarayici.GirisYap("misafir", "m").Git("/siparis/NetSiparisUst.aspx").Yer);
      TTarayici T = TTarayici.GirisYap("yonetici", "abc");
      T.Git("/siparis/NetSiparisUst.aspx");
      TYanit Yanit = T.Gonder("/siparis/NetSiparisUst.aspx", "btnIleri", "İleri");
      // There is no redirect: the header stays on its page with an error, because no customer code
      // was given.
      Assert.Null(Yanit.Yer);
      Assert.Contains("Geçerli bir cari kodu giriniz.", Regex.Unescape(Yanit.Metin));
    }

    [Fact]
    public void LookupFindsACustomerAndReturnsIt()
    {
      TTarayici T = TTarayici.GirisYap("yonetici", "abc");
      // The lookup button's script carries the lookup's argument as its second string. It is
      // posted back as __EVENTARGUMENT to set up the grid.
      string Arguman = Regex.Match(T.Git("/siparis/NetSiparisUst.aspx").Metin, "NetRehberGrid.aspx','([^']*)'").Groups[1].Value;
      T.Git("/siparis/NetRehberGrid.aspx");
      Assert.Contains("Cari İsmi", T.Gonder("/siparis/NetRehberGrid.aspx", "__EVENTARGUMENT", Arguman).Metin);
      // The criterion is for the column of the active button, the code.
      string Sayfa = T.Gonder("/siparis/NetRehberGrid.aspx", "txtAramaKriter", "002", "BTN_Search", "Ara").Metin;
      Assert.Contains("C002", Sayfa);
      Assert.DoesNotContain("C001", Sayfa);
      // Posting xgRehber with R0 picks the first row. The page hands that row's code and name back
      // to its opener through window.returnValue.
      Sayfa = T.Gonder("/siparis/NetRehberGrid.aspx", "__EVENTTARGET", "xgRehber", "__EVENTARGUMENT", "R0").Metin;
      Assert.Contains("DonusDegerler[0]='C002'; DonusDegerler[1]='Kara Gıda'; window.returnValue = DonusDegerler;", Sayfa);
    }

    [Fact]
    public void LookupTakesAColumnOfATypeWithoutItsOwnDataType()
    {
      TTarayici T = TTarayici.GirisYap("yonetici", "abc");
      // test/Rehber.aspx opens a lookup that has such a column, and its caption must still appear.
      string Arguman = Regex.Match(T.Git("/test/Rehber.aspx").Metin, "NetRehberGrid.aspx','([^']*)'").Groups[1].Value;
      T.Git("/siparis/NetRehberGrid.aspx");
      Assert.Contains("Yapılandırılır", T.Gonder("/siparis/NetRehberGrid.aspx", "__EVENTARGUMENT", Arguman).Metin);
    }
  }

  public class OrderSaveTests : System.IDisposable
  {
    /// <summary>The orders a test saved go, so that the home page's last orders stay those of the data.</summary>
    public void Dispose() => TVeri.Calistir("DELETE FROM SIPATRA WHERE FISNO > 'S0004'; DELETE FROM SIPAMAS WHERE FATIRS_NO > 'S0004'");

    /// <summary>An order of ali with 3 ST1 and 1 ST2, taken through the values and special
    /// situations to the totals page.</summary>
    private static TTarayici ToplamaGetir(params string[] ustAlanlar)
    {
      // The header fields are applied on the first page of the order.
      TTarayici T = OrderTests.IkiKalemliSiparis(ustAlanlar);
      T.Git("/siparis/NetSiparisKalemDeger.aspx");
      // Only the first line's quantity is set, to 3. Each step must redirect to the next page
      // before the order can move on.
      Assert.EndsWith("NetSiparisOzelDurum.aspx", T.Gonder("/siparis/NetSiparisKalemDeger.aspx", "txtMiktar0", "3", "btnIleri", "İleri").Yer);
      T.Git("/siparis/NetSiparisOzelDurum.aspx");
      Assert.EndsWith("NetSiparisToplam.aspx", T.Gonder("/siparis/NetSiparisOzelDurum.aspx", "btnIleri", "İleri").Yer);
      T.Git("/siparis/NetSiparisToplam.aspx");
      return T;
    }

    private static string Kaydet(TTarayici T, params string[] alanlar)
    {
      // Saving posts the İleri button with the value Kaydet, after any extra fields.
      var Liste = new System.Collections.Generic.List<string>(alanlar) { "btnIleri", "Kaydet" };
      // The answer is unescaped so that the script strings holding the number and messages read as
      // plain text.
      return Regex.Unescape(T.Gonder("/siparis/NetSiparisToplam.aspx", Liste.ToArray()).Metin);
    }

    [Fact]
    public void OrderIsSavedWithTheTotalsItShowed()
    {
      TTarayici T = ToplamaGetir();
      // 3 x 2,50 + 1 x 1,00 and 20 % VAT.
      Assert.Contains("value=\"8,50\"", T.Son.Metin);
      Assert.Contains("value=\"10,20\"", T.Son.Metin);
      string Sayfa = Kaydet(T);
      // The number follows Numarası : in the answer, and it is checked only against the
      // five-character length of the order codes.
      string No = Regex.Match(Sayfa, "Numarası : (\\w+)").Groups[1].Value;
      Assert.Equal("S0005".Length, No.Length);
      // The header is stored with FTIRSIP 6 for C001, and its grand total of 10.2 is compared to
      // six decimal places.
      Assert.Equal(10.2, (double) TVeri.Oku("SELECT GENELTOPLAM FROM SIPAMAS WHERE FATIRS_NO = @p0 AND FTIRSIP = 6 AND CARI_KODU = 'C001'", No), 6);
      Assert.Equal(2L, TVeri.Oku("SELECT COUNT(*) FROM SIPATRA WHERE FISNO = @p0", No));
      // ST1's line carries the quantity 3 given on the values page.
      Assert.Equal(3.0, TVeri.Oku("SELECT STHAR_GCMIK FROM SIPATRA WHERE FISNO = @p0 AND STOK_KODU = 'ST1'", No));
      // After saving, the page sends the browser to the portal's main page.
      Assert.Contains("window.location.href='../Portal/untPortalMain.aspx'", Sayfa);
    }

    [Fact]
    public void ValuesPageDeletesALine()
    {
      TTarayici T = OrderTests.IkiKalemliSiparis();
      // Deleting a line from the values page redirects back to the same page.
      Assert.EndsWith("NetSiparisKalemDeger.aspx", T.Git("/siparis/NetSiparisKalemDeger.aspx?Sil=0").Yer);
      string Sayfa = T.Git("/siparis/NetSiparisKalemDeger.aspx").Metin;
      Assert.DoesNotContain(">ST1<", Sayfa);
      Assert.Contains(">ST2<", Sayfa);
    }

    [Fact]
    public void TemplateIsSavedUsedForANewOrderAndDeleted()
    {
      // The new template is named in the totals form and saved along with the order.
      Kaydet(ToplamaGetir(), "txtYeniSablon", "Haftalık");
      Assert.Equal(1L, TVeri.Oku("SELECT COUNT(*) FROM ENETSIPSABLON WHERE ADI = 'Haftalık' AND KAYITYAPANKUL = 'ali'"));
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      T.Git("/siparis/NetSiparisUst.aspx");
      // Choosing the template on the header fills the new basket with its lines, ST1 and ST2.
      T.Gonder("/siparis/NetSiparisUst.aspx", "cmbSablonlar", "Haftalık", "btnIleri", "İleri");
      string Sayfa = T.Git("/siparis/NetKalemler.aspx").Metin;
      Assert.Contains(">ST1</a>", Sayfa);
      Assert.Contains(">ST2</a>", Sayfa);
      T.Git("/siparis/NetSablonSil.aspx");
      T.Gonder("/siparis/NetSablonSil.aspx", "cmbSablonlar", "Haftalık", "btnSil", "Sil");
      Assert.Equal(0L, TVeri.Oku("SELECT COUNT(*) FROM ENETSIPSABLON WHERE ADI = 'Haftalık'"));
    }

    [Fact]
    public void SavedOrderIsPrintedThroughTheScriptsDesignAndMailed()
    {
      // A special situation with SIRA -1 holds a script that sets DALRARODIZAYNNO to 7. After
      // saving, the print page is opened with DizaynId=7.
      TVeri.Calistir("INSERT INTO ENETOZELDURUM (SIRA, KOSUL) VALUES (-1, 'DALRARODIZAYNNO = \"7\"')");
      try
      {
        // The mail folder's files are counted beforehand, so the later check is for exactly one
        // new file.
        int Onceki = Directory.Exists("/tmp/dalraro-posta") ? Directory.GetFiles("/tmp/dalraro-posta").Length : 0;
        // The header carries an e-mail address, so the saved order is also mailed.
        TTarayici T = ToplamaGetir("txtEPosta", "ali@example.com", "btnIleri", "İleri");
        string Sayfa = Kaydet(T);
        Assert.Contains("window.open('NetSiparisBasim.aspx?DizaynId=7'", Sayfa);
        string No = Regex.Match(Sayfa, "Numarası : (\\w+)").Groups[1].Value;
        Sayfa = T.Git("/siparis/NetSiparisBasim.aspx?DizaynId=7").Metin;
        Assert.Contains(No, Sayfa);
        Assert.Contains("Somun", Sayfa);
        Assert.Contains("10,20", Sayfa);
        Assert.Equal(Onceki + 1, Directory.GetFiles("/tmp/dalraro-posta").Length);
      }
      finally
      {
        TVeri.Calistir("DELETE FROM ENETOZELDURUM");
      }
    }

    [Fact]
    public void SpecialSituationsWhoseScriptSetsDurumAreShown()
    {
      // Two situations are added. Only the one whose script sets DURUM to True is shown, with its
      // image under ../Resim.
      TVeri.Calistir("INSERT INTO ENETOZELDURUM VALUES (1, 'DURUM = True', 'kargo.gif', 'Kargo bedava'), " +
        "(2, 'DURUM = False', NULL, 'Büyük sipariş')");
      try
      {
        TTarayici T = ToplamaGetir();
        string Sayfa = T.Git("/siparis/NetSiparisOzelDurum.aspx").Metin;
        Assert.Contains("Kargo bedava", Sayfa);
        Assert.Contains("../Resim/kargo.gif", Sayfa);
        Assert.DoesNotContain("Büyük sipariş", Sayfa);
      }
      finally
      {
        TVeri.Calistir("DELETE FROM ENETOZELDURUM");
      }
    }

    [Fact]
    public void OrderPagesRefuseUsersWithoutTheRight()
    {
      TTarayici T = TTarayici.GirisYap("misafir", "m");
      // Every later page of the order is checked in turn, and each sends this user back to the
      // main form.
      foreach (string Sayfa in new[] { "NetSiparisKalemSecim", "NetSiparisKalemDeger", "NetSiparisOzelDurum", "NetSiparisToplam", "NetSiparisEkAciklama" })
        Assert.EndsWith("giris/NetAnaForm.aspx", T.Git("/siparis/" + Sayfa + ".aspx").Yer);
    }
  }
}
