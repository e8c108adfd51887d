/*
 * Opens a catalog lookup defined in the OZELREHBER tables. The Sira query value selects a master
 * record with TUS 255 and its detail rows. If the user passes the master's permission check, a
 * TNetGuide is built from them and added to the form. Startup scripts then shrink the browser
 * window, click the guide control and close the window; when no guide is built, an extra script
 * closes the window at once. Nothing happens on postbacks or when Sira is missing or not an
 * integer.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Borland.Delphi;
using Borland.Vcl;

namespace NetKatalog
{
	[TUnitNameAttribute("NetKatalog")]
	public class TNetKatalog : NetBaseForm.TNetBaseForm
	{
		protected HtmlForm NetForm;
		internal UNT_NetGuide.TNetGuide rhbKatalog;
		
		void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		
		void Page_Load(object sender, EventArgs e)
		{
			Int32 Sira = 0;
			// Sira is trimmed before parsing, so a value with surrounding spaces is still
			// accepted.
			if (!String.IsNullOrEmpty(Request["Sira"]) && !IsPostBack && Int32.TryParse(Request["Sira"].Trim(), out Sira))
			{
				NetOpenX.NetRS rsKatalog;
				
				String Sqlstr = " SELECT REHMAS.KISITLAMA, REHMAS.BASLIK, REHMAS.TABLOADI, REHMAS.SIRALAMA, REHMAS.HAKSQL, REHMAS.HAKTIP, " + " REHTRA.SUTUNBASLIGI, REHTRA.SAHAADI " + " FROM " + DalraRoLib.Units.DalraRoLib.DBTableName("DORLEVEL", "OZELREHBER") + " REHMAS " + " INNER JOIN " + DalraRoLib.Units.DalraRoLib.DBTableName("DORLEVEL", "OZELREHBERDETAY") + " REHTRA " + " ON (REHMAS.TUS=REHTRA.TUS AND REHMAS.YEDEK4=REHTRA.YEDEK4) " + " WHERE REHMAS.TUS = 255 AND REHMAS.YEDEK4=" + Sira.ToString();
				
				rsKatalog = null;
				try
				{
					rsKatalog = (this.Page.Application["Kernel"] as NetOpenX.Kernel).yeniNetRS(this.Page.Session["KulSirket"] as NetOpenX.Sirket);
					
					rsKatalog.Ac(Sqlstr);
					
					Boolean DetayGetir = false;
					
					if (!(rsKatalog.EOF))
					{
						// Permission fields are read from the first joined row only. The checked
						// cast throws OverflowException when HAKTIP is outside the Int16 range.
						Int32 HakTip = rsKatalog.FieldByName("HAKTIP").AsInteger;
						if (DalraRoLib.Units.DalraRoLib.HakKontrol(NetWebStruc, Krnl.yeniNetRS(Srkt), checked((short) HakTip), rsKatalog.FieldByName("HAKSQL").AsString))
						{
							rhbKatalog = new UNT_NetGuide.TNetGuide();
							this.rhbKatalog.ID = "rhbKatalog";
							
							this.rhbKatalog.FormCaption = rsKatalog.FieldByName("BASLIK").AsString;
							// Example: TABLOADI 'T' with KISITLAMA 'A=1' gives ' FROM T WHERE
							// (A=1)'.
							this.rhbKatalog.SQL_From = " FROM " + rsKatalog.FieldByName("TABLOADI").AsString + KisitlamaGetir(rsKatalog);
							this.rhbKatalog.InfoColIndex = 0;
							
							DetayGetir = true;
						}
					}
					
					//sutunlari acma baslangici.
					if (DetayGetir)
					{
						UNT_NetGuide.TNetGuideCol rhbCol;
						
						// The loop starts at the first row, which was read but not advanced past,
						// so every detail row, including the first, becomes a column. Each column
						// is captioned by SUTUNBASLIGI and bound to SAHAADI.
						while (!(rsKatalog.EOF))
						{
							rhbCol = new UNT_NetGuide.TNetGuideCol();
							rhbCol.Caption = rsKatalog.FieldByName("SUTUNBASLIGI").AsString;
							rhbCol.FieldName = rsKatalog.FieldByName("SAHAADI").AsString;
							
							this.rhbKatalog.Columns.Add(rhbCol);
							
							rsKatalog.SonrakiK();
						}
					}
					//sutunlari acma sonu.
					
					rsKatalog.Kapat();
					
					if (DetayGetir)
					{
						this.FindControl("NetForm").Controls.Add(this.rhbKatalog);
					}
					else
					{
						if (!(Page.IsStartupScriptRegistered("SayfaKapa")))
						{
							Page.RegisterStartupScript("SayfaKapa", "<script language=javascript>top.window.close();</script>");
						}
					}
				}
				finally
				{
					if (rsKatalog != null)
					{
						rsKatalog = null;
					}
				}
				
				// This is registered after the SayfaKapa script, so when both exist the
				// window-close script is emitted first. The key check keeps each script from being
				// registered twice.
				if (!(Page.IsStartupScriptRegistered("RehberAc")))
				{
					Page.RegisterStartupScript("RehberAc", "<script language=javascript>window.resizeTo(0,0);" + "document.getElementById(" + DalraRoLib.Units.DalraRoLib.Trnk("rhbKatalog") + ").click();" + "top.window.close();" + "</script>");
				}
			}
		}
		
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Returns the KISITLAMA condition as a WHERE clause wrapped in parentheses, or an empty
		/// string when the field is empty.
		/// </summary>
		private static String KisitlamaGetir(NetOpenX.NetRS rsKatalog)
		{
			String Result = "";
			if (!String.IsNullOrEmpty(rsKatalog.FieldByName("KISITLAMA").AsString))
			{
				Result = " WHERE (" + rsKatalog.FieldByName("KISITLAMA").AsString + ")";
			}
			return Result;
		}
		
		/// <summary>
		/// Follows the same pattern for SIRALAMA, producing ' ORDER BY ' followed by the field, or
		/// an empty string.
		/// </summary>
		private static String SiralamaGetir(NetOpenX.NetRS rsKatalog)
		{
			String Result = "";
			if (!String.IsNullOrEmpty(rsKatalog.FieldByName("SIRALAMA").AsString))
			{
				Result = " ORDER BY " + rsKatalog.FieldByName("SIRALAMA").AsString;
			}
			return Result;
		}
	}
}
