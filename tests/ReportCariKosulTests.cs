/*
 * Runs the customer statement and the condition summary through ReportTests.Rapor, picking the
 * kind with cmbRaporTipi. It also checks the refusal without the right. Empty due dates are
 * posted, so only the document date range bounds the rows.
 */
using Xunit;

namespace Tests
{
  public class ReportCariKosulTests
  {
    [Fact]
    public void StatementOpensWithCarriedOverBalanceAndRunsOn()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      string Sayfa = ReportTests.Rapor(T, "/rapor/NetCariKosulRapor.aspx", "nroCariHareket", "nroCariHareket$cmbRaporTipi", "Ekstre",
        "nroCariHareket$xdeBasTar", "01.01.2026", "nroCariHareket$xdeBitTar", "31.12.2026",
        "nroCariHareket$xdeBasVadeTar", "", "nroCariHareket$xdeBitVadeTar", "").Metin;
      Assert.Contains("Cari Ekstresi", Sayfa);
      Assert.Contains("C001 - Deniz Ticaret", Sayfa);
      Assert.Contains("Devreden", Sayfa);
      Assert.Contains("F101", Sayfa);
      Assert.Contains("T101", Sayfa);
      // 800 carried over, then 450 owed and 300 paid: 1250 debit in all, 950 owed at the end.
      Assert.Contains("1.250,00", Sayfa);
      Assert.Contains("950,00", Sayfa);
      Assert.DoesNotContain("F100", Sayfa);
      Assert.DoesNotContain("F102", Sayfa);
    }

    [Fact]
    public void SummaryByConditionWithinTheConditionRange()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      // Both condition code bounds are K2, so only that condition's movements count.
      string Sayfa = ReportTests.Rapor(T, "/rapor/NetCariKosulRapor.aspx", "nroCariHareket", "nroCariHareket$cmbRaporTipi", "Icmal",
        "nroCariHareket$txtBasKosulKodu", "K2", "nroCariHareket$txtBitKosulKodu", "K2",
        "nroCariHareket$xdeBasTar", "01.01.2026", "nroCariHareket$xdeBitTar", "31.12.2026",
        "nroCariHareket$xdeBasVadeTar", "", "nroCariHareket$xdeBitVadeTar", "").Metin;
      Assert.Contains("Cari İcmali", Sayfa);
      Assert.Contains("C001 - Deniz Ticaret", Sayfa);
      // -400,00 is the balance for K2 alone, and the missing 1.350,00 shows that the other
      // conditions were not summed in.
      Assert.Contains("-400,00", Sayfa);
      Assert.DoesNotContain("1.350,00", Sayfa);
    }

    [Fact]
    public void RefusedWithoutTheRight()
    {
      // misafir lacks the right and is redirected to the sign-in form.
      Assert.EndsWith("giris/NetAnaForm.aspx", TTarayici.GirisYap("misafir", "m").Git("/rapor/NetCariKosulRapor.aspx").Yer);
    }
  }
}
