/*
 * Covers signing in, the home and portal pages, the menu built from the user's rights and its
 * groups kept in cookies, the about page and reloading parameters. Each test signs in through
 * TTarayici.GirisYap and then makes GET requests. It reads either the text of the answer or where
 * it redirects.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
  public class SignInTests
  {
    [Fact]
    public void SignInLeadsToHomePageWithTheLastOrders()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      // A successful sign-in answers with a redirect.
      Assert.Equal(302, T.Son.Durum);
      Assert.EndsWith("/giris/default.htm", T.Son.Yer);
      string Sayfa = T.Git("/giris/NetGirisForm.aspx").Metin;
      Assert.Contains("Hoşgeldiniz Ali Veli", Sayfa);
      // The month and year are looked for only after the "Son Giriş" label.
      Assert.Contains("12.2026", Sayfa.Substring(Sayfa.IndexOf("Son Giriş")));
      // The two newest of the customer's orders, their amounts in two decimals.
      Assert.Contains("S0003", Sayfa);
      Assert.Contains("S0002", Sayfa);
      Assert.DoesNotContain("S0001", Sayfa);
      Assert.DoesNotContain("S0004", Sayfa);
      // Either decimal separator is accepted.
      Assert.Matches("35[.,]40", Sayfa);
      Assert.Contains("Deniz Ticaret", Sayfa);
    }

    [Fact]
    public void WrongPasswordIsRefused()
    {
      TTarayici T = TTarayici.GirisYap("ali", "yanlis");
      Assert.Contains("Kullanıcı adı veya şifre hatalı.", T.Son.Metin);
      // A failed sign-in leaves no session, so the form sends the browser back to sign in.
      Assert.EndsWith("NetAnaForm.aspx", T.Git("/giris/NetGirisForm.aspx").Yer);
    }

    [Fact]
    public void SessionOfAUserSignedInElsewhereIsSentToSignIn()
    {
      TTarayici Ilk = TTarayici.GirisYap("ali", "1234");
      // A second sign-in of the same user replaces that name's entry in the application's Users
      // table, as TTestGiris shows, so the first session no longer counts.
      TTarayici.GirisYap("ali", "1234");
      Assert.EndsWith("NetAnaForm.aspx", Ilk.Git("/giris/NetGirisForm.aspx").Yer);
    }

    [Fact]
    public void PortalHomePageListsAllCustomersOrdersForStaff()
    {
      TTarayici T = TTarayici.GirisYap("yonetici", "abc");
      // Staff see the orders of every customer.
      string Sayfa = T.Git("/giris/NetGirisFormforPortal.aspx").Metin;
      Assert.Contains("S0004", Sayfa);
      Assert.Contains("Kara Gıda", Sayfa);
      Assert.Matches("Müşteri İsmi", Sayfa);
    }

    [Fact]
    public void SignInPageShowsItsLicenceErrorOnTheErrorPage()
    {
      // The page is opened without signing in.
      string Sayfa = new TTarayici().Git("/giris/NetAnaForm.aspx").Metin;
      Assert.Contains("DalraRo.Net lisansınız yok.", Sayfa);
    }
  }

  public class MenuTests
  {
    [Fact]
    public void MenuShowsWhatTheUserHasRightsTo()
    {
      string Sayfa = TTarayici.GirisYap("ali", "1234").Git("/giris/NetGirisForm.aspx").Metin;
      Assert.Contains("../rapor/NetCariHareketRapor.aspx", Sayfa);
      Assert.DoesNotContain("../rapor/NetCariSabitRapor.aspx", Sayfa);
      Assert.Contains("../rapor/NetNRPRapor.aspx?ad=satis.nrp", Sayfa);
      Assert.DoesNotContain("gizli.nrp", Sayfa);
      Assert.Contains("Ürün Kataloğu", Sayfa);
      Assert.DoesNotContain("Fiyat Listesi", Sayfa);
      Assert.DoesNotContain("NetSkyKayit.aspx", Sayfa);
      Assert.DoesNotContain("NetAyarYukle.aspx", Sayfa);
      Assert.Contains("Kullanici : </font>ali", Sayfa);
      Assert.Contains("Deniz Ticaret", Sayfa);
    }

    [Fact]
    public void MenuGroupStateIsKeptInCookies()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      // Sets the group's cookie to "0" before the request. The page keeps the cookie and leaves
      // that group's links out.
      T.Cerez("Raporlar", "0");
      TYanit Yanit = T.Git("/giris/NetGirisForm.aspx");
      Assert.Contains(Yanit.Cerezler, c => c.StartsWith("Raporlar=0"));
      Assert.DoesNotContain("../rapor/NetCariHareketRapor.aspx", Yanit.Metin);
    }

    [Fact]
    public void AboutPageShowsVersions()
    {
      string Sayfa = TTarayici.GirisYap("ali", "1234").Git("/kullanici/NetHakkinda.aspx").Metin;
      Assert.Contains("3.0.8", Sayfa);
      Assert.Contains("1.0.0", Sayfa);
    }

    [Fact]
    public void ReloadTakesNewParametersAndReturnsToThePortal()
    {
      TTarayici T = TTarayici.GirisYap("yonetici", "abc");
      // Adds a parameter. NetAyarYukle reloads the parameters and redirects to the portal, and the
      // next page shows the new value; the finally block deletes it again.
      TVeri.Calistir("INSERT INTO ENETPARAM VALUES ('FREKLAM', 'kampanya.gif')");
      try
      {
        Assert.EndsWith("/Portal/untPortalMain.aspx", T.Git("/kullanici/NetAyarYukle.aspx").Yer);
        Assert.Contains("kampanya.gif", T.Git("/giris/NetGirisForm.aspx").Metin);
      }
      finally
      {
        TVeri.Calistir("DELETE FROM ENETPARAM WHERE PARAMADI = 'FREKLAM'");
      }
    }
  }
}
