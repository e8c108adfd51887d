/*
 * Resets a forgotten password in two steps on one page. First a user name is looked up, and when
 * it is found the secret question is shown. The user's name, the expected answer and the e-mail
 * address are kept in the session. A second postback compares the typed answer with the stored one
 * and, on a match, mails a newly generated password and writes it to ENETKULLANICI. Which step a
 * postback runs depends only on which panel is visible, a state carried over from the previous
 * request.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using DalraRoLib.Units;
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using NetOpenX;
namespace NetSifreUnuttum
{
	[Borland.Delphi.TUnitName("NetSifreUnuttum")]
	public partial class TNetSifreUnuttum : NetBaseForm.TNetBaseForm
	{
		protected Label lblGizliSoru;
		protected Label lblGizliCevap;
		protected TextBox txtGizliCevap;
		protected Button btnGonder;
		protected Literal ltrGizliSoru;
		protected Panel pnlSoruCevap;
		void btnGonder_Click(object sender, EventArgs e)
		{
		}
		protected Label lblKullaniciAdi;
		protected Literal ltrKullaniciAdi;
		protected Panel pnlKullaniciAdi;
		protected Label lblBulKullaniciAdi;
		protected TextBox txtKullaniciAdi;
		protected Button btnBul;
		protected Literal ltrLogo;
		void Page_Load(object sender, System.EventArgs e)
		{
			if (IsPostBack)
			{
				// The step is chosen from the visible panel, not from the button that was pressed.
				if (pnlKullaniciAdi.Visible)
				{
					KullaniciKontrol();
				}
				else
				{
					SifreYolla();
				}
			}
			else
			{
				// A first visit always starts at the name step.
				pnlKullaniciAdi.Visible = true;
				pnlSoruCevap.Visible = false;
			}
		}
		void SifreYolla()
		{
			// The answer must match exactly, case included, because CompareOrdinal compares
			// character codes.
			if (string.CompareOrdinal(txtGizliCevap.Text, Session["SIFRE_CVP"].ToString()) == 0)
			{
				// The password is reset to a new random one, which is mailed; the stored one is never sent.
				byte[] Rastgele = new byte[6];
				new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(Rastgele);
				// Six random bytes always encode to eight Base64 characters with no padding, made
				// up of letters, digits, + and /.
				string YeniSifre = Convert.ToBase64String(Rastgele);
				StringBuilder sbMailBody = new StringBuilder();
				
				
				// The mail body is an HTML table holding the user name and the new password.
				sbMailBody.Append("<html><body> <table align=\"center\" width=\"50%\" border=\"1\" bordercolor=\"steelBlue\"> <tr> <td colspan=\"2\"><center><h3><font color=red> E-NETSİS</font></h3></center></td> </tr> <tr> <td width=\"50%\" bgColor=\"AliceBlue\"><b>Kullanıcı Adı : </b></td> <td width=\"50%\">"+ltrKullaniciAdi.Text+"</td> ");
				
				sbMailBody.Append("</tr> ");
				
				sbMailBody.Append("<tr> ");
				
				sbMailBody.Append("<td bgColor=\"AliceBlue\"><b>Şifre : </b></td> ");
				
				sbMailBody.Append("<td>"+YeniSifre+"</td> ");
				
				sbMailBody.Append("</tr> ");
				
				sbMailBody.Append("</table> ");
				
				sbMailBody.Append("</body></html>");
				
				if ((Session["SIFRE_EMAIL"] != null))
				{
					// The stored password is changed only after the mail has been sent
					// successfully, so a failed send leaves the old password in place.
					if ( Srkt.EPostaGonder(Session["SIFRE_EMAIL"].ToString(), "", "E-Netsis Şifreniz", "", sbMailBody.ToString()))
					{
						// @p0 gets the new password and @p1 gets the user name from the session,
						// in the exact spelling returned by the lookup.
						Krnl.yeniNetRS(Srkt).Calistir("UPDATE ENETKULLANICI SET SIFRE = @p0 WHERE KULLANICIADI = @p1", YeniSifre, Session["SIFRE_KULLANICI"].ToString());
						DalraRoLib.Units.DalraRoLib.showNetMesaj(this.Page, "Şifreniz e-posta adresinize gönderilmiştir.");
						// After the message is shown, a startup script sends the browser to the
						// giris form.
						ClientScript.RegisterStartupScript(GetType(), "Giris", "<script>window.location.href='../giris/NetAnaForm.aspx';</script>");
					}
					else
					{
						DalraRoLib.Units.DalraRoLib.showNetMesaj(this.Page, "Şifreniz e-posta adresinize gönderilirken bir problem oluştu.");
					}
				}
				else
				{
					DalraRoLib.Units.DalraRoLib.showNetMesaj(this.Page, "E-Posta adresiniz tanımlanmamış. \n Lütfen sistem yöneticisi ile görüşünüz.");
				}
			}
		}
		/// <summary>
		/// Finds the user by name and asks the secret question, keeping the user's name, the answer
		/// and the e-mail address in the session; an unknown user gets Hata.
		/// </summary>
		void KullaniciKontrol()
		{
			NetOpenX.NetRS RS = Krnl.yeniNetRS(Srkt);
			// Both sides go through UPPER and the input is trimmed, so the lookup ignores case and
			// surrounding spaces.
			RS.Ac("SELECT KULLANICIADI, SIFRE, GIZLISORU, GIZLICEVAP, EPOSTA FROM ENETKULLANICI WHERE UPPER(KULLANICIADI) = UPPER(@p0)", txtKullaniciAdi.Text.Trim());
			if (RS.EOF)
			{
				Hata();
				return;
			}
			Session["SIFRE_KULLANICI"] = RS.FieldByName("KULLANICIADI").AsString;
			Session["SIFRE_CVP"] = RS.FieldByName("GIZLICEVAP").AsString;
			// An empty address is stored as null, so the single null check in SifreYolla covers
			// both a missing and a blank address.
			Session["SIFRE_EMAIL"] = RS.FieldByName("EPOSTA").AsString == "" ? null : RS.FieldByName("EPOSTA").AsString;
			ltrKullaniciAdi.Text = RS.FieldByName("KULLANICIADI").AsString;
			ltrGizliSoru.Text = HttpUtility.HtmlEncode(RS.FieldByName("GIZLISORU").AsString);
			RS.Kapat();
			// Switching the panels here makes the next postback run SifreYolla.
			pnlKullaniciAdi.Visible = false;
			pnlSoruCevap.Visible = true;
		}
		void Hata()
		{
			DalraRoLib.Units.DalraRoLib.showNetMesaj(this.Page, "Tanımsız Kullanıcı.");
			// The name panel stays visible, so the next postback repeats the lookup.
			txtKullaniciAdi.Text = "";
		}
		protected HtmlGenericControl Baslik;
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: Bu çaðrý ASP.NET Web Form Tasarýmcý için gereklidir.
			InitializeComponent();
			base.OnInit(e);
			// A logo is shown only when the FLOGO setting exists.
			if (((Application["DalraRoParams"] as Hashtable)["FLOGO"]) != null)
			{
				DalraRoLib.Units.DalraRoLib.ResimGoster(ref ltrLogo, (Application["DalraRoParams"] as Hashtable)["FLOGO"].ToString());
			}
		}
		
		void InitializeComponent()
		{
			this.btnGonder.Click += new EventHandler( this.btnGonder_Click);
			this.Load += new EventHandler( this.Page_Load);
		}
	}
}
