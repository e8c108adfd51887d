/*
 * Checks the customer fixed report by flattening its grid with ReportStokSabitTests.Hucreler and
 * comparing whole runs of cells. It runs as yonetici, because ali is refused this page.
 */
using Xunit;

namespace Tests
{
  public class ReportCariSabitTests
  {
    const string Sayfa = "/rapor/NetCariSabitRapor.aspx";

    [Fact]
    public void BuyersOfTheGroupRangeWithBalancesAndTotal()
    {
      TTarayici T = TTarayici.GirisYap("yonetici", "abc");
      string Rapor = ReportStokSabitTests.Hucreler(ReportTests.Rapor(T, Sayfa, "nroCariSabit", "nroCariSabit$cmbCariTipi", "Alıcı",
        "nroCariSabit$txtBasGrupKodu", "CG1", "nroCariSabit$txtBitGrupKodu", "CG1"));
      // Two buyers of group CG1 with their balances, then the total: 750 plus -300 gives 450.
      Assert.Contains("|Cari Sabit Raporu|Kodu|Ismi|Adresi|Ilcesi|Ili|Teli|Bakiye|" +
        "C101|Akdeniz Yapı|Liman Cad. 1|Muratpaşa|Antalya|0242 111 11 11|750,000|" +
        "C102|Ege Market|Kordon 5|Konak|İzmir|0232 222 22 22|-300,000|450,000|", Rapor);
      Assert.DoesNotContain("C103", Rapor);
    }

    [Fact]
    public void OnlyTheCustomersTheUserIsRestrictedTo()
    {
      new TTarayici(); // The first browser loads the shared rows, which empty ENETKISIT.
      // Restricts user number 2 to customer C103; the finally block removes that row again.
      TVeri.Calistir("INSERT INTO ENETKISIT VALUES (2, 1, 'C103')");
      try
      {
        TTarayici T = TTarayici.GirisYap("yonetici", "abc");
        // With no criteria only C103 is listed, so its balance of 200 is also the total.
        Assert.Contains("|Bakiye|C103|Marmara Boya|Sanayi Sok. 9|Tuzla|İstanbul|0216 333 33 33|200,000|200,000|",
          ReportStokSabitTests.Hucreler(ReportTests.Rapor(T, Sayfa, "nroCariSabit")));
      }
      finally
      {
        TVeri.Calistir("DELETE FROM ENETKISIT WHERE KULLANICINO = 2 AND KOD = 'C103'");
      }
    }

    [Fact]
    public void RefusedWithoutRight3()
    {
      Assert.EndsWith("giris/NetAnaForm.aspx", TTarayici.GirisYap("ali", "1234").Git(Sayfa).Yer);
    }
  }
}
