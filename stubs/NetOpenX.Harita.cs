// Stand-in for the ERP's .NET API (NetOpenX): the map of Turkey's provinces, a plain renderer that draws each
// province given a figure as a cell of a grid in plate-code order, shaded by its share of the greatest figure.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace NetOpenX
{
  public class ITRHarita
  {
    private readonly List<KeyValuePair<string, double>> sayilar = new List<KeyValuePair<string, double>>();

    /// <summary>Adds a province's figure.</summary>
    public void SayiEkle(string il, double sayi) => sayilar.Add(new KeyValuePair<string, double>(il, sayi));

    /// <summary>The map as the bytes of a BMP file.</summary>
    public object GetBitMap()
    {
      const int Sutun = 9, En = 110, Boy = 40;
      double enBuyuk = 0;
      foreach (var s in sayilar) enBuyuk = Math.Max(enBuyuk, s.Value);
      using (var resim = new Bitmap(Sutun * En, ((sayilar.Count + Sutun - 1) / Sutun) * Boy + 1))
      using (Graphics g = Graphics.FromImage(resim))
      using (var yazi = new Font(FontFamily.GenericSansSerif, 7))
      {
        g.Clear(Color.White);
        for (int i = 0; i < sayilar.Count; i++)
        {
          int ton = enBuyuk > 0 ? (int) (200 * Math.Max(sayilar[i].Value, 0) / enBuyuk) : 0;
          var hucre = new Rectangle(i % Sutun * En, i / Sutun * Boy, En - 1, Boy - 1);
          using (var firca = new SolidBrush(Color.FromArgb(255, 255 - ton, 255 - ton)))
            g.FillRectangle(firca, hucre);
          g.DrawRectangle(Pens.Gray, hucre);
          g.DrawString(sayilar[i].Key + "\n" + sayilar[i].Value.ToString("N2"), yazi, Brushes.Black, hucre.X + 2, hucre.Y + 2);
        }
        using (var akim = new MemoryStream())
        {
          resim.Save(akim, ImageFormat.Bmp);
          return akim.ToArray();
        }
      }
    }
  }

  public class TRHarita : ITRHarita
  {
  }
}
