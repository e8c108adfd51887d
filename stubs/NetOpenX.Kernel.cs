// Stand-in for the ERP's .NET API (NetOpenX): the kernel and its companies over a PostgreSQL
// database. The ERP's interop exposes each object as interface IX, coclass X and class XClass;
// here they are one class chain, so each member is written once. The licence answers refuse.
using System;
using System.Configuration;
using System.Net.Mail;
using System.Threading;

namespace NetOpenX
{
  public enum TVTTipi { vtMSSQL, vtOracle, vtMDB, vtPostgres }

  public enum TIntNetsisAppEnv { naeWEBLocal }

  /// <summary>The kinds of a user's right: to use a program, or to see (run) it.</summary>
  public enum TNXHakTipi { haNormal, haKararli }

  /// <summary>What a number is, for its decimals.</summary>
  public enum TNXNDSOndalikTipi { _ntTutar }

  /// <summary>The kernel's last error.</summary>
  public class TNetsisHata
  {
    public string Hata = "";
    public string Detay = "";
  }

  public class IKernel
  {
    private static int sonSessionId;

    public TNetsisHata SonNetsisHata { get; } = new TNetsisHata();

    public string Version => "3.0.8";
    public string OnayliVersion() => "3.0.8";
    public int DBSessionId() => sonSessionId;

    public TIntNetsisAppEnv NetsisAppEnv { get; set; }

    /// <summary>Extra modules are licensed by the ERP vendor; this stand-in has no licence.</summary>
    public bool get_EkModulVar(int modulNo) => false;

    /// <summary>Licensed web users; this stand-in has no licence.</summary>
    public int ENetsisKulSay => 0;

    internal object CallerApplication;

    public void SetCallerApplication(NetsisCOMLibrary.INetInterOp app)
    {
      CallerApplication = app.GetObject();
    }

    /// <summary>The database role the kernel's registry holds: the settings NetOpenX.VTKullanici and
    /// NetOpenX.VTSifre.</summary>
    public string RegistryDBUser => ConfigurationManager.AppSettings["NetOpenX.VTKullanici"];
    public string RegistryDBPassword => ConfigurationManager.AppSettings["NetOpenX.VTSifre"];

    /// <summary>Opens company database vtAdi on the server the settings NetOpenX.Sunucu and
    /// NetOpenX.Port name, as ERP user kullanici. A new database session is opened unless
    /// yeniSession is false and dbSessionId names an open one.</summary>
    public Sirket yeniSirketEx(TVTTipi vtTipi, string vtAdi, string vtKullanici, string vtSifre,
      string kullanici, string sifre, int subeKodu, bool yeniSession, int dbSessionId)
    {
      if (vtTipi != TVTTipi.vtPostgres)
        throw new NotSupportedException("Bu sunucuda yalnızca PostgreSQL veritabanı vardır.");
      var srkt = new Sirket(this, "Host=" + ConfigurationManager.AppSettings["NetOpenX.Sunucu"] +
        ";Port=" + ConfigurationManager.AppSettings["NetOpenX.Port"] + ";Database=" + vtAdi +
        ";Username=" + vtKullanici + ";Password=" + vtSifre, kullanici, subeKodu,
        !yeniSession && dbSessionId != 0 ? dbSessionId : Interlocked.Increment(ref sonSessionId));
      srkt.Baglan().Dispose();
      return srkt;
    }

    public NetRS yeniNetRS(Sirket srkt) => new NetRS(srkt);

    public Fatura yeniFatura(Sirket srkt, TFaturaTip tip) => new Fatura(srkt, tip);

    /// <summary>The company's parameters, read from NETSIS.SIRKETPARAM.</summary>
    public SirketParametreler yeniSirketParametreler(Sirket srkt)
    {
      NetRS rs = yeniNetRS(srkt);
      rs.Ac("SELECT * FROM NETSIS.SIRKETPARAM");
      return new SirketParametreler { EsnekYapilandirma = !rs.EOF && rs.FieldByName("ESNEKYAPILANDIRMA").AsString == "E",
        OzelFiyatSistemi = !rs.EOF && rs.FieldByName("OZELFIYATSISTEMI").AsString == "E" };
    }

    public NetsisCOMLibrary.ICore yeniNetsisCore(Sirket srkt) => new NetsisCOMLibrary.ICore(srkt);

    public Basim yeniBasim(Sirket srkt) => new Basim(srkt);

