/*
 * Serves a test page that signs a user in from the query string, as the sign-in button does. It
 * then puts the user's own company, the NRP rights and the stock and customer restrictions into
 * the session and redirects. Session["WebStruc"] and the application's Kernel and Sirket must
 * already be in place, because they are read without checks.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Web.UI;
using DalraRoLib;
using NetOpenX;

namespace Tests
{
  /// <summary>
  /// test/Giris.aspx?ad=..&amp;sifre=..: signs a user in as the sign-in page's button does, behind
  /// that page's licence check.
  /// </summary>
  public class TTestGiris : Page
  {
    protected override void OnLoad(EventArgs e)
    {
      var NetWebStruc = Session["WebStruc"] as TNetWebStructure;
      var Krnl = Application["Kernel"] as Kernel;
      var Srkt = Application["Sirket"] as Sirket;
      bool Tamam = NetWebStruc.Kontrol(Krnl, Srkt, Request["ad"], Request["sifre"]);
      // A user who must change the password still goes on and is sent to the change page below;
      // any other failure writes its message and stops.
      if (!Tamam && NetWebStruc.HataMesaj != "Şifre Değişikliği yapmanız gerekiyor.")
      {
        Response.Write(NetWebStruc.HataMesaj);
        return;
      }
      var Users = Application["Users"] as Hashtable;
      // Removing first lets Add replace an earlier session of the same user instead of throwing on
      // a duplicate key. This is how a second sign-in sends the first session away.
      Users.Remove(NetWebStruc.KullaniciAdi);
      Users.Add(NetWebStruc.KullaniciAdi, Session.SessionID);
      // The user's company is opened with the user's plain name and password and shares the
      // application company's DBSessionId.
      Sirket KulSirket = Krnl.yeniSirketEx(DalraRoLib.Units.DalraRoLib.VTTipi(), ConfigurationManager.AppSettings["VTAdi"],
        ConfigurationManager.AppSettings["Sirket"], ConfigurationManager.AppSettings["Sirket"], NetWebStruc.DuzKullaniciAdi,
        NetWebStruc.DuzSifre, Convert.ToInt32(ConfigurationManager.AppSettings["SubeKodu"]), false, Srkt.DBSessionId);
      Session.Add("KulSirket", KulSirket);
      Session.Add("NRPHaklari", DalraRoLib.Units.DalraRoLib.NRPHaklari(Krnl.yeniNetRS(KulSirket), NetWebStruc.KullaniciNo));
      Session.Add("StokCariKisit", DalraRoLib.Units.DalraRoLib.StokCariKisitlari(Krnl.yeniNetRS(KulSirket), NetWebStruc));
      // Tamam is false here only in the password-change case.
      Response.Redirect(Tamam ? "../giris/default.htm" : "../kullanici/NetSifreDegistir.aspx");
    }
  }
}
