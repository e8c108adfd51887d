using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
  public class ReportSiparisRaporTests
  {
    /// <summary>The order report of ali (C001) from the year's start, with the criteria given; its text with
    /// one space between cells.</summary>
    private static string Rapor(params string[] alanlar)
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      var Liste = new System.Collections.Generic.List<string> { "nroAlimSatim$xdeBasTar", "01.01.2026" };
      Liste.AddRange(alanlar);
      string Sayfa = ReportTests.Rapor(T, "/rapor/NetSiparisRapor.aspx", "nroAlimSatim", Liste.ToArray()).Metin;
      return Regex.Replace(Regex.Replace(Sayfa, "<[^>]*>", " "), "\\s+", " ");
    }

    [Fact]
    public void DetailedReportHasARowPerOrderLineWithItsDeliveries()
    {
      string Sayfa = Rapor();
      Assert.Contains("Detaylı Sipariş Raporu", Sayfa);
      Assert.Contains("R0100 1.10.2026 00:00:00 15.10.2026 00:00:00 Deniz Ticaret ST1 Vida 10 20,00 4 8,00 6 12,00", Sayfa);
      Assert.Contains("Deniz Ticaret ST2 Somun 4 4,00 4 4,00 0 0,00", Sayfa);
      Assert.Contains("R0101 5.10.2026 00:00:00 20.10.2026 00:00:00 Deniz Ticaret ST1 Vida 6 15,00 6 15,00 0 0,00", Sayfa);
      // Another customer's order, and orders of lines without an in/out code, are not there; the totals.
      Assert.DoesNotContain("R0102", Sayfa);
      Assert.DoesNotContain("S0001", Sayfa);
      Assert.Contains("20 39,00 14 27,00 6 12,00", Sayfa);
    }

    [Fact]
    public void SummaryAddsUpTheLinesOfAStock()
    {
      string Sayfa = Rapor("nroAlimSatim$cmbDetayIcmal", "I");
      Assert.Contains("İcmal Sipariş Raporu", Sayfa);
      Assert.Contains("ST1 Vida 16 35,00 10 23,00 6 12,00", Sayfa);
      Assert.Contains("ST2 Somun 4 4,00 4 4,00 0 0,00", Sayfa);
      Assert.DoesNotContain("R0100", Sayfa);
      // A line delivered in two parts is counted once.
      TVeri.Calistir("INSERT INTO STHAR (FISNO, STHAR_FTIRSIP, STHAR_TARIH, STHAR_GCKOD, STHAR_ACIKLAMA, STOK_KODU, STHAR_GCMIK, STHAR_NF, " +
        "STHAR_SIPNUM, STRA_SIPKONT) VALUES ('F0103', '1', '2026-10-13', 'C', 'C001', 'ST1', 2, 2, 'R0100', 1)");
      try
      {
        Assert.Contains("ST1 Vida 16 35,00 12 27,00 4 8,00", Rapor("nroAlimSatim$cmbDetayIcmal", "I"));
      }
      finally
      {
        TVeri.Calistir("DELETE FROM STHAR WHERE FISNO = 'F0103'");
      }
    }

    [Fact]
    public void OrderTrackingTakesWhatWasShipped()
    {
      // The invoice of R0100's first line shipped nothing; the dispatch notes shipped the other lines.
      string Sayfa = Rapor("nroAlimSatim$cbSipTakip", "on");
      Assert.Contains("Deniz Ticaret ST1 Vida 10 20,00 0 0,00 10 20,00", Sayfa);
      Assert.Contains("20 39,00 10 19,00 10 20,00", Sayfa);
    }
  }
}
