/*
 * Shows the four report charts. Each Literal gets an img tag pointing at NetGrafik.aspx with one
 * session key as VK, so the browser fetches one chart image per literal.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using InternetLib;
using System.Web.UI.WebControls;
namespace NetGrafikGoster
{
    using System;
    using NetMainForm;
    using Borland.Delphi;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using DevExpress.Web.ASPxDataControls;
    using NetOpenX;
    
    	[Borland.Delphi.TUnitNameAttribute("NetGrafikGoster")]
	public class TNetGrafikGoster : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Literal MiktarBar;
		protected System.Web.UI.WebControls.Literal TutarBar;
		protected System.Web.UI.WebControls.Literal MiktarPie;
		protected System.Web.UI.WebControls.Literal TutarPie;
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void Page_Load(System.Object sender, System.EventArgs e)
		{
			SetLiteralText(TutarBar,"TutarBarDegerler");
			SetLiteralText(TutarPie,"TutarPieDegerler");
			SetLiteralText(MiktarBar,"MiktarBarDegerler");
			SetLiteralText(MiktarPie,"MiktarPieDegerler");
		}

		protected  override void  OnInit( System.EventArgs  e )
		{
			this.InitializeComponent();
			base.OnInit(e);
		}
		internal void SetLiteralText(System.Web.UI.WebControls.Literal ltr , string Value)
		{
			// Value is placed into the URL as given. The four callers pass exactly the key names
			// that NetGrafik accepts.
			ltr.Text="<img src=NetGrafik.aspx?VK="+Value+">";
		}
	} 
}
