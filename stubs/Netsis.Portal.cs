// Stand-in for the ERP's portal library (Netsis.Portal): a user's portlets (ENETPORTLETTRA, each a placement of a
// definition of ENETPORTLET), their kinds, and the portal page's scripts: the portlets' frames load at opening, and
// a portlet dragged by its title bar is moved and its new place saved.
using System;
using System.Collections.Generic;
using System.IO;

namespace Netsis.Portal
{
  public enum TPortletOutputType { otData, otHTML, otHTMLPage, otStaticBinary, otDynamicBinary, otNRPOutput }

  public interface IPortlet
  {
    TPortletOutputType GetPortletOutputType();
  }

  public interface IHTMLPortlet : IPortlet
  {
    string GetHTMLOutput();
  }

  public interface IBinaryPortlet : IPortlet
  {
    string GetPortletContentType();
    string GetStaticBinaryOutputFileName();
    object GetDynamicBinaryOutput();
  }

  public interface INRPPortlet : IPortlet
  {
    string GetNRPFileName();
  }

  /// <summary>A portlet by its kind (P_TIPI): H its HTML, S a page, B a file, N an NRP report, and its value
  /// (P_DEGER) the HTML, the page's address, the file's address or the report file's name.</summary>
  internal class TPortlet : IHTMLPortlet, IBinaryPortlet, INRPPortlet
  {
    internal string Tipi, Deger, Dizin;

    public TPortletOutputType GetPortletOutputType() =>
      Tipi == "H" ? TPortletOutputType.otHTML : Tipi == "S" ? TPortletOutputType.otHTMLPage :
      Tipi == "B" ? TPortletOutputType.otStaticBinary : Tipi == "N" ? TPortletOutputType.otNRPOutput : TPortletOutputType.otData;

    public string GetHTMLOutput() => Deger;
    public string GetPortletContentType() => System.Web.MimeMapping.GetMimeMapping(Deger);
    public string GetStaticBinaryOutputFileName() => Deger;
    public object GetDynamicBinaryOutput() => File.ReadAllBytes(Path.Combine(Dizin.Replace('\\', '/'), Path.GetFileName(Deger)));
    public string GetNRPFileName() => Deger;
  }

  public class TPortletPosition
  {
    public string P_Width, P_Height, P_Left, P_Top;
  }

  /// <summary>A chart portlet's value: the first column of its SQL (P_DataTipi 0) or its script's (1).</summary>
  public class TPortletGrafikData
  {
    public string P_GrafikText, P_DataSQLVBS;
    public int P_DataTipi;
  }

  public class TPortletInfoObj
  {
    public TPortletPosition PortletPosition = new TPortletPosition();
    public TPortletGrafikData PortletGrafikData = new TPortletGrafikData();
    public int P_IncKeyNo;
    public string P_Caption, P_Tipi;
    public IPortlet PortletObj;
  }

  /// <summary>Who the portal is drawn for.</summary>
  public class TDalraRoInfo
  {
    public string KullaniciAdi, CariKodu, ENetDir, PortletPath;
    public bool IcKullaniciMi;
    public NetOpenX.Sirket Sirket;
  }

  public class TPortletList
  {
    internal readonly List<TPortletInfoObj> Liste = new List<TPortletInfoObj>();

    public int Count => Liste.Count;
    public object get_Objects(int i) => Liste[i];
  }

  public class TPortalManager
  {
    public enum TDrawMode { dmView, dmDesign }

    private readonly NetOpenX.Sirket sirket;

    public TPortalManager(NetsisCOMLibrary.ICore core, TDrawMode mode)
    {
      sirket = core.Sirket;
    }

    public TPortletList PortletList { get; } = new TPortletList();

