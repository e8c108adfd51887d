// Stand-in for the ERP's .NET API (NetOpenX): invoices and orders, kept in the ERP's tables.
// A new line takes the stock's defaults (STSABIT); prices come from the price list (STOKFIAT) or
// the condition (KOSDETAY); HesaplamalariYap computes the totals.
using System;
using System.Collections.Generic;

namespace NetOpenX
{
  public enum TFaturaTip { ftSSip, ftASip, ftStok }

  public class IFatUst
  {
    public string CariKod { get; set; } = "";
    public string FATIRS_NO { get; set; } = "";
    public DateTime Tarih { get; set; }
    public DateTime FIYATTARIHI { get; set; }
    /// <summary>The delivery date.</summary>
    public DateTime SIPARIS_TEST { get; set; }
    public string KOSULKODU { get; set; }
    public DateTime KOSULTARIHI { get; set; }
    /// <summary>The customer the goods are delivered to.</summary>
    public string TeslimCariKodu { get; set; } = "";
    public string Aciklama { get; set; } = "";
    public string OzelKod1 { get; set; } = "";
    public string OzelKod2 { get; set; } = "";
    /// <summary>1 domestic, 2 export.</summary>
    public int Tipi { get; set; } = 1;
    public string EKACK1 { get; set; } = "";
    public string EKACK2 { get; set; } = "";
    public string EKACK3 { get; set; } = "";
    public string EKACK4 { get; set; } = "";
    public string EKACK5 { get; set; } = "";
    public string EKACK6 { get; set; } = "";
    public string EKACK7 { get; set; } = "";
    public string EKACK8 { get; set; } = "";
    public string EKACK9 { get; set; } = "";
    public string EKACK10 { get; set; } = "";
    public string EKACK11 { get; set; } = "";
    public string EKACK12 { get; set; } = "";
    public string EKACK13 { get; set; } = "";
    public string EKACK14 { get; set; } = "";
    public string EKACK15 { get; set; } = "";
    public string EKACK16 { get; set; } = "";

    /// <summary>The totals HesaplamalariYap computes. The order has no goods-surplus and no footer
    /// discounts of its own, so those stay 0.</summary>
    public double BRUTTUTAR { get; internal set; }
    public double MFAZ_ISKT { get; internal set; }
    public double SAT_ISKT { get; internal set; }
    public double GEN_ISK1T { get; internal set; }
    public double GEN_ISK2T { get; internal set; }
    public double GEN_ISK3T { get; internal set; }
    public double KDV { get; internal set; }
    public double GENELTOPLAM { get; internal set; }
    /// <summary>The customer's due days and the due date they give.</summary>
    public int ODEMEGUNU { get; internal set; }
    public DateTime ODEMETARIHI => Tarih.AddDays(ODEMEGUNU);
  }

  public class FatUst : IFatUst
  {
  }

  public class IFatKalem
  {
    private readonly string[] acik = new string[10];

    public string StokKodu { get; internal set; }
    public double STra_GCMIK { get; set; }
    /// <summary>The unit price, its currency and the price in that currency.</summary>
    public double STra_BF { get; set; }
    public int STra_DOVTIP { get; set; }
    public double STra_DOVFIAT { get; set; }
    /// <summary>A spare price.</summary>
    public double Yed_Bf { get; set; }
    public double STra_SatIsk { get; set; }
    public double STra_SatIsk2 { get; set; }
    public double STra_SatIsk3 { get; set; }
    /// <summary>The VAT rate.</summary>
    public double STra_KDV { get; set; }
    public string Stra_KosulK { get; set; }
    public string YapKod { get; set; }

    /// <summary>Line notes 1 to 10.</summary>
    public string get_SatirBaziAcik(int n) => acik[n - 1] ?? "";
    public void set_SatirBaziAcik(int n, string s) => acik[n - 1] = s;

    /// <summary>The line's amount after its three discounts, each on what the one before left.</summary>
    internal double Net => STra_GCMIK * STra_BF * (1 - STra_SatIsk / 100) * (1 - STra_SatIsk2 / 100) * (1 - STra_SatIsk3 / 100);
  }

  public class FatKalem : IFatKalem
  {
  }

  public class IFatura
  {
    internal readonly Sirket Sirket;
    internal readonly TFaturaTip Tip;
    private readonly FatUst ust = new FatUst();
    private readonly List<FatKalem> kalemler = new List<FatKalem>();

    internal IFatura(Sirket srkt, TFaturaTip tip)
    {
      Sirket = srkt;
      Tip = tip;
    }

