/*
 * Builds the welcome page that is shown after login. Once the session check passes, it greets the
 * user, shows the last login date, fills a read-only grid with the most recent orders and, if the
 * user has the right, opens a popup for pending workflow items. OnInit must run first: it wires
 * Page_Load and creates xqTemp, the record set that GridDuzenle (through fillDataTable) and
 * OnayBekleyenIsAkisi both use. GridDuzenle takes its SQL from SipSQLOlustur and gets its number
 * formats from OndalikBul. If the check fails, the user is sent to NetAnaForm.aspx.
 */
namespace NetGirisForm
{
    using System;
    using System.Collections;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Borland.Delphi;
    using Borland.Vcl;
    using NetOpenX;
    using DevExpress.Web.ASPxGrid;
    using Borland.Vcl.Units;
    using System.Data;
    using System.Runtime.CompilerServices;
    using NetMainForm;

	[Borland.Delphi.TUnitNameAttribute("NetGirisForm")]
	public class TNetGirisFrm : NetMainForm.TNetMainForm
	{
		/// <summary>
		/// Created once per request in OnInit and shared by the grid query and the workflow count
		/// query; only OnayBekleyenIsAkisi closes it, and only in its permitted branch.
		/// </summary>
		private NetOpenX.NetRS xqTemp;
		
		protected System.Web.UI.WebControls.Label lblSonGirisTar;
		
		protected System.Web.UI.WebControls.Panel pnlMain;
		
		protected DevExpress.Web.ASPxGrid.ASPxGrid xgSonSiparisler;
		
		protected System.Web.UI.WebControls.Panel pnlSiparisler;
		
		protected System.Web.UI.WebControls.Label lblHosGlediniz;
		