    public INetResim yeniResim(Sirket srkt) => new NetResim(srkt);

    public Kur yeniKur(Sirket srkt) => new Kur(srkt);

    public IsAkis yeniIsAkis(Sirket srkt) => new IsAkis(srkt);

    public TRHarita yeniTRHarita(Sirket srkt) => new TRHarita();

    public CrmSkySabit yeniCRMSikayet(Sirket srkt, bool yeni) => new CrmSkySabit(srkt);

    public CrmAnketCevapSabit yeniCRMAnketCevap(Sirket srkt, bool yeni) => new CrmAnketCevapSabit(srkt);

    public IBscTabloRapor yeniBscTablo(Sirket srkt, string modelKod, bool baslikli) => new IBscTabloRapor(srkt, modelKod, baslikli);

    public IBscGrafikRapor yeniBscGrafik(Sirket srkt, string modelKod, bool baslikli) => new IBscGrafikRapor(srkt, modelKod, baslikli);

    public void FreeNetsisLibrary()
    {
    }
  }

  public class Kernel : IKernel
  {
  }

  public class KernelClass : Kernel
  {
  }

  public class ISirket
  {
    internal readonly IKernel Kernel;
    internal readonly string BaglantiCumlesi;

    internal ISirket(IKernel kernel, string baglanti, string kullanici, int subeKodu, int dbSessionId)
    {
      Kernel = kernel;
      BaglantiCumlesi = baglanti;
      KullaniciAdi = kullanici;
      SubeKodu = subeKodu;
      DBSessionId = dbSessionId;
    }

    public string KullaniciAdi { get; }
    public int SubeKodu { get; }
    public int DBSessionId { get; }
    public bool AdminNetsisKullanici { get; set; }

    /// <summary>Whether the company's ERP user holds the right: rows of NETSIS.KULHAK. The ERP's
    /// admin user holds every right.</summary>
    public bool HakKontrol(int modul, int hak, TNXHakTipi tip)
    {
      if (AdminNetsisKullanici) return true;
      return DegerOku("SELECT 1 FROM NETSIS.KULHAK WHERE KULLANICI = @p0 AND MODUL = @p1 AND HAK = @p2 AND HAKTIPI = @p3",
        KullaniciAdi, modul, hak, (int) tip) != null;
    }

    /// <summary>A message text of NETSIS.MESAJ, or "" when there is none.</summary>
    public string MesajGetir(int modul, int mesajNo)
    {
      return Convert.ToString(DegerOku("SELECT MESAJ FROM NETSIS.MESAJ WHERE MODUL = @p0 AND MESAJNO = @p1", modul, mesajNo));
    }

    /// <summary>Whether the kernel's approved version lies between a.b.c and d.e.f.</summary>
    public bool OnayliSurumKontrol(int a, int b, int c, int d, int e, int f)
    {
      var surum = new Version(Kernel.OnayliVersion());
      return surum >= new Version(a, b, c) && surum <= new Version(d, e, f);
    }

    /// <summary>Sends an e-mail: it is written to the pickup folder that the setting
    /// NetOpenX.PostaDizini names, from the address of the setting NetOpenX.PostaAdresi.</summary>
    public bool EPostaGonder(string kime, string bilgi, string konu, string ek, string govde)
    {
      try
      {
        var posta = new MailMessage(ConfigurationManager.AppSettings["NetOpenX.PostaAdresi"], kime, konu, govde)
          { IsBodyHtml = govde.TrimStart().StartsWith("<") };
        if (bilgi != "") posta.CC.Add(bilgi);
        if (ek != "") posta.Attachments.Add(new Attachment(ek));
        var smtp = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory,
          PickupDirectoryLocation = ConfigurationManager.AppSettings["NetOpenX.PostaDizini"] };
        System.IO.Directory.CreateDirectory(smtp.PickupDirectoryLocation);
        smtp.Send(posta);
        return true;
      }
      catch (Exception ex)
      {
        Kernel.SonNetsisHata.Hata = ex.Message;
        return false;
      }
    }

    /// <summary>Whether the company has the special parameter (NETSIS.OZELPARAM).</summary>
    public bool OzelParametreVarmi(string grup, string ad)
    {
      return DegerOku("SELECT 1 FROM NETSIS.OZELPARAM WHERE GRUP = @p0 AND ADI = @p1", grup, ad) != null;
    }

