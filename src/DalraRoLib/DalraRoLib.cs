using System;
using System.Collections;
using System.Configuration;
using System.Web;
using NetOpenX;

namespace DalraRoLib
{
  /// <summary>
  /// Loads the application's parameters (table ENETPARAM) into Application["DalraRoParams"].
  /// </summary>
  public class TNetParameterLoader
  {
    public HttpApplicationState App { get; set; }

    public void ParametreleriYukle(Kernel Krnl, Sirket Srkt, Sirket FatPrmSrkt)
    {
      Hashtable Params = new Hashtable();
      NetRS RS = Krnl.yeniNetRS(Srkt);
      RS.Ac("SELECT PARAMADI, DEGER FROM ENETPARAM");
      while (!RS.EOF)
      {
        Params[RS.FieldByName("PARAMADI").AsString] = RS.FieldByName("DEGER").AsString;
        RS.SonrakiK();
      }
      RS.Kapat();
      App["DalraRoParams"] = Params;
    }

    public void Free()
    {
    }
  }

  /// <summary>The signed-in web user of one session.</summary>
  public class TNetWebStructure
  {
    public bool CariIsimGosterilsin;
    public string KullaniciAdi = "";

    public void Free()
    {
    }
  }
}

namespace DalraRoLib.Units
{
  public static class DalraRoLib
  {
    /// <summary>The database type the setting VTTipi names.</summary>
    public static TVTTipi VTTipi()
    {
      return (TVTTipi) Enum.Parse(typeof(TVTTipi), ConfigurationManager.AppSettings["VTTipi"]);
    }
  }
}
