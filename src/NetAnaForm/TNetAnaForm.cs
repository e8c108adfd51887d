/*
 * Runs the login page. OnInit stops the page unless the application-wide kernel has module 49 and
 * a positive user-license count, and only then wires the handlers. On a first load, Page_Load
 * fills two navbars, their texts and three images from the application's DalraRoParams table. On
 * any request with C=1 it logs the user out. btnGiris_Click checks the typed name and password. On
 * success, or when the error is the must-change-password text, it records the user in the shared
 * Users table under the current session id and stores a company object with its rights and
 * restrictions in the session, then redirects. ASP.NET raises Load before a button's Click, so
 * Users is always set by Page_Load before the click handler reads it.
 */
#pragma warning disable 1591

namespace NetAnaForm
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DevExpress.Web.NavBar;
	using NetBaseForm;
	using Borland.Delphi;
	[Borland.Delphi.TUnitName("NetAnaForm")]
	public class TNetAnaForm : NetBaseForm.TNetBaseForm
	{
		/// <summary>
		/// Holds the Hashtable stored in Application["Users"], keyed by user name and holding a
		/// session id. Because it is the same object for every session, each change here is seen
		/// application-wide.
		/// </summary>
		System.Collections.Hashtable Users;
		protected DevExpress.Web.NavBar.NavBar nbKOBA1;
		protected DevExpress.Web.NavBar.NavBar nbKOBA2;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Baslik;
		protected System.Web.UI.WebControls.Literal KOBA1;
		protected System.Web.UI.WebControls.Literal KOBA2;
		protected System.Web.UI.WebControls.Literal Logo;
		protected System.Web.UI.WebControls.Literal Reklam;
		protected System.Web.UI.WebControls.Label lblKullaniciAdi;
		protected System.Web.UI.WebControls.TextBox txtKullaniciAdi;
		protected System.Web.UI.WebControls.Label lblSifre;
		protected System.Web.UI.WebControls.TextBox txtSifre;
		protected System.Web.UI.WebControls.Button btnGiris;
		protected System.Web.UI.WebControls.Literal AltResim;
		protected System.Web.UI.HtmlControls.HtmlForm AnaForm;
		
		private void InitializeComponent()
		{
			btnGiris.Click += new System.EventHandler(btnGiris_Click);
			Load += new System.EventHandler(Page_Load);
		}
		
		private void btnGiris_Click(object sender, System.EventArgs e)
		{
			// After this check, the handler reads the user name, plain credentials, user number
			// and error text from NetWebStruc.
			if (NetWebStruc.Kontrol(Krnl, Application["Sirket"] as NetOpenX.Sirket, txtKullaniciAdi.Text, txtSifre.Text))
			{
				// Hashtable.Add throws on a duplicate key, so the old entry is removed first. A
				// second login with the same name then replaces the earlier session id instead of
				// failing.
				if (Users.Contains(NetWebStruc.KullaniciAdi))
				{
					Users.Remove(NetWebStruc.KullaniciAdi);
				}
				Users.Add(NetWebStruc.KullaniciAdi, Session.SessionID);
				NetOpenX.Sirket TmpSrkt;
				// For Postgres, the database name comes from VTAdi and the Sirket setting fills
				// the next two arguments. Other database types pass the Sirket setting with the
				// kernel's registry DB user and password. Both forms pass SubeKodu through
				// Convert.ToInt32, so a missing setting gives 0 and a non-numeric one throws
				// FormatException.
				if (DalraRoLib.Units.DalraRoLib.VTTipi() != NetOpenX.TVTTipi.vtPostgres)
				{
					TmpSrkt = Krnl.yeniSirketEx(DalraRoLib.Units.DalraRoLib.VTTipi(), System.Configuration.ConfigurationSettings.AppSettings["Sirket"], Krnl.RegistryDBUser, Krnl.RegistryDBPassword, NetWebStruc.DuzKullaniciAdi, NetWebStruc.DuzSifre, System.Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["SubeKodu"]), false, Srkt.DBSessionId);
				}
				else
				{
					TmpSrkt = Krnl.yeniSirketEx(DalraRoLib.Units.DalraRoLib.VTTipi(), System.Configuration.ConfigurationSettings.AppSettings["VTAdi"], System.Configuration.ConfigurationSettings.AppSettings["Sirket"], System.Configuration.ConfigurationSettings.AppSettings["Sirket"], NetWebStruc.DuzKullaniciAdi, NetWebStruc.DuzSifre, System.Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["SubeKodu"]), false, Srkt.DBSessionId);
				}
				// Session.Add overwrites an existing key, so a repeat login replaces KulSirket,
				// NRPHaklari and StokCariKisit.
				Session.Add("KulSirket", TmpSrkt);
				Session.Add("NRPHaklari", DalraRoLib.Units.DalraRoLib.NRPHaklari(Krnl.yeniNetRS(TmpSrkt), NetWebStruc.KullaniciNo));
				Session.Add("StokCariKisit", DalraRoLib.Units.DalraRoLib.StokCariKisitlari(Krnl.yeniNetRS(TmpSrkt), NetWebStruc));
				Response.Redirect("default.htm");
			}
			else
			{
				// The alert is registered on every failed check, including the must-change case
				// below, which then goes on to log the user in anyway.
				Page.RegisterClientScriptBlock("Hata", "<SCRIPT>alert(" + DalraRoLib.Units.DalraRoLib.Trnk(NetWebStruc.HataMesaj) + ");</SCRIPT>");
				// Only this exact error text lets a failed check continue. Unlike the success
				// path, it reassigns Srkt itself and stores that in the session rather than a
				// separate company object.
				if (Borland.Delphi.Units.System.StrCompare(NetWebStruc.HataMesaj, "Şifre Değişikliği yapmanız gerekiyor.") == 0)
				{
					Response.Write(NetWebStruc.HataMesaj);
					if (DalraRoLib.Units.DalraRoLib.VTTipi() != NetOpenX.TVTTipi.vtPostgres)
					{
						// Srkt.DBSessionId is read from the old Srkt before the assignment
						// replaces it.
						Srkt = Krnl.yeniSirketEx(DalraRoLib.Units.DalraRoLib.VTTipi(), System.Configuration.ConfigurationSettings.AppSettings["Sirket"], Krnl.RegistryDBUser, Krnl.RegistryDBPassword, NetWebStruc.DuzKullaniciAdi, NetWebStruc.DuzSifre, System.Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["SubeKodu"]), false, Srkt.DBSessionId);
					}
					else
					{
						Srkt = Krnl.yeniSirketEx(DalraRoLib.Units.DalraRoLib.VTTipi(), System.Configuration.ConfigurationSettings.AppSettings["VTAdi"], System.Configuration.ConfigurationSettings.AppSettings["Sirket"], System.Configuration.ConfigurationSettings.AppSettings["Sirket"], NetWebStruc.DuzKullaniciAdi, NetWebStruc.DuzSifre, System.Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["SubeKodu"]), false, Srkt.DBSessionId);
					}
					Session.Add("KulSirket", Srkt);
					Session.Add("NRPHaklari", DalraRoLib.Units.DalraRoLib.NRPHaklari(Krnl.yeniNetRS(Srkt), NetWebStruc.KullaniciNo));
					Session.Add("StokCariKisit", DalraRoLib.Units.DalraRoLib.StokCariKisitlari(Krnl.yeniNetRS(Srkt), NetWebStruc));
					if (Users.Contains(NetWebStruc.KullaniciAdi))
					{
						Users.Remove(NetWebStruc.KullaniciAdi);
					}
					Users.Add(NetWebStruc.KullaniciAdi, Session.SessionID);
					// NetSifreDegistir's OnInit checks the Users entry made just above, so that
					// entry must exist before this redirect.
					Response.Redirect("../kullanici/NetSifreDegistir.aspx");
				}
			}
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// This read happens on postbacks too, because both the click handler and the logout
			// branch below use Users.
			Users = Application["Users"] as System.Collections.Hashtable;
			if (!IsPostBack)
			{
				// A failed approved-version check throws here, so the page does not render at all.
				if (!Srkt.OnayliSurumKontrol(3, 0, 8, 3, 2, 8))
				{
					throw new System.Exception("E-Netsis.Net'i çalıştırabilmek için onaylı sürümünüzün 3.0.8 olması gerekmektedir.");
				}
				// Each navbar gets one item in its first group. The group header comes from
				// BASLIKBILGI1 or BASLIKBILGI2, and a missing or empty value hides the whole
				// navbar.
				DevExpress.Web.NavBar.GroupItem Item = new DevExpress.Web.NavBar.GroupItem();
				Item.WrapText = false;
				nbKOBA1.Groups[0].Items.Add(Item);
				// If Application has no DalraRoParams, the as-cast gives null and this indexer
				// throws NullReferenceException.
				if ((Application["DalraRoParams"] as System.Collections.Hashtable)["BASLIKBILGI1"] != null)
				{
					nbKOBA1.Groups[0].Text = (Application["DalraRoParams"] as System.Collections.Hashtable)["BASLIKBILGI1"].ToString();
				}
				else
				{
					nbKOBA1.Groups[0].Text = "";
				}
				if (Borland.Delphi.Units.System.StrCompare(nbKOBA1.Groups[0].Text, "") == 0)
				{
					nbKOBA1.Visible = false;
				}
				Item = new DevExpress.Web.NavBar.GroupItem();
				Item.WrapText = false;
				nbKOBA2.Groups[0].Items.Add(Item);
				if ((Application["DalraRoParams"] as System.Collections.Hashtable)["BASLIKBILGI2"] != null)
				{
					nbKOBA2.Groups[0].Text = (Application["DalraRoParams"] as System.Collections.Hashtable)["BASLIKBILGI2"].ToString();
				}
				else
				{
					nbKOBA2.Groups[0].Text = "";
				}
				if (Borland.Delphi.Units.System.StrCompare(nbKOBA2.Groups[0].Text, "") == 0)
				{
					nbKOBA2.Visible = false;
				}
				// When KOBA1 or KOBA2 text is present, expanding is switched off and the text goes
				// into the matching Literal.
				if ((Application["DalraRoParams"] as System.Collections.Hashtable)["KOBA1"] != null)
				{
					nbKOBA1.EnableExpanding = false;
					KOBA1.Text = (Application["DalraRoParams"] as System.Collections.Hashtable)["KOBA1"].ToString();
				}
				if ((Application["DalraRoParams"] as System.Collections.Hashtable)["KOBA2"] != null)
				{
					nbKOBA2.EnableExpanding = false;
					KOBA2.Text = (Application["DalraRoParams"] as System.Collections.Hashtable)["KOBA2"].ToString();
				}
				// FLOGO, FREKLAM and KORA1 feed ResimGoster for Logo, Reklam and AltResim; each
				// image is skipped when its key is absent.
				if ((Application["DalraRoParams"] as System.Collections.Hashtable)["FLOGO"] != null)
				{
					DalraRoLib.Units.DalraRoLib.ResimGoster(ref Logo, (Application["DalraRoParams"] as System.Collections.Hashtable)["FLOGO"].ToString());
				}
				if ((Application["DalraRoParams"] as System.Collections.Hashtable)["FREKLAM"] != null)
				{
					DalraRoLib.Units.DalraRoLib.ResimGoster(ref Reklam, (Application["DalraRoParams"] as System.Collections.Hashtable)["FREKLAM"].ToString());
				}
				if ((Application["DalraRoParams"] as System.Collections.Hashtable)["KORA1"] != null)
				{
					DalraRoLib.Units.DalraRoLib.ResimGoster(ref AltResim, (Application["DalraRoParams"] as System.Collections.Hashtable)["KORA1"].ToString());
				}
			}
			// This runs on postbacks as well. Request["C"] searches the query string, form,
			// cookies and server variables. With C=1, the user is dropped from Users, the session
			// is ended, and a script alerts and then reloads NetAnaForm.aspx.
			if (Borland.Delphi.Units.System.StrCompare(Request["C"], "1") == 0)
			{
				Users.Remove(NetWebStruc.KullaniciAdi);
				Session.Abandon();
				Session.RemoveAll();
				string Mesaj = "<SCRIPT>alert(" + DalraRoLib.Units.DalraRoLib.Trnk("Oturumunuz sona ermiştir.") + ");window.location.href=" + DalraRoLib.Units.DalraRoLib.Trnk("NetAnaForm.aspx") + ";</SCRIPT>";
				if (! Page.IsClientScriptBlockRegistered("CikisScript"))
				{
					Page.RegisterClientScriptBlock("CikisScript", Mesaj);
				}
			}
		}
		
		/// <summary>
		/// The license checks come before InitializeComponent and base.OnInit, so an unlicensed
		/// kernel throws before any handler is attached.
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{
			// The Kernel stored in Application is cast to IKernel to reach get_EkModulVar and
			// ENetsisKulSay.
			if (! ((NetOpenX.IKernel) (Application["Kernel"] as NetOpenX.Kernel)).get_EkModulVar(49))
			{
				throw new System.Exception("DalraRo.Net lisansınız yok.");
			}
			if (((NetOpenX.IKernel) (Application["Kernel"] as NetOpenX.Kernel)).ENetsisKulSay <= 0)
			{
				throw new System.Exception("DalraRo.Net kullanıcı lisansınız yok.");
			}
			InitializeComponent();
			base.OnInit(e);
		}
		
		public TNetAnaForm()
		{
		}
		
		/// <summary>
		/// Forces the static constructor of NetAnaForm.Units.NetAnaForm to run before this class is
		/// first used.
		/// </summary>
		static TNetAnaForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetAnaForm.Units.NetAnaForm).TypeHandle);
		}
		
		/// <summary>
		/// Builds a script that replaces the inner HTML of an element whose id is formed from Key.
		/// For example, Key "KOBA1" gives nbKOBA1_Group0GroupItem0_KOBA1Cell. The new content is a
		/// 200-wide table holding DalraRoParams[Key], so that key must exist or ToString throws.
		/// </summary>
		private static string ParametreScripti(TNetAnaForm Self, string Key)
		{
			string Result = "<SCRIPT>document.getElementById(" + DalraRoLib.Units.DalraRoLib.Trnk("nb" + Key + "_Group0GroupItem0_" + Key + "Cell") + ").innerHTML=\"" + "<table width=\"200\"><tr><td>" + DalraRoLib.Units.DalraRoLib.Trnk((Self.Application["DalraRoParams"] as System.Collections.Hashtable)[Key].ToString()) + "</td></tr></table>" + "\";</SCRIPT>";
			return Result;
		}
	}
}

#pragma warning restore 1591
