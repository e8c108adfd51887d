/*
 * Builds the filter page for a customer sales chart report. On init, after a login and permission
 * check, it lays out date, customer-code, group and five report-code ranges in a table inside a
 * loaded report pre-query control; if the check fails it redirects to the entry form. Page_Load
 * sets default dates and hides the lookup guides when the customer-code box is disabled. When the
 * control raises BeforeReportInit, UrunSatisReportInit turns the filters into WHERE fragments
 * through CariKosullari and AralikKosulu. It then runs four grouped queries through the shared
 * rsReport, stores the chart values in session and points the control at the chart page.
 */
using System;
using System.Collections;
using Borland.Delphi;
using Borland.Vcl;
using NetOpenX;
using System.Web.UI;
using System.Web.UI.WebControls;
using InternetLib.Units;
using DalraRoLib.Units;
using static DalraRoLib.Units.DalraRoLib;

namespace NetCariSatisYonetim
{
	[Borland.Delphi.TUnitName("NetCariSatisYonetim")]
	public class TNetCariSatisRapor : NetMainForm.TNetMainForm
	{
		/// <summary>
		/// Created by InternetLib.createTable in OnInit and filled with one label/start/end row per
		/// filter, then placed in the pre-query control's work area.
		/// </summary>
		protected System.Web.UI.WebControls.Table tblCariOnSorgu;
		protected System.Web.UI.WebControls.Panel pnlStokOnSorgu;
		protected System.Web.UI.HtmlControls.HtmlForm NetForm;
		protected System.Web.UI.WebControls.Label lblCariGrup;
		protected System.Web.UI.WebControls.Label lblGosterimKriter;
		protected System.Web.UI.WebControls.DropDownList cmbGosterimKriter;
		protected System.Web.UI.WebControls.TextBox txtBasCariGrup;
		protected System.Web.UI.WebControls.TextBox txtBitCariGrup;
		protected System.Web.UI.WebControls.Label lblKod1;
		protected System.Web.UI.WebControls.TextBox txtBasKod1;
		protected System.Web.UI.WebControls.TextBox txtBitKod1;
		protected System.Web.UI.WebControls.Label lblKod2;
		protected System.Web.UI.WebControls.TextBox txtBasKod2;
		protected System.Web.UI.WebControls.TextBox txtBitKod2;
		protected System.Web.UI.WebControls.Label lblKod3;
		protected System.Web.UI.WebControls.TextBox txtBasKod3;
		protected System.Web.UI.WebControls.TextBox txtBitKod3;
		protected System.Web.UI.WebControls.Label lblKod4;
		protected System.Web.UI.WebControls.TextBox txtBasKod4;
		protected System.Web.UI.WebControls.TextBox txtBitKod4;
		protected System.Web.UI.WebControls.Label lblKod5;
		protected System.Web.UI.WebControls.TextBox txtBasKod5;
		protected System.Web.UI.WebControls.TextBox txtBitKod5;
		protected System.Web.UI.WebControls.Label lblCariKodu;
		protected System.Web.UI.WebControls.TextBox txtBasCariKodu;
		protected System.Web.UI.WebControls.TextBox txtBitCariKodu;
		protected System.Web.UI.WebControls.Label lblTarih;
		protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBasTar;
		protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBitTar;
		protected UNT_NetGuide.TNetGuide nrBasCari;
		protected UNT_NetGuide.TNetGuide nrBitCari;
		protected UNT_NetGuide.TNetGuide nrBasGrupKodu;
		protected UNT_NetGuide.TNetGuide nrBitGrupKodu;
		protected UNT_NetGuide.TNetGuide nrBasKod1;
		protected UNT_NetGuide.TNetGuide nrBitKod1;
		protected UNT_NetGuide.TNetGuide nrBasKod2;
		protected UNT_NetGuide.TNetGuide nrBitKod2;
		protected UNT_NetGuide.TNetGuide nrBasKod3;
		protected UNT_NetGuide.TNetGuide nrBitKod3;
		protected UNT_NetGuide.TNetGuide nrBasKod4;
		protected UNT_NetGuide.TNetGuide nrBitKod4;
		protected UNT_NetGuide.TNetGuide nrBasKod5;
		protected UNT_NetGuide.TNetGuide nrBitKod5;
		protected System.Web.UI.HtmlControls.HtmlInputHidden data;
		protected System.Web.UI.HtmlControls.HtmlInputHidden format;
		/// <summary>
		/// Loaded from the user control file in OnInit on every permitted request; its
		/// BeforeReportInit event drives UrunSatisReportInit.
		/// </summary>
		internal NetRaporOnsorgu.TNetRaporOnSorgu nroCariSatis;
		/// <summary>
		/// Created in UrunSatisReportInit and reused for all four GrafikDegerDoldur calls, so each
		/// query runs through the same record set in turn.
		/// </summary>
		internal NetOpenX.NetRS rsReport;
		/// <summary>
		/// Hooks Page_Load; OnInit calls this before base.OnInit so the handler is attached before
		/// the page's load stage.
		/// </summary>
		private void InitializeComponent()
		{
			Load += Page_Load;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Defaults are set only on the first request, so dates the user picked survive
			// postbacks.
			if (!IsPostBack)
			{
				InternetLib.Units.InternetLib.DateEditCss(xdeBasTar);
				InternetLib.Units.InternetLib.DateEditCss(xdeBitTar);
				// The start date defaults to January 1 of the current year and the end date to
				// today, giving a year-to-date range.
				xdeBasTar.SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
				xdeBitTar.SelectedDate = DateTime.Today;
			}
			// Runs on every request, unlike the date defaults. The guide controls below are hidden
			// whenever the customer start box ends up disabled after this call.
			NetWebStruc.AdminKontrol(ref txtBasCariKodu);
			NetWebStruc.AdminKontrol(ref txtBitCariKodu);
			// Only the start box is checked, yet all fourteen guide controls are hidden together,
			// including the group and report-code ones.
			if (!(txtBasCariKodu.Enabled))
			{
				nrBasCari.Visible = false;
				nrBitCari.Visible = false;
				nrBasGrupKodu.Visible = false;
				nrBitGrupKodu.Visible = false;
				nrBasKod1.Visible = false;
				nrBitKod1.Visible = false;
				nrBasKod2.Visible = false;
				nrBitKod2.Visible = false;
				nrBasKod3.Visible = false;
				nrBitKod3.Visible = false;
				nrBasKod4.Visible = false;
				nrBitKod4.Visible = false;
				nrBasKod5.Visible = false;
				nrBitKod5.Visible = false;
			}
		}
		protected override void OnInit(EventArgs e)
		{
			// Dynamic controls must be rebuilt on every request, so the whole layout is rebuilt
			// here rather than only on the first visit.
			InitializeComponent();
			base.OnInit(e);
			// The three checks short-circuit: HakKontrol on the session's company object is
			// reached only when FormKontrol passes and the menu is visible.
			if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) && Menu.Visible && (Session["KulSirket"] as NetOpenX.Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 11, NetOpenX.TNXHakTipi.haKararli))
			{
				// Moves the page form into the base form's work-area cell so the filter table
				// renders inside the main layout.
				WorkAreaCell.Controls.Add(FindControl("NetForm"));
				InternetLib.Units.InternetLib.createTable(ref tblCariOnSorgu, 100, 0, HorizontalAlign.Center, 1, 1);
				InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblTarih, xdeBasTar, xdeBitTar, null, null, null, null);
				// The returned row is kept so the start and end guide controls can be appended to
				// cells 1 and 2 of the same row.
				TableRow satir = InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblCariKodu, txtBasCariKodu, txtBitCariKodu, null, null, null, null);
				satir.Cells[1].Controls.Add(nrBasCari);
				satir.Cells[2].Controls.Add(nrBitCari);
				satir = InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblCariGrup, txtBasCariGrup, txtBitCariGrup, null, null, null, null);
				satir.Cells[1].Controls.Add(nrBasGrupKodu);
				satir.Cells[2].Controls.Add(nrBitGrupKodu);
				satir = InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblKod1, txtBasKod1, txtBitKod1, null, null, null, null);
				satir.Cells[1].Controls.Add(nrBasKod1);
				satir.Cells[2].Controls.Add(nrBitKod1);
				satir = InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblKod2, txtBasKod2, txtBitKod2, null, null, null, null);
				satir.Cells[1].Controls.Add(nrBasKod2);
				satir.Cells[2].Controls.Add(nrBitKod2);
				satir = InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblKod3, txtBasKod3, txtBitKod3, null, null, null, null);
				satir.Cells[1].Controls.Add(nrBasKod3);
				satir.Cells[2].Controls.Add(nrBitKod3);
				satir = InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblKod4, txtBasKod4, txtBitKod4, null, null, null, null);
				satir.Cells[1].Controls.Add(nrBasKod4);
				satir.Cells[2].Controls.Add(nrBitKod4);
				satir = InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblKod5, txtBasKod5, txtBitKod5, null, null, null, null);
				satir.Cells[1].Controls.Add(nrBasKod5);
				satir.Cells[2].Controls.Add(nrBitKod5);
				// The last row has only a label and the display-criterion list. Its selected value
				// is later spliced into the queries as a CASABIT column name.
				InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblGosterimKriter, cmbGosterimKriter, null, null, null, null, null);
				// The ID is assigned before the control joins the panel so its naming stays the
				// same across postbacks.
				nroCariSatis = (NetRaporOnsorgu.TNetRaporOnSorgu) (LoadControl("..\\UserControl\\NetRaporOnsorgu.ascx"));
				nroCariSatis.QueryCaption.Text = "<h2>Cari Satış Grafik Raporu</h2>";
				nroCariSatis.ID = "nroCariSatis";
				pnlStokOnSorgu.Controls.Add(nroCariSatis);
				nroCariSatis.WorkAreaPanel.Controls.Add(tblCariOnSorgu);
				// Query building is deferred to this event, so the filter boxes are read at report
				// time with the user's current values.
				nroCariSatis.BeforeReportInit += UrunSatisReportInit;
			}
			else
			{
				Response.Redirect("../giris/NetAnaForm.aspx");
			}
		}
		/// <summary>
		/// Returns zero, one or two conditions, each starting with " AND ", so the result can be
		/// appended directly after an existing WHERE clause. For example, BasDeger "100" and an
		/// empty BitDeger give " AND CASABIT.CARI_KOD &gt;=" followed by Trnk("100"). Two empty
		/// values give "".
		/// </summary>
		private static string AralikKosulu(string BasDeger, string BitDeger, string AlanAdi)
		{
			string Result = "";
			// String.Compare against "" is positive for any non-empty string and negative for
			// null, so both empty and null bounds are skipped.
			if (String.Compare(BasDeger, "") > 0)
			{
				Result = Result + " AND " + AlanAdi + " >=" + Trnk(BasDeger);
			}
			if (String.Compare(BitDeger, "") > 0)
			{
				Result = Result + " AND " + AlanAdi + " <=" + Trnk(BitDeger);
			}
			return Result;
		}
		/// <summary>
		/// Static, with the page passed in as Self. It concatenates range conditions for customer
		/// code, group and report codes 1 to 5, then two KulKisitCumle fragments built from the
		/// session's "StokCariKisit" table.
		/// </summary>
		static private string CariKosullari(TNetCariSatisRapor Self)
		{
			string Result = "";
			Result = Result + AralikKosulu(Self.txtBasCariKodu.Text,Self.txtBitCariKodu.Text,"CASABIT.CARI_KOD");
			Result = Result + AralikKosulu(Self.txtBasCariGrup.Text,Self.txtBitCariGrup.Text,"CASABIT.GRUP_KODU");
			Result = Result + AralikKosulu(Self.txtBasKod1.Text,Self.txtBitKod1.Text,"CASABIT.RAPOR_KODU1");
			Result = Result + AralikKosulu(Self.txtBasKod2.Text,Self.txtBitKod2.Text,"CASABIT.RAPOR_KODU2");
			Result = Result + AralikKosulu(Self.txtBasKod3.Text,Self.txtBitKod3.Text,"CASABIT.RAPOR_KODU3");
			Result = Result + AralikKosulu(Self.txtBasKod4.Text,Self.txtBitKod4.Text,"CASABIT.RAPOR_KODU4");
			Result = Result + AralikKosulu(Self.txtBasKod5.Text,Self.txtBitKod5.Text,"CASABIT.RAPOR_KODU5");
			Result = Result + KulKisitCumle("CASABIT","CARI_KOD",1,Self.Session["StokCariKisit"] as Hashtable);
			// The second restriction is given an empty table prefix and flag 0, unlike the CASABIT
			// one above it with flag 1.
			Result = Result + KulKisitCumle("","STOK_KODU",0,Self.Session["StokCariKisit"] as Hashtable);
			return Result;
		}
		/// <summary>
		/// Every query shares WhereStr and StokHarCum, so all four charts cover the same customers
		/// and dates.
		/// </summary>
		protected void UrunSatisReportInit()
		{
			string SQL;
			string StokHarCum;
			string WhereStr;
			WhereStr = CariKosullari(this);
			// Both date bounds are inclusive and always applied, since the date edits are never
			// left unset by Page_Load.
			StokHarCum = " AND STHAR_TARIH >= " + Trnk(Srkt.DateToDBStr(xdeBasTar.SelectedDate)) + " AND STHAR_TARIH <= " + Trnk(Srkt.DateToDBStr(xdeBitTar.SelectedDate));
			rsReport = Krnl.yeniNetRS(Srkt); 
			
			// Groups by month. Types I, J and K with GC code C are added and types L and M with
			// code G are subtracted, each row weighted by STHAR_NF times STHAR_GCMIK. For example,
			// 500 added and 120 subtracted in one month give TUTAR 380. The CASE has no ELSE, so
			// rows that do not match give NULL, and each SUM is wrapped in NetDBNull with 0.
			SQL =	"SELECT " + Month("STHAR_TARIH") + " AY, " + NetDBNull()+ "("+ 
				"SUM(CASE WHEN STHAR_HTUR IN (" + Trnk("I") + "," + Trnk("J") + "," + Trnk("K") + ") AND STHAR_GCKOD=" + Trnk("C") + " THEN STHAR_NF * STHAR_GCMIK END),0)- " + NetDBNull()+ "("+
				"SUM(CASE WHEN STHAR_HTUR IN (" + Trnk("L") + "," + Trnk("M") + ") AND STHAR_GCKOD=" + Trnk("G") + " THEN STHAR_NF * STHAR_GCMIK END),0) TUTAR " +
				"FROM STHAR "+
				"LEFT OUTER JOIN CASABIT ON (CASABIT.CARI_KOD=STHAR.STHAR_ACIKLAMA) " +
				"WHERE STHAR_HTUR IN ("+ Trnk("I") + "," + Trnk("J") + "," + Trnk("K") + "," + Trnk("L") + "," + Trnk("M") + ") AND " +  Month("STHAR_TARIH")+ " IS NOT NULL " + WhereStr + " " + StokHarCum + " " +
				"GROUP BY "  + Month("STHAR_TARIH")+" ORDER BY "  + Month("STHAR_TARIH");
			// The four session keys, TutarBarDegerler, TutarPieDegerler, MiktarBarDegerler and
			// MiktarPieDegerler, are overwritten on each run. The bar calls pass true and the pie
			// calls pass false as the last argument.
			Session.Add("TutarBarDegerler",DalraRoLib.Units.DalraRoLib.GrafikDegerDoldur(rsReport,SQL,"AY","TUTAR","Aylık Satış Tutarları",true));

			// Limits the result to ten rows by database type: MSSQL gets TOP 10 here, Oracle gets
			// ROWNUM<=10 appended to the WHERE part below, and any other type gets no limit.
			if (DalraRoLib.Units.DalraRoLib.VTTipi() == NetOpenX.TVTTipi.vtMSSQL)
				{
				SQL =	"SELECT TOP 10 CASABIT."+cmbGosterimKriter.SelectedValue+" KRITER, ";
					}
				else
				{
				SQL =	"SELECT CASABIT."+cmbGosterimKriter.SelectedValue+" KRITER, ";
				}
				// Same signed amount as the monthly query, but grouped by the chosen CASABIT
				// column. Rows where that column is NULL or empty are dropped, and the rest are
				// sorted by TUTAR descending.
				SQL = SQL+NetDBNull()+ "("+ 
				"SUM(CASE WHEN STHAR_HTUR IN ("+Trnk("I") + "," + Trnk("J") + "," + Trnk("K") + ") AND STHAR_GCKOD=" + Trnk("C") + " THEN STHAR_NF * STHAR_GCMIK END),0)- "+NetDBNull()+
				"(SUM(CASE WHEN STHAR_HTUR IN (" + Trnk("L") + "," + Trnk("M") + ") AND STHAR_GCKOD=" + Trnk("G") + " THEN STHAR_NF * STHAR_GCMIK END),0) TUTAR " +
				"FROM STHAR "+
				"LEFT OUTER JOIN CASABIT ON (CASABIT.CARI_KOD=STHAR.STHAR_ACIKLAMA) " +
				"WHERE STHAR_HTUR IN ("+Trnk("I") + "," + Trnk("J") + "," + Trnk("K") + "," + Trnk("L") + "," + Trnk("M") + ") " + WhereStr + " " + StokHarCum +
				" AND CASABIT."+cmbGosterimKriter.SelectedValue+" IS NOT NULL " +
				" AND CASABIT."+cmbGosterimKriter.SelectedValue+" <> '' ";

				if (DalraRoLib.Units.DalraRoLib.VTTipi() == TVTTipi.vtOracle)
				{
					SQL = SQL +" AND ROWNUM<=10";
				}
				SQL = SQL + " GROUP BY "+"CASABIT."+cmbGosterimKriter.SelectedValue +" ORDER BY TUTAR DESC";
			Session.Add("TutarPieDegerler",DalraRoLib.Units.DalraRoLib.GrafikDegerDoldur(rsReport,SQL,"KRITER","TUTAR",cmbGosterimKriter.SelectedItem.Text + " Bazında Tutarlar",false));
			

			// Mirrors the monthly amount query but sums STHAR_GCMIK alone, giving quantities
			// rather than amounts under the same add/subtract rule.
			SQL =	"SELECT "+ Month("STHAR_TARIH") + "AY, "+NetDBNull()+
				"(SUM(CASE WHEN STHAR_HTUR IN (" + Trnk("I") + "," + Trnk("J") + "," + Trnk("K") + ") AND STHAR_GCKOD=" + Trnk("C") + " THEN STHAR_GCMIK END),0)- "+NetDBNull()+
				  "(SUM(CASE WHEN STHAR_HTUR IN (" + Trnk("L") + "," + Trnk("M") + ") AND STHAR_GCKOD=" + Trnk("G") + " THEN STHAR_GCMIK END),0) MIKTAR " +
				"FROM STHAR "+
				"LEFT OUTER JOIN CASABIT ON (CASABIT.CARI_KOD=STHAR.STHAR_ACIKLAMA) " +
				"WHERE STHAR_HTUR IN (" + Trnk("I") + "," + Trnk("J") + "," + Trnk("K") + "," + Trnk("L") + "," + Trnk("M") + ") AND " + Month("STHAR_TARIH")+" IS NOT NULL " + WhereStr + " " + StokHarCum + " "+
				"GROUP BY "+Month("STHAR_TARIH")+" ORDER BY "+Month("STHAR_TARIH");
			Session.Add("MiktarBarDegerler",DalraRoLib.Units.DalraRoLib.GrafikDegerDoldur(rsReport,SQL,"AY","MIKTAR","Aylık Satış Miktarları",true));


			if (DalraRoLib.Units.DalraRoLib.VTTipi() == NetOpenX.TVTTipi.vtMSSQL)
				{                                       
				SQL =	"SELECT TOP 10 CASABIT."+cmbGosterimKriter.SelectedValue+" KRITER, ";
					}
				else
				{
				SQL =	"SELECT CASABIT."+cmbGosterimKriter.SelectedValue+" KRITER, ";
				}
			// Quantity version of the criterion query: the same filters and row limit, sorted by
			// MIKTAR descending.
			SQL = SQL+NetDBNull()+ "("+
				"SUM(CASE WHEN STHAR_HTUR IN (" + Trnk("I") + "," + Trnk("J") + "," + Trnk("K") + ") AND STHAR_GCKOD=" + Trnk("C") + " THEN STHAR_GCMIK END),0)- " +NetDBNull()+ "("+
				  "SUM(CASE WHEN STHAR_HTUR IN (" + Trnk("L") + "," + Trnk("M") + ") AND STHAR_GCKOD=" + Trnk("G") + " THEN STHAR_GCMIK END),0) MIKTAR " +
				"FROM STHAR "+
				"LEFT OUTER JOIN CASABIT ON (CASABIT.CARI_KOD=STHAR.STHAR_ACIKLAMA) " +
				"WHERE STHAR_HTUR IN (" + Trnk("I") + "," + Trnk("J") + "," + Trnk("K") + "," + Trnk("L") + "," + Trnk("M") + ") " + WhereStr + " " + StokHarCum +
				" AND CASABIT."+cmbGosterimKriter.SelectedValue+" IS NOT NULL " +
				" AND CASABIT."+cmbGosterimKriter.SelectedValue+" <> '' ";
				if (DalraRoLib.Units.DalraRoLib.VTTipi() == TVTTipi.vtOracle)
				{
					SQL = SQL +" AND ROWNUM<=10";
				}
				SQL = SQL+" GROUP BY "+"CASABIT."+cmbGosterimKriter.SelectedValue +" ORDER BY MIKTAR DESC";
			Session.Add("MiktarPieDegerler",DalraRoLib.Units.DalraRoLib.GrafikDegerDoldur(rsReport,SQL,"KRITER","MIKTAR",cmbGosterimKriter.SelectedItem.Text+" Bazında Miktarlar",false));
			// Set last, after all four session entries exist, so the target page can read them.
			nroCariSatis.TargetPage = "NetGrafikGoster.aspx";
		}
	}
}
