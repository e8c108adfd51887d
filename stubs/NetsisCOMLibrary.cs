// Stand-in for the ERP's scripting and database library (NetsisCOMLibrary, CommonQuery). Its script
// engine runs the small part of VBScript that the project's scripts need: one statement a line,
// "Name = expression" or "If expression Then Name = expression", with numbers, "strings", variables,
// the members of the objects handed in (Siparis.Ust.GENELTOPLAM), + - * / & = <> < > <= >= And Or Not
// and parentheses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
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

    public CommonQuery.NetQuery GetNewQuery() => new CommonQuery.NetQuery(sirket);
  }

  public class ICoreScript
  {
    private readonly Dictionary<string, object> adlar = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    private List<string> parca;
    private int sira;

    public bool AllowUI { get; set; }

    public void AddObject(string ad, object nesne, bool uyeleriEkle) => adlar[ad] = nesne;

    public void ExecuteStatement(string kod)
    {
      foreach (string satir in kod.Split('\n'))
      {
        Oku(satir);
        if (parca.Count == 0) continue;
        bool calis = true;
        if (Kelime("If"))
        {
          calis = Dogru(Ifade());
          Bekle("Then");
        }
        string ad = parca[sira++];
        Bekle("=");
        object deger = Ifade();
        if (sira < parca.Count) throw Hata();
        if (calis) adlar[ad] = deger;
      }
    }

    public object Eval(string ifade)
    {
      Oku(ifade);
      object deger = Ifade();
      if (sira < parca.Count) throw Hata();
      return deger;
    }

    private void Oku(string satir)
    {
      parca = new List<string>();
      sira = 0;
      foreach (Match m in Regex.Matches(satir.Trim(), "\"(?:[^\"]|\"\")*\"|\\d+(?:\\.\\d+)?|[A-Za-z_][A-Za-z_0-9]*|<>|<=|>=|'.*|\\S"))
        if (!m.Value.StartsWith("'")) parca.Add(m.Value);
    }

    private bool Kelime(string k)
    {
      if (sira < parca.Count && string.Equals(parca[sira], k, StringComparison.OrdinalIgnoreCase)) { sira++; return true; }
      return false;
    }

    private void Bekle(string k)
    {
      if (!Kelime(k)) throw Hata();
    }

    private Exception Hata() => new InvalidOperationException("Betik hatası: " + string.Join(" ", parca)) { Source = "NetOpenX" };

    private static bool Dogru(object d) => d is bool b ? b : Convert.ToDouble(d, CultureInfo.InvariantCulture) != 0;
    private static double Sayi(object d) => d == null ? 0 : Convert.ToDouble(d, CultureInfo.InvariantCulture);

    private object Ifade()
    {
      object sol = Ve();
      while (Kelime("Or")) { object sag = Ve(); sol = Dogru(sol) | Dogru(sag); }
      return sol;
    }

    private object Ve()
    {
      object sol = Degil();
      while (Kelime("And")) { object sag = Degil(); sol = Dogru(sol) & Dogru(sag); }
      return sol;
    }

    private object Degil() => Kelime("Not") ? !Dogru(Degil()) : Karsilastir();

    private object Karsilastir()
    {
      object sol = Birlestir();
      foreach (string op in new[] { "=", "<>", "<=", ">=", "<", ">" })
        if (Kelime(op))
        {
          object sag = Birlestir();
          int k = sol is string || sag is string ? string.CompareOrdinal(Convert.ToString(sol, CultureInfo.InvariantCulture),
            Convert.ToString(sag, CultureInfo.InvariantCulture)) : Sayi(sol).CompareTo(Sayi(sag));
          switch (op)
          {
            case "=": return k == 0;
            case "<>": return k != 0;
            case "<=": return k <= 0;
            case ">=": return k >= 0;
            case "<": return k < 0;
            default: return k > 0;
          }
        }
      return sol;
    }

    private object Birlestir()
    {
      object sol = Topla();
      while (Kelime("&")) sol = Convert.ToString(sol, CultureInfo.InvariantCulture) + Convert.ToString(Topla(), CultureInfo.InvariantCulture);
      return sol;
    }

    private object Topla()
    {
      object sol = Carp();
      while (true)
        if (Kelime("+")) sol = Sayi(sol) + Sayi(Carp());
        else if (Kelime("-")) sol = Sayi(sol) - Sayi(Carp());
        else return sol;
    }

    private object Carp()
    {
      object sol = Tekli();
      while (true)
        if (Kelime("*")) sol = Sayi(sol) * Sayi(Tekli());
        else if (Kelime("/")) sol = Sayi(sol) / Sayi(Tekli());
        else return sol;
    }

    private object Tekli()
    {
      if (Kelime("-")) return -Sayi(Tekli());
      if (Kelime("("))
      {
        object d = Ifade();
        Bekle(")");
        return d;
      }
      if (sira >= parca.Count) throw Hata();
      string p = parca[sira++];
      if (p.StartsWith("\"")) return p.Substring(1, p.Length - 2).Replace("\"\"", "\"");
      if (char.IsDigit(p[0])) return double.Parse(p, CultureInfo.InvariantCulture);
      if (string.Equals(p, "True", StringComparison.OrdinalIgnoreCase)) return true;
      if (string.Equals(p, "False", StringComparison.OrdinalIgnoreCase)) return false;
      object deger;
      adlar.TryGetValue(p, out deger);
      while (Kelime("."))
      {
        string uye = parca[sira++];
        var argumanlar = new List<object>();
        if (Kelime("("))
          while (!Kelime(")")) { argumanlar.Add(Ifade()); Kelime(","); }
        deger = Uye(deger, uye, argumanlar.ToArray());
      }
      return deger;
    }

    /// <summary>A property's value, or what a method returns, of the object.</summary>
    private static object Uye(object nesne, string ad, object[] argumanlar)
    {
      const BindingFlags b = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
      PropertyInfo p = argumanlar.Length == 0 ? nesne.GetType().GetProperty(ad, b) : null;
      if (p != null) return p.GetValue(nesne, null);
      foreach (MethodInfo m in nesne.GetType().GetMethods(b))
        if (string.Equals(m.Name, ad, StringComparison.OrdinalIgnoreCase) && m.GetParameters().Length == argumanlar.Length)
        {
          ParameterInfo[] tipler = m.GetParameters();
          for (int i = 0; i < argumanlar.Length; i++)
            argumanlar[i] = Convert.ChangeType(argumanlar[i], tipler[i].ParameterType, CultureInfo.InvariantCulture);
          return m.Invoke(nesne, argumanlar);
        }
      throw new MissingMemberException(nesne.GetType().Name, ad);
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