    public FatUst Ust() => ust;
    public bool SeriliHesapla { get; set; }
    /// <summary>Whether HesaplamalariYap prices the lines that have a condition by it.</summary>
    public bool KosulluHesapla { get; set; } = true;
    /// <summary>Whether saving runs in one transaction; every save here does.</summary>
    public bool TransactSupport { get; set; }

    /// <summary>FTIRSIP of SIPAMAS/SIPATRA: 6 sales, 7 purchase orders.</summary>
    private int SiparisTipi => Tip == TFaturaTip.ftASip ? 7 : 6;

    public int KalemAdedi => kalemler.Count;
    public FatKalem get_Kalem(int index) => kalemler[index];
    public void kalemSil(int index) => kalemler.RemoveAt(index);

    /// <summary>A new line of the stock with the stock's price, currency and VAT rate.</summary>
    public FatKalem kalemYeni(string stokKodu)
    {
      NetRS rs = Sirket.Kernel.yeniNetRS(Sirket);
      rs.Ac("SELECT SATIS_FIAT1, SAT_DOV_TIP, KDV_ORANI FROM STSABIT WHERE STOK_KODU = @p0", stokKodu);
      if (rs.EOF)
      {
        Sirket.Kernel.SonNetsisHata.Hata = stokKodu + " stok kartı bulunamadı.";
        throw new InvalidOperationException(Sirket.Kernel.SonNetsisHata.Hata) { Source = "NetOpenX" };
      }
      var kalem = new FatKalem { StokKodu = stokKodu, STra_BF = rs.FieldByName("SATIS_FIAT1").AsFloat,
        STra_DOVTIP = rs.FieldByName("SAT_DOV_TIP").AsInteger, STra_KDV = rs.FieldByName("KDV_ORANI").AsFloat };
      kalemler.Add(kalem);
      return kalem;
    }

    /// <summary>The line's price and discounts from the sales price list valid on the price date, the
    /// customer's price group before the list for everyone.</summary>
    public void FiyatKalemHesapla(int index)
    {
      FatKalem kalem = kalemler[index];
      NetRS rs = Sirket.Kernel.yeniNetRS(Sirket);
      rs.Ac("SELECT F.* FROM STOKFIAT F WHERE F.STOKKODU = @p0 AND F.A_S = 'S' AND F.BASTAR <= @p1 " +
        "AND (F.BITTAR IS NULL OR F.BITTAR >= @p1) AND (F.FIYATGRUBU IS NULL OR " +
        "F.FIYATGRUBU = (SELECT FIYATGRUBU FROM CASABIT WHERE CARI_KOD = @p2)) ORDER BY F.FIYATGRUBU NULLS LAST",
        kalem.StokKodu, FiyatTarihi(), ust.CariKod);
      if (rs.EOF) return;
      kalem.STra_DOVTIP = rs.FieldByName("FIYATDOVIZTIPI").AsInteger;
      kalem.STra_DOVFIAT = kalem.STra_DOVTIP == 0 ? 0 : rs.FieldByName("FIYAT1").AsFloat;
      kalem.STra_BF = rs.FieldByName("FIYAT1").AsFloat;
      kalem.STra_SatIsk = rs.FieldByName("FIYAT2").AsFloat;
      kalem.STra_SatIsk2 = rs.FieldByName("FIYAT3").AsFloat;
      kalem.STra_SatIsk3 = rs.FieldByName("FIYAT4").AsFloat;
    }

    /// <summary>The line's price and discounts from its condition, or the order's: the condition's row for
    /// the stock, or for the group or code of the stock its report code names.</summary>
    public void KosulKalemHesapla(int index)
    {
      FatKalem kalem = kalemler[index];
      NetRS rs = Sirket.Kernel.yeniNetRS(Sirket);
      rs.Ac("SELECT D.FIYAT, D.ISK1, D.ISK2, D.ISK3 FROM KOSDETAY D, STSABIT S WHERE D.KOSUL_KOD = @p0 " +
        "AND S.STOK_KODU = @p1 AND (D.STOKKODU = S.STOK_KODU OR D.RAPORKODU = CASE D.KOSRAPORKODU " +
        "WHEN 1 THEN S.GRUP_KODU WHEN 2 THEN S.KOD_1 WHEN 3 THEN S.KOD_2 WHEN 4 THEN S.FIYATKODU WHEN 5 THEN S.KOD_3 " +
        "WHEN 6 THEN S.KOD_4 WHEN 7 THEN S.KOD_5 END) ORDER BY D.STOKKODU NULLS LAST",
        string.IsNullOrEmpty(kalem.Stra_KosulK) ? ust.KOSULKODU : kalem.Stra_KosulK, kalem.StokKodu);
      if (rs.EOF) return;
      if (rs.FieldByName("FIYAT").AsFloat > 0) kalem.STra_BF = rs.FieldByName("FIYAT").AsFloat;
      kalem.STra_SatIsk = rs.FieldByName("ISK1").AsFloat;
      kalem.STra_SatIsk2 = rs.FieldByName("ISK2").AsFloat;
      kalem.STra_SatIsk3 = rs.FieldByName("ISK3").AsFloat;
    }

