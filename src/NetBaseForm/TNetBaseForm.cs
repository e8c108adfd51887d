/*
 * Base page that binds each request to shared session and application objects and post-processes
 * its output. OnInit loads the web structure, the kernel and the Sirket objects, adds three
 * literal controls, then runs InitializeComponent. On first requests, InitializeComponent lets
 * Dillestir replace numeric Text values across the control tree with text returned by
 * Srkt.MesajGetir. OnPreRender fills the PageTitle control, and Render may buffer the finished
 * markup and strip whitespace from it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web.ASPxDataControls;
using System.Collections;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using DalraRoLib.Units;
using NetOpenX;
using System.Text.RegularExpressions;
namespace NetBaseForm
{
	[global::Borland.Delphi.TUnitNameAttribute("NetBaseForm")] 
	public class TNetBaseForm : global::System.Web.UI.Page {
		/// <summary>
		/// These four references are filled in OnInit. Because they are read with as, each is null
		/// when its state entry is absent or holds another type.
		/// </summary>
		protected internal global::DalraRoLib.TNetWebStructure NetWebStruc;
		
		protected internal global::NetOpenX.Kernel Krnl;
		protected internal global::NetOpenX.Sirket Srkt;
		protected internal global::NetOpenX.Sirket FatPrmSrkt;
		internal global::System.Web.UI.WebControls.Literal CSSLink;
		internal global::System.Web.UI.WebControls.Literal CustomCSSLink;
		internal global::System.Web.UI.WebControls.Literal DorlevelTag;
		
		/// <summary>
		/// Dillestir works on the children of the control it receives, so each direct child of the
		/// page is visited as a container and only its descendants are translated.
		/// </summary>
		private void InitializeComponent() {
			if ( ! this.IsPostBack ) 
			{
				int IlkIndeks = 0;
				int SonIndeks = this.Controls.Count-1;
				for (int i = IlkIndeks; i <= SonIndeks; i ++)
				{
					this.Dillestir(this.Controls[i]);
				}
			}
		}

		protected override void OnInit(EventArgs e) {
			this.NetWebStruc = Session["WebStruc"] as global::DalraRoLib.TNetWebStructure;
			this.Krnl = Application["Kernel"] as global::NetOpenX.Kernel;
			// A session-level KulSirket takes precedence over the application-wide Sirket.
			if ( Session["KulSirket"] != null ) 
			{
				this.Srkt = Session["KulSirket"] as global::NetOpenX.Sirket;
			}
			else 
			{
				this.Srkt = Application["Sirket"] as global::NetOpenX.Sirket;
			}
			this.FatPrmSrkt = Application["FatPrmSrkt"] as global::NetOpenX.Sirket;
			this.CSSLink = new global::System.Web.UI.WebControls.Literal();
			this.CSSLink.Text = global::DalraRoLib.Units.DalraRoLib.DALRARO_CSS;
			this.Controls.Add(this.CSSLink);
			
			this.CustomCSSLink = new global::System.Web.UI.WebControls.Literal();
			this.CustomCSSLink.Text = global::DalraRoLib.Units.DalraRoLib.CUSTOM_CSS;
			this.Controls.Add(this.CustomCSSLink);
			
			this.DorlevelTag = new global::System.Web.UI.WebControls.Literal();
			this.DorlevelTag.Text = ("<span class=beyazYazi style=\"font-size: 0;\">" + global::DalraRoLib.Units.DalraRoLib.DORLEVEL_TAG) + "</span>";
			this.Controls.Add(this.DorlevelTag);
			
			// Translation must follow the Srkt assignment above, because Dillestir calls
			// Srkt.MesajGetir.
			this.InitializeComponent();
			base.OnInit(e);
		}

		protected override void OnPreRender(EventArgs e) {
			base.OnPreRender(e);
			global::System.Web.UI.HtmlControls.HtmlGenericControl PageTitle = this.Page.FindControl("PageTitle") as global::System.Web.UI.HtmlControls.HtmlGenericControl;
			// Reaching the parameter lookup requires Application["DalraRoParams"] to hold a
			// Hashtable. A missing or empty UYGBASLIK falls back to the fixed title.
			if ( PageTitle != null ) 
			{
				if ( ((Hashtable) Application["DalraRoParams"])["UYGBASLIK"] != null ) 
				{
					if ( !(global::Borland.Delphi.Units.System.AnsiStringsEqual(Convert.ToString(((Hashtable) Application["DalraRoParams"])["UYGBASLIK"]), "")) ) 
					{
						PageTitle.InnerText = Convert.ToString(((Hashtable) Application["DalraRoParams"])["UYGBASLIK"]);
					}
					else 
					{
						PageTitle.InnerText = "Dorlevel E-Ticaret Uygulamaları";
					}
				}
				else 
				{
					PageTitle.InnerText = "Dorlevel E-Ticaret Uygulamaları";
				}
			}
		}

		protected override void Render(global::System.Web.UI.HtmlTextWriter writer) {
			// Output is compacted when HtmlDuzenlemeYap converts to true, or when AnsiCompareStr
			// ranks it at or below the empty string. Any other value renders the page straight to
			// the writer.
			if ( Convert.ToBoolean(global::System.Configuration.ConfigurationSettings.AppSettings["HtmlDuzenlemeYap"]) || (global::Borland.Delphi.Units.System.AnsiCompareStr(global::System.Configuration.ConfigurationSettings.AppSettings["HtmlDuzenlemeYap"], "") <= 0) ) 
			{
				global::System.Web.UI.HtmlTextWriter strWriter;
				// The page is first rendered into a string buffer so the regex can remove the
				// whitespace runs it matches. Each ';' followed by CRLF is then joined to the next
				// line, and the result is trimmed.
				strWriter = new global::System.Web.UI.HtmlTextWriter(new System.IO.StringWriter());
				base.Render(strWriter);
				string gelen = global::System.Text.RegularExpressions.Regex.Replace(strWriter.InnerWriter.ToString(), @"(?<=[^])\t{2,}|(?<=[>])\s{2,}(?=[<])|(?<=[>])\s{2,11}(?=[<])|(?=[\n])\s{2,}", string.Empty);
				writer.Write(gelen.Replace(";\r\n", ";").Trim());
			}
			else 
			{
				base.Render(writer);
			}
		}

		/// <summary>
		/// Example: a control whose Text is "25" gets MesajGetir(DALRARO_MODULNO, 25). "OK" fails
		/// to parse and becomes -1. "-3" parses to -3. A null Text throws inside the try and
		/// becomes -1. All three fail the &gt; -1 test and are left unchanged.
		/// </summary>
		internal void Dillestir(global::System.Web.UI.Control ActiveC) {
			foreach ( object Nesne in ActiveC.Controls ) {
				global::System.Web.UI.Control C = Nesne as global::System.Web.UI.Control;
				if ( C.GetType().GetProperty("Text") != null ) 
				{
					int MsjKod;
					try
					{
						MsjKod = global::Borland.Vcl.Units.SysUtils.StrToInt(C.GetType().GetProperty("Text").GetValue(C, null).ToString());
					}
					catch ( global::System.Exception )
					{
						MsjKod = -1;
					}
					if ( MsjKod > -1 ) 
					{
						C.GetType().GetProperty("Text").SetValue(C, this.Srkt.MesajGetir(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, MsjKod), null);
					}
				}
				if ( C.Controls.Count > 0 ) 
				{
					this.Dillestir(C);
				}
			} 
		}
	} 
}
