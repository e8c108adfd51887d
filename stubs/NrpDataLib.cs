// Stand-in for the ERP's report library (NrpDataLib): its chart, a plain renderer that draws the given figures
// with System.Drawing (libgdiplus under Mono) as a BMP image.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace NrpDataLib
{
  public enum ENetChartSeries { ncBar, ncCircle }

  public class INetChartAxis
  {
    public bool Automatic { get; set; }
  }

  /// <summary>A chart of series of labelled values: the first series as a pie when it is one, else every
  /// series as bars side by side for each label, with the title above and the legend beside.</summary>
  public class NetTeeChartClass
  {
    private readonly List<ENetChartSeries> tipler = new List<ENetChartSeries>();
    private readonly List<List<KeyValuePair<string, double>>> seriler = new List<List<KeyValuePair<string, double>>>();
    private static readonly Color[] Renkler = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Goldenrod,
      Color.MediumPurple, Color.Chocolate, Color.CadetBlue, Color.OliveDrab, Color.HotPink, Color.SlateGray };

    /// <summary>The background as a Delphi TColor (0x00BBGGRR).</summary>
    public uint BackColor { get; set; } = 0xFFFFFF;
    public INetChartAxis BottomAxis { get; } = new INetChartAxis();
    public string TitleText { get; set; } = "";
    public bool LegendVisible { get; set; } = true;

    public void ClearAll()
    {
      tipler.Clear();
      seriler.Clear();
    }

    public void AddSeries(ENetChartSeries tip)
    {
      tipler.Add(tip);
      seriler.Add(new List<KeyValuePair<string, double>>());
    }

    /// <summary>Adds a value to the series; colour 0 chooses one.</summary>
    public void AddY(int seri, double deger, string etiket, uint renk) =>
      seriler[seri].Add(new KeyValuePair<string, double>(etiket, deger));

    /// <summary>The chart drawn in the given size, as the bytes of a BMP file.</summary>
    public object GetBitmap(int genislik, int yukseklik)
    {
      using (var resim = new Bitmap(Math.Max(genislik, 50), Math.Max(yukseklik, 50)))
      using (Graphics g = Graphics.FromImage(resim))
      using (var yazi = new Font(FontFamily.GenericSansSerif, 8))
      {
        g.Clear(Color.FromArgb((int) (BackColor & 0xFF), (int) (BackColor >> 8 & 0xFF), (int) (BackColor >> 16 & 0xFF)));
        g.DrawString(TitleText, yazi, Brushes.Black, 4, 4);
        var alan = new Rectangle(10, 24, resim.Width - (LegendVisible ? 140 : 20), resim.Height - 48);
        List<string> etiketler = seriler.SelectMany(s => s.Select(d => d.Key)).Distinct().ToList();
        bool pasta = seriler.Count > 0 && tipler[0] == ENetChartSeries.ncCircle;
        if (pasta)
        {
          double toplam = seriler[0].Sum(d => Math.Abs(d.Value));
          float aci = 0;
          int cap = Math.Max(Math.Min(alan.Width, alan.Height), 1);
          for (int i = 0; i < seriler[0].Count && toplam > 0; i++)
          {
            float dilim = (float) (360 * Math.Abs(seriler[0][i].Value) / toplam);
            using (var firca = new SolidBrush(Renkler[i % Renkler.Length]))
              g.FillPie(firca, alan.X, alan.Y, cap, cap, aci, dilim);
            aci += dilim;
          }
        }
        else if (etiketler.Count > 0)
        {
          // The bars stand on a zero line over the range from the least to the largest value, negative ones downward.
          List<double> degerler = seriler.SelectMany(s => s.Select(d => d.Value)).DefaultIfEmpty(0).ToList();
          double enKucuk = Math.Min(degerler.Min(), 0), aralik = Math.Max(Math.Max(degerler.Max(), 0) - enKucuk, 1e-9);
          float sifir = (float) (alan.Bottom + alan.Height * enKucuk / aralik);
          float genis = (float) alan.Width / etiketler.Count;
          for (int e = 0; e < etiketler.Count; e++)
          {
            for (int s = 0; s < seriler.Count; s++)
            {
              double deger = seriler[s].Where(d => d.Key == etiketler[e]).Sum(d => d.Value);
              float boy = (float) (alan.Height * deger / aralik);
              using (var firca = new SolidBrush(Renkler[s % Renkler.Length]))
                g.FillRectangle(firca, alan.X + e * genis + s * genis / seriler.Count, Math.Min(sifir, sifir - boy), genis / seriler.Count - 2, Math.Abs(boy));
            }
            g.DrawString(etiketler[e], yazi, Brushes.Black, alan.X + e * genis, alan.Bottom + 2);
          }
        }
        if (LegendVisible)
          for (int i = 0; seriler.Count > 0 && i < seriler[0].Count; i++)
          {
            using (var firca = new SolidBrush(Renkler[pasta ? i % Renkler.Length : 0]))
              g.FillRectangle(firca, resim.Width - 125, 24 + i * 14, 10, 10);
            g.DrawString(seriler[0][i].Key + ": " + seriler[0][i].Value.ToString("N2"), yazi, Brushes.Black, resim.Width - 112, 22 + i * 14);
          }
        using (var akim = new MemoryStream())
        {
          resim.Save(akim, ImageFormat.Bmp);
          return akim.ToArray();
        }
      }
    }
  }
}

