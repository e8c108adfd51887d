/*
 * Hosts the ASP.NET pages in-process for the tests. TTarayici copies the web root to a temporary
 * folder, starts one application host per kind of copy, and acts as a browser that keeps cookies
 * and posts back hidden fields. Each request crosses into the host's application domain through
 * TSunucu. TSunucu wraps it in a TIstek, lets HttpRuntime process it, and gathers the status,
 * Location, cookies and body into a serializable TYanit that is returned across the domain
 * boundary. TVeri reads the database settings from the web root's Web.config and runs SQL on
 * PostgreSQL through Npgsql, both to seed data and to check it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Xml.Linq;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
  /// <summary>What the browser gets back.</summary>
  [Serializable]
  public class TYanit
  {
    /// <summary>
    /// Durum starts at 200 and is overwritten by any status the runtime sends.
    /// </summary>
    public int Durum;
    public string Govde = "";
    /// <summary>The body's bytes, for images.</summary>
    public byte[] Veri;
    /// <summary>
    /// Yer holds the Location header, so it stays null unless the page redirected.
    /// </summary>
    public string Yer;
    /// <summary>
    /// Each Set-Cookie header is kept whole, attributes included. Git later splits out the name and
    /// the value.
    /// </summary>
    public List<string> Cerezler = new List<string>();
    /// <summary>The body with its HTML entities decoded.</summary>
    public string Metin => HttpUtility.HtmlDecode(Govde);
  }

  /// <summary>Runs requests through ASP.NET inside the web root's application domain.</summary>
  public class TSunucu : MarshalByRefObject
  {
    /// <summary>
    /// A null lease keeps this remote object alive for as long as its domain lives, so the lease
    /// manager cannot drop a host between requests.
    /// </summary>
    public override object InitializeLifetimeService() => null;

    /// <summary>
    /// Runs one request to its end. Because the runtime may finish the request on another thread,
    /// the call waits up to 60 seconds for Bitti before copying the collected bytes. Govde is then
    /// the UTF-8 reading of those same bytes.
    /// </summary>
    public TYanit Istek(string yontem, string sayfa, string sorgu, string govde, string cerez)
    {
      var yanit = new TYanit();
      // A null query becomes an empty string before it reaches the worker request.
      var istek = new TIstek(yontem, sayfa, sorgu ?? "", govde, cerez, yanit);
      HttpRuntime.ProcessRequest(istek);
      istek.Bitti.WaitOne(60000);
      yanit.Veri = istek.Bayt.ToArray();
      yanit.Govde = Encoding.UTF8.GetString(yanit.Veri);
      return yanit;
    }
  }

  /// <summary>A request with its method, form body and cookies.</summary>
  class TIstek : SimpleWorkerRequest
  {
    private readonly string yontem, cerez, sayfa;
    private readonly byte[] govde;
    private readonly TYanit yanit;
    /// <summary>
    /// cikti buffers what the runtime sends between flushes, and each flush moves it into Bayt,
    /// which ends up holding the whole body.
    /// </summary>
    private readonly MemoryStream cikti = new MemoryStream();
    public readonly MemoryStream Bayt = new MemoryStream();
    /// <summary>
    /// Set when the runtime ends the request or closes the connection. Istek waits on it.
    /// </summary>
    public readonly ManualResetEvent Bitti = new ManualResetEvent(false);

    public TIstek(string yontem, string sayfa, string sorgu, string govde, string cerez, TYanit yanit)
      : base(sayfa, sorgu, TextWriter.Null)
    {
      this.yontem = yontem;
      this.sayfa = sayfa;
      // A null body means a GET, and the headers and preloaded body below then report no body.
      this.govde = govde == null ? null : Encoding.UTF8.GetBytes(govde);
      this.cerez = cerez;
      this.yanit = yanit;
      yanit.Durum = 200;
    }

    public override string GetHttpVerbName() => yontem;
    /// <summary>
    /// Paths are the page under the application root /, with nothing left over as path info.
    /// </summary>
    public override string GetUriPath() => "/" + sayfa;
    public override string GetFilePath() => "/" + sayfa;
    public override string GetPathInfo() => "";
    /// <summary>
    /// The physical file is looked up under the host's application root, which is the temporary
    /// copy.
    /// </summary>
    public override string GetFilePathTranslated() => Path.Combine(HttpRuntime.AppDomainAppPath, sayfa);

    /// <summary>
    /// The Cookie header comes from the browser's cookies. A body is always declared as URL-encoded
    /// form data, with its UTF-8 byte count as the length.
    /// </summary>
    public override string GetKnownRequestHeader(int index)
    {
      switch (index)
      {
        case HeaderCookie: return cerez;
        case HeaderContentType: return govde == null ? null : "application/x-www-form-urlencoded";
        case HeaderContentLength: return govde == null ? null : govde.Length.ToString();
        default: return base.GetKnownRequestHeader(index);
      }
    }

    public override byte[] GetPreloadedEntityBody() => govde;
    /// <summary>
    /// The whole body is handed over at once, so the runtime never asks to read more of it.
    /// </summary>
    public override bool IsEntireEntityBodyIsPreloaded() => true;
    public override void SendStatus(int statusCode, string statusDescription) => yanit.Durum = statusCode;

    /// <summary>
    /// Only Location and Set-Cookie are kept, and other headers are dropped.
    /// </summary>
    public override void SendKnownResponseHeader(int index, string value)
    {
      if (index == HeaderLocation) yanit.Yer = value;
      if (index == HeaderSetCookie) yanit.Cerezler.Add(value);
    }

    /// <summary>
    /// The same two headers are also caught by name, ignoring case, when they arrive through the
    /// unknown-header path.
    /// </summary>
    public override void SendUnknownResponseHeader(string name, string value)
    {
      if (string.Equals(name, "Location", StringComparison.OrdinalIgnoreCase)) yanit.Yer = value;
      if (string.Equals(name, "Set-Cookie", StringComparison.OrdinalIgnoreCase)) yanit.Cerezler.Add(value);
    }

    public override void SendResponseFromMemory(byte[] data, int length) => cikti.Write(data, 0, length);

    /// <summary>
    /// Each flush appends the buffered part to Bayt and empties the buffer, so no chunk is copied
    /// twice.
    /// </summary>
    public override void FlushResponse(bool finalFlush)
    {
      cikti.WriteTo(Bayt);
      cikti.SetLength(0);
    }

    public override void EndOfRequest()
    {
      // The final flush comes before the signal, so Istek sees the complete body when it wakes.
      FlushResponse(true);
      Bitti.Set();
    }

    public override void CloseConnection() => Bitti.Set();
  }

  /// <summary>The test data, in the database that web/Web.config names.</summary>
  public static class TVeri
  {
    /// <summary>
    /// Runs a statement only for its effect and discards the scalar.
    /// </summary>
    public static void Calistir(string sql, params object[] degerler) => Oku(sql, degerler);

    /// <summary>Runs the SQL; the first value of its first row, or null.</summary>
    public static object Oku(string sql, params object[] degerler)
    {
      // The appSettings are read afresh on every call, and a later key replaces an earlier one
      // with the same name.
      var ayar = new Dictionary<string, string>();
      foreach (var e in XDocument.Load(Path.Combine(TTarayici.ProjeKoku(), "web", "Web.config"))
        .Descendants("appSettings").Elements("add"))
        ayar[(string) e.Attribute("key")] = (string) e.Attribute("value");
      // The connection is built from five settings, and a missing key throws KeyNotFoundException.
      using (var baglanti = new Npgsql.NpgsqlConnection("Host=" + ayar["NetOpenX.Sunucu"] + ";Port=" + ayar["NetOpenX.Port"] +
        ";Database=" + ayar["Sirket"] + ";Username=" + ayar["NetOpenX.VTKullanici"] + ";Password=" + ayar["NetOpenX.VTSifre"]))
      {
        baglanti.Open();
        using (var komut = new Npgsql.NpgsqlCommand(sql, baglanti))
        {
          // Values are bound by position as p0, p1 and so on, which the SQL refers to as @p0, @p1.
          for (int i = 0; i < degerler.Length; i++)
            komut.Parameters.AddWithValue("p" + i, degerler[i]);
          // ExecuteScalar gives null when no row comes back, which is what Assert.Null checks rely
          // on.
          return komut.ExecuteScalar();
        }
      }
    }
  }

  /// <summary>
  /// A copy of the web root with the test assemblies in its bin/ and the given Global.asax, and a
  /// browser on it that keeps its cookies and posts forms back with their hidden fields.
  /// </summary>
  public class TTarayici
  {
    /// <summary>
    /// One host per kind of copy, keyed by the testWeb flag and shared by every browser in the run.
    /// </summary>
    private static readonly Dictionary<bool, TSunucu> sunucular = new Dictionary<bool, TSunucu>();
    private readonly TSunucu sunucu;
    /// <summary>
    /// Cookies are stored by name, so a later Set-Cookie with the same name replaces the value.
    /// </summary>
    private readonly Dictionary<string, string> cerezler = new Dictionary<string, string>();
    /// <summary>
    /// Son is the last answer, and Gonder builds its form from the hidden fields in Son's body.
    /// </summary>
    public TYanit Son;

    /// <summary>A browser on the web root copy with the test files of tests/TestWeb laid over it, or
    /// on the plain copy (the program's own Global.asax) when testWeb is false.</summary>
    public TTarayici(bool testWeb = true)
    {
      // The lock ensures that two browsers created at the same time cannot start two hosts of the
      // same kind.
      lock (sunucular)
        if (!sunucular.TryGetValue(testWeb, out sunucu))
          sunucular[testWeb] = sunucu = SunucuAc(testWeb);
    }

    public static string ProjeKoku()
    {
      string dizin = AppDomain.CurrentDomain.BaseDirectory;
      // Walks up from the test assembly's folder to the first folder that has web/Web.config. If
      // no ancestor has it, the loop ends in an exception at the file system root.
      while (!File.Exists(Path.Combine(dizin, "web", "Web.config")))
        dizin = Path.GetDirectoryName(dizin.TrimEnd('/'));
      return dizin;
    }

    private static TSunucu SunucuAc(bool testWeb)
    {
      // A fresh folder is used for each host, so hosts never share files.
      string kok = Path.Combine(Path.GetTempPath(), "dalraro-test-" + Guid.NewGuid().ToString("N"));
      Kopyala(Path.Combine(ProjeKoku(), "web"), kok);
      if (testWeb)
      {
        // Files from tests/TestWeb overwrite files at the same path in the copy. The test data
        // script runs only for this kind of host, so it runs once per test run.
        Kopyala(Path.Combine(ProjeKoku(), "tests", "TestWeb"), kok);
        TVeri.Calistir(File.ReadAllText(Path.Combine(ProjeKoku(), "tests", "veri.sql")));
      }
      // Every assembly next to the tests, the test assembly included, goes into bin, so the host
      // domain can load TSunucu and the types the tests deserialize.
      foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
        File.Copy(dll, Path.Combine(kok, "bin", Path.GetFileName(dll)), true);
      // Starts a new application domain rooted at the copy and returns a proxy to a TSunucu that
      // lives there.
      return (TSunucu) ApplicationHost.CreateApplicationHost(typeof(TSunucu), "/", kok);
    }

    private static void Kopyala(string kaynak, string hedef)
    {
      foreach (string dosya in Directory.GetFiles(kaynak, "*", SearchOption.AllDirectories))
      {
        // Rebuilds the file's relative path under the target. The +1 skips the separator after the
        // source folder.
        string yeni = Path.Combine(hedef, dosya.Substring(kaynak.Length + 1));
        Directory.CreateDirectory(Path.GetDirectoryName(yeni));
        File.Copy(dosya, yeni, true);
      }
    }

    public TYanit Git(string adres, string govde = null)
    {
      // The address is split into at most two parts, so any later ? stays in the query.
      string[] parca = adres.Split(new[] { '?' }, 2);
      var cerez = new StringBuilder();
      // All known cookies go into one Cookie header, each written as name=value followed by a
      // semicolon and a space.
      foreach (var c in cerezler)
        cerez.Append(c.Key).Append('=').Append(c.Value).Append("; ");
      // Passing a body turns the request into a POST. The leading slash is dropped because TIstek
      // adds its own.
      Son = sunucu.Istek(govde == null ? "GET" : "POST", parca[0].TrimStart('/'),
        parca.Length > 1 ? parca[1] : "", govde, cerez.ToString());
      foreach (string c in Son.Cerezler)
      {
        // Only the name=value part before the first semicolon is kept, and a cookie without an =
        // gets an empty value.
        string[] ad = c.Split(';')[0].Split(new[] { '=' }, 2);
        cerezler[ad[0].Trim()] = ad.Length > 1 ? ad[1] : "";
      }
      return Son;
    }

    /// <summary>
    /// Sets a cookie by hand, which is sent with the next request.
    /// </summary>
    public void Cerez(string ad, string deger) => cerezler[ad] = deger;

    /// <summary>Signs the user in through test/Giris.aspx, as the sign-in page's button does.</summary>
    public static TTarayici GirisYap(string ad, string sifre)
    {
      // Each sign-in gets a new browser, and so its own cookies and session, on the shared test
      // host.
      var t = new TTarayici();
      t.Git("/test/Giris.aspx?ad=" + HttpUtility.UrlEncode(ad) + "&sifre=" + HttpUtility.UrlEncode(sifre));
      return t;
    }

    /// <summary>Posts the last page's form back with its hidden fields and the given values.</summary>
    public TYanit Gonder(string adres, params string[] alanlar)
    {
      var form = new Dictionary<string, string>();
      // A hidden input is found only when its type is written in double quotes. Its value is
      // HTML-decoded, and an input without a value attribute gets an empty value.
      foreach (Match m in Regex.Matches(Son.Govde, "<input[^>]*type=\"hidden\"[^>]*>"))
        form[Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value] =
          HttpUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
      // The given values are name and value pairs applied over the hidden fields, so they replace
      // any field of the same name. A trailing name without a value is ignored.
      for (int i = 0; i + 1 < alanlar.Length; i += 2)
        form[alanlar[i]] = alanlar[i + 1];
      var govde = new StringBuilder();
      // Each pair is URL-encoded and followed by &, which leaves a trailing & at the end.
      foreach (var a in form)
        govde.Append(HttpUtility.UrlEncode(a.Key)).Append('=').Append(HttpUtility.UrlEncode(a.Value)).Append('&');
      // The form goes to adres, which need not be the page it came from.
      return Git(adres, govde.ToString());
    }
  }
}
