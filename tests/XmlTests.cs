/*
 * These xUnit tests log in through TTarayici, post an export form and check the XML that comes
 * back. They check the root name, the documents with their nested lines, that a customer's posted
 * range is limited to his own records, and the rates returned for a date range.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
  public class XmlTests
  {
    /// <summary>
    /// Visits the page, then posts the given name/value fields with the btTamam pair appended. The
    /// header is asserted before parsing, so an HTML error page fails here with a clear message.
    /// </summary>
    private static XDocument Disa(string ad, string sifre, string sayfa, params string[] alanlar)
    {
      TTarayici T = TTarayici.GirisYap(ad, sifre);
      T.Git(sayfa);
      string Govde = T.Gonder(sayfa, alanlar.Concat(new[] { "btTamam", "Tamam" }).ToArray()).Govde;
      Assert.StartsWith("<?xml version=\"1.0\" standalone=\"yes\"?><?xml-stylesheet type=\"text/xsl\"", Govde);
      return XDocument.Parse(Govde);
    }

    /// <summary>
    /// Turns each FATURA element into "number customer: code, code" in document order, with one
    /// stock code for each nested KALEM.
    /// </summary>
    private static string[] Belgeler(XDocument Xml) => Xml.Root.Elements("FATURA").Select(F => F.Element("FATIRS_NO").Value + " " +
      F.Element("CARI_ISIM").Value + ": " + string.Join(", ", F.Elements("KALEM").Select(K => K.Element("STOK_KODU").Value))).ToArray();

    [Fact]
    public void DocumentsAreExportedWithTheirLinesNestedAndACustomerOnlyGetsHisOwn()
    {
      XDocument Xml = Disa("yonetici", "abc", "/xml/FaturaToXML.aspx", "cmbBelgeTipi", "6", "txtBelgeNoBas", "S0003", "txtBelgeNoBit", "S0004");
      Assert.Equal("NETSIS_FATURA", Xml.Root.Name);
      Assert.Equal(new[] { "S0003 Deniz Ticaret: ST1, ST2", "S0004 Kara Gıda: ST2" }, Belgeler(Xml));
      // ali is customer C001: the customer range he posts is his own, for invoices too.
      Assert.Equal(new[] { "F0100 Deniz Ticaret: ST1" }, Belgeler(Disa("ali", "1234", "/xml/FaturaToXML.aspx", "cmbBelgeTipi", "1",
        "txtCariKodBas", "C002", "txtCariKodBit", "C002")));
      // An invoice whose customer has no account record is left out; its lines do not stop the export.
      TVeri.Calistir("INSERT INTO FATUIRS (FATIRS_NO, FTIRSIP, TARIH, CARI_KODU) VALUES ('F0103', '1', '2026-10-12', 'C999'); " +
        "INSERT INTO STHAR (FISNO, STHAR_FTIRSIP, STHAR_TARIH, STHAR_ACIKLAMA, STOK_KODU, STHAR_GCMIK) VALUES ('F0103', '1', '2026-10-12', 'C999', 'ST1', 1)");
      // The finally block removes the F0103 rows even when the assertion fails, so later tests do
      // not see the extra invoice.
      try
      {
        Assert.Contains("F0100 Deniz Ticaret: ST1", Belgeler(Disa("yonetici", "abc", "/xml/FaturaToXML.aspx", "cmbBelgeTipi", "1")));
      }
      finally
      {
        TVeri.Calistir("DELETE FROM STHAR WHERE FISNO = 'F0103'; DELETE FROM FATUIRS WHERE FATIRS_NO = 'F0103'");
      }
    }

    [Fact]
    public void RatesOfTheDateRangeAreExported()
    {
      XDocument Xml = Disa("ali", "1234", "/xml/DovizToXML.aspx", "trhBasTar", "02.12.2026", "trhBitTar", "03.12.2026");
      Assert.Equal("NETSIS_DOVIZ", Xml.Root.Name);
      // Sorting the strings makes the check independent of the order in which the rates are
      // exported.
      Assert.Equal(new[] { "USD 34.6", "USD 34.9" }, Xml.Root.Elements("NETSIS_KUR").Select(K => K.Element("DOVIZ_TIPI").Value + " " +
        K.Element("DOV_SATIS").Value).OrderBy(S => S).ToArray());
    }
  }
}
