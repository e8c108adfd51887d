/*
 * Enforces a limit on concurrent requests and sets up shared kernel and company objects for the
 * web application. Application_Start checks the license and creates a named Windows semaphore
 * sized from the licensed user count. It stores the semaphore handle, kernel, company objects and
 * a user table in application state, where later handlers read them. Each request takes one
 * semaphore count in Application_BeginRequest and gives it back in Application_EndRequest, with a
 * per-request flag linking the two. Sessions get their own web structure in Session_Start and lose
 * it, with their user-table entry, in Session_End.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Web;
using Borland.Delphi;
using DalraRoLib.Units;
using NetOpenX;
using Windows = Borland.Vcl.Units.Windows;

namespace Global
{
  [TUnitName("Global")]
  public class TGlobal : System.Web.HttpApplication
  {
    internal Kernel FNetKernel;
    internal Sirket FNetSirket;
    internal Sirket FFatPrmSrkt;
    internal DalraRoLib.TNetParameterLoader FNetParamLoader;
    internal Hashtable FUsers;
    internal DalraRoLib.TNetWebStructure FNetWebStruc;
    /// <summary>
    /// Handle of the license semaphore; request handlers read the copy in application state, since
    /// ASP.NET pools several HttpApplication instances and only the one that ran Application_Start
    /// has this field set.
    /// </summary>
    internal int FSemHandle;
    internal Dorlevel.App.TNetAppIdentifier FNetAppId;

    public TGlobal()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
    }

    protected void Application_Start(Object sender, EventArgs e)
    {
      FNetKernel = new KernelClass();
      // Startup fails with an exception unless the kernel reports extra module 49 and a licensed
      // user count above zero.
      if (FNetKernel.get_EkModulVar(49) == false)
      {
        throw new Exception("ENetsis.Net lisansınız yok.");
      }
      if (FNetKernel.ENetsisKulSay <= 0)
      {
        throw new Exception("ENetsis.Net kullanıcı lisansınız yok.");
      }

      // The semaphore starts full with a floor of three counts: 2 licensed users gives 3, and 10
      // gives 10. Being named, it is shared with any other process that opens the same name.
      if (FNetKernel.ENetsisKulSay <= 3)
        FSemHandle =
          Windows.CreateSemaphore(IntPtr.Zero, 3, 3, "ENetsisLicenceSemaphore");
      else
        FSemHandle =
          Windows.CreateSemaphore(IntPtr.Zero, FNetKernel.ENetsisKulSay,
          FNetKernel.ENetsisKulSay, "ENetsisLicenceSemaphore");

      FNetKernel.NetsisAppEnv = TIntNetsisAppEnv.naeWEBLocal;
      Application.Add("SemHandle", FSemHandle);
      Application.Add("Kernel", FNetKernel);
      FNetAppId = new Dorlevel.App.TNetAppIdentifier();
      // GetObject returns the executing assembly, so the identifier is registered as caller
      // whenever that is present.
      if (FNetAppId.GetObject()!=null)
      FNetKernel.SetCallerApplication(FNetAppId);

      // A separate company object is built only when FatPrmSubeKodu is non-empty and differs from
      // SubeKodu; CompareOrdinal puts null below the empty string, so a missing setting also takes
      // the else branch. Example: SubeKodu 1 with FatPrmSubeKodu 2 opens two objects, while 1 with
      // 1 opens one.
      if (String.CompareOrdinal(System.Configuration.ConfigurationSettings.AppSettings["FatPrmSubeKodu"], "") > 0
        && String.CompareOrdinal(System.Configuration.ConfigurationSettings.AppSettings["FatPrmSubeKodu"],
        System.Configuration.ConfigurationSettings.AppSettings["SubeKodu"]) != 0)
      {
        // Non-MDB databases open with the kernel's registry credentials; MDB opens the VTAdi
        // database and passes the Sirket setting in both credential slots.
        if (DalraRoLib.Units.DalraRoLib.VTTipi() !=
          NetOpenX.TVTTipi.vtMDB)
        {
          FNetSirket = FNetKernel.yeniSirketEx(DalraRoLib.Units.DalraRoLib.
            VTTipi(), System.Configuration.ConfigurationSettings.AppSettings["Sirket"],
            FNetKernel.RegistryDBUser, FNetKernel.RegistryDBPassword,
            "ENETSIS", "SISTENE",
            Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["SubeKodu"]),
            true, 0);
        }
        else
        {
          FNetSirket = FNetKernel.yeniSirketEx(DalraRoLib.Units.DalraRoLib.
            VTTipi(), System.Configuration.ConfigurationSettings.AppSettings["VTAdi"],
            System.Configuration.ConfigurationSettings.AppSettings["Sirket"],
            System.Configuration.ConfigurationSettings.AppSettings["Sirket"],
            "ENETSIS", "SISTENE",
            Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["SubeKodu"]),
            true, 0);
        }
        FNetSirket.AdminNetsisKullanici = true;
        Application.Add("Sirket", FNetSirket);

        if (DalraRoLib.Units.DalraRoLib.VTTipi() !=
          NetOpenX.TVTTipi.vtMDB)
        {
          // Must follow the first object, since it is opened for FatPrmSubeKodu with FNetSirket's
          // DBSessionId and false, where the first passed true and 0.
          FFatPrmSrkt = FNetKernel.yeniSirketEx(DalraRoLib.Units.DalraRoLib.
            VTTipi(), System.Configuration.ConfigurationSettings.AppSettings["Sirket"],
            FNetKernel.RegistryDBUser, FNetKernel.RegistryDBPassword,
            "ENETSIS", "SISTENE",
            Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["FatPrmSubeKodu"]),
            false, FNetSirket.DBSessionId);
        }
        else
        {
          FFatPrmSrkt = FNetKernel.yeniSirketEx(DalraRoLib.Units.DalraRoLib.
            VTTipi(), System.Configuration.ConfigurationSettings.AppSettings["VTAdi"],
            System.Configuration.ConfigurationSettings.AppSettings["Sirket"],
            System.Configuration.ConfigurationSettings.AppSettings["Sirket"],
            "ENETSIS", "SISTENE",
            Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["FatPrmSubeKodu"]),
            false, FNetSirket.DBSessionId);
        }
        FFatPrmSrkt.AdminNetsisKullanici = true;
        Application.Add("FatPrmSrkt", FFatPrmSrkt);

        FNetParamLoader = new DalraRoLib.TNetParameterLoader();
        if (FNetParamLoader != null)
        {
          FNetParamLoader.App = Application;
          FNetParamLoader.ParametreleriYukle(FNetKernel, FFatPrmSrkt,
            FFatPrmSrkt);
        }
      }
      else
      {
        if (DalraRoLib.Units.DalraRoLib.VTTipi() !=
          NetOpenX.TVTTipi.vtMDB)
        {
          FNetSirket = FNetKernel.yeniSirketEx(DalraRoLib.Units.DalraRoLib.
            VTTipi(), System.Configuration.ConfigurationSettings.AppSettings["Sirket"],
            FNetKernel.RegistryDBUser, FNetKernel.RegistryDBPassword,
            "ENETSIS", "SISTENE",
            Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["SubeKodu"]),
            true, 0);
        }
        else
        {
          FNetSirket = FNetKernel.yeniSirketEx(DalraRoLib.Units.DalraRoLib.
            VTTipi(), System.Configuration.ConfigurationSettings.AppSettings["VTAdi"],
            System.Configuration.ConfigurationSettings.AppSettings["Sirket"],
            System.Configuration.ConfigurationSettings.AppSettings["Sirket"],
            "ENETSIS", "SISTENE",
            Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["SubeKodu"]),
            true, 0);
        }
        FNetSirket.AdminNetsisKullanici = true;
        Application.Add("Sirket", FNetSirket);
        // The single object is stored under both keys, so code reading FatPrmSrkt works whichever
        // branch ran.
        Application.Add("FatPrmSrkt", FNetSirket);
        FNetParamLoader = new DalraRoLib.TNetParameterLoader();
        if (FNetParamLoader != null)
        {
          FNetParamLoader.App = Application;
          FNetParamLoader.ParametreleriYukle(FNetKernel, FNetSirket,
            FNetSirket);
        }
      }
      // Maps user name to session ID; Session_End removes an entry only while it still holds the
      // ending session's ID.
      FUsers = new Hashtable();
      Application.Add("Users", FUsers);
    }

    protected void Session_Start(Object sender, EventArgs e)
    {
      FNetAppId = new Dorlevel.App.TNetAppIdentifier();
      FNetWebStruc = new DalraRoLib.TNetWebStructure();
      Session.Add("WebStruc", FNetWebStruc);
      Hashtable Params;
      Sirket FirmaNesnesi;
      Kernel KernelNesnesi;

      KernelNesnesi = Application["Kernel"] as Kernel;
      FirmaNesnesi = Application["Sirket"] as Sirket;
      // Requires "DalraRoParams" in application state; the lookups below index it without a null
      // check.
      Params = Application["DalraRoParams"] as Hashtable;
      // The flag is true only when CARIGOSTER, trimmed, is exactly E: a value of " E " sets it,
      // but "e" does not.
      FNetWebStruc.CariIsimGosterilsin = false;
      if (Params["CARIGOSTER"] != null &&
        Convert.ToString(Params["CARIGOSTER"]).Trim() == "E")
        FNetWebStruc.CariIsimGosterilsin = true;
      // A stock invoice dated today, with today's price date, is cached in the session only when
      // STBILGIDIZAYN holds a non-empty value.
      if (Params["STBILGIDIZAYN"] != null &&
        Convert.ToString(Params["STBILGIDIZAYN"]) != "")
      {
        Fatura StFat = KernelNesnesi.yeniFatura(FirmaNesnesi, (NetOpenX.TFaturaTip.ftStok));
        StFat.Ust().Tarih = DateTime.Today;
        StFat.Ust().FIYATTARIHI = DateTime.Today;
        StFat.SeriliHesapla = false;
        Session.Add("StBilgiFat", StFat);
      }
    }

    protected void Application_BeginRequest(Object sender, EventArgs e)
    {
      uint WaitRes;
      Boolean SemRelease;
      SemRelease = true;
      // Waits up to 10 seconds for a free count; a timeout writes the limit message and ends the
      // response.
      WaitRes = Windows.WaitForSingleObject(Convert.ToInt32(Application["SemHandle"]), 10000);
      if (WaitRes == Windows.WAIT_TIMEOUT)
      {
        SemRelease = false;
        Response.Write("<br><center><h4><font color=red><b>ENetsis.Net lisans sayısı aşıldı.</h4></font><hr>Lütfen daha sonra tekrar deneyiniz.</center>");
        // Response.End aborts the request here, so on timeout the flag below is never added;
        // EndRequest then reads null, which Convert.ToBoolean turns into false, and releases
        // nothing it did not take.
        Response.End();
      }
      Context.Items.Add("SemRelease", SemRelease);
    }

    protected void Application_EndRequest(Object sender, EventArgs e)
    {
      // Gives back exactly one count, and only for a request whose BeginRequest acquired one.
      if (Convert.ToBoolean(Context.Items["SemRelease"]))
        Windows.ReleaseSemaphore(Convert.ToInt32(Application["SemHandle"]), 1, IntPtr.Zero);
    }

    protected void Application_AuthenticateRequest(Object sender, EventArgs e)
    {

    }

    protected void Application_Error(Object sender, EventArgs e)
    {
      // Without session state (a missing file, a failure before the session is read) the error
      // page cannot run, and ASP.NET shows the error itself.
      if (Context.Session == null) return;
      // The innermost exception is left in the session under Hata for the error page to read after
      // the transfer.
      Exception ex = Server.GetLastError().GetBaseException();
      if (ex != null) { 
        Session.Add("Hata", ex);
      }

      Server.Transfer("~/hata/NetsisHata.aspx");
    }

    protected void Session_End(Object sender, EventArgs e)
    {
      // The ending session's own structure: the instance that runs this need not be the one that
      // started it. Its user's entry goes only while it still names this session.
      DalraRoLib.TNetWebStructure WebStruc = Session["WebStruc"] as DalraRoLib.TNetWebStructure;
      Hashtable Users = Application["Users"] as Hashtable;
      // Example: if the same user logged in again from session B, Users holds B under that name,
      // so ending session A leaves the entry alone.
      if (WebStruc.KullaniciAdi != null && String.CompareOrdinal(Convert.ToString(Users[WebStruc.KullaniciAdi]), Session.SessionID) == 0)
        Users.Remove(WebStruc.KullaniciAdi);
      WebStruc.Free();
    }

    protected void Application_End(Object sender, EventArgs e)
    {
      // Releases the kernel's library first, then closes the semaphore handle kept in application
      // state and removes its key.
      FNetKernel.FreeNetsisLibrary();
      FNetKernel = null;
      FNetSirket = null;
      FFatPrmSrkt = null;
      Windows.CloseHandle(Convert.ToInt32(Application["SemHandle"]));
      Application.Remove("SemHandle");
    }
  }
}