    /// <summary>The totals of the lines: gross, line discounts, VAT and grand total, with conditions
    /// applied first when KosulluHesapla.</summary>
    public void HesaplamalariYap()
    {
      for (int i = 0; KosulluHesapla && i < kalemler.Count; i++)
        if (!string.IsNullOrEmpty(kalemler[i].Stra_KosulK) || !string.IsNullOrEmpty(ust.KOSULKODU))
          KosulKalemHesapla(i);
      NetRS rs = Sirket.Kernel.yeniNetRS(Sirket);
      rs.Ac("SELECT VADE_GUNU FROM CASABIT WHERE CARI_KOD = @p0", ust.CariKod);
      ust.ODEMEGUNU = rs.EOF ? 0 : rs.Fields(0).AsInteger;
      Toplamla();
    }

    /// <summary>The header's totals from the lines as they stand.</summary>
    private void Toplamla()
    {
      double brut = 0, net = 0, kdv = 0;
      foreach (FatKalem k in kalemler)
      {
        brut += k.STra_GCMIK * k.STra_BF;
        net += k.Net;
        kdv += k.Net * k.STra_KDV / 100;
      }
      ust.BRUTTUTAR = brut;
      ust.SAT_ISKT = brut - net;
      ust.KDV = kdv;
      ust.GENELTOPLAM = net + kdv;
    }

    /// <summary>Saves the order as new: its header in SIPAMAS and its lines in SIPATRA, under the
    /// number after the greatest of its kind.</summary>
    public void kayitYeni()
    {
      HesaplamalariYap();
      using (var baglanti = Sirket.Baglan())
      using (var islem = baglanti.BeginTransaction())
      {
        var komut = new Npgsql.NpgsqlCommand("LOCK TABLE SIPAMAS IN EXCLUSIVE MODE; " +
          "SELECT MAX(FATIRS_NO) FROM SIPAMAS WHERE FTIRSIP = @tip", baglanti, islem);
        komut.Parameters.AddWithValue("tip", SiparisTipi);
        ust.FATIRS_NO = SonrakiNumara(komut.ExecuteScalar() as string);
        INetRS.Komut("INSERT INTO SIPAMAS (FATIRS_NO, FTIRSIP, TARIH, CARI_KODU, SIPARIS_TEST, TESLIM_CARIKODU, " +
          "KOSULKODU, ACIKLAMA, KOD1, KOD2, TIPI, BRUTTUTAR, SAT_ISKT, KDV, GENELTOPLAM, ODEMEGUNU, EKACK1, EKACK2, " +
          "EKACK3, EKACK4, EKACK5, EKACK6, EKACK7, EKACK8, EKACK9, EKACK10, EKACK11, EKACK12, EKACK13, EKACK14, EKACK15, EKACK16) " +
          "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, " +
          "@p19, @p20, @p21, @p22, @p23, @p24, @p25, @p26, @p27, @p28, @p29, @p30, @p31)", baglanti, islem,
          ust.FATIRS_NO, SiparisTipi, ust.Tarih, ust.CariKod, Tarih(ust.SIPARIS_TEST), ust.TeslimCariKodu, ust.KOSULKODU, ust.Aciklama,
          ust.OzelKod1, ust.OzelKod2, ust.Tipi, ust.BRUTTUTAR, ust.SAT_ISKT, ust.KDV, ust.GENELTOPLAM, ust.ODEMEGUNU,
          ust.EKACK1, ust.EKACK2, ust.EKACK3, ust.EKACK4, ust.EKACK5, ust.EKACK6, ust.EKACK7, ust.EKACK8, ust.EKACK9,
          ust.EKACK10, ust.EKACK11, ust.EKACK12, ust.EKACK13, ust.EKACK14, ust.EKACK15, ust.EKACK16).ExecuteNonQuery();
        for (int i = 0; i < kalemler.Count; i++)
        {
          FatKalem k = kalemler[i];
          INetRS.Komut("INSERT INTO SIPATRA (FISNO, STHAR_FTIRSIP, STRA_SIPKONT, STHAR_TARIH, STHAR_ACIKLAMA, " +
            "STHAR_CARIKOD, STOK_KODU, STHAR_GCMIK, STHAR_BF, STHAR_SATISK, STHAR_SATISK2, STRA_SATISK3, STHAR_NF, STHAR_KDV, " +
            "STHAR_DOVTIP, STHAR_DOVFIAT, STHAR_TESTAR, KOSULKODU, YAPKOD) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, " +
            "@p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18)", baglanti, islem,
            ust.FATIRS_NO, SiparisTipi, i + 1, ust.Tarih, ust.CariKod, ust.TeslimCariKodu, k.StokKodu, k.STra_GCMIK, k.STra_BF,
            k.STra_SatIsk, k.STra_SatIsk2, k.STra_SatIsk3, k.STra_GCMIK == 0 ? 0 : k.Net / k.STra_GCMIK, k.STra_KDV, k.STra_DOVTIP,
            k.STra_DOVFIAT, Tarih(ust.SIPARIS_TEST), string.IsNullOrEmpty(k.Stra_KosulK) ? ust.KOSULKODU : k.Stra_KosulK, k.YapKod).ExecuteNonQuery();
        }
        islem.Commit();
      }
    }

