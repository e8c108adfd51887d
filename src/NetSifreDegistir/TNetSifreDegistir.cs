#pragma warning disable 1591

namespace NetSifreDegistir
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using CommonQuery;
	using DalraRoLib.Units;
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
		
		/// <summary>
		/// Only FormKontrol is required here, with no HakKontrol. This lets a user sent here by a
		/// forced password change open the page. Handlers are wired only when the check passes.
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);
			if (DalraRoLib.Units.DalraRoLib.FormKontrol((Application["Users"] as System.Collections.Hashtable), ((string) (Session.SessionID)), ((NetWebStruc.KullaniciAdi))) != false)
			{
				InitializeComponent();
				WorkAreaCell.Controls.Add(((System.Web.UI.Page) (this)).FindControl("NetForm"));
			}
			else
			{
				Response.Redirect("../giris/NetAnaForm.aspx");
			}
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
