/*
 * Sends every request for the default page on to the giris\NetAnaForm.aspx form, doing so in
 * OnInit before any controls are built.
 */
using Borland.Delphi;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace Default
{
	[Borland.Delphi.TUnitName("Default")]
	public class TDefault : System.Web.UI.Page
	{
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: Bu çaðrý ASP.NET Web Form Tasarýmcý için gereklidir.
			Response.Redirect("giris\\NetAnaForm.aspx");
			
			InitializeComponent();
			base.OnInit(e);
		}
		
		void InitializeComponent()
		{
		}
	}
}
