/*
 * Runs the password-change page inside the main layout. OnInit calls the base first, then lets a
 * session through only if FormKontrol accepts it against the application's Users table. An
 * accepted session has its button wired and the form moved into the work area; any other is sent
 * to the login page. The button handler checks the old password with a query, then updates the
 * user row and NetWebStruc in step.
 */
#pragma warning disable 1591

namespace NetSifreDegistir
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using NetMainForm;
	using NetsisCOMLibrary;
	using Borland.Delphi;
	[Borland.Delphi.TUnitName("NetSifreDegistir")]
	public partial class TNetSifreDegistir : NetMainForm.TNetMainForm
	{
		protected System.Web.UI.WebControls.Label lblEskiSifre;
		protected System.Web.UI.WebControls.Label lblYeniSifre;
		protected System.Web.UI.WebControls.Label lblYeniSifreTekrar;
		protected System.Web.UI.WebControls.TextBox txtEskiSifre;
		protected System.Web.UI.WebControls.TextBox txtYeniSifre;
		protected System.Web.UI.WebControls.TextBox txtYeniSifreTekrar;
		protected System.Web.UI.WebControls.Panel pnlMain;
		protected System.Web.UI.WebControls.Button btnDegistir;
		protected System.Web.UI.WebControls.Label lblGizliSoru;
		protected System.Web.UI.WebControls.TextBox txtGizliSoru;
		protected System.Web.UI.WebControls.Label lblGizliCevap;
		protected System.Web.UI.WebControls.TextBox txtGizliCevap;
		protected System.Web.UI.HtmlControls.HtmlForm NetForm;

		private void InitializeComponent()
		{
			btnDegistir.Click += new System.EventHandler(btnDegistir_Click);
		}
		
		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);
			// The login page adds an entry to Users just before redirecting here; a session
			// without a matching entry is rejected.
			if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as System.Collections.Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi))
			{
				InitializeComponent();
				// Moving the form into WorkAreaCell makes it render inside the main layout.
				WorkAreaCell.Controls.Add(FindControl("NetForm"));
			}
			else
			{
				Response.Redirect("../giris/NetAnaForm.aspx");
			}
		}

		/// <summary>
		/// The old password must be the user's and the new one must be typed the same twice; then
		/// the new password, the secret question and its answer are saved and the must-change flag
		/// is cleared, so the menu shows again.
		/// </summary>
		private void btnDegistir_Click(object sender, System.EventArgs e)
		{
			// This query runs against the company in Application["Sirket"], not the user's
			// KulSirket from the session.
			NetOpenX.NetRS RS = Krnl.yeniNetRS(Application["Sirket"] as NetOpenX.Sirket);
			RS.Ac("SELECT 1 FROM ENETKULLANICI WHERE KULLANICINO = @p0 AND SIFRE = @p1", NetWebStruc.KullaniciNo, txtEskiSifre.Text);
			// EOF right after Ac means no row matched both the user number and the old password.
			if (RS.EOF)
			{
				DalraRoLib.Units.DalraRoLib.showNetMesaj(this, "Eski şifreniz hatalı.");
			}
			else if (txtYeniSifre.Text == "" || txtYeniSifre.Text != txtYeniSifreTekrar.Text)
			{
				// An empty new password also gets this message.
				DalraRoLib.Units.DalraRoLib.showNetMesaj(this, "Yeni şifre ile tekrarı aynı değil.");
			}
			else
			{
				RS.Calistir("UPDATE ENETKULLANICI SET SIFRE = @p0, GIZLISORU = @p1, GIZLICEVAP = @p2, SIFREDEGISTIR = '0' WHERE KULLANICINO = @p3",
					txtYeniSifre.Text, txtGizliSoru.Text, txtGizliCevap.Text, NetWebStruc.KullaniciNo);
				// NetWebStruc gets the new password and the cleared flag, so it matches the row
				// just written.
				NetWebStruc.DuzSifre = txtYeniSifre.Text;
				NetWebStruc.SifreDegistirmeli = "0";
				Menu.Visible = true;
				DalraRoLib.Units.DalraRoLib.showNetMesaj(this, "Şifreniz değiştirildi.");
			}
			RS.Kapat();
		}

		static TNetSifreDegistir()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetSifreDegistir.Units.NetSifreDegistir).TypeHandle);
		}
		
		public TNetSifreDegistir()
		{
		}
	}
}

#pragma warning restore 1591
