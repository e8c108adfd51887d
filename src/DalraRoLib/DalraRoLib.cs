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

  /// <summary>A group of a two-series bar chart: its label and its values, one per series.</summary>
  [Serializable]
  public class TMultipleBarGraph
  {
    public string Key;
    public double[] Values;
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
      App["SirketParams"] = Krnl.yeniSirketParametreler(Srkt);
      App["NetsisCore"] = Krnl.yeniNetsisCore(Srkt);
      // The captions of the order's extra notes 1 to 16.
      ArrayList Basliklar = new ArrayList();
      for (int i = 1; i <= 16; i++)
        Basliklar.Add(Params["EKACK" + i]);
      App["EkAcikBasliklar"] = Basliklar;
      // The names of the stock group codes and codes 1 to 5 for the product search, under the
      // captions their parameters hold.
      KodlariYukle(RS, "STGRUP", "GrupKodlari", "GrupKoduBaslik", Params["STGRUPKODU"]);
      for (int i = 1; i <= 5; i++)
        KodlariYukle(RS, "STOKKOD" + i, "Kod" + i, "Kod" + i + "Baslik", Params["STKOD" + i]);
    }

    private void KodlariYukle(NetRS RS, string Tablo, string Anahtar, string BaslikAnahtar, object Baslik)
    {
      ArrayList Kodlar = new ArrayList();
      Kodlar.Add("(Hepsi)");
      RS.Ac("SELECT GRUP_ISIM FROM " + Tablo + " ORDER BY GRUP_ISIM");
      for (; !RS.EOF; RS.SonrakiK())
        Kodlar.Add(RS.FieldByName("GRUP_ISIM").AsString);
      RS.Kapat();
      App[Anahtar] = Kodlar;
      App[BaslikAnahtar] = Convert.ToString(Baslik);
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

    /// <summary>Only an admin chooses the customer; anyone else gets his own, locked.</summary>
    public void AdminKontrol(ref TextBox Txt)
    {
      if (AdminMi != "E")
      {
        Txt.Text = CariKodu;
        Txt.Enabled = false;
      }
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
    /// <summary>The folder of the portlets' files, under the web root.</summary>
    public const string PORTLET_DIZIN = "Portlet";
    /// <summary>The key of a chart's figures (SortedList) that holds its title.</summary>
    public const string GRAFIK_BASLIK_DEGER = "GRAFIKBASLIGI";
    /// <summary>The images of a job by its showing type: information, warning, error.</summary>
    public static readonly string[] NETJOB_IMAGES = { "bilgi.gif", "uyari.gif", "hata.gif" };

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

    /// <summary>The application's tables sit in the database's default schema, the ERP's system tables
    /// in its schema NETSIS.</summary>
    public static string DBTableName(string Sahip, string Tablo)
    {
      return Sahip == "NETSIS" ? Sahip + "." + Tablo : Tablo;
    }

    public static string dbToday()
    {
      return VTTipi() == TVTTipi.vtMSSQL ? "CAST(GETDATE() AS DATE)" : VTTipi() == TVTTipi.vtOracle ? "TRUNC(SYSDATE)" : "CURRENT_DATE";
    }

    /// <summary>The database's function that gives its second argument when the first is null.</summary>
    public static string NetDBNull()
    {
      return VTTipi() == TVTTipi.vtMSSQL ? "ISNULL" : VTTipi() == TVTTipi.vtOracle ? "NVL" : "COALESCE";
    }

    /// <summary>The month of a date column, as the database writes it.</summary>
    public static string Month(string Alan)
    {
      return VTTipi() == TVTTipi.vtMSSQL ? "MONTH(" + Alan + ")" : VTTipi() == TVTTipi.vtOracle ? "TO_NUMBER(TO_CHAR(" + Alan + ",'MM'))" :
        "EXTRACT(MONTH FROM " + Alan + ")";
    }

    /// <summary>
    /// A chart's figures: the value field of each row under its key field, and the title under
    /// GRAFIK_BASLIK_DEGER. Month keys (Ay) are written with two digits, so that they sort in order.
    /// </summary>
    public static SortedList GrafikDegerDoldur(NetRS RS, string SQL, string KeyAlan, string DegerAlan, string Baslik, bool Ay)
    {
      SortedList Degerler = new SortedList();
      for (RS.Ac(SQL); !RS.EOF; RS.SonrakiK())
        Degerler[Ay ? RS.FieldByName(KeyAlan).AsInteger.ToString("00") : RS.FieldByName(KeyAlan).AsString] = RS.FieldByName(DegerAlan).AsFloat;
      RS.Kapat();
      Degerler[GRAFIK_BASLIK_DEGER] = Baslik;
      return Degerler;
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

    /// <summary>Whether the company's portal is set up: it has portlet definitions (ENETPORTLET).</summary>
    public static bool PortalVarMi(Kernel Krnl)
    {
      NetRS RS = Krnl.yeniNetRS(HttpContext.Current.Application["Sirket"] as Sirket);
      RS.Ac("SELECT COUNT(*) FROM ENETPORTLET");
      return RS.Fields(0).AsInteger > 0;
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

    /// <summary>
    /// The user's restriction on the column as an SQL condition: kind 0 stock codes, 1 customer
    /// codes. Empty when the user is not restricted on that kind.
    /// </summary>
    public static string KulKisitCumle(string Tablo, string Kolon, int Tip, Hashtable Kisitlar)
    {
      ArrayList Kodlar = Kisitlar == null ? null : Kisitlar[Tip] as ArrayList;
      if (Kodlar == null || Kodlar.Count == 0)
        return "";
      string Liste = "";
      foreach (string Kod in Kodlar)
        Liste = Liste + (Liste == "" ? "" : ",") + Trnk(Kod);
      return " AND " + (Tablo == "" ? "" : Tablo + ".") + Kolon + " IN (" + Liste + ")";
    }

    /// <summary>An object as text, for view state, a hidden field or a table.</summary>
    public static string SaveObjectToViewState(object Obj)
    {
      System.IO.StringWriter Yazi = new System.IO.StringWriter();
      new LosFormatter().Serialize(Yazi, Obj);
      return Yazi.ToString();
    }

    /// <summary>The object of such text; empty text, as a null object gives, is null.</summary>
    public static object RetrieveObjectFromViewState(string Metin)
    {
      return string.IsNullOrEmpty(Metin) ? null : new LosFormatter().Deserialize(Metin);
    }

    /// <summary>The first value of a query with parameters @p0, ..., or "" when there is no row.</summary>
    private static string DegerAl(NetRS RS, string SQL, params object[] Degerler)
    {
      RS.Ac(SQL, Degerler);
      string Deger = RS.EOF ? "" : RS.Fields(0).AsString;
      RS.Kapat();
      return Deger;
    }

    public static string StokAdiAl(NetRS RS, string StokKodu)
    {
      return DegerAl(RS, "SELECT STOK_ADI FROM STSABIT WHERE STOK_KODU = @p0", StokKodu);
    }

    /// <summary>A stock's information as HTML: its name, sales price and balance.</summary>
    public static string StokBilgiAl(NetRS RS, string StokKodu)
    {
      RS.Ac("SELECT S.STOK_ADI, S.SATIS_FIAT1, (SELECT SUM(P.TOP_GIRIS_MIK - P.TOP_CIKIS_MIK) FROM STOKPH P " +
        "WHERE P.STOK_KODU = S.STOK_KODU) BAKIYE FROM STSABIT S WHERE S.STOK_KODU = @p0", StokKodu);
      string Bilgi = RS.EOF ? "" : "<table><tr><td>Stok Adı</td><td>" + HttpUtility.HtmlEncode(RS.FieldByName("STOK_ADI").AsString) +
        "</td></tr><tr><td>Fiyat</td><td>" + RS.FieldByName("SATIS_FIAT1").AsFloat.ToString("N2") + "</td></tr><tr><td>Bakiye</td><td>" +
        RS.FieldByName("BAKIYE").AsFloat.ToString("N2") + "</td></tr></table>";
      RS.Kapat();
      return Bilgi;
    }

    /// <summary>The currency a stock is sold in; 0 the local one.</summary>
    public static int StokFiatBirimiAl(NetRS RS, string StokKodu)
    {
      string Deger = DegerAl(RS, "SELECT SAT_DOV_TIP FROM STSABIT WHERE STOK_KODU = @p0", StokKodu);
      return Deger == "" ? 0 : Convert.ToInt32(Deger);
    }

    public static string YapAciklamaAl(NetRS RS, string YapKod)
    {
      return DegerAl(RS, "SELECT YAPACIK FROM ESNYAPMAS WHERE YAPKOD = @p0", YapKod);
    }

    public static string CariIsimGetir(NetRS RS, string CariKod)
    {
      return DegerAl(RS, "SELECT CARI_ISIM FROM CASABIT WHERE CARI_KOD = @p0", CariKod);
    }

    /// <summary>The customer's default condition.</summary>
    public static string CariDefaultKosul(NetRS RS, string CariKod)
    {
      return DegerAl(RS, "SELECT KOSULKODU FROM CASABIT WHERE CARI_KOD = @p0", CariKod);
    }

    /// <summary>
    /// The open conditions valid today that meet the restriction (SQL starting with AND), the
    /// default condition first.
    /// </summary>
    public static ArrayList KosullariAl(Kernel Krnl, Sirket Srkt, string Kisit, string Varsayilan)
    {
      ArrayList Liste = new ArrayList();
      TIsimKod Kosul;
      NetRS RS = Krnl.yeniNetRS(Srkt);
      RS.Ac("SELECT KOSUL_KOD, ACIKLAMA FROM KOSULMAS WHERE KAPATILMIS = 'H' AND BASLANGICTARIHI <= " + dbToday() +
        " AND (BITISTARIHI IS NULL OR BITISTARIHI >= " + dbToday() + ") " + Kisit + "\r\n" +
        "ORDER BY CASE WHEN KOSUL_KOD = @p0 THEN 0 ELSE 1 END, KOSUL_KOD", Varsayilan);
      for (; !RS.EOF; RS.SonrakiK())
      {
        Kosul.Kod = RS.FieldByName("KOSUL_KOD").AsString;
        Kosul.Ad = RS.FieldByName("ACIKLAMA").AsString;
        Liste.Add(Kosul);
      }
      RS.Kapat();
      return Liste;
    }

    /// <summary>
    /// Prices the order's lines: by their condition when the order has one, else from the price
    /// list when the company uses it; then its totals.
    /// </summary>
    public static void FiyatHesapla(Fatura Sip, Sirket Srkt, SirketParametreler Prm)
    {
      for (int i = 0; i < Sip.KalemAdedi; i++)
      {
        if (!string.IsNullOrEmpty(Sip.Ust().KOSULKODU))
          Sip.KosulKalemHesapla(i);
        else if (Prm.OzelFiyatSistemi)
          Sip.FiyatKalemHesapla(i);
      }
      Sip.HesaplamalariYap();
    }

    /// <summary>Keeps the order's lines as the user's basket (ENETSEPET) of this branch.</summary>
    public static void SepeteEkle(NetRS RS, int KullaniciNo, Fatura Sip)
    {
      Netsis.Siparis.TNetSipSablon Sepet = new Netsis.Siparis.TNetSipSablon();
      for (int i = 0; i < Sip.KalemAdedi; i++)
        Sepet.KalemEkle(Sip.get_Kalem(i).StokKodu, Sip.get_Kalem(i).YapKod);
      int SubeKodu = Convert.ToInt32(ConfigurationManager.AppSettings["SubeKodu"]);
      RS.Calistir("DELETE FROM ENETSEPET WHERE SUBE_KODU = @p0 AND KULLANICI_NO = @p1", SubeKodu, KullaniciNo);
      RS.Calistir("INSERT INTO ENETSEPET (SUBE_KODU, KULLANICI_NO, SABLON) VALUES (@p0, @p1, @p2)",
        SubeKodu, KullaniciNo, SaveObjectToViewState(Sepet));
    }

    /// <summary>
    /// Lists the user's order templates by name after a first item: an empty one when Bos, else
    /// one asking to choose.
    /// </summary>
    public static void SablonlariListeyeEkle(NetRS RS, string Kullanici, ref DropDownList Combo, bool Bos)
    {
      Combo.Items.Clear();
      Combo.Items.Add(Bos ? "" : "(Seçiniz)");
      RS.Ac("SELECT ADI FROM ENETSIPSABLON WHERE KAYITYAPANKUL = @p0 ORDER BY ADI", Kullanici);
      for (; !RS.EOF; RS.SonrakiK())
        Combo.Items.Add(RS.FieldByName("ADI").AsString);
      RS.Kapat();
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