    /// <summary>Reads the user's portlets in the order they were placed.</summary>
    public void LoadPortletsFromDB(TDalraRoInfo bilgi)
    {
      PortletList.Liste.Clear();
      NetOpenX.NetRS rs = sirket.Kernel.yeniNetRS(bilgi.Sirket ?? sirket);
      for (rs.Ac("SELECT T.INCKEYNO, T.P_LEFT, T.P_TOP, T.P_WIDTH, T.P_HEIGHT, P.* FROM ENETPORTLETTRA T INNER JOIN ENETPORTLET P " +
        "ON (P.PORTLETGUID = T.PORTLETGUID) WHERE T.KULLANICIADI = @p0 ORDER BY T.INCKEYNO", bilgi.KullaniciAdi); !rs.EOF; rs.SonrakiK())
      {
        var p = new TPortletInfoObj
        {
          P_IncKeyNo = rs.FieldByName("INCKEYNO").AsInteger, P_Caption = rs.FieldByName("P_CAPTION").AsString,
          P_Tipi = rs.FieldByName("P_TIPI").AsString,
          PortletObj = new TPortlet { Tipi = rs.FieldByName("P_TIPI").AsString, Deger = rs.FieldByName("P_DEGER").AsString, Dizin = bilgi.PortletPath }
        };
        p.PortletPosition.P_Left = rs.FieldByName("P_LEFT").AsString;
        p.PortletPosition.P_Top = rs.FieldByName("P_TOP").AsString;
        p.PortletPosition.P_Width = rs.FieldByName("P_WIDTH").AsString;
        p.PortletPosition.P_Height = rs.FieldByName("P_HEIGHT").AsString;
        p.PortletGrafikData.P_GrafikText = rs.FieldByName("P_GRAFIKTEXT").AsString;
        p.PortletGrafikData.P_DataTipi = rs.FieldByName("P_DATATIPI").AsInteger;
        p.PortletGrafikData.P_DataSQLVBS = rs.FieldByName("P_DATASQLVBS").AsString;
        PortletList.Liste.Add(p);
      }
    }

    /// <summary>Saves a placement's place and size.</summary>
    public void SavePortletToDB(TPortletInfoObj p)
    {
      sirket.Kernel.yeniNetRS(sirket).Calistir("UPDATE ENETPORTLETTRA SET P_LEFT = @p0, P_TOP = @p1, P_WIDTH = @p2, P_HEIGHT = @p3 " +
        "WHERE INCKEYNO = @p4", int.Parse(p.PortletPosition.P_Left), int.Parse(p.PortletPosition.P_Top),
        int.Parse(p.PortletPosition.P_Width), int.Parse(p.PortletPosition.P_Height), p.P_IncKeyNo);
    }

    /// <summary>Drag and drop: a portlet's div moves with its title bar, and where it is dropped its form's
    /// place is saved (the form posted with PortletID -1).</summary>
    public string GenerateDragDropScript() => @"<script type=""text/javascript"">
var Tasinan = null, FarkX = 0, FarkY = 0;
document.onmousedown = function (e) {
  e = e || window.event;
  for (var N = e.target || e.srcElement; N; N = N.parentNode)
    if (N.id && N.id.indexOf('PortalNavBar') == 0) { Tasinan = N.parentNode; break; }
  if (Tasinan) { FarkX = e.clientX - Tasinan.offsetLeft; FarkY = e.clientY - Tasinan.offsetTop; return false; }
};
document.onmousemove = function (e) {
  e = e || window.event;
  if (Tasinan) { Tasinan.style.left = (e.clientX - FarkX) + 'px'; Tasinan.style.top = (e.clientY - FarkY) + 'px'; }
};
document.onmouseup = function () {
  if (!Tasinan) return;
  var F = document.getElementById(Tasinan.id.replace('PortalDiv', 'PortalForm')), Istek = new XMLHttpRequest();
  Istek.open('POST', F.action, true);
  Istek.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
  Istek.send('PortletID=-1&PortletLeft=' + Tasinan.offsetLeft + '&PortletTop=' + Tasinan.offsetTop + '&PortletWidth=' +
    Tasinan.offsetWidth + '&PortletHeight=' + Tasinan.offsetHeight + '&IncKeyNo=' + F.IncKeyNo.value);
  Tasinan = null;
};
function PortalYukle() {
  for (var I = 0; document.getElementById('PortalForm' + I); I++) document.getElementById('PortalForm' + I).submit();
}
</script>";

    public string CallBodyLoadScript() => "PortalYukle();";

    /// <summary>A place is saved when its portlet is dropped; leaving the page has nothing left to do.</summary>
    public string CallBodyUnLoadScript() => "";
  }
}
