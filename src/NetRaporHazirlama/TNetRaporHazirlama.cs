/*
 * Shows a "please wait" page with a picture, whose meta refresh tag sends the browser at once
 * (delay 0) to a report page, passing the `RaporID` parameter on.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace NetRaporHazirlama
{
	public class TNetRaporHazirlama : System.Web.UI.Page
	{
		protected Literal ltrRedirect;
		protected Literal ltrWaitPicture;

		public TNetRaporHazirlama()
		{
		}

		private void InitializeComponent()
		{
			this.Load += new EventHandler(this.Page_Load);
		}

		private void Page_Load(Object sender, EventArgs e)
		{
			String RaporSayfa = this.Request["RaporSayfa"];
			// The report page is one of this site, given by a relative path: another site's address is not followed.
			if (!String.IsNullOrEmpty(RaporSayfa) && !(Uri.IsWellFormedUriString(RaporSayfa, UriKind.Relative) && (Char.IsLetterOrDigit(RaporSayfa[0]) || RaporSayfa[0] == '.')))
			{
				// A non-empty value that fails the relative-path check is replaced by
				// `NetRapor.aspx`. An empty value is left as it is.
				RaporSayfa = "NetRapor.aspx";
			}
			// The page path is attribute-encoded and `RaporID` is URL-encoded before both go into
			// the tag.
			this.ltrRedirect.Text = "<META HTTP-EQUIV=\"Refresh\" CONTENT=\"0; URL=" + HttpUtility.HtmlAttributeEncode(RaporSayfa) + "?RaporID=" + HttpUtility.UrlEncode(this.Request["RaporID"]) + "\">";
			this.ltrWaitPicture.Text = "<table height=\"100%\" width=\"100%\"><tr valign=\"middle\"><td align=\"center\"><img src=\"../Resim/hazirlik.gif\"><h1>Lütfen Bekleyiniz ...</h1></td></tr></table>";
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
	}
}