    /// <summary>Reads the header of the saved order of that number and customer.</summary>
    public void OkuUst(string fatirsNo, string cariKod)
    {
      NetRS rs = Sirket.Kernel.yeniNetRS(Sirket);
      rs.Ac("SELECT * FROM SIPAMAS WHERE FATIRS_NO = @p0 AND CARI_KODU = @p1 AND FTIRSIP = @p2", fatirsNo, cariKod, SiparisTipi);
      if (rs.EOF)
      {
        Sirket.Kernel.SonNetsisHata.Hata = fatirsNo + " numaralı sipariş bulunamadı.";
        throw new InvalidOperationException(Sirket.Kernel.SonNetsisHata.Hata) { Source = "NetOpenX" };
      }
      ust.FATIRS_NO = fatirsNo;
      ust.CariKod = cariKod;
      ust.Tarih = rs.FieldByName("TARIH").AsDateTime;
      ust.SIPARIS_TEST = rs.FieldByName("SIPARIS_TEST").AsDateTime;
      ust.TeslimCariKodu = rs.FieldByName("TESLIM_CARIKODU").AsString;
      ust.KOSULKODU = rs.FieldByName("KOSULKODU").AsString;
      ust.Aciklama = rs.FieldByName("ACIKLAMA").AsString;
    }

    /// <summary>Reads the lines of the order whose header was read.</summary>
    public void OkuKalem()
    {
      kalemler.Clear();
      NetRS rs = Sirket.Kernel.yeniNetRS(Sirket);
      rs.Ac("SELECT * FROM SIPATRA WHERE FISNO = @p0 AND STHAR_FTIRSIP = @p1 ORDER BY STRA_SIPKONT", ust.FATIRS_NO, SiparisTipi);
      for (; !rs.EOF; rs.SonrakiK())
        kalemler.Add(new FatKalem { StokKodu = rs.FieldByName("STOK_KODU").AsString, STra_GCMIK = rs.FieldByName("STHAR_GCMIK").AsFloat,
          STra_BF = rs.FieldByName("STHAR_BF").AsFloat, STra_SatIsk = rs.FieldByName("STHAR_SATISK").AsFloat,
          STra_SatIsk2 = rs.FieldByName("STHAR_SATISK2").AsFloat, STra_SatIsk3 = rs.FieldByName("STRA_SATISK3").AsFloat,
          STra_KDV = rs.FieldByName("STHAR_KDV").AsFloat, STra_DOVTIP = rs.FieldByName("STHAR_DOVTIP").AsInteger,
          STra_DOVFIAT = rs.FieldByName("STHAR_DOVFIAT").AsFloat, Stra_KosulK = rs.FieldByName("KOSULKODU").AsString,
          YapKod = rs.FieldByName("YAPKOD").AsString });
    }

