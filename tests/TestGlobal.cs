/*
 * Sets up the application-wide objects once at start and the per-session objects each session
 * needs. At start it opens a kernel and the main company, opens a second company when the
 * configured invoice-parameter branch is set and differs from the main branch, loads parameters
 * through it, and adds an empty user table. Session_Start depends on this order, because it reads
 * the Kernel, Sirket and DalraRoParams entries from Application. Unhandled errors are stored in
 * the session and the request is moved to the error page.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Web;
using NetOpenX;

namespace Tests
{
  /// <summary>
  /// The test copy's application: fills Application and Session state with the calls that
  /// Global.TGlobal makes after its licence and semaphore lines, which the ERP stand-in refuses.
  /// </summary>
  public class TTestGlobal : HttpApplication
  {
    protected void Application_Start(object sender, EventArgs e)
    {
      Kernel Krnl = new KernelClass();
      Krnl.NetsisAppEnv = TIntNetsisAppEnv.naeWEBLocal;
      Application.Add("Kernel", Krnl);
      Krnl.SetCallerApplication(new Dorlevel.App.TNetAppIdentifier());
      Sirket Srkt = Krnl.yeniSirketEx(DalraRoLib.Units.DalraRoLib.VTTipi(),
        ConfigurationManager.AppSettings["Sirket"], Krnl.RegistryDBUser, Krnl.RegistryDBPassword,
        "ENETSIS", "SISTENE", Convert.ToInt32(ConfigurationManager.AppSettings["SubeKodu"]), true, 0);
      Srkt.AdminNetsisKullanici = true;
      Application.Add("Sirket", Srkt);
      Sirket FatPrmSrkt = Srkt;
      string FatPrmSubeKodu = ConfigurationManager.AppSettings["FatPrmSubeKodu"];
      // Ordinal comparison with "" is positive only for a non-empty string. For example, SubeKodu
      // "1" with FatPrmSubeKodu "2" opens a second company for branch 2, while "1" or an empty
      // value keeps FatPrmSrkt as the main company.
      if (String.CompareOrdinal(FatPrmSubeKodu, "") > 0 &&
        String.CompareOrdinal(FatPrmSubeKodu, ConfigurationManager.AppSettings["SubeKodu"]) != 0)
      {
        // This second company reuses the main company's DBSessionId and passes false where the
        // main company passed true.
        FatPrmSrkt = Krnl.yeniSirketEx(DalraRoLib.Units.DalraRoLib.VTTipi(),
          ConfigurationManager.AppSettings["Sirket"], Krnl.RegistryDBUser, Krnl.RegistryDBPassword,
          "ENETSIS", "SISTENE", Convert.ToInt32(FatPrmSubeKodu), false, Srkt.DBSessionId);
        FatPrmSrkt.AdminNetsisKullanici = true;
      }
      Application.Add("FatPrmSrkt", FatPrmSrkt);
      var Loader = new DalraRoLib.TNetParameterLoader();
      Loader.App = Application;
      // The loader is given Application, and FatPrmSrkt is passed for both company arguments.
      Loader.ParametreleriYukle(Krnl, FatPrmSrkt, FatPrmSrkt);
      Application.Add("Users", new Hashtable());
    }

    protected void Session_Start(object sender, EventArgs e)
    {
      var WebStruc = new DalraRoLib.TNetWebStructure();
      Session.Add("WebStruc", WebStruc);
      Hashtable Params = Application["DalraRoParams"] as Hashtable;
      // Only a value that is exactly "E" after trimming turns this on; a missing key turns it off.
      WebStruc.CariIsimGosterilsin = Params["CARIGOSTER"] != null &&
        Convert.ToString(Params["CARIGOSTER"]).Trim() == "E";
      if (Params["STBILGIDIZAYN"] != null && Convert.ToString(Params["STBILGIDIZAYN"]) != "")
      {
        Fatura StFat = (Application["Kernel"] as Kernel).yeniFatura(Application["Sirket"] as Sirket, TFaturaTip.ftStok);
        StFat.Ust().Tarih = DateTime.Today;
        StFat.Ust().FIYATTARIHI = DateTime.Today;
        StFat.SeriliHesapla = false;
        Session.Add("StBilgiFat", StFat);
      }
    }

    protected void Application_Error(object sender, EventArgs e)
    {
      // Without a session there is nowhere to store the exception, so the error is left to the
      // default handling.
      if (Context.Session == null) return;
      Exception ex = Server.GetLastError().GetBaseException();
      if (ex != null)
        Session.Add("Hata", ex);
      Server.Transfer("~/hata/NetsisHata.aspx");
    }
  }
}
