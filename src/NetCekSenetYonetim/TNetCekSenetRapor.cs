/*
 * Builds a cheque and note chart report page: once the access checks pass, a type dropdown and a
 * date range are placed inside a loaded query user control. When that control fires
 * BeforeReportInit, CekSenetReportInit runs four grouped queries against the chosen table. It
 * stores each result as a chart value list in session under a fixed key, then sends the control to
 * NetGrafikGoster.aspx. That page shows each list as an image drawn by NetGrafik.aspx.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
namespace NetCekSenetYonetim
{
    using System;
    using NetMainForm;
    using Borland.Delphi;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Collections;
    using DevExpress.Web.ASPxDataControls;
    using DalraRoLib;
    using InternetLib;
    using NetOpenX;
    using NetCekSenetYonetim;
    using Borland.Vcl;
    using NrpDataLib;
    using NetRaporOnsorgu;

	[Borland.Delphi.TUnitNameAttribute("NetCekSenetYonetim")]
	public class TNetCekSenetRapor : TNetMainForm
	{
		#region Web Form Designer generated code
		protected Table tblStokOnSorgu;
		protected Panel pnlStokOnSorgu;
		protected Label lblTipi;
		protected DropDownList cmbTipi;
		protected Label lblTarih;
		protected ASPxDateEdit xdeBasTar;
		protected ASPxDateEdit xdeBitTar;
		protected HtmlForm NetForm;
		protected HtmlInputHidden data;
		protected HtmlInputHidden format;
		internal TNetRaporOnSorgu nroCekSenet;
		internal NetRS rsReport;

		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Page_Load(System.Object sender, System.EventArgs e)
		{
			        // Defaults are set only on the first request, so postbacks keep the dates the
			        // user picked. For example, on 15 March the range starts at 1 January of the
			        // same year and ends on 15 March.
			        if(!IsPostBack)
			        {
			            InternetLib.Units.InternetLib.DateEditCss(xdeBasTar);
			            InternetLib.Units.InternetLib.DateEditCss(xdeBitTar);
			            xdeBasTar.SelectedDate = new DateTime(DateTime.Today.Year,1,1);
			            xdeBitTar.SelectedDate = DateTime.Today;
			        }
		}

		protected override void OnInit(System.EventArgs e)
		{
			this.InitializeComponent();
			base.OnInit(e);
			// The layout is built only if all four checks hold: FormKontrol for this session and
			// user, a visible Menu, company right 9 at haKararli level for the module, and AdminMi
			// equal to "E". Any failure redirects to the entry page and nothing else is built.
			if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as System.Collections.Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) && Menu.Visible && (Session["KulSirket"] as NetOpenX.Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 9, TNXHakTipi.haKararli) && NetWebStruc.AdminMi == "E")
			{      
				WorkAreaCell.Controls.Add(this.FindControl("NetForm"));
				// The table gets two rows: the type label with its dropdown, then the date label
				// with the start and end pickers.
				InternetLib.Units.InternetLib.createTable(ref this.tblStokOnSorgu, 100, 0, HorizontalAlign.Center, 1, 1);
				InternetLib.Units.InternetLib.addTableRowWithComponents(this.tblStokOnSorgu, this.lblTipi, this.cmbTipi, null, null, null, null, null);
				InternetLib.Units.InternetLib.addTableRowWithComponents(this.tblStokOnSorgu, this.lblTarih, this.xdeBasTar, this.xdeBitTar, null, null, null, null);
				// OnInit runs on every request, so the user control is recreated and its handler
				// rewired each time. The fixed ID keeps its state and events matched across
				// postbacks.
				this.nroCekSenet = LoadControl("..\\UserControl\\NetRaporOnsorgu.ascx") as TNetRaporOnSorgu;
				this.nroCekSenet.QueryCaption.Text = "<h2>Çek Senet Grafik Raporu</h2>";
				this.nroCekSenet.ID = "nroCekSenet";
				pnlStokOnSorgu.Controls.Add(nroCekSenet);
				nroCekSenet.WorkAreaPanel.Controls.Add(tblStokOnSorgu);
				this.nroCekSenet.BeforeReportInit += new BeforeReportType(CekSenetReportInit);
			}
			else
			{
				Response.Redirect("../giris/NetAnaForm.aspx");
			}
		}
		protected void CekSenetReportInit()
		{
			// TabloAdi is the dropdown's selected value, used directly as the table name in all
			// four queries.
			string SorguCumlesi,TabloAdi=cmbTipi.SelectedValue, KisitCumle, TarihCumle;
				SortedList YerDegerleri;
				// Builds the user's restriction clause on SC_VERENK from the StokCariKisit table
				// kept in session; it is appended after the date clause.
				KisitCumle = DalraRoLib.Units.DalraRoLib.KulKisitCumle(TabloAdi, "SC_VERENK", 1, Session["StokCariKisit"] as Hashtable);
				// Gives an inclusive range on SC_ODETRH: both dates go through the company's
				// DateToDBStr and then Trnk.
				TarihCumle = " AND SC_ODETRH" + " >= " + DalraRoLib.Units.DalraRoLib.Trnk((Application["Sirket"] as Sirket).DateToDBStr(xdeBasTar.SelectedDate)) 
					+ " AND SC_ODETRH" + " <= " + DalraRoLib.Units.DalraRoLib.Trnk((Application["Sirket"] as Sirket).DateToDBStr(xdeBitTar.SelectedDate));
				rsReport = Krnl.yeniNetRS(Srkt);
				// All four queries share one filter: SC_SONDUR equal to "B", the date range and
				// the restriction. The two monthly queries group and sort by the month of
				// SC_ODETRH under the alias AY.
				SorguCumlesi = "SELECT " + DalraRoLib.Units.DalraRoLib.Month("SC_ODETRH") + " AY"+", SUM(TUTAR) TUTAR"
					+ " FROM " + TabloAdi +" "+ "WHERE SC_SONDUR=" + DalraRoLib.Units.DalraRoLib.Trnk("B")+TarihCumle+" "+KisitCumle
					+ " "+"GROUP BY " + DalraRoLib.Units.DalraRoLib.Month("SC_ODETRH")+" ORDER BY " + DalraRoLib.Units.DalraRoLib.Month("SC_ODETRH");
				// Session.Add overwrites an existing key, so each report run replaces the lists
				// stored by the previous run. NetGrafik.aspx looks them up by these key names.
				Session.Add("TutarBarDegerler",DalraRoLib.Units.DalraRoLib.GrafikDegerDoldur(rsReport, SorguCumlesi, "AY", "TUTAR", "Aylık Tutar", true));
				SorguCumlesi = "SELECT SC_YERI"
					+ ", SUM(TUTAR) TUTAR"
					+ " FROM " + TabloAdi +" "+ "WHERE SC_SONDUR=" + DalraRoLib.Units.DalraRoLib.Trnk("B")+TarihCumle+" " + KisitCumle+" "+"GROUP BY SC_YERI" + " ORDER BY SC_YERI";
				YerDegerleri = DalraRoLib.Units.DalraRoLib.GrafikDegerDoldur(rsReport, SorguCumlesi, "SC_YERI", "TUTAR", "Yerine Göre Tutar", false);
				// The per-place lists are keyed by SC_YERI codes, so they are translated into
				// names before being stored; the monthly lists are stored as they are.
				YerKodlariniCevir(ref YerDegerleri);
				Session.Add("TutarPieDegerler",YerDegerleri);
				SorguCumlesi = "SELECT " + DalraRoLib.Units.DalraRoLib.Month("SC_ODETRH") + " AY"+", COUNT(*) MIKTAR"
					+ " FROM " + TabloAdi +" "+ "WHERE SC_SONDUR=" + DalraRoLib.Units.DalraRoLib.Trnk("B")+TarihCumle+" "+KisitCumle+" "
					+"GROUP BY " + DalraRoLib.Units.DalraRoLib.Month("SC_ODETRH")
					+ " ORDER BY " + DalraRoLib.Units.DalraRoLib.Month("SC_ODETRH");
				Session.Add("MiktarBarDegerler",DalraRoLib.Units.DalraRoLib.GrafikDegerDoldur(rsReport, SorguCumlesi, "AY", "MIKTAR", "Aylık Çek/Senet Sayısı", true));
				SorguCumlesi = "SELECT SC_YERI"
					+ ", COUNT(*) MIKTAR"
					+ " FROM " + TabloAdi +" "+ "WHERE SC_SONDUR=" + DalraRoLib.Units.DalraRoLib.Trnk("B")+TarihCumle+" "+KisitCumle+" " 
					+ "GROUP BY SC_YERI"
					+ " ORDER BY SC_YERI";
				YerDegerleri = DalraRoLib.Units.DalraRoLib.GrafikDegerDoldur(rsReport, SorguCumlesi, "SC_YERI", "MIKTAR", "Yerine Göre Çek/Senet Sayısı", false);
				YerKodlariniCevir(ref YerDegerleri);
				Session.Add("MiktarPieDegerler",YerDegerleri);
				// The target page is set only after all four session lists exist, because that
				// page reads them.
				nroCekSenet.TargetPage = "NetGrafikGoster.aspx";
		}
		private static void YerKodlariniCevir(ref SortedList Degerler)
		{
			        int i;
			string Kod, Ad = null;
			System.Collections.SortedList YeniListe = null;
			try
			{
				YeniListe = new System.Collections.SortedList();
				for (i = 0; i <= Degerler.Count - 1; i++)			
				{
					Kod = Degerler.GetKey(i).ToString().Trim();
					if (Kod == DalraRoLib.Units.DalraRoLib.GRAFIK_BASLIK_DEGER)
					{
						YeniListe.Add(Kod, Degerler[Kod]);
					}
					else
					{
						if (Kod == "C")
						{
							Ad = "Ciro";
						}
						else if (Kod == "T")
						{
							Ad = "Tahsil";
						}
						else if (Kod == "E")
						{
							Ad = "Teminat";
						}
						else if (Kod == "P")
						{
							Ad = "Portföy";
						}
						else if (Kod == "I")
						{
							Ad = "İade";
						}
						else
						{
							Ad = Kod;
						}
						YeniListe.Add(Ad, Degerler[Kod]);
					}
				}
				// Through ref, the caller's variable now points to the rebuilt list, ordered by
				// the new names.
				Degerler = YeniListe;
			}
			finally
			{
				if (YeniListe != null)
					TObjectHelper.Free(YeniListe);
			}
		}
	}
}
