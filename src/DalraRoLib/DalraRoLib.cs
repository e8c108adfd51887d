using System;
using System.Collections;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NetOpenX;

namespace DalraRoLib
{
  /// <summary>A code and its name, as a list item.</summary>
  public struct TIsimKod
  {
    public string Kod;
    public string Ad;
  }

  /// <summary>
  /// Loads the application's parameters (table ENETPARAM) into Application["DalraRoParams"].
  /// </summary>
  public class TNetParameterLoader
  {
    public HttpApplicationState App { get; set; }

    public void ParametreleriYukle(Kernel Krnl, Sirket Srkt, Sirket FatPrmSrkt)
    {
      Hashtable Params = new Hashtable();
      NetRS RS = Krnl.yeniNetRS(Srkt);
      RS.Ac("SELECT PARAMADI, DEGER FROM ENETPARAM");
      while (!RS.EOF)
      {
        Params[RS.FieldByName("PARAMADI").AsString] = RS.FieldByName("DEGER").AsString;
        RS.SonrakiK();
      }
      RS.Kapat();
      App["DalraRoParams"] = Params;
    }

    public void Free()
    {
    }
  }

  /// <summary>The web user of one session (table ENETKULLANICI).</summary>
  public class TNetWebStructure
  {
    public bool CariIsimGosterilsin;
    /// <summary>The key of Application["Users"]: the user name in upper case.</summary>
    public string KullaniciAdi;
    /// <summary>The user name and password as entered; they open the user's own company.</summary>
    public string DuzKullaniciAdi = "";
    public string DuzSifre = "";
    public int KullaniciNo;
    public string AdiSoyadi = "";
    public string AdminMi = "H";
    public string SifreDegistirmeli = "0";
    public string CariKodu = "";
    public string CariIsim = "";
    public string IcKullanici = "H";
    public short TutarOndalik;
    public short MiktarOndalik;
    public string EnSonGirisTar = "";
    public string HataMesaj = "";

    /// <summary>
    /// Signs the user in: true when the name and password are right and no password change is
    /// due. A user who must change the password is loaded, with HataMesaj saying so.
    /// </summary>
    public bool Kontrol(Kernel Krnl, Sirket Srkt, string Ad, string Sifre)
    {
      NetRS RS = Krnl.yeniNetRS(Srkt);
      RS.Ac("SELECT K.*, C.CARI_ISIM FROM ENETKULLANICI K LEFT JOIN CASABIT C ON C.CARI_KOD = K.CARIKODU " +
        "WHERE UPPER(K.KULLANICIADI) = UPPER(@p0)", Ad.Trim());
      if (RS.EOF || RS.FieldByName("SIFRE").AsString != Sifre)
      {
        HataMesaj = "Kullanıcı adı veya şifre hatalı.";
        return false;
      }
      KullaniciNo = RS.FieldByName("KULLANICINO").AsInteger;
      DuzKullaniciAdi = RS.FieldByName("KULLANICIADI").AsString;
      KullaniciAdi = DuzKullaniciAdi.ToUpperInvariant();
      DuzSifre = Sifre;
      AdiSoyadi = RS.FieldByName("ADISOYADI").AsString;
      AdminMi = RS.FieldByName("ADMIN").AsString;
      SifreDegistirmeli = RS.FieldByName("SIFREDEGISTIR").AsString;
      CariKodu = RS.FieldByName("CARIKODU").AsString;
      CariIsim = RS.FieldByName("CARI_ISIM").AsString;
      IcKullanici = RS.FieldByName("ICKULLANICI").AsString;
      TutarOndalik = (short) RS.FieldByName("TUTARONDALIK").AsInteger;
      MiktarOndalik = (short) RS.FieldByName("MIKTARONDALIK").AsInteger;
      EnSonGirisTar = RS.FieldByName("SONGIRISTARIHI").AsString;
      RS.Calistir("UPDATE ENETKULLANICI SET SONGIRISTARIHI = @p0 WHERE KULLANICINO = @p1", DateTime.Now, KullaniciNo);
      if (SifreDegistirmeli == "1")
      {
        HataMesaj = "Şifre Değişikliği yapmanız gerekiyor.";
        return false;
      }
      HataMesaj = "";
      return true;
    }

    public bool CariIsimGoster()
    {
      return CariIsimGosterilsin;
    }

    /// <summary>Internal users (staff) see every customer's records.</summary>
    public bool IcKullaniciMi()
    {
      return IcKullanici == "E";
    }

    public void Free()
    {
    }
  }
}

namespace DalraRoLib.Units
{
  public static class DalraRoLib
  {
    /// <summary>The ERP module of this application: its rights and messages are kept under it.</summary>
    public const int DALRARO_MODULNO = 49;
    public const string DALRARO_CSS = "<link rel=\"stylesheet\" type=\"text/css\" href=\"../css/dalraro.css\">";
    public const string CUSTOM_CSS = "<link rel=\"stylesheet\" type=\"text/css\" href=\"../css/custom.css\">";
    public const string DORLEVEL_TAG = "";
    /// <summary>The NRP report files, relative to a page.</summary>
    public const string NRP_DIZIN = "../NRP/";
    public const string RESIM_DIZIN = "../Resim/";