    /// <summary>Deletes the order that was read, header and lines.</summary>
    public void kayitSil()
    {
      NetRS rs = Sirket.Kernel.yeniNetRS(Sirket);
      rs.Calistir("DELETE FROM SIPATRA WHERE FISNO = @p0 AND STHAR_FTIRSIP = @p1; DELETE FROM SIPAMAS WHERE FATIRS_NO = @p0 AND FTIRSIP = @p1",
        ust.FATIRS_NO, SiparisTipi);
    }

    /// <summary>Prints the order through a print design: here every design shows the order's header,
    /// lines and the totals of those lines as HTML.</summary>
    public void FaturaBasimYap(int dizaynNo, bool html, ref string metin)
    {
      Toplamla();
      NetRS rs = Sirket.Kernel.yeniNetRS(Sirket);
      var b = new System.Text.StringBuilder("<table class=\"dizayn" + dizaynNo + "\"><tr><td>Numara</td><td>" + Kodla(ust.FATIRS_NO) +
        "</td></tr><tr><td>Tarih</td><td>" + ust.Tarih.ToShortDateString() + "</td></tr><tr><td>Cari</td><td>" + Kodla(ust.CariKod) + " " +
        Kodla(Deger(rs, "SELECT CARI_ISIM FROM CASABIT WHERE CARI_KOD = @p0", ust.CariKod)) + "</td></tr></table>" +
        "<table><tr><th>Stok Kodu</th><th>Stok Adı</th><th>Miktar</th><th>Fiyat</th><th>Tutar</th></tr>");
      foreach (FatKalem k in kalemler)
        b.Append("<tr><td>" + Kodla(k.StokKodu) + "</td><td>" + Kodla(Deger(rs, "SELECT STOK_ADI FROM STSABIT WHERE STOK_KODU = @p0", k.StokKodu)) +
          "</td><td>" + k.STra_GCMIK.ToString("N2") + "</td><td>" + k.STra_BF.ToString("N2") + "</td><td>" + k.Net.ToString("N2") + "</td></tr>");
      b.Append("</table><table><tr><td>Brüt Toplam</td><td>" + ust.BRUTTUTAR.ToString("N2") + "</td></tr><tr><td>İskonto</td><td>" +
        ust.SAT_ISKT.ToString("N2") + "</td></tr><tr><td>KDV</td><td>" + ust.KDV.ToString("N2") + "</td></tr><tr><td>Genel Toplam</td><td>" +
        ust.GENELTOPLAM.ToString("N2") + "</td></tr></table>");
      metin = b.ToString();
    }

    private static string Kodla(string s) => System.Web.HttpUtility.HtmlEncode(s);

    private static string Deger(NetRS rs, string sql, object deger)
    {
      rs.Ac(sql, deger);
      return rs.EOF ? "" : rs.Fields(0).AsString;
    }

    /// <summary>The number after the given one: its last digits counted up, width kept.</summary>
    private static string SonrakiNumara(string son)
    {
      var m = System.Text.RegularExpressions.Regex.Match(son ?? "", "^(.*?)(\\d*)$");
      string sayi = m.Groups[2].Value == "" ? "0" : m.Groups[2].Value;
      return m.Groups[1].Value + (long.Parse(sayi) + 1).ToString(new string('0', Math.Max(sayi.Length, son == null ? 15 : 1)));
    }

    private static object Tarih(DateTime t) => t == DateTime.MinValue ? (object) DBNull.Value : t;

    private DateTime FiyatTarihi() => ust.FIYATTARIHI != DateTime.MinValue ? ust.FIYATTARIHI
      : ust.Tarih != DateTime.MinValue ? ust.Tarih : DateTime.Today;
  }

  public class Fatura : IFatura
  {
    internal Fatura(Sirket srkt, TFaturaTip tip) : base(srkt, tip) { }
  }

  /// <summary>Prints saved documents through their print designs.</summary>
  public class IBasim
  {
    private readonly Sirket sirket;

    internal IBasim(Sirket srkt)
    {
      sirket = srkt;
    }

    /// <summary>Prints the saved order of that kind, number and customer through the design.</summary>
    public void NetBasimDizaynNo(TFaturaTip tip, string fatirsNo, string cariKod, int dizaynNo, ref string html)
    {
      Fatura fatura = sirket.Kernel.yeniFatura(sirket, tip);
      fatura.OkuUst(fatirsNo, cariKod);
      fatura.OkuKalem();
      fatura.FaturaBasimYap(dizaynNo, true, ref html);
    }
  }

  public class Basim : IBasim
  {
    internal Basim(Sirket srkt) : base(srkt) { }
  }
}
