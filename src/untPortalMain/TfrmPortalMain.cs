/*
 * An entry page that never renders: during init it redirects to PortalMain.htm when PortalVarMi
 * reports a portal for the application's Kernel, and to NetGirisForm.aspx otherwise.
 */
namespace untPortalMain
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Borland.Delphi;
    using Borland.Vcl;
    using Netsis.Portal;
    using NetOpenX;
    using CommonQuery;
    using NetsisCOMLibrary;
    using Borland.Vcl.Units;
    using System.Runtime.CompilerServices;

	[Borland.Delphi.TUnitNameAttribute("untPortalMain")]
	public class TfrmPortalMain : System.Web.UI.Page
	{
		
		protected override void OnInit(System.EventArgs e)
		{
			if (DalraRoLib.Units.DalraRoLib.PortalVarMi(this.Application["Kernel"] as NetOpenX.Kernel))
			{
				this.Response.Redirect("PortalMain.htm");
			}
			else
			{
				this.Response.Redirect("../giris/NetGirisForm.aspx");
			}//if 
		}//OnInit
	}//TfrmPortalMain
}//untPortalMain
