// Stand-in for the ERP's .NET API (NetOpenX): CRM complaints with their custom fields, and survey answers.
// A complaint's custom fields are defined in CRMEKSAHA; their values sit in the columns of CRMSKYSABITEK named
// after them (a field is defined by a row there and a column here), and CRMSKYSABITEK joins CRMSKYSABIT in the
// view CRMSKYSABITEKR. A survey's questions are CRMANKSORU (TIPI T text, C ticks, R one choice) with the choices
// of CRMANKSECENEK; answers go to CRMANKCEVAP.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web;

namespace NetOpenX
{
  public enum TNXCRMCustomControl { xccEdit, xccComboBox, xccEnumerator, xccCheckBox, xccMemo }

  public enum TNXCRMCustomFields { nxcrmMetin, nxcrmBuyukMetin, nxcrmTamSayi, nxcrmUzunTamSayi, nxcrmOzelFormat, nxcrmTarih }

  /// <summary>A custom field of complaints: its definition, and the value being entered.</summary>
  public class CRMCustomFields
  {
    internal string[] Secenekler = new string[0];

    public string AlanAdi { get; internal set; }
    public string Baslik { get; internal set; }
    public TNXCRMCustomFields AlanTipi { get; internal set; }
    public TNXCRMCustomControl KontrolTipi { get; internal set; }
    public bool Cizgili { get; internal set; }
    public string OnDeger { get; internal set; }
    public string Veri { get; set; }
    public int AlanItemSayisi => Secenekler.Length;
    public string AlanItem(int i) => Secenekler[i];
  }

  /// <summary>A new complaint (CRMSKYSABIT) with its custom fields.</summary>
  public class CrmSkySabit
  {
    private readonly Sirket sirket;
    private readonly List<CRMCustomFields> ekSahalar = new List<CRMCustomFields>();

    internal CrmSkySabit(Sirket srkt)
    {
      sirket = srkt;
      NetRS rs = srkt.Kernel.yeniNetRS(srkt);
      for (rs.Ac("SELECT * FROM CRMEKSAHA ORDER BY SIRA"); !rs.EOF; rs.SonrakiK())
        ekSahalar.Add(new CRMCustomFields
        {
          AlanAdi = rs.FieldByName("ALANADI").AsString, Baslik = rs.FieldByName("BASLIK").AsString,
          AlanTipi = (TNXCRMCustomFields) rs.FieldByName("ALANTIPI").AsInteger,
          KontrolTipi = (TNXCRMCustomControl) rs.FieldByName("KONTROLTIPI").AsInteger,
          Cizgili = rs.FieldByName("CIZGILI").AsString == "E", OnDeger = rs.FieldByName("ONDEGER").AsString,
          Secenekler = rs.FieldByName("SECENEKLER").AsString == "" ? new string[0] : rs.FieldByName("SECENEKLER").AsString.Split(';')
        });
    }

    public string Sikayet_Kodu { get; set; }
    public string Konu { get; set; }
    public string Aciklama { get; set; }
    public int Sikayet_Sahibi { get; set; }
    public string Cari_Kodu { get; set; }
    public string Grup_Kodu { get; set; }
    public string Proje_Kodu { get; set; }
    public int EkSahaSayisi => ekSahalar.Count;
    public CRMCustomFields EkSaha(int i) => ekSahalar[i];

    /// <summary>The code after the greatest complaint code.</summary>
    public string YeniSikayetKodu(bool kaydet, string cariKod)
    {
      NetRS rs = sirket.Kernel.yeniNetRS(sirket);
      rs.Ac("SELECT COALESCE(MAX(SIKAYET_KODU), 'SKY000000000000') FROM CRMSKYSABIT");
      string son = rs.Fields(0).AsString;
      int rakam = son.Length;
      while (rakam > 0 && char.IsDigit(son[rakam - 1])) rakam--;
      return son.Substring(0, rakam) + (long.Parse("0" + son.Substring(rakam)) + 1).ToString(new string('0', son.Length - rakam));
    }

