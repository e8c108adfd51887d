/*
 * Drives each chart report page through a signed-in test browser. It checks the figures each
 * report leaves in the session by reading them back through test/Oturum.aspx, and decodes the
 * image pages' bytes as bitmaps to check their size. GrafikAl posts a report control's button and
 * reads the ReportForm.action the answer sets, so a test first learns which display page the chart
 * goes to, then reads that chart's values.
 */
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Xunit;

namespace Tests
{
  public class ChartTests
  {
    /// <summary>Runs a chart page's criteria through its report control; the page the control sends the user to.</summary>
    private static string GrafikAl(TTarayici T, string sayfa, string kontrol, params string[] alanlar)
    {
      // The GET comes first because Gonder builds its form from the hidden fields of the last page
      // fetched. Without it, the postback would carry another page's view state.
      T.Git(sayfa);
      // The button's name and value are added after the given fields, so they replace any field of
      // the same name. The button's name is the control id followed by $btnRapor.
      var Liste = new System.Collections.Generic.List<string>(alanlar) { kontrol + "$btnRapor", "Rapor" };
      // If the answer sets no ReportForm.action, the result is an empty string, because a failed
      // match's group value is empty.
      return Regex.Match(T.Gonder(sayfa, Liste.ToArray()).Govde, "ReportForm.action='([^']*)'").Groups[1].Value;
    }

    /// <summary>
    /// Image pages answer with raw bytes. Veri keeps them as sent, whereas Govde is a UTF-8 reading
    /// that would not round-trip binary data.
    /// </summary>
    private static Bitmap Resim(TYanit Yanit) => new Bitmap(new MemoryStream(Yanit.Veri));

    [Fact]
    public void SalesChartsFigureTheMonthsAndDrawTheRequestedSize()
    {
      TTarayici T = TTarayici.GirisYap("yonetici", "abc");
      Assert.Equal("NetGrafikGoster.aspx", GrafikAl(T, "/rapor/NetSatisYonetim.aspx", "nroUrunSatis", "nroUrunSatis$xdeBasTar", "01.01.2026"));
      // Sales less returns by month: ST1 in March, ST4 in May, ST3 of C002 in June; April has only a purchase.
      Assert.Equal("03=22,5\n04=0\n05=22\n06=20\nGRAFIKBASLIGI=Aylık Satış Tutarları\n", T.Git("/test/Oturum.aspx?ad=TutarBarDegerler").Govde);
      // The display page refers to the image page with a VK value that names a set of session
      // values. The next request asks for the amount set at an explicit size.
      Assert.Contains("NetGrafik.aspx?VK=MiktarPieDegerler", T.Git("/rapor/NetGrafikGoster.aspx").Govde);
      // P_Width and P_Height set the bitmap's pixel size, 300 by 200 here.
      Bitmap Grafik = Resim(T.Git("/rapor/NetGrafik.aspx?VK=TutarPieDegerler&P_Width=300&P_Height=200"));
      Assert.Equal(300, Grafik.Width);
      Assert.Equal(200, Grafik.Height);
    }

    [Fact]
    public void CustomerSalesChartFiguresTheChosenCustomerCode()
    {
      TTarayici T = TTarayici.GirisYap("yonetici", "abc");
      Assert.Equal("NetGrafikGoster.aspx", GrafikAl(T, "/rapor/NetCariSatisYonetim.aspx", "nroCariSatis", "nroCariSatis$xdeBasTar", "01.01.2026"));
      string Sayfa = T.Git("/test/Oturum.aspx?ad=TutarPieDegerler").Govde;
      Assert.Contains("BAYI=", Sayfa);
      Assert.Contains("MARKET=20", Sayfa);
    }

