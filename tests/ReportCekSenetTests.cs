/*
 * Runs the cheque and note report through ReportTests.Rapor for the two kinds chosen with cmbTipi.
 * It checks which documents are listed and what their total is.
 */
using Xunit;

namespace Tests
{
  public class ReportCekSenetTests
  {
    [Fact]
    public void ChequesTakenFromTheCustomerByDueDate()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      // MCEK with dates set lists only the documents of that kind that fall in the range.
      string Sayfa = ReportTests.Rapor(T, "/rapor/NetCekSenetRapor.aspx", "nroCekSenet", "nroCekSenet$cmbTipi", "MCEK",
        "nroCekSenet$xdeBasTar", "01.01.2026", "nroCekSenet$xdeBitTar", "31.12.2026").Metin;
      Assert.Contains("Çek Senet Raporu", Sayfa);
      Assert.Contains("C001 - Deniz Ticaret", Sayfa);
      Assert.Contains("<td>MC1</td>", Sayfa);
      Assert.Contains("<td>MC2</td>", Sayfa);
      Assert.DoesNotContain("<td>MC3</td>", Sayfa);
      Assert.DoesNotContain("<td>MC4</td>", Sayfa);
      // The total of the listed cheques.
      Assert.Contains("(Tutar=2.000,00)", Sayfa);
    }

    [Fact]
    public void ChequesGivenToTheCustomerAreFoundByWhomTheyWereGiven()
    {
      // Cheques given out are found by SC_VERILENK; empty dates set no bound.
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      string Sayfa = ReportTests.Rapor(T, "/rapor/NetCekSenetRapor.aspx", "nroCekSenet", "nroCekSenet$cmbTipi", "BCEK",
        "nroCekSenet$xdeBasTar", "", "nroCekSenet$xdeBitTar", "").Metin;
      Assert.Contains("<td>BC1</td>", Sayfa);
      Assert.DoesNotContain("<td>BC2</td>", Sayfa);
      // The total of the given cheques that are listed.
      Assert.Contains("(Tutar=2.500,00)", Sayfa);
    }
  }
}