    /// <summary>Saves the complaint, open and dated today, with its custom fields; a complaint needs its
    /// customer and group.</summary>
    public void kayitYeni()
    {
      if (string.IsNullOrEmpty(Cari_Kodu) || string.IsNullOrEmpty(Grup_Kodu))
      {
        sirket.Kernel.SonNetsisHata.Hata = "Şikayetin cari kodu ve grup kodu girilmelidir.";
        throw new InvalidOperationException(sirket.Kernel.SonNetsisHata.Hata) { Source = "NetOpenX" };
      }
      NetRS rs = sirket.Kernel.yeniNetRS(sirket);
      rs.Calistir("INSERT INTO CRMSKYSABIT (SIKAYET_KODU, CARI_KOD, SIKAYET_TARIHI, KONU, ACIKLAMA, DURUMU, SIKAYET_SAHIBI, GRUP_KODU, " +
        "PROJE_KODU) VALUES (@p0, @p1, CURRENT_DATE, @p2, @p3, 'A', @p4, @p5, @p6)", Sikayet_Kodu, Cari_Kodu, Konu, Aciklama,
        Sikayet_Sahibi, Grup_Kodu, Proje_Kodu);
      var degerler = new List<object> { Sikayet_Kodu };
      var sql = new StringBuilder("INSERT INTO CRMSKYSABITEK (SIKAYET_KODU");
      foreach (CRMCustomFields saha in ekSahalar)
      {
        sql.Append(", " + saha.AlanAdi);
        degerler.Add(Deger(saha));
      }
      sql.Append(") VALUES (@p0");
      for (int i = 1; i < degerler.Count; i++) sql.Append(", @p" + i);
      rs.Calistir(sql.Append(")").ToString(), degerler.ToArray());
    }

    /// <summary>A field's value as its type takes it; an empty one is null.</summary>
    private static object Deger(CRMCustomFields saha)
    {
      if (string.IsNullOrEmpty(saha.Veri)) return null;
      switch (saha.AlanTipi)
      {
        case TNXCRMCustomFields.nxcrmTamSayi: case TNXCRMCustomFields.nxcrmUzunTamSayi: return long.Parse(saha.Veri);
        case TNXCRMCustomFields.nxcrmOzelFormat: return double.Parse(saha.Veri, CultureInfo.CurrentCulture);
        case TNXCRMCustomFields.nxcrmTarih: return DateTime.Parse(saha.Veri, CultureInfo.CurrentCulture);
        default: return saha.Veri;
      }
    }
  }

  public enum TNXCRMAnketControlType { acText, acCheckbox, acRadio }

  /// <summary>An answer slot of a survey: a question's text box, one of its ticks, or one of its choices (the
  /// choices of a question share one CtrlID).</summary>
  public class CRMAnketCevaplar
  {
    internal int SoruNo;
    internal string Cevap;

    public TNXCRMAnketControlType CtrlType { get; internal set; }
    public string CtrlID { get; internal set; }
    public string SecenekKodu { get; internal set; } = "";
  }

  /// <summary>A respondent's answers to a survey: the survey drawn as HTML, and saved once.</summary>
  public class CrmAnketCevapSabit
  {
    private readonly Sirket sirket;
    private readonly List<CRMAnketCevaplar> cevaplar = new List<CRMAnketCevaplar>();

    internal CrmAnketCevapSabit(Sirket srkt)
    {
      sirket = srkt;
    }

    public string AnketKodu { get; set; }
    public DateTime AnketTarihi { get; set; }
    public bool MusteriMi { get; set; }
    public string MusteriKodu { get; set; }
    public int KULLANICINO { get; set; }
    public int KullaniciSubeKodu { get; set; }
    public bool TransactSupport { get; set; }
    public string AnketHTML { get; private set; } = "";
    public int AnketCevapSayisi => cevaplar.Count;
    public CRMAnketCevaplar AnketCevap(int i) => cevaplar[i];

