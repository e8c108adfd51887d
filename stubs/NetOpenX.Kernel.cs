// Stand-in for the ERP's .NET API (NetOpenX): the kernel and its companies over a PostgreSQL
// database. The ERP's interop exposes each object as interface IX, coclass X and class XClass;
// here they are one class chain, so each member is written once. The licence answers refuse.
using System;
using System.Configuration;
using System.Threading;

namespace NetOpenX
{
  public enum TVTTipi { vtMSSQL, vtOracle, vtMDB, vtPostgres }

  public enum TIntNetsisAppEnv { naeWEBLocal }

  public class IKernel
  {
    private static int sonSessionId;
    internal string sonHata = "";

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

    public string SonNetsisHata() => sonHata;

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
}

namespace NetsisCOMLibrary
{
  /// <summary>What a caller hands the kernel to name itself.</summary>
  public interface INetInterOp
  {
    object GetObject();
  }
}
