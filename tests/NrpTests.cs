/*
 * Checks the NRP file report page, the report page it hands its results to, and the BSC page, all
 * as the C001 user. The NRP page puts its results in hidden data and format fields, which the test
 * reads out and posts to NetRapor.aspx as Data and Format.
 */
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
  public class NrpTests
  {
    [Fact]
    public void NrpFileShowsTheUsersCustomersRowsWithTotals()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      string Sayfa = T.Git("/rapor/NetNRPRapor.aspx?ad=satis.nrp").Govde;
      Assert.Contains("__doPostBack('nroNRP$btnRapor','')", Sayfa);
      // The page's script posts back to the report control's button, as it does here.
      Sayfa = T.Gonder("/rapor/NetNRPRapor.aspx?ad=satis.nrp", "__EVENTTARGET", "nroNRP$btnRapor", "__EVENTARGUMENT", "").Govde;
      // The report runs once: the answer to the postback does not run it again.
      Assert.DoesNotContain("__doPostBack('nroNRP$btnRapor'", Sayfa);
      // The local function reads a named input's HTML-decoded value from whatever Sayfa holds when
      // it is called.
      string Deger(string ad) => HttpUtility.HtmlDecode(Regex.Match(Sayfa, "name=\"" + ad + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
      // Both values are read before Sayfa is replaced by the report page's answer.
      Sayfa = T.Git("/rapor/NetRapor.aspx", "Data=" + HttpUtility.UrlEncode(Deger("data")) + "&Format=" + HttpUtility.UrlEncode(Deger("format"))).Metin;
      Assert.Contains("Sipariş Satırları", Sayfa);
      Assert.Contains("S0003", Sayfa);
      Assert.Contains("R0101", Sayfa);
      // S0004 must not be listed among this user's rows.
      Assert.DoesNotContain("S0004", Sayfa);
      // The quantities of C001's order lines: 5 + 3 + 2 + 4 + 10 + 4 + 6.
      Assert.Contains(">34<", Sayfa);
    }

    [Fact]
    public void MissingNrpFileIsNamedAsTextOnTheErrorPage()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      // The file name contains non-ASCII letters and an ampersand, so it is URL-encoded in the
      // address and must come back HTML-encoded on the error page.
      string Adres = "/rapor/NetNRPRapor.aspx?ad=" + HttpUtility.UrlEncode("Alış & Satış.nrp");
      T.Git(Adres);
      Assert.Contains("Alış &amp; Satış.nrp", T.Gonder(Adres, "__EVENTTARGET", "nroNRP$btnRapor", "__EVENTARGUMENT", "").Govde);
    }

    [Fact]
    public void BscPageShowsTheModelsMarkedForIt()
    {
      string Sayfa = TTarayici.GirisYap("ali", "1234").Git("/rapor/UntBscRapor.aspx").Metin;
      Assert.Contains("Satış Hedefleri", Sayfa);
      Assert.Contains("Ciro", Sayfa);
      Assert.Contains("Tahsilat Oranı", Sayfa);
      Assert.Contains("width:50%", Sayfa);
      // The model named Gizli must not be shown.
      Assert.DoesNotContain("Gizli", Sayfa);
    }
  }
}
