/*
 * Displays the error stored in Session["Hata"] and writes its message to the event log. An error
 * raised from NetOpenX is shown with the kernel's last Netsis error text and detail instead of the
 * exception message. All text is HTML-encoded before display, and any failure while building the
 * page is reported inline instead.
 */
using Borland.Delphi;
using DalraRoLib.Units;
using NetOpenX;
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Borland.Delphi.Units;
namespace NetsisHata
{
	[Borland.Delphi.TUnitName("NetsisHata")]
	public class TNetsisHata : NetBaseForm.TNetBaseForm
	{
		/// <summary>
		/// Wraps the exception so it can be passed by reference to HataMesajiAl.
		/// </summary>
		struct HataBilgisi
		{
			public System.Exception Exc;
		}
		protected Literal ltrLogo;
		protected HtmlGenericControl Baslik;
		protected Literal ltrHata;
		void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				HataBilgisi hat = new HataBilgisi();
				
				hat.Exc = Session["Hata"] as Exception;
				// Opened with no stored error, the page has nothing to show.
				if (hat.Exc == null) return;
				string StrHata = HataMesajiAl(this, ref hat);
				
				ltrHata.Text = "<span>"+StrHata+"</span>";
				DalraRoLib.Units.DalraRoLib.WriteToEventLog(hat.Exc.Message);
				Server.ClearError();
			}
			catch (System.Exception E)
			{
				// Failures in the steps above, including an overflow in HataMesajiAyikla, are
				// written directly with the message encoded.
				Response.Write("Hata sayfasında hata :<br>"+HttpUtility.HtmlEncode(E.Message));
			}
		}
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: Bu çaðrý ASP.NET Web Form Tasarýmcý için gereklidir.
			InitializeComponent();
			base.OnInit(e);
			if (((Application["DalraRoParams"] as Hashtable)["FLOGO"]) != null)
			{
				DalraRoLib.Units.DalraRoLib.ResimGoster(ref ltrLogo, (Application["DalraRoParams"] as Hashtable)["FLOGO"].ToString());
			}
		}
		
		void InitializeComponent()
		{
			this.Load += new EventHandler( this.Page_Load);
		}
		public TNetsisHata() : base()
		{
		}
		static string HataMesajiAyikla(string Hata)
		{
			string result;
			short P;
			// Pos is 1-based and returns 0 when the tag is absent. The checked cast throws if the
			// position exceeds the range of short.
			P = checked((short) Borland.Delphi.Units.System.Pos("<Hata>", Hata));
			if (P > 0)
			{
				// The tag starts at 0-based index P-1 and is six characters long, so its text
				// begins at P+5. For "abc<Hata>xyz", Pos gives 4 and Substring(9) returns "xyz".
				result = Hata.Substring(P + 5);
			}
			else
			{
				result = Hata;
			}
			return result;
		}
		static string HataMesajiAl(TNetsisHata Self, ref HataBilgisi E)
		{
			string result;
			// A Source naming NetOpenX selects the kernel's SonNetsisHata. Its Hata text is cut
			// after the <Hata> tag and joined to Detay with a line break.
			if (Borland.Delphi.Units.System.Pos("NetOpenX",E.Exc.Source) > 0)
			{
				result = HttpUtility.HtmlEncode(TNetsisHata.HataMesajiAyikla((Self.Application["Kernel"] as NetOpenX.Kernel).SonNetsisHata.Hata))+"<br>"+HttpUtility.HtmlEncode((Self.Application["Kernel"] as NetOpenX.Kernel).SonNetsisHata.Detay);
			}
			else
			{
				result = HttpUtility.HtmlEncode(E.Exc.Message);
			}
			return result;
		}
	}
}