    /// <summary>A chart portlet's image: its value as a bar under its text.</summary>
    public object PortletCiz(string baslik, double deger)
    {
      var grafik = new NrpDataLib.NetTeeChartClass { TitleText = baslik, LegendVisible = false };
      grafik.AddSeries(NrpDataLib.ENetChartSeries.ncBar);
      grafik.AddY(0, deger, deger.ToString("N2"), 0);
      return grafik.GetBitmap(300, 200);
    }

    /// <summary>Runs the NRP report file for the customer ("" for every customer).</summary>
    public object NRPRaporGetir(string dosya, string cariKod) => new NrpDataLib.NRPData((Sirket) this, dosya, cariKod);

    /// <summary>A date as the database takes it in a literal.</summary>
    public string DateToDBStr(DateTime tarih) => tarih.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>A number with the given decimals, as the user reads it.</summary>
    public string NetsisFloatToStr(double sayi, short ondalik, TNXNDSOndalikTipi tip) => sayi.ToString("N" + ondalik);

    /// <summary>The first column of the first row of a query with parameters @p0, @p1, ...;
    /// null when there is no row.</summary>
    private string DegerOku(string sql, params object[] degerler)
    {
      var rs = new NetRS((Sirket) this);
      rs.Ac(sql, degerler);
      return rs.EOF ? null : rs.Fields(0).AsString;
    }