    [Fact]
    public void ChequeChartsFigureTheChequesByPlace()
    {
      TTarayici T = TTarayici.GirisYap("yonetici", "abc");
      Assert.Equal("NetGrafikGoster.aspx", GrafikAl(T, "/rapor/NetCekSenetYonetim.aspx", "nroCekSenet", "nroCekSenet$xdeBasTar", "01.01.2026"));
      string Sayfa = T.Git("/test/Oturum.aspx?ad=TutarPieDegerler").Govde;
      Assert.Contains("Ciro=800", Sayfa);
      // No slice may carry the value 300 for these criteria.
      Assert.DoesNotContain("=300", Sayfa);
      // Places other than the five named keep their codes.
      TVeri.Calistir("INSERT INTO MCEK VALUES ('MC5', 'Ali Veli', '2026-07-01', 'C001', NULL, 'B', 'K', 100, '2026-07-01'), " +
        "('MC6', 'Ali Veli', '2026-07-02', 'C001', NULL, 'B', 'Z', 50, '2026-07-02')");
      // The rows are removed in finally so that a failing assert cannot leave them behind to
      // change other tests' cheque totals.
      try
      {
        // The report is run again so that the session values reflect the inserted rows.
        GrafikAl(T, "/rapor/NetCekSenetYonetim.aspx", "nroCekSenet", "nroCekSenet$xdeBasTar", "01.01.2026");
        Sayfa = T.Git("/test/Oturum.aspx?ad=TutarPieDegerler").Govde;
        Assert.Contains("K=100", Sayfa);
        Assert.Contains("Z=50", Sayfa);
      }
      finally
      {
        TVeri.Calistir("DELETE FROM MCEK WHERE SC_NO IN ('MC5', 'MC6')");
      }
    }

    [Fact]
    public void OpenAccountsChartHasDebitAndCreditSeries()
    {
      TTarayici T = TTarayici.GirisYap("yonetici", "abc");
      // The open accounts report goes to NetTekGrafik.aspx, not to the shared display page.
      Assert.Equal("NetTekGrafik.aspx", GrafikAl(T, "/rapor/NetAcikHesapRapor.aspx", "nroAcikHesap", "nroAcikHesap$xdeBasTar", "01.01.2026"));
      string Sayfa = T.Git("/test/Oturum.aspx?ad=TekGrafikDegerler").Govde;
      // Each group's value holds two series separated by a semicolon, debit then credit: BAYI has
      // 2000 and -500, and MARKET has 200 and 0.
      Assert.Contains("BAYI=2000;-500", Sayfa);
      Assert.Contains("MARKET=200;0", Sayfa);
      // Without size parameters, the single chart is drawn 800 pixels wide.
      Assert.Equal(800, Resim(T.Git("/rapor/NetTekGrafik.aspx")).Width);
    }

    [Fact]
    public void MapSumsTheMeasurePerProvinceAndDrawsIt()
    {
      TTarayici T = TTarayici.GirisYap("yonetici", "abc");
      T.Git("/rapor/NetHaritaRapor.aspx");
      // This page is posted directly rather than through GrafikAl, because it needs two combo
      // values, C and 0, besides the button.
      string Sayfa = T.Gonder("/rapor/NetHaritaRapor.aspx", "nroHarita$cmbAlimSatim", "C", "nroHarita$cmbTip", "0", "nroHarita$btnRapor", "Rapor").Govde;
      Assert.Contains("ReportForm.action='NetHaritaGoster.aspx'", Sayfa);
      // The province array travels in the page's hidden data field as LosFormatter text, which is
      // HTML-encoded inside the attribute. It is therefore decoded first, then deserialized into
      // the report's column type.
      var Iller = (RaporKolonlar.THaritaKolonlar[]) new LosFormatter().Deserialize(
        HttpUtility.HtmlDecode(Regex.Match(Sayfa, "name=\"data\"[^>]*value=\"([^\"]*)\"").Groups[1].Value));
      // There is one entry per province, 81 in all. Index 33 is İstanbul with a sum of 35, index 5
      // sums to 10, and index 0 sums to zero.
      Assert.Equal(81, Iller.Length);
      Assert.Equal("İstanbul", Iller[33].SehirAdi);
      Assert.Equal(35, Iller[33].Deger);
      Assert.Equal(10, Iller[5].Deger);
      Assert.Equal(0, Iller[0].Deger);
      Assert.True(Resim(T.Git("/rapor/NetHaritaGoster.aspx")).Width > 0);
    }
  }
}
