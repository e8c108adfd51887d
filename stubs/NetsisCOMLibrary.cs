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
    public string DBDateStr(DateTime tarih) => sirket.DateToDBStr(tarih);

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
  /// <summary>A query over the company's database: its SQL as lines, run by RecSQL or Open; Found when it
  /// returned a row.</summary>
  public class INetCommonQuery
  {
    private readonly NetOpenX.NetRS rs;

    internal INetCommonQuery(NetOpenX.Sirket srkt)
    {
      rs = srkt.Kernel.yeniNetRS(srkt);
    }

    public NetStrings SQL { get; } = new NetStrings();
    public bool Found => !rs.EOF;
    public int FieldCount => rs.FieldCount;

    /// <summary>Runs the query: true when it returns a row.</summary>
    public bool RecSQL(string sql)
    {
      rs.Ac(sql);
      return !rs.EOF;
    }

    public void Open() => rs.Ac(SQL.Text);
    public void Close() => rs.Kapat();

    public INetField FieldByName(string ad) => new INetField(rs.FieldByName(ad));
    public INetField get_Fields(int i) => new INetField(rs.Fields(i));
  }

  public class NetStrings
  {
    public string Text { get; set; } = "";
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

    /// <summary>The field's type as a Delphi TFieldType ordinal: 1 text, 3 integer, 6 number, 11 date.</summary>
    public int DataType
    {
      get
      {
        switch (Type.GetTypeCode(alan.Tip))
        {
          case TypeCode.Int16: case TypeCode.Int32: case TypeCode.Int64: return 3;
          case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: return 6;
          case TypeCode.DateTime: return 11;
          default: return 1;
        }
      }
    }
  }
}
