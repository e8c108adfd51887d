// Stand-in for the ERP's scripting and database library (NetsisCOMLibrary, CommonQuery): a company's
// queries, and a plain stand-in for its script engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace NetsisCOMLibrary
{
  /// <summary>The ERP's scripting and database library of one company.</summary>
  public class ICore
  {
    internal readonly NetOpenX.Sirket Sirket;

    internal ICore(NetOpenX.Sirket srkt)
    {
      Sirket = srkt;
    }

    public INetLibDB NetLibDB() => new INetLibDB(Sirket);
    public ScriptControl NetLibScript() => new ScriptControl();
  }

  public class INetLibDB
  {
    private readonly NetOpenX.Sirket sirket;

    internal INetLibDB(NetOpenX.Sirket srkt)
    {
      sirket = srkt;
    }

    /// <summary>A number as the database takes it in a literal.</summary>
    public string DBFloatStr(double sayi) => sayi.ToString(CultureInfo.InvariantCulture);

    /// <summary>A date as the database takes it in a literal.</summary>
    public string DBDateStr(DateTime tarih) => tarih.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

    public CommonQuery.NetQuery GetNewQuery() => new CommonQuery.NetQuery(sirket);
  }

  /// <summary>
  /// The ERP's script engine (VBScript). No engine runs here: this plain stand-in keeps the objects handed
  /// in and the variables that lines of the form <c>Name = literal</c> (a number, a "string", True or False)
  /// set; it passes over every other line. Eval gives such a variable, or null.
  /// </summary>
  public class ICoreScript
  {
    private readonly Dictionary<string, object> adlar = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

    public bool AllowUI { get; set; }

    public void AddObject(string ad, object nesne, bool uyeleriEkle) => adlar[ad] = nesne;

    public void ExecuteStatement(string kod)
    {
      foreach (string satir in kod.Split('\n'))
      {
        Match m = Regex.Match(satir.Trim(), "^([A-Za-z_][A-Za-z_0-9]*)\\s*=\\s*(?:\"((?:[^\"]|\"\")*)\"|(-?\\d+(?:\\.\\d+)?)|(True|False))$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        if (!m.Success) continue;
        adlar[m.Groups[1].Value] = m.Groups[2].Success ? m.Groups[2].Value.Replace("\"\"", "\"")
          : m.Groups[3].Success ? (object) double.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture)
          : string.Equals(m.Groups[4].Value, "True", StringComparison.OrdinalIgnoreCase);
      }
    }

    public object Eval(string ad)
    {
      object deger;
      return adlar.TryGetValue(ad.Trim(), out deger) ? deger : null;
    }
  }

  public class ScriptControl : ICoreScript
  {
  }
}

namespace CommonQuery
{
  /// <summary>A query over the company's database that keeps its first row.</summary>
  public class INetCommonQuery
  {
    private readonly NetOpenX.NetRS rs;

    internal INetCommonQuery(NetOpenX.Sirket srkt)
    {
      rs = srkt.Kernel.yeniNetRS(srkt);
    }

    /// <summary>Runs the query: true when it returns a row.</summary>
    public bool RecSQL(string sql)
    {
      rs.Ac(sql);
      return !rs.EOF;
    }

    public INetField FieldByName(string ad) => new INetField(rs.FieldByName(ad));
  }

  public class NetQuery : INetCommonQuery
  {
    internal NetQuery(NetOpenX.Sirket srkt) : base(srkt) { }
  }

  public class INetField
  {
    private readonly NetOpenX.NetField alan;

    internal INetField(NetOpenX.NetField alan)
    {
      this.alan = alan;
    }

    public string AsString => alan.AsString;
    public double AsFloat => alan.AsFloat;
  }
}