		protected System.Web.UI.HtmlControls.HtmlForm NetForm;
		
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}//InitializeComponent 
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (DalraRoLib.Units.DalraRoLib.FormKontrol(this.Application["Users"] as Hashtable, this.Session.SessionID, this.NetWebStruc.KullaniciAdi))
			{
				// The text carries <br> tags, so the labels render the line breaks as HTML.
				this.lblHosGlediniz.Text = "Hoşgeldiniz " + this.NetWebStruc.AdiSoyadi + ",<br><br> ";
				this.lblSonGirisTar.Text = "<em>Sisteme Son Giriş Tarihiniz :</em> " + this.NetWebStruc.EnSonGirisTar + "<br><br>";
				this.GridDuzenle();
				// Runs after the grid is filled, so xqTemp is reopened here with the workflow
				// query.
				this.OnayBekleyenIsAkisi();
			}
			else
			{
				this.Response.Redirect("NetAnaForm.aspx");
			}//if 
		}//Page_Load 
		
		private void GridDuzenle()
		{
			DevExpress.Web.ASPxGrid.ASPxGrid xGrid = this.xgSonSiparisler;
            DevExpress.Web.ASPxGrid.BoundColumn xCol;
            short N;
            DataTable xDataTable;
            //'Grid ozellikleri
            AppearanceOptions xAppearance = this.xgSonSiparisler.AppearanceOptions;
			// Columns are rebuilt from the DataTable on every load, so any earlier ones are
			// removed first.
			xGrid.Columns.Clear();
			//'Gorunum Ayarlari
			xAppearance.ShowTitle = true;
			xAppearance.ShowGroupPanel = false;
			xAppearance.ShowNavigator = false;
			xAppearance.ShowStatusBar = false;
			xGrid.ReadOnly = true;
			xGrid.ClientSideMode = false;
			//'Temel icerikse modernden daha yakin olmasi isteniyor.
			if (((this.Application["DalraRoParams"] as Hashtable)["TEMELICERIK"] != null) && ((this.Application["DalraRoParams"] as Hashtable)["TEMELICERIK"].ToString() != "1"))
			{
				xGrid.LookAndFeel.Kind = DevExpress.Web.ASPxDataControls.LookAndFeelKind.PlasticBlue;
			}//if 
			xGrid.ClearSelection();
			xGrid.SelectedBackColor = System.Drawing.Color.Transparent;
			xGrid.SelectedForeColor = System.Drawing.Color.Black;
			xDataTable = NetGirisFormforPortal.TNetGirisForm.fillDataTable(this.xqTemp, this.NetWebStruc, this.SipSQLOlustur());
			xGrid.DataSource = xDataTable;
			int LastCol = (xDataTable.Columns.Count - 1);
			// One bound column per DataTable column, in table order; N runs from 0 to Count-1.
			for (N = 0; N <= LastCol; N++)
			{
				//'Sutun istenen ozelliklerde yaraliyor
				xCol = new DevExpress.Web.ASPxGrid.BoundColumn();
				xCol.DataField = xDataTable.Columns[N].ColumnName;
				// Only Double columns are right-aligned and given a number format; other types
				// keep the grid defaults.
				if (object.Equals(xDataTable.Columns[N].DataType, System.Type.GetType("System.Double")))
				{
					xCol.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
					// Only the column named "Sipariş Tutarı" uses TutarOndalik; every other Double
					// column uses MiktarOndalik. For example, MiktarOndalik 2 gives the format
					// "{0:0.00}".
					if (xDataTable.Columns[N].ColumnName == "Sipariş Tutarı")
					{
						xCol.DataFormatString = "{0:0." + this.OndalikBul('0', this.NetWebStruc.TutarOndalik) + "}";
					}
					else
					{
						xCol.DataFormatString = "{0:0." + this.OndalikBul('0', this.NetWebStruc.MiktarOndalik) + "}";
					}//if 
				}//if 
				xCol.EnableColumnSizing = false;
				this.xgSonSiparisler.Columns.Add(xCol);
			}//for
			// Rows are grouped by the first DataTable column, and ExpandAllRows shows every group
			// open.
			xGrid.AddGroupColumn(this.xgSonSiparisler.Columns[0]);
			xGrid.ExpandAllRows();
			//'Davranis (icerik-goruntu) ozellikleri ayarlaniyor.
			xGrid.BehaviorOptions.ClientSideExpanding = true;
			xGrid.BehaviorOptions.EnableChildrenViewState = false;
			xGrid.BehaviorOptions.EnableColumnMoving = false;
			xGrid.BehaviorOptions.EnableHeaderClick = false;
			xGrid.BehaviorOptions.EnableHeaderDragging = false;
			xGrid.BehaviorOptions.EnableGrouping = false;
			xGrid.BehaviorOptions.EnableGroupingButtons = false;
			xGrid.BehaviorOptions.EnableSorting = false;
			xGrid.BehaviorOptions.PostBackOnRowDblClick = false;
			xGrid.BehaviorOptions.PostBackOnKeyPress = false;
			xGrid.BehaviorOptions.PostBackOnFocusedChanged = false;
			// The title shows SONSIPSAYISI as stored, not the checked value that SipSQLOlustur
			// falls back to.
			xGrid.TitleText = "Son " + System.Convert.ToString((this.Application["DalraRoParams"] as Hashtable)["SONSIPSAYISI"]) + " Siparişiniz";
		}//GridDuzenle 
		
		/// <summary>
		/// Joins SIPAMAS with SIPATRA, CASABIT and STSABIT and keeps only the lines whose FATIRS_NO
		/// is in an inner subquery that takes the latest SonSayi headers by TARIH. Each database
		/// type gets its own row-limit syntax. For example, Postgres with 10 produces "IN (SELECT
		/// FATIRS_NO FROM (SELECT SIPAMAS.FATIRS_NO FROM SIPAMAS WHERE SIPAMAS.FTIRSIP=6 ORDER BY
		/// SIPAMAS.TARIH DESC LIMIT 10) T)".
		/// </summary>
		private string SipSQLOlustur()
		{
            string Result;
            string SonSayi = "10";
            int SayiDegeri;
            // The parameter is used only when it exists, parses as an int and is above zero.
            // Values such as "0" or "abc" leave the limit at "10".
            if (((this.Application["DalraRoParams"] as Hashtable)["SONSIPSAYISI"] != null) && int.TryParse((this.Application["DalraRoParams"] as Hashtable)["SONSIPSAYISI"].ToString(), out SayiDegeri) && (SayiDegeri > 0))
            {
                SonSayi = SayiDegeri.ToString();
            }

            // SIPTUT is quantity × STHAR_NF × (1 + STHAR_KDV/100). For example, 3 × 50 × (1 +
            // 18/100) = 177.
            Result = "SELECT SIPAMAS.FATIRS_NO, STSABIT.STOK_KODU, STSABIT.STOK_ADI, CASABIT.CARI_ISIM, SIPAMAS.TARIH, SIPATRA.STHAR_GCMIK SIPMIK, SIPATRA.STHAR_GCMIK * (SIPATRA.STHAR_NF * (1+ (SIPATRA.STHAR_KDV / 100))) SIPTUT, SIPATRA.FIRMA_DOVTUT TESMIK,  SIPATRA.STHAR_TESTAR, SIPATRA.KOSULKODU FROM SIPAMAS " +
                            "INNER JOIN SIPATRA ON (SIPAMAS.FATIRS_NO = SIPATRA.FISNO AND    SIPAMAS.FTIRSIP = SIPATRA.STHAR_FTIRSIP AND SIPAMAS.TARIH = SIPATRA.STHAR_TARIH AND    SIPAMAS.CARI_KODU = SIPATRA.STHAR_ACIKLAMA AND SIPAMAS.FTIRSIP=6) " +
                            "INNER JOIN CASABIT ON (SIPAMAS.CARI_KODU = CASABIT.CARI_KOD) " + 
                            "INNER JOIN STSABIT ON (SIPATRA.STOK_KODU = STSABIT.STOK_KODU) ";
			if (DalraRoLib.Units.DalraRoLib.VTTipi() == NetOpenX.TVTTipi.vtMSSQL)
			{
                // Only MSSQL limits inside the IN subquery with TOP. The other branches wrap the
                // ordered list in a derived table T so the limit is applied after ordering.
                Result = Result + "WHERE SIPAMAS.FATIRS_NO IN (SELECT TOP " + SonSayi + " SIPAMAS.FATIRS_NO FROM SIPAMAS ";
            }
            else
            {
                Result = Result + "WHERE SIPAMAS.FATIRS_NO IN (SELECT FATIRS_NO FROM (SELECT SIPAMAS.FATIRS_NO FROM SIPAMAS";
            }//if
            Result = Result + " WHERE SIPAMAS.FTIRSIP=6 ";
			// Users who are not internal see only headers with their own CariKodu; internal users
			// see every customer's orders.
			if (! this.NetWebStruc.IcKullaniciMi())
			{
				Result = Result + " AND SIPAMAS.CARI_KODU = " + DalraRoLib.Units.DalraRoLib.Trnk(this.NetWebStruc.CariKodu);
			}//if 
			if (DalraRoLib.Units.DalraRoLib.VTTipi() == NetOpenX.TVTTipi.vtMSSQL)
			{
				// MSSQL closes only the IN parenthesis, while the other two branches also close
				// the derived table T.
				Result = Result + " ORDER BY SIPAMAS.TARIH DESC) ";
			}
			else if (DalraRoLib.Units.DalraRoLib.VTTipi() == NetOpenX.TVTTipi.vtPostgres)
			{
				Result = Result + " ORDER BY SIPAMAS.TARIH DESC LIMIT " + SonSayi + ") T) ";
			}
			else
			{
				// Any database that is neither MSSQL nor Postgres is limited with ROWNUM over the
				// ordered derived table.
				Result = Result + " ORDER BY SIPAMAS.TARIH DESC) T WHERE ROWNUM<=" + SonSayi + ")";
			}//if 
			// The UPDATE_KODU filter applies to the outer rows after the inner limit has picked
			// its headers. So headers dropped here are not replaced, and fewer than SonSayi orders
			// can appear.
			Result = Result + " AND SIPAMAS.UPDATE_KODU IS NULL  ORDER BY SIPAMAS.TARIH DESC";
			return Result;
		}//SipSQLOlustur 
		
		private string OndalikBul(char Karakter, short Ond)
		{
			// Repeats the character Ond times; for example, ('0', 3) gives "000".
			string Result = Borland.Vcl.Units.StrUtils.DupeString(Karakter.ToString(), Ond);
			return Result;
		}//OndalikBul 
		
		protected override void OnInit(System.EventArgs e)
		{
			// Attaching Page_Load here, before base.OnInit, makes sure the Load event reaches it.
			this.InitializeComponent();
			base.OnInit(e);
			// xqTemp is created here so it exists before Page_Load uses it.
			this.xqTemp = this.Krnl.yeniNetRS(this.Srkt);
			// Moves this page's NetForm into WorkAreaCell, the work area of the inherited layout.
			this.WorkAreaCell.Controls.Add(FindControl("NetForm"));
		}//OnInit
		
		private void OnayBekleyenIsAkisi()
		{
			// Runs the workflow query only when HakKontrol on the session's Sirket grants this
			// right; otherwise xqTemp is left as it is.
			if ((this.Session["KulSirket"] as NetOpenX.Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 16, NetOpenX.TNXHakTipi.haKararli))
			{
				this.xqTemp.Ac(untWFLib.Units.untWFLib.WFSQL((this.Session["WebStruc"] as DalraRoLib.TNetWebStructure).KullaniciNo, true));
				this.xqTemp.IlkK();
                // The first field of the first row is read as a count, and any value above zero
                // registers a startup script that opens NetWorkFlowForm.aspx in a popup window.
                if (this.xqTemp.Fields(0).AsInteger > 0)
                {
                    this.Page.RegisterStartupScript("PopupScript", "<script language=\"javascript\">window.open(\"../WorkFlow/NetWorkFlowForm.aspx\", \"tinyWindow\", " + DalraRoLib.Units.DalraRoLib.Trnk("Width=800px, Height=400px, scrollbars=yes, menubar=no, resizable=yes") + ")" + "</script>");
                }
                this.xqTemp.Kapat();
            }//if 
		}//OnayBekleyenIsAkisi
	}//TNetGirisFrm
}//NetGirisForm
