using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
  public class ReportDetayliSiparisIcmalTests
  {
    /// <summary>The delivery detailed order summary of ali (C001) from the year's start, with the criteria
    /// given; its text with one space between cells.</summary>
    private static string Rapor(params string[] alanlar)
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      var Liste = new System.Collections.Generic.List<string> { "nroDetayliSipIcmal$xdeBasTar", "01.01.2026",
        "nroDetayliSipIcmal$xdeBasTesTar", "01.01.2026" };
      Liste.AddRange(alanlar);
      string Sayfa = ReportTests.Rapor(T, "/rapor/NetDetayliSiparisIcmal.aspx", "nroDetayliSipIcmal", Liste.ToArray()).Metin;
      return Regex.Replace(Regex.Replace(Sayfa, "<[^>]*>", " "), "\\s+", " ");
    }

    [Fact]
    public void EveryOrderLineWithItsDeliveriesAndWhatRemains()
    {
      string Sayfa = Rapor();
      Assert.Contains("Teslim Detaylı Sipariş İcmali", Sayfa);
      // Grouped by order and customer: ordered, delivered and remaining quantities, and the delivery.
      Assert.Contains("Siparis No: R0100 Cari Açıklama: C001 - Deniz Ticaret ST1 Vida 1.10.2026 15.10.2026 10 4 6 F0100 Fatura 10.10.2026 "
        + "ST2 Somun 1.10.2026 15.10.2026 4 4 0 I0100 İrsaliye 12.10.2026", Sayfa);
      Assert.Contains("Siparis No: R0101 Cari Açıklama: C001 - Deniz Ticaret ST1 Vida 5.10.2026 20.10.2026 6 6 0 I0101 İrsaliye", Sayfa);
      Assert.DoesNotContain("R0102", Sayfa);
    }

    [Fact]
    public void OnlyOrdersWithSomethingLeftToDeliver()
    {
      string Sayfa = Rapor("nroDetayliSipIcmal$chbFarkVerenSipler", "on");
      Assert.Contains("F0100 Fatura", Sayfa);
      Assert.DoesNotContain("R0101", Sayfa);
      // A delivered line goes also when a later line of its order is still open.
      TVeri.Calistir("INSERT INTO SIPATRA (FISNO, STHAR_FTIRSIP, STHAR_TARIH, STHAR_ACIKLAMA, STOK_KODU, STHAR_GCMIK, STHAR_NF, STHAR_TESTAR, " +
        "STRA_SIPKONT, STHAR_CARIKOD, STHAR_GCKOD, STHAR_HTUR) VALUES ('R0100', 6, '2026-10-01', 'C001', 'ST3', 5, 4, '2026-10-15', 3, 'C001', 'C', 'H')");
      try
      {
        Sayfa = Rapor("nroDetayliSipIcmal$chbFarkVerenSipler", "on");
        Assert.Contains("F0100 Fatura", Sayfa);
        Assert.DoesNotContain("I0100", Sayfa);
      }
      finally
      {
        TVeri.Calistir("DELETE FROM SIPATRA WHERE FISNO = 'R0100' AND STRA_SIPKONT = 3");
      }
    }
  }
}
