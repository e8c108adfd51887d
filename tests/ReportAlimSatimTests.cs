/*
 * Checks the purchase and sales report for a signed-in user over a date range through
 * ReportTests.Rapor, and checks that a user without the right is sent back to sign in.
 */
using Xunit;

namespace Tests
{
  public class ReportAlimSatimTests
  {
    [Fact]
    public void PurchasesAndSalesOfTheCustomerWithConfigurationsAndTotals()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      string Sayfa = ReportTests.Rapor(T, "/rapor/raporalimsatim.aspx", "nroAlimSatim", "nroAlimSatim$xdeBasTar", "01.01.2026",
        "nroAlimSatim$xdeBitTar", "31.12.2026").Metin;
      Assert.Contains("Alım Satım Raporu", Sayfa);
      Assert.Contains("C001 - Deniz Ticaret", Sayfa);
      // ST2 was bought, ST1 and the configured ST4 (Y2) were sold.
      Assert.Contains("<td>ST1</td><td>Vida</td><td>S</td>", Sayfa);
      Assert.Contains("<td>ST2</td><td>Somun</td><td>A</td>", Sayfa);
      Assert.Contains("<td>Y2</td><td>Kırmızı L</td>", Sayfa);
      // ST3 moved neither way in the range, so it has no row.
      Assert.DoesNotContain("<td>ST3</td>", Sayfa);
      // The totals line for quantity, gross price and net price.
      Assert.Contains("(Miktar=16) (BrutFiyat=15,50) (NetFiyat=14,15)", Sayfa);
    }

    [Fact]
    public void PurchaseAndSaleReportNeedsItsRight()
    {
      // misafir lacks the right, so the page redirects to the sign-in form.
      Assert.EndsWith("giris/NetAnaForm.aspx", TTarayici.GirisYap("misafir", "m").Git("/rapor/raporalimsatim.aspx").Yer);
    }
  }
}
