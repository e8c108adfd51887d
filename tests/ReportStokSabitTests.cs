/*
 * Checks the stock fixed report's grid for a group range, for stocks with a balance, for a user's
 * stock restriction and for an empty result. Hucreler turns the report's table into one string of
 * cells, so a whole run of a row can be compared at once.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
  public class ReportStokSabitTests
  {
    const string Sayfa = "/rapor/NetStokSabitRapor.aspx";

    /// <summary>The report grid's cells in order, each followed by "|"; empty cells are left out.</summary>
    internal static string Hucreler(TYanit Yanit)
    {
      // The pattern is greedy and Singleline, so it spans from the first "<table" to the last
      // "</table>" across line breaks.
      string Tablo = Regex.Match(Yanit.Metin, "<table.*</table>", RegexOptions.Singleline).Value;
      // Each tag and the whitespace around it becomes "|", and runs of "|" then collapse; for
      // example "<tr><td> SS1 </td><td></td></tr>" becomes "|SS1|".
      return Regex.Replace(Regex.Replace(Tablo, @"\s*<[^>]*>\s*", "|"), @"\|+", "|");
    }

    [Fact]
    public void StocksOfTheGroupRangeWithBalancesPricesAndTotal()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      string Rapor = Hucreler(ReportTests.Rapor(T, Sayfa, "nroStokSabit", "nroStokSabit$txtBasGrupKodu", "G1",
        "nroStokSabit$txtBitGrupKodu", "G1"));
      // SS1 with 80 and SS2 with 0, then the balance total of 80.
      Assert.Contains("|Stok Sabit Raporu|StokKodu|StokAdi|Bakiye|SonFiyat|SS1|Civata A|80|10,00|SS2|Civata B|0|12,50|80|", Rapor);
      Assert.DoesNotContain("SS3", Rapor);
    }

    [Fact]
    public void OnlyStocksWithABalance()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      string Rapor = Hucreler(ReportTests.Rapor(T, Sayfa, "nroStokSabit", "nroStokSabit$txtBasGrupKodu", "G1",
        "nroStokSabit$cmbBakiye", "Bakiyesi Olanlar"));
      // SS2 has no balance and drops out, while SS3 joins with 20, so the total is 80 + 20 = 100.
      Assert.Contains("|SonFiyat|SS1|Civata A|80|10,00|SS3|Pul|20|3,00|100|", Rapor);
      Assert.DoesNotContain("SS2", Rapor);
    }

    [Fact]
    public void OnlyTheStocksTheUserIsRestrictedTo()
    {
      new TTarayici(); // The first browser loads the shared rows, which empty ENETKISIT.
      // Restricts user 1 to stock SS3; the finally block deletes that row.
      TVeri.Calistir("INSERT INTO ENETKISIT VALUES (1, 0, 'SS3')");
      try
      {
        TTarayici T = TTarayici.GirisYap("ali", "1234");
        Assert.Contains("|SonFiyat|SS3|Pul|20|3,00|20|", Hucreler(ReportTests.Rapor(T, Sayfa, "nroStokSabit")));
      }
      finally
      {
        TVeri.Calistir("DELETE FROM ENETKISIT WHERE KULLANICINO = 1 AND KOD = 'SS3'");
      }
    }

    [Fact]
    public void NoStockInTheGroupRangeGivesTheRunnersMessage()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      // The group codes ZX to ZY match no stock.
      Assert.Contains("Kriterlere uygun rapor üretilemedi.", ReportTests.Rapor(T, Sayfa, "nroStokSabit",
        "nroStokSabit$txtBasGrupKodu", "ZX", "nroStokSabit$txtBitGrupKodu", "ZY").Metin);
    }

    [Fact]
    public void RefusedWithoutTheRight()
    {
      Assert.EndsWith("giris/NetAnaForm.aspx", TTarayici.GirisYap("misafir", "m").Git(Sayfa).Yer);
    }
  }
}