    internal Npgsql.NpgsqlConnection Baglan()
    {
      var baglanti = new Npgsql.NpgsqlConnection(BaglantiCumlesi);
      baglanti.Open();
      return baglanti;
    }
  }

  public class Sirket : ISirket
  {
    internal Sirket(IKernel kernel, string baglanti, string kullanici, int subeKodu, int dbSessionId)
      : base(kernel, baglanti, kullanici, subeKodu, dbSessionId) { }
  }

  /// <summary>The pictures of a record (RESIMLER), numbered from 1.</summary>
  public class INetResim
  {
    private readonly NetRS rs;

    internal INetResim(Sirket srkt)
    {
      rs = srkt.Kernel.yeniNetRS(srkt);
    }

    /// <summary>Reads the pictures of the record of that kind and code, those that meet the condition
    /// on ACIKLAMA when one is given.</summary>
    public void ResimleriOku(int tip, string kod, string kosul)
    {
      rs.Ac("SELECT ACIKLAMA, RESIM FROM RESIMLER WHERE TIP = @p0 AND KOD = @p1" + (kosul == "" ? "" : " AND " + kosul) +
        " ORDER BY SIRA", tip, kod);
    }

    public int ResimSayisi => rs.RecordCount;

    public string AciklamaGetir(int n)
    {
      rs.Git(n - 1);
      return rs.FieldByName("ACIKLAMA").AsString;
    }

    public object ResimGetir(int n)
    {
      if (n < 1 || n > ResimSayisi) return null;
      rs.Git(n - 1);
      return rs.FieldByName("RESIM").Value;
    }
  }

  public class NetResim : INetResim
  {
    internal NetResim(Sirket srkt) : base(srkt) { }
  }

  /// <summary>A balanced-scorecard model (BSCMODELMAS) as an HTML table of its indicators (BSCMODELTRA): target
  /// and actual; with the model's name as caption when asked.</summary>
  public class IBscTabloRapor
  {
    private readonly Sirket sirket;
    private readonly string model;
    private readonly bool baslikli;

    internal IBscTabloRapor(Sirket srkt, string modelKod, bool baslikli)
    {
      sirket = srkt;
      model = modelKod;
      this.baslikli = baslikli;
    }

    public string HTML { get; protected set; } = "";

    public void RaporHazirla() => HTML = Ciz(false);

    /// <summary>The table; as a chart, each actual also as a bar of its share of the target.</summary>
    internal string Ciz(bool grafik)
    {
      NetRS rs = sirket.Kernel.yeniNetRS(sirket);
      rs.Ac("SELECT M.MODELADI, T.GOSTERGE, T.HEDEF, T.GERCEK FROM BSCMODELMAS M INNER JOIN BSCMODELTRA T ON (T.MODELKOD = M.MODELKOD) " +
        "WHERE M.MODELKOD = @p0 ORDER BY T.SIRA", model);
      var b = new System.Text.StringBuilder("<table class=\"bsc\">");
      if (baslikli && !rs.EOF) b.Append("<caption>" + System.Web.HttpUtility.HtmlEncode(rs.FieldByName("MODELADI").AsString) + "</caption>");
      b.Append("<tr><th>Gösterge</th><th>Hedef</th><th>Gerçekleşen</th></tr>");
      for (; !rs.EOF; rs.SonrakiK())
      {
        double hedef = rs.FieldByName("HEDEF").AsFloat, gercek = rs.FieldByName("GERCEK").AsFloat;
        b.Append("<tr><td>" + System.Web.HttpUtility.HtmlEncode(rs.FieldByName("GOSTERGE").AsString) + "</td><td>" + hedef.ToString("N2") +
          "</td><td>" + (grafik ? "<div style=\"background:steelblue;width:" + (hedef == 0 ? 0 : (int) Math.Min(100, 100 * gercek / hedef)) +
          "%\">" + gercek.ToString("N2") + "</div>" : gercek.ToString("N2")) + "</td></tr>");
      }
      return b.Append("</table>").ToString();
    }
  }

  public class IBscGrafikRapor : IBscTabloRapor
  {
    internal IBscGrafikRapor(Sirket srkt, string modelKod, bool baslikli) : base(srkt, modelKod, baslikli) { }

    public void ModelCiz() => HTML = Ciz(true);
  }

  public enum TIsAkisDBOpType { iddInsert, iddModify, iddDelete }

  /// <summary>A workflow record (NETSIS.ISAKIS): approved (DURUM O) or rejected (R) with a note.</summary>
  public class IIsAkis
  {
    private readonly NetRS rs;

    internal IIsAkis(Sirket srkt)
    {
      rs = srkt.Kernel.yeniNetRS(srkt);
    }

    public int ONAYNUMARASI { get; private set; }
    public int ModulNo { get; private set; }
    public int ProgramNo { get; private set; }

    public void Oku(int onayNo)
    {
      rs.Ac("SELECT * FROM NETSIS.ISAKIS WHERE ONAYNUMARASI = @p0", onayNo);
      ONAYNUMARASI = onayNo;
      ModulNo = rs.FieldByName("MODUL_NO").AsInteger;
      ProgramNo = rs.FieldByName("PROGRAM_NO").AsInteger;
    }

    public void Onayla(string aciklama) => Durum("O", aciklama);
    public void Reddet(string aciklama) => Durum("R", aciklama);

    private void Durum(string durum, string aciklama)
    {
      rs.Calistir("UPDATE NETSIS.ISAKIS SET DURUM = @p0, ACIKLAMA = @p1 WHERE ONAYNUMARASI = @p2", durum, aciklama ?? "", ONAYNUMARASI);
    }

    /// <summary>Takes the record out of the workflow.</summary>
    public void IsAkistanSil() => rs.Calistir("DELETE FROM NETSIS.ISAKIS WHERE ONAYNUMARASI = @p0", ONAYNUMARASI);
  }

  public class IsAkis : IIsAkis
  {
    internal IsAkis(Sirket srkt) : base(srkt) { }
  }

  public enum TOkumaTipi { otGenis }

  /// <summary>Currency rates (NETSIS.DOVIZ).</summary>
  public class IKur
  {
    private readonly NetRS rs;

    internal IKur(Sirket srkt)
    {
      rs = srkt.Kernel.yeniNetRS(srkt);
    }

    public double DOV_SATIS { get; private set; }

    /// <summary>Opens the rates that meet the condition, its ORDER BY included.</summary>
    public void kayitOku(TOkumaTipi tip, string kosul) => rs.Ac("SELECT * FROM NETSIS.DOVIZ WHERE " + kosul);

    /// <summary>Reads the rate opened next; none gives 0.</summary>
    public void kayitOku()
    {
      DOV_SATIS = rs.EOF ? 0 : rs.FieldByName("DOV_SATIS").AsFloat;
      rs.SonrakiK();
    }
  }

  public class Kur : IKur
  {
    internal Kur(Sirket srkt) : base(srkt) { }
  }

  public class ISirketParametreler
  {
    /// <summary>Stocks are configured by feature (ESNYAP* tables).</summary>
    public bool EsnekYapilandirma { get; set; }
    /// <summary>Prices come from the price list (STOKFIAT).</summary>
    public bool OzelFiyatSistemi { get; set; }
  }

  public class SirketParametreler : ISirketParametreler
  {
  }
}

namespace NetsisCOMLibrary
{
  /// <summary>What a caller hands the kernel to name itself.</summary>
  public interface INetInterOp
  {
    object GetObject();
  }
}