namespace NrpDataLib
{
  /// <summary>
  /// An NRP report file run for a customer. The file is text, a setting a line: BASLIK=title; SORGU=the query, with
  /// @p0 the customer's code ('' for every customer); a SAHA=field;header;type;decimals line per column (type S text,
  /// I integer, F number, D date); up to three SIRA=field;E lines, the order, E to group by it; and TOPLA=field
  /// lines, the totals. Lines starting with # are comments.
  /// </summary>
  public class NRPData
  {
    private readonly List<string[]> sahalar = new List<string[]>();
    private readonly List<string[]> siralar = new List<string[]>();
    private readonly List<string> toplamlar = new List<string>();
    private readonly List<object[]> satirlar = new List<object[]>();

    internal NRPData(NetOpenX.Sirket srkt, string dosya, string cariKod)
    {
      string sorgu = "";
      foreach (string satir in File.ReadAllLines(dosya))
      {
        int esit = satir.IndexOf('=');
        if (satir.StartsWith("#") || esit < 0) continue;
        string deger = satir.Substring(esit + 1).Trim();
        switch (satir.Substring(0, esit).Trim())
        {
          case "BASLIK": RapBaslik = deger; break;
          case "SORGU": sorgu = deger; break;
          case "SAHA": sahalar.Add(deger.Split(';')); break;
          case "SIRA": siralar.Add(deger.Split(';')); break;
          case "TOPLA": toplamlar.Add(deger); break;
        }
      }
      NetOpenX.NetRS rs = srkt.Kernel.yeniNetRS(srkt);
      for (rs.Ac(sorgu, cariKod ?? ""); !rs.EOF; rs.SonrakiK())
        satirlar.Add(sahalar.Select(s => s[2] == "D" ? (object) rs.FieldByName(s[0]).AsString : rs.FieldByName(s[0]).Value).ToArray());
    }

    public string RapBaslik { get; private set; } = "";
    public string SelSahaList => string.Join("\r\n", sahalar.Select(s => s[0]));
    public string SiralamaList => string.Join("\r\n", siralar.Select(s => s[0]));
    public string TopSahaList => string.Join("\r\n", toplamlar);
    public int BoundX => sahalar.Count;
    public int BoundY => satirlar.Count;
    public string get_KolonBas(int x) => sahalar[x][1];
    public int get_KolonOndalik(int x) => int.Parse(sahalar[x][3]);

    /// <summary>The field's type as a Delphi TFieldType ordinal.</summary>
    public int get_ColDataType(int x) => sahalar[x][2] == "I" ? 3 : sahalar[x][2] == "F" ? 6 : sahalar[x][2] == "D" ? 9 : 1;

    /// <summary>Whether the report is grouped by its i-th order field.</summary>
    public bool get_OrderSum(int i) => i < siralar.Count && siralar[i].Length > 1 && siralar[i][1] == "E";

    public object get_CellValue(int x, int y) => satirlar[y][x] ?? DBNull.Value;
  }
}
