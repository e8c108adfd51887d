// Stand-in for the ERP's .NET API (NetOpenX): recordsets over the company's PostgreSQL database.
// Ac reads the whole result; column names are handed on in upper case, as the callers read them.
using System;
using System.Data;
using System.Globalization;

namespace NetOpenX
{
  public class INetRS
  {
    private readonly Sirket sirket;
    private readonly DataTable tablo = new DataTable();
    private int kayit;

    internal INetRS(Sirket srkt)
    {
      sirket = srkt;
    }

    public bool ReportQuery { get; set; }

    /// <summary>Runs a query; values, if given, are its parameters @p0, @p1, ...</summary>
    public void Ac(string sql, params object[] degerler)
    {
      Kapat();
      try
      {
        using (var baglanti = sirket.Baglan())
        using (var komut = Komut(sql, baglanti, degerler))
        using (var okuyucu = komut.ExecuteReader())
        {
          for (int i = 0; i < okuyucu.FieldCount; i++)
            tablo.Columns.Add(okuyucu.GetName(i).ToUpperInvariant(), okuyucu.GetFieldType(i));
          var satir = new object[okuyucu.FieldCount];
          while (okuyucu.Read())
          {
            okuyucu.GetValues(satir);
            tablo.Rows.Add(satir);
          }
        }
      }
      catch (Exception ex)
      {
        HataKaydet(ex, sql);
        throw;
      }
    }

    public void OpenByUniDirectional(string sql) => Ac(sql);

    /// <summary>Runs a statement that returns no rows.</summary>
    public void Calistir(string sql, params object[] degerler)
    {
      try
      {
        using (var baglanti = sirket.Baglan())
        using (var komut = Komut(sql, baglanti, degerler))
          komut.ExecuteNonQuery();
      }
      catch (Exception ex)
      {
        HataKaydet(ex, sql);
        throw;
      }
    }

    internal static Npgsql.NpgsqlCommand Komut(string sql, Npgsql.NpgsqlConnection baglanti, params object[] degerler)
      => Komut(sql, baglanti, null, degerler);

    internal static Npgsql.NpgsqlCommand Komut(string sql, Npgsql.NpgsqlConnection baglanti, Npgsql.NpgsqlTransaction islem, params object[] degerler)
    {
      var komut = new Npgsql.NpgsqlCommand(sql, baglanti, islem);
      for (int i = 0; i < degerler.Length; i++)
        komut.Parameters.AddWithValue("p" + i, degerler[i] ?? DBNull.Value);
      return komut;
    }

    /// <summary>Keeps the error as the kernel's last one; it is raised as the ERP's own.</summary>
    private void HataKaydet(Exception ex, string sql)
    {
      sirket.Kernel.SonNetsisHata.Hata = ex.Message;
      sirket.Kernel.SonNetsisHata.Detay = sql;
      ex.Source = "NetOpenX";
    }

    public void Kapat()
    {
      tablo.Clear();
      tablo.Columns.Clear();
      kayit = 0;
    }

    public bool EOF => kayit >= tablo.Rows.Count;
    internal int RecordCount => tablo.Rows.Count;
    /// <summary>Goes to the 0-based record.</summary>
    internal void Git(int n) => kayit = n;
    public void IlkK() => kayit = 0;
    public void SonrakiK() { if (!EOF) kayit++; }
    public int FieldCount => tablo.Columns.Count;

    public NetField Fields(int i) => new NetField(this, tablo.Columns[i]);

    public NetField FieldByName(string ad)
    {
      DataColumn kolon = tablo.Columns[ad.ToUpperInvariant()];
      if (kolon == null)
        throw new ArgumentException(ad + " alanı bulunamadı.");
      return new NetField(this, kolon);
    }

    internal object Deger(DataColumn kolon)
    {
      if (EOF)
        throw new InvalidOperationException("Okunacak kayıt yok.");
      return tablo.Rows[kayit][kolon];
    }
  }

  public class NetRS : INetRS
  {
    internal NetRS(Sirket srkt) : base(srkt) { }
  }

  public class INetField
  {
    private readonly INetRS rs;
    private readonly DataColumn kolon;

    internal INetField(INetRS rs, DataColumn kolon)
    {
      this.rs = rs;
      this.kolon = kolon;
    }

    public string FieldName => kolon.ColumnName;
    internal Type Tip => kolon.DataType;
    private object Deger => rs.Deger(kolon);

    public string AsString
    {
      get
      {
        object d = Deger;
        if (d is DBNull) return "";
        if (d is DateTime t) return t.ToString(t.TimeOfDay == TimeSpan.Zero ? "d" : "G");
        return Convert.ToString(d, CultureInfo.CurrentCulture);
      }
    }

    public object Value => Deger is DBNull ? null : Deger;
    public int AsInteger => Deger is DBNull ? 0 : Convert.ToInt32(Deger, CultureInfo.InvariantCulture);
    public double AsFloat => Deger is DBNull ? 0 : Convert.ToDouble(Deger, CultureInfo.InvariantCulture);
    public DateTime AsDateTime => Deger is DBNull ? DateTime.MinValue : Convert.ToDateTime(Deger, CultureInfo.InvariantCulture);
  }

  public class NetField : INetField
  {
    internal NetField(INetRS rs, DataColumn kolon) : base(rs, kolon) { }
  }
}