    /// <summary>The database type the setting VTTipi names.</summary>
    public static TVTTipi VTTipi()
    {
      return (TVTTipi) Enum.Parse(typeof(TVTTipi), ConfigurationManager.AppSettings["VTTipi"]);
    }

    /// <summary>A string quoted as an SQL literal.</summary>
    public static string Trnk(string S)
    {
      return "'" + (S ?? "").Replace("'", "''") + "'";
    }

    /// <summary>Whether this session is the one the user last signed in with.</summary>
    public static bool FormKontrol(Hashtable Users, string SessionID, object KullaniciAdi)
    {
      return Users != null && KullaniciAdi != null && SessionID == Users[KullaniciAdi] as string;
    }

    /// <summary>The application's tables sit in the database's default schema.</summary>
    public static string DBTableName(string Sahip, string Tablo)
    {
      return Tablo;
    }

    public static string dbToday()
    {
      return VTTipi() == TVTTipi.vtMSSQL ? "CAST(GETDATE() AS DATE)" : VTTipi() == TVTTipi.vtOracle ? "TRUNC(SYSDATE)" : "CURRENT_DATE";
    }

    /// <summary>The NRP report files the user may run (table ENETNRPHAK): upper-cased name → E/H.</summary>
    public static Hashtable NRPHaklari(NetRS RS, int KullaniciNo)
    {
      Hashtable Haklar = new Hashtable();
      RS.Ac("SELECT DOSYAADI, HAK FROM ENETNRPHAK WHERE KULLANICINO = @p0", KullaniciNo);
      while (!RS.EOF)
      {
        Haklar[RS.FieldByName("DOSYAADI").AsString.Trim().ToUpperInvariant()] = RS.FieldByName("HAK").AsString;
        RS.SonrakiK();
      }
      RS.Kapat();
      return Haklar;
    }

    /// <summary>
    /// The stock (kind 0) and customer (kind 1) codes the user is restricted to (table ENETKISIT):
    /// kind → list of codes. A kind without rows is not restricted.
    /// </summary>
    public static Hashtable StokCariKisitlari(NetRS RS, TNetWebStructure NetWebStruc)
    {
      Hashtable Kisitlar = new Hashtable();
      RS.Ac("SELECT KISITTIPI, KOD FROM ENETKISIT WHERE KULLANICINO = @p0", NetWebStruc.KullaniciNo);
      while (!RS.EOF)
      {
        int Tip = RS.FieldByName("KISITTIPI").AsInteger;
        if (Kisitlar[Tip] == null)
          Kisitlar[Tip] = new ArrayList();
        ((ArrayList) Kisitlar[Tip]).Add(RS.FieldByName("KOD").AsString);
        RS.SonrakiK();
      }
      RS.Kapat();
      return Kisitlar;
    }

    /// <summary>Shows an image of the Resim folder in the literal.</summary>
    public static void ResimGoster(ref Literal Ltr, string Resim)
    {
      Ltr.Text = "<img src=\"" + RESIM_DIZIN + HttpUtility.HtmlAttributeEncode(Resim) + "\" border=\"0\">";
    }

    /// <summary>Whether the company works with condition types (KOSTIPMAS).</summary>
    public static bool BelsalorMi(Sirket Srkt)
    {
      NetRS RS = ((Kernel) HttpContext.Current.Application["Kernel"]).yeniNetRS(Srkt);
      RS.Ac("SELECT COUNT(*) FROM KOSTIPMAS");
      return RS.Fields(0).AsInteger > 0;
    }

    /// <summary>
    /// A right of a catalogue or job row: HakTip 0 is everyone's, 1 the admins', 2 holds when HakSql,
    /// given the user's number as @p0, returns a row.
    /// </summary>
    public static bool HakKontrol(TNetWebStructure NetWebStruc, NetRS RS, short HakTip, string HakSql)
    {
      switch (HakTip)
      {
        case 0: return true;
        case 1: return NetWebStruc.AdminMi == "E";
        default:
          RS.Ac(HakSql, NetWebStruc.KullaniciNo);
          return !RS.EOF;
      }
    }

    /// <summary>Shows a message box when the page opens.</summary>
    public static void showNetMesaj(Page Sayfa, string Mesaj)
    {
      Sayfa.ClientScript.RegisterStartupScript(typeof(DalraRoLib), "NetMesaj",
        "<script>alert(\"" + HttpUtility.JavaScriptStringEncode(Mesaj) + "\");</script>");
    }

    /// <summary>Writes to the server's log.</summary>
    public static void WriteToEventLog(string Message)
    {
      Console.Error.WriteLine("dalraro: " + Message);
    }
  }
}
