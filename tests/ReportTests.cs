/*
 * Holds Rapor, the helper every report test uses to submit a report page and follow its script to
 * NetRapor.aspx. It also checks the customer transaction report, both as HTML and as an Excel
 * download.
 */
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
  public class ReportTests
  {
    /// <summary>Runs a report page with its criteria through its report control, then posts the control's
    /// form to the page its script names, as the browser does; the report page's answer.</summary>
    internal static TYanit Rapor(TTarayici T, string sayfa, string kontrol, params string[] alanlar)
    {
      T.Git(sayfa);
      // The control's report button goes last, for example "nroCariHareket$btnRapor" = "Rapor", so
      // the post runs the report.
      var Liste = new System.Collections.Generic.List<string>(alanlar) { kontrol + "$btnRapor", "Rapor" };
      string Sayfa = T.Gonder(sayfa, Liste.ToArray()).Govde;
      // The answer holds a script that posts ReportForm. Its action is captured here, and an empty
      // match fails the test.
      string Hedef = Regex.Match(Sayfa, "ReportForm.action='([^']*NetRapor.aspx)';ReportForm.submit\\(\\)").Groups[1].Value;
      Assert.NotEqual("", Hedef);
      // Finds a field by its name and undoes the HTML escaping of its value.
      string Deger(string ad) => HttpUtility.HtmlDecode(Regex.Match(Sayfa, "name=\"" + ad + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
      // Resolves the action against the page's address: "NetRapor.aspx" under
      // "/rapor/NetCariHareketRapor.aspx" gives "/rapor/NetRapor.aspx". The host "h" is there only
      // so the address can be resolved.
      return T.Git(new System.Uri(new System.Uri("http://h" + sayfa), Hedef).AbsolutePath, "Data=" + HttpUtility.UrlEncode(Deger("data")) + "&Format=" + HttpUtility.UrlEncode(Deger("format")));
    }

    [Fact]
    public void CustomerTransactionsWithRunningBalanceAndTotals()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      string Sayfa = Rapor(T, "/rapor/NetCariHareketRapor.aspx", "nroCariHareket", "nroCariHareket$xdeBasTar", "01.01.2026").Metin;
      Assert.Contains("Cari Hareket Raporu", Sayfa);
      Assert.Contains("C001 - Deniz Ticaret", Sayfa);
      Assert.Contains("F002", Sayfa);
      Assert.Contains("1.000,00", Sayfa);
      Assert.Contains("1.500,00", Sayfa);
      Assert.DoesNotContain("F000", Sayfa);
    }

    [Fact]
    public void ReportIsDownloadedForExcelWhenAsked()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      string Sayfa = Rapor(T, "/rapor/NetCariHareketRapor.aspx", "nroCariHareket", "nroCariHareket$xdeBasTar", "01.01.2026",
        "nroCariHareket$cbExcel", "on").Metin;
      // The Excel answer is the bare table, with no page form around it.
      Assert.StartsWith("<table", Sayfa.TrimStart());
      Assert.Contains("F002", Sayfa);
      Assert.DoesNotContain("__VIEWSTATE", Sayfa);
    }
  }
}
