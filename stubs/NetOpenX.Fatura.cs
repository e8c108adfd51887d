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

    /// <summary>The totals HesaplamalariYap computes.</summary>
    public double BRUTTUTAR { get; internal set; }
    public double SAT_ISKT { get; internal set; }
    public double KDV { get; internal set; }
    public double GENELTOPLAM { get; internal set; }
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
    public bool KosulluHesapla { get; set; } = true;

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

    /// <summary>The totals of the lines: gross, line discounts, VAT and grand total.</summary>
    public void HesaplamalariYap()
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

    private DateTime FiyatTarihi() => ust.FIYATTARIHI != DateTime.MinValue ? ust.FIYATTARIHI
      : ust.Tarih != DateTime.MinValue ? ust.Tarih : DateTime.Today;
  }

  public class Fatura : IFatura
  {
    internal Fatura(Sirket srkt, TFaturaTip tip) : base(srkt, tip) { }
  }
}
