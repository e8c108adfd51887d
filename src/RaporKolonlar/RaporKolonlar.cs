/*
 * Declares the report base class TRaporVK, the TRapor settings struct and several row classes that
 * each wrap a handful of fields in get/set properties. Rows hold data only: no property validates,
 * converts or derives a value, so a report shows exactly what its filler assigned. TRaporVK's
 * three methods pass the instance on to Borland.Delphi's TObjectHelper and hold no state of their
 * own. TRapor bundles the column-name arrays, format arrays, flags and title for one report, and
 * nothing in it checks that related arrays match in length.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace RaporKolonlar
{
  /// <summary>
  /// Base of every report row class. Serializable is not inherited, so each subclass repeats it,
  /// and this base must keep it for any subclass to serialize.
  /// </summary>
  [Serializable]
  [TUnitName("RaporKolonlar")]
  public class TRaporVK
  {
    /// <summary>
    /// Forwards this instance to TObjectHelper.Free; TRaporVK declares no fields, so any effect
    /// comes from the helper.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    /// <summary>
    /// Returns whatever TObjectHelper.FieldAddress yields for this instance and AName, unchanged.
    /// </summary>
    public object FieldAddress([In] string AName)
    {
      return
        TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Message is passed by ref, so the helper may replace the caller's object.
    /// </summary>
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// The subclasses' parameterless constructors chain here; it does nothing itself.
    /// </summary>
    public TRaporVK()
    { }
  }

  /// <summary>
  /// A struct, so assigning one copies its fields, but the arrays stay shared by reference. Auto
  /// layout makes it unusable for unmanaged marshalling.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto)]
  [TUnitName("RaporKolonlar")]
  public struct TRapor
  {
    /// <summary>
    /// In a default instance every array is null and every flag is false, so readers must allow for
    /// unset arrays.
    /// </summary>
    public String[] RaporKolonIsimleri,
      GruplanacakKolonIsimleri,
      ToplanacakKolonIsimleri,
      SiralanacakKolonIsimleri;

    /// <summary>
    /// Nothing ties these names to the entries of RaporKolonIsimleri, so keeping them consistent is
    /// left to the code that fills and reads the struct.
    /// </summary>
    public String[] GosterilmeyecekKolonIsimleri,
      KirilimdaGosterilecekKolonIsimleri;

    /// <summary>
    /// False in a default instance, like the other flags.
    /// </summary>
    public Boolean KayitVarMi;

    /// <summary>
    /// These int arrays have no length check against the name arrays; any pairing by index, such as
    /// format i for name i, is up to the callers.
    /// </summary>
    public int[] ToplanacakKolonFormati,
      RaporKolonFormati;

    /// <summary>
    /// The same holds for this array and KirilimdaGosterilecekKolonIsimleri.
    /// </summary>
    public int[] KirilimdaGosterilecekKolonFormati;

    /// <summary>
    /// ExcelMi and SiralamaYapilmasin are plain flags with no logic attached here.
    /// </summary>
    public Boolean ExcelMi;

    public Boolean SiralamaYapilmasin;

    /// <summary>
    /// Null by default, like the arrays.
    /// </summary>
    public String RaporBaslik;
  }

  /// <summary>
  /// Basket row. Kodu and Ismi are stored in fields named FStokKodu and FStokIsmi.
  /// </summary>
  [Serializable]
  [TUnitName("RaporKolonlar")]
  public class TSepetKolonlar : TRaporVK
  {
    /// <summary>
    /// Both fields stay null until set through Kodu and Ismi.
    /// </summary>
    internal String FStokKodu;

    internal String FStokIsmi;

    /// <summary>
    /// Browsable(false) only hides the property from design-time property browsers; the property
    /// still works normally in code.
    /// </summary>
    [Browsable(false)]
    public String Kodu
    {
      get
      {
        String RNr = FStokKodu;

        return RNr;
      }
      set
      {
        FStokKodu = value;
      }
    }

    [Browsable(false)]
    public String Ismi
    {
      get
      {
        String RNr=FStokIsmi;

        return RNr;
      }
      set
      {
        FStokIsmi = value;
      }
    }

    public TSepetKolonlar()
    { }
  }
  /// <summary>
  /// Stock row with six criteria, Kriter0 to Kriter5, and an image address. All are strings and
  /// stay null until set.
  /// </summary>
  [Serializable]
  [TUnitName("RaporKolonlar")]
  public class TStokKolonlar : TRaporVK
  {
    /// <summary>
    /// All nine string fields, FResimAdres included, are read and written only through their own
    /// property.
    /// </summary>
    internal String FStokKodu,
      FStokIsmi,
      FKriter0,
      FKriter1,
      FKriter2,
      FKriter3,
      FKriter4,
      FKriter5,
      FResimAdres;

    [Browsable(false)]
    public String Kodu
    {
      get
      {
        String RNr=FStokKodu;

        return RNr;
      }
      set
      {
        FStokKodu = value;
      }
    }

    [Browsable(false)]
    public String Ismi
    {
      get
      {
        String RNr=FStokIsmi;

        return RNr;
      }
      set
      {
        FStokIsmi = value;
      }
    }

    /// <summary>
    /// Each criterion has its own field and there is no indexer, so code that loops over criteria
    /// must name each property.
    /// </summary>
    [Browsable(false)]
    public String Kriter0
    {
      get
      {
        String RNr=FKriter0;

        return RNr;
      }
      set
      {
        FKriter0 = value;
      }
    }

    [Browsable(false)]
    public String Kriter1
    {
      get
      {
        String RNr=FKriter1;

        return RNr;
      }
      set
      {
        FKriter1 = value;
      }
    }

    [Browsable(false)]
    public String Kriter2
    {
      get
      {
        String RNr=FKriter2;

        return RNr;
      }
      set
      {
        FKriter2 = value;
      }
    }

    [Browsable(false)]
    public String Kriter3
    {
      get
      {
        String RNr=FKriter3;

        return RNr;
      }
      set
      {
        FKriter3 = value;
      }
    }

    [Browsable(false)]
    public String Kriter4
    {
      get
      {
        String RNr=FKriter4;

        return RNr;
      }
      set
      {
        FKriter4 = value;
      }
    }

    [Browsable(false)]
    public String Kriter5
    {
      get
      {
        String RNr=FKriter5;

        return RNr;
      }
      set
      {
        FKriter5 = value;
      }
    }

    [Browsable(false)]
    public String ResimAdres
    {
      get
      {
        String RNr=FResimAdres;

        return RNr;
      }
      set
      {
        FResimAdres = value;
      }
    }

    public TStokKolonlar()
    { }
  }
  /// <summary>
  /// Map row: a city name and code plus one numeric value, which is 0 until set.
  /// </summary>
  [Serializable]
  [TUnitName("RaporKolonlar")]
  public class THaritaKolonlar : TRaporVK
  {
    internal String FSehirAdi;

    internal String FSehirKodu;

    /// <summary>
    /// A double, so it can hold fractions and negatives; no range is enforced.
    /// </summary>
    internal double FDeger;

    [Browsable(false)]
    public String SehirAdi
    {
      get
      {
        String RNr=FSehirAdi;

        return RNr;
      }
      set
      {
        FSehirAdi = value;
      }
    }

    [Browsable(false)]
    public String SehirKodu
    {
      // Returns the field directly, unlike its neighbours, with the same result.
      get
      {
        return FSehirKodu;
      }
      set
      {
        FSehirKodu = value;
      }
    }

    [Browsable(false)]
    public double Deger
    {
      get
      {
        double RNr=FDeger;

        return RNr;
      }
      set
      {
        FDeger = value;
      }
    }

    public THaritaKolonlar()
    { }
  }
  /// <summary>
  /// Fixed stock row. Balance and last price are doubles, which default to 0.
  /// </summary>
  [Serializable]
  [TUnitName("RaporKolonlar")]
  public class TStokSabitKolonlar : TRaporVK
  {
    internal String FStokKodu,
      FStokAdi;

    /// <summary>
    /// Separate doubles; SonFiyat is not derived from Bakiye or from anything else here.
    /// </summary>
    internal double FBakiye,
      FSonFiyat;

    [Browsable(false)]
    public String StokKodu
    {
      get
      {
        String RNr=FStokKodu;

        return RNr;
      }
      set
      {
        FStokKodu = value;
      }
    }

    [Browsable(false)]
    public String StokAdi
    {
      get
      {
        String RNr=FStokAdi;

        return RNr;
      }
      set
      {
        FStokAdi = value;
      }
    }

    [Browsable(false)]
    public double Bakiye
    {
      get
      {
        double RNr = FBakiye;

        return RNr;
      }
      set
      {
        FBakiye =
          value;
      }
    }

    [Browsable(false)]
    public double SonFiyat
    {
      get
      {
        double RNr=FSonFiyat;

        return RNr;
      }
      set
      {
        FSonFiyat = value;
      }
    }

    public TStokSabitKolonlar()
    { }
  }
  /// <summary>
  /// Fixed customer row. Only Bakiye is numeric; address and phone are kept as strings.
  /// </summary>
  [Serializable]
  [TUnitName("RaporKolonlar")]
  public class TCariSabitKolonlar : TRaporVK
  {
    /// <summary>
    /// All six strings stay null until assigned; nothing combines Adresi, Ilcesi and Ili into one
    /// address.
    /// </summary>
    internal String FKodu,
      FIsmi,
      FAdresi,
      FIlcesi,
      FIli,
      FTeli;

    internal double FBakiye;

    [Browsable(false)]
    public String Kodu
    {
      get
      {
        String RNr=FKodu;

        return RNr;
      }
      set
      {
        FKodu = value;
      }
    }

    [Browsable(false)]
    public String Ismi
    {
      get
      {
        String RNr=FIsmi;

        return RNr;
      }
      set
      {
        FIsmi = value;
      }
    }

    [Browsable(false)]
    public String Adresi
    {
      get
      {
        String RNr=FAdresi;

        return RNr;
      }
      set
      {
        FAdresi = value;
      }
    }

    [Browsable(false)]
    public String Ilcesi
    {
      get
      {
        String RNr=FIlcesi;

        return RNr;
      }
      set
      {
        FIlcesi = value;
      }
    }

    [Browsable(false)]
    public String Ili
    {
      get
      {
        String RNr=FIli;

        return RNr;
      }
      set
      {
        FIli = value;
      }
    }

    [Browsable(false)]
    public String Teli
    {
      get
      {
        String RNr=FTeli;

        return RNr;
      }
      set
      {
        FTeli = value;
      }
    }

    [Browsable(false)]
    public double Bakiye
    {
      get
      {
        double RNr = FBakiye;

        return RNr;
      }
      set
      {
        FBakiye =
          value;
      }
    }

    public TCariSabitKolonlar()
    { }
  }
  /// <summary>
  /// Customer movement row. Amounts are doubles, but the two balances are strings. Unset dates read
  /// as DateTime.MinValue.
  /// </summary>
  [Serializable]
  [TUnitName("RaporKolonlar")]
  public class TCariHareketKolonlar : TRaporVK
  {
    /// <summary>
    /// Because the balances are strings, any number formatting happens before assignment, and
    /// nothing here parses them back.
    /// </summary>
    internal String FCariAciklama,
      FFisNo,
      FAciklama,
      FBorcBakiye,
      FAlacakBakiye;

    /// <summary>
    /// Two independent dates; nothing requires VadeTarihi to fall on or after Tarih.
    /// </summary>
    internal System.DateTime FTarih,
      FVadeTarihi;

    /// <summary>
    /// Debit and credit amounts are independent; neither setter adjusts the other or the balance
    /// strings.
    /// </summary>
    internal double FBorcTutari,
      FAlacakTutari;

    [Browsable(false)]
    public String CariAciklama
    {
      get
      {
        return FCariAciklama;
      }
      set
      {
        FCariAciklama = value;
      }
    }

    [Browsable(false)]
    public System.DateTime Tarih
    {
      get
      {
        System.DateTime RNr = FTarih;

        return RNr;
      }
      set
      {
        FTarih = value;
      }
    }

    [Browsable(false)]
    public String FisNo
    {
      get
      {
        String RNr=FFisNo;

        return RNr;
      }
      set
      {
        FFisNo = value;
      }
    }

    [Browsable(false)]
    public String Aciklama
    {
      get
      {
        String RNr=FAciklama;

        return RNr;
      }
      set
      {
        FAciklama = value;
      }
    }

    [Browsable(false)]
    public System.DateTime VadeTarihi
    {
      get
      {
        System.DateTime RNr = FVadeTarihi;

        return RNr;
      }
      set
      {
        FVadeTarihi =
          value;
      }
    }

    [Browsable(false)]
    public double BorcTutari
    {
      get
      {
        double RNr=FBorcTutari;

        return RNr;
      }
      set
      {
        FBorcTutari = value;
      }
    }

    [Browsable(false)]
    public double AlacakTutari
    {
      get
      {
        double RNr=FAlacakTutari;

        return RNr;
      }
      set
      {
        FAlacakTutari = value;
      }
    }

    [Browsable(false)]
    public String BorcBakiye
    {
      get
      {
        String RNr=FBorcBakiye;

        return RNr;
      }
      set
      {
        FBorcBakiye = value;
      }
    }

    [Browsable(false)]
    public String AlacakBakiye
    {
      get
      {
        String RNr=FAlacakBakiye;

        return RNr;
      }
      set
      {
        FAlacakBakiye = value;
      }
    }

    public TCariHareketKolonlar()
    { }
  }
  /// <summary>
  /// Purchase and sale row. AlSat is a free string, and quantity and prices are doubles defaulting
  /// to 0.
  /// </summary>
  [Serializable]
  [TUnitName("RaporKolonlar")]
  public class TAlimSatimKolonlar : TRaporVK
  {
    /// <summary>
    /// All four strings stay null until assigned.
    /// </summary>
    internal String FCariAciklama,
      FStokKodu,
      FStokAdi,
      FAlSat;

    /// <summary>
    /// Reads as DateTime.MinValue until assigned.
    /// </summary>
    internal System.DateTime FTarih;

    /// <summary>
    /// NetFiyat is not computed from BrutFiyat or Miktar; each holds only what was assigned.
    /// </summary>
    internal double FMiktar,
      FBrutFiyat,
      FNetFiyat;

    [Browsable(false)]
    public String CariAciklama
    {
      get
      {
        String RNr=FCariAciklama;

        return RNr;
      }
      set
      {
        FCariAciklama = value;
      }
    }

    [Browsable(false)]
    public System.DateTime Tarih
    {
      get
      {
        System.DateTime RNr = FTarih;

        return RNr;
      }
      set
      {
        FTarih =
          value;
      }
    }

    [Browsable(false)]
    public String StokKodu
    {
      get
      {
        String RNr=FStokKodu;

        return RNr;
      }
      set
      {
        FStokKodu = value;
      }
    }

    [Browsable(false)]
    public String StokAdi
    {
      get
      {
        String RNr=FStokAdi;

        return RNr;
      }
      set
      {
        FStokAdi = value;
      }
    }

    [Browsable(false)]
    public String AlSat
    {
      get
      {
        String RNr=FAlSat;

        return RNr;
      }
      set
      {
        FAlSat = value;
      }
    }

    [Browsable(false)]
    public double Miktar
    {
      get
      {
        double RNr=FMiktar;

        return RNr;
      }
      set
      {
        FMiktar =
          value;
      }
    }

    [Browsable(false)]
    public double BrutFiyat
    {
      get
      {
        double RNr=FBrutFiyat;

        return RNr;
      }
      set
      {
        FBrutFiyat = value;
      }
    }

    [Browsable(false)]
    public double NetFiyat
    {
      get
      {
        double RNr = FNetFiyat;

        return RNr;
      }
      set
      {
        FNetFiyat = value;
      }
    }

    public TAlimSatimKolonlar()
    { }
  }
}
