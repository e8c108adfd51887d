/*
 * Exercises the password pages through TTarayici: a forced change after the first sign-in, refused
 * changes, the forgotten-password mail and an unknown user. Each test opens a page with GET before
 * it posts that page's fields as name/value pairs to the same address. The mail test reads the
 * newest file in the mail directory. Its finally block puts the fixture password back, so later
 * tests that sign in as "ali" with "1234" still work.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
  public class PasswordTests
  {
    [Fact]
    public void UserWhoMustChangeThePasswordChangesIt()
    {
      TTarayici T = TTarayici.GirisYap("yeni", "ilk");
      // Signing in with the starting password ends on the change page, not on the home page.
      Assert.EndsWith("/kullanici/NetSifreDegistir.aspx", T.Son.Yer);
      // Before the change this text is missing from the page, and the check below shows it appears
      // once the change succeeds.
      Assert.DoesNotContain("Hakkında", T.Git("/kullanici/NetSifreDegistir.aspx").Metin);
      string Sayfa = T.Gonder("/kullanici/NetSifreDegistir.aspx", "txtEskiSifre", "ilk", "txtYeniSifre", "yeni1",
        "txtYeniSifreTekrar", "yeni1", "txtGizliSoru", "Renk?", "txtGizliCevap", "Mavi", "btnDegistir", "Değiştir").Metin;
      Assert.Contains("Şifreniz değiştirildi.", Sayfa);
      Assert.Contains("Hakkında", Sayfa);
      // The new password is proved by a fresh sign-in that reaches the home page.
      Assert.EndsWith("/giris/default.htm", TTarayici.GirisYap("yeni", "yeni1").Son.Yer);
    }

    [Fact]
    public void WrongOldPasswordOrMismatchedNewOnesChangeNothing()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      T.Git("/kullanici/NetSifreDegistir.aspx");
      Assert.Contains("Eski şifreniz hatalı.", T.Gonder("/kullanici/NetSifreDegistir.aspx", "txtEskiSifre", "yanlis",
        "txtYeniSifre", "x", "txtYeniSifreTekrar", "x", "btnDegistir", "Değiştir").Metin);
      Assert.Contains("Yeni şifre ile tekrarı aynı değil.", T.Gonder("/kullanici/NetSifreDegistir.aspx", "txtEskiSifre", "1234",
        "txtYeniSifre", "x", "txtYeniSifreTekrar", "y", "btnDegistir", "Değiştir").Metin);
      // Neither refused attempt changed anything, because the old password still signs in.
      Assert.EndsWith("/giris/default.htm", TTarayici.GirisYap("ali", "1234").Son.Yer);
    }

    [Fact]
    public void ForgottenPasswordIsMailedForTheRightAnswer()
    {
      string Dizin = "/tmp/dalraro-posta";
      Directory.CreateDirectory(Dizin);
      // The files are counted first, so the check further down proves that exactly one new mail
      // file was written.
      int Onceki = Directory.GetFiles(Dizin).Length;
      var T = new TTarayici();
      T.Git("/kullanici/NetSifreUnuttum.aspx");
      Assert.Contains("Kedinin adı?", T.Gonder("/kullanici/NetSifreUnuttum.aspx", "txtKullaniciAdi", "ALI", "btnBul", "Bul").Metin);
      Assert.Contains("Şifreniz e-posta adresinize gönderilmiştir.",
        T.Gonder("/kullanici/NetSifreUnuttum.aspx", "txtGizliCevap", "Tekir", "btnGonder", "Gönder").Metin);
      // Splits at the first blank line into at most two parts: the headers go in Posta[0] and the
      // base64 body in Posta[1].
      string[] Posta = File.ReadAllText(Directory.GetFiles(Dizin).OrderBy(File.GetLastWriteTimeUtc).Last())
        .Split(new[] { "\r\n\r\n" }, 2, System.StringSplitOptions.None);
      Assert.Equal(Onceki + 1, Directory.GetFiles(Dizin).Length);
      Assert.Contains("To: ali@example.com", Posta[0]);
      // A new password is mailed: it signs in, and the old one no longer does.
      string Sifre = Regex.Match(System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(Posta[1])), "Şifre : </b></td> <td>([^<]*)</td>").Groups[1].Value;
      try
      {
        Assert.NotEqual("1234", Sifre);
        Assert.EndsWith("/giris/default.htm", TTarayici.GirisYap("ali", Sifre).Son.Yer);
        Assert.Contains("Kullanıcı adı veya şifre hatalı.", TTarayici.GirisYap("ali", "1234").Son.Metin);
      }
      finally
      {
        // Restores the fixture password even when an assertion failed, because other tests sign in
        // with it.
        TVeri.Calistir("UPDATE ENETKULLANICI SET SIFRE = '1234' WHERE KULLANICIADI = 'ali'");
      }
    }

    [Fact]
    public void ForgottenPasswordOfAnUnknownUserIsRefused()
    {
      var T = new TTarayici();
      T.Git("/kullanici/NetSifreUnuttum.aspx");
      string Sayfa = T.Gonder("/kullanici/NetSifreUnuttum.aspx", "txtKullaniciAdi", "kimse", "btnBul", "Bul").Metin;
      Assert.Contains("Tanımsız Kullanıcı.", Sayfa);
      // An unknown name never reaches the secret question step.
      Assert.DoesNotContain("Kedinin", Sayfa);
    }
  }
}