    /// <summary>Whether this respondent has answered the survey.</summary>
    public bool AnketCevapVarMi()
    {
      NetRS rs = sirket.Kernel.yeniNetRS(sirket);
      rs.Ac("SELECT 1 FROM CRMANKCEVAP WHERE ANKETKODU = @p0 AND MUSTERIKODU = @p1 AND KULLANICINO = @p2 AND SUBEKODU = @p3",
        AnketKodu, MusteriKodu ?? "", KULLANICINO, KullaniciSubeKodu);
      return !rs.EOF;
    }

    /// <summary>Reads the survey's questions into answer slots and draws them as HTML inputs named by the slots'
    /// CtrlID; with baslik, the survey's subject heads it.</summary>
    public void AnketHazirla(bool baslik, bool html)
    {
      cevaplar.Clear();
      NetRS rs = sirket.Kernel.yeniNetRS(sirket), secenek = sirket.Kernel.yeniNetRS(sirket);
      rs.Ac("SELECT KONU FROM CRMANKSABIT WHERE ANKETKODU = @p0", AnketKodu);
      var b = new StringBuilder(baslik && !rs.EOF ? "<h3>" + HttpUtility.HtmlEncode(rs.Fields(0).AsString) + "</h3>" : "");
      b.Append("<table class=\"anket\">");
      for (rs.Ac("SELECT * FROM CRMANKSORU WHERE ANKETKODU = @p0 ORDER BY SORUNO", AnketKodu); !rs.EOF; rs.SonrakiK())
      {
        int no = rs.FieldByName("SORUNO").AsInteger;
        string id = "Soru" + no, tip = rs.FieldByName("TIPI").AsString;
        b.Append("<tr><td>" + HttpUtility.HtmlEncode(rs.FieldByName("SORU").AsString) + "</td><td>");
        if (tip == "T")
        {
          cevaplar.Add(new CRMAnketCevaplar { SoruNo = no, CtrlID = id, CtrlType = TNXCRMAnketControlType.acText });
          b.Append("<input type=\"text\" name=\"" + id + "\">");
        }
        for (secenek.Ac("SELECT * FROM CRMANKSECENEK WHERE ANKETKODU = @p0 AND SORUNO = @p1 ORDER BY SECENEKKODU", AnketKodu, no);
             tip != "T" && !secenek.EOF; secenek.SonrakiK())
        {
          string kod = secenek.FieldByName("SECENEKKODU").AsString;
          var slot = new CRMAnketCevaplar { SoruNo = no, SecenekKodu = kod, CtrlID = tip == "R" ? id : id + "_" + kod,
            CtrlType = tip == "R" ? TNXCRMAnketControlType.acRadio : TNXCRMAnketControlType.acCheckbox };
          cevaplar.Add(slot);
          b.Append("<input type=\"" + (tip == "R" ? "radio\" value=\"" + HttpUtility.HtmlAttributeEncode(kod) : "checkbox") + "\" name=\"" +
            HttpUtility.HtmlAttributeEncode(slot.CtrlID) + "\">" + HttpUtility.HtmlEncode(secenek.FieldByName("SECENEK").AsString) + " ");
        }
        b.Append("</td></tr>");
      }
      AnketHTML = b.Append("</table>").ToString();
    }

    /// <summary>Marks slot i answered, with the text given.</summary>
    public void AnketCevapEkle(int i, string cevap) => cevaplar[i].Cevap = cevap ?? "";

    /// <summary>Saves the answered slots.</summary>
    public void kayitYeni()
    {
      NetRS rs = sirket.Kernel.yeniNetRS(sirket);
      foreach (CRMAnketCevaplar c in cevaplar)
        if (c.Cevap != null)
          rs.Calistir("INSERT INTO CRMANKCEVAP (ANKETKODU, MUSTERIKODU, KULLANICINO, SUBEKODU, TARIH, SORUNO, SECENEKKODU, CEVAP) " +
            "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", AnketKodu, MusteriKodu ?? "", KULLANICINO, KullaniciSubeKodu, AnketTarihi,
            c.SoruNo, c.SecenekKodu, c.Cevap);
    }
  }
}
