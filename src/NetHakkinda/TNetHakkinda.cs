/*
 * Shows an information page with the database session id, the approved version, the kernel version
 * and the file version of dalraro.dll. OnInit first lets FormKontrol check the current session and
 * user name against the Users table kept in Application. Only a passing check attaches Page_Load
 * and moves the NetForm control into the inherited WorkAreaCell; otherwise the request is
 * redirected to the giris form.
 */
using Borland.Delphi;
using NetMainForm;
using NetOpenX;
using System;
using System.Collections;
using System.Diagnostics;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DalraRoLib.Units;
using Borland.Delphi.Units;
namespace NetHakkinda
{
	[Borland.Delphi.TUnitName("NetHakkinda")]
	public class TNetHakkinda : NetMainForm.TNetMainForm
	{
		protected Panel pnlMain;
		protected HtmlForm NetForm;
		protected Literal ltrSessionID;
		protected Literal ltrNetOpenXVersiyon;
		protected Literal ltrOnayliSurum;
		protected Literal ltrDalraRoSurum;
		void Page_Load(object sender, System.EventArgs e)
		{
			// The kernel is shared through Application["Kernel"], and the first three values shown
			// all come from it.
			NetOpenX.Kernel K = Application["Kernel"] as NetOpenX.Kernel;
			
			ltrSessionID.Text = System.Convert.ToString(K.DBSessionId());
			ltrOnayliSurum.Text = K.OnayliVersion();
			ltrNetOpenXVersiyon.Text = K.Version;
			
			// MapPath resolves ..\bin relative to this page's folder, so the version read is that
			// of the dalraro.dll in the application's bin directory.
			System.Diagnostics.FileVersionInfo FileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(Server.MapPath("..\\bin\\dalraro.dll"));
			
			ltrDalraRoSurum.Text = FileVersion.FileVersion;
		}
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// CODEGEN: Bu çaðrý ASP.NET Web Form Tasarýmcý için gereklidir.
			if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi))
			{
				InitializeComponent();
				WorkAreaCell.Controls.Add(this.FindControl("NetForm"));
			}
			else
			{
				// InitializeComponent is skipped on this path, so Page_Load is not attached here.
				Response.Redirect("../giris/NetAnaForm.aspx");
			}
		}
		public TNetHakkinda() : base()
		{
		}
		
		void InitializeComponent()
		{
			this.Load += new EventHandler( this.Page_Load);
		}
	}
}
