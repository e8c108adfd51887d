/*
 * Builds an order report page: a filter form, plus a callback that runs one of two queries and
 * passes rows and column layout to a report user control. OnInit checks access, lays the filter
 * controls out in a table, loads NetRaporOnsorgu into the page and registers SiparisReportInit as
 * its BeforeReportInit callback. SiparisReportInit sets FFtirsip and FGCKod from cmbSiparisTip and
 * copies the decimal counts, then calls Detayli or Icmal. Both builders read the same filter
 * controls, build FSQL, fill a data source and set column names, formats and totals on
 * FSiparisRapor. They depend on the fields SiparisReportInit sets before calling them.
 */
namespace NetSiparisRapor
{
	using System;
	using System.Collections;
	using System.Data;
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Vcl.Units;
	using RaporKolonlar;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DevExpress.Web.ASPxDataControls;
	using System.Web.UI.WebControls.WebParts;
	using NetOpenX;

	[TUnitNameAttribute("NetSiparisRapor")]
	public partial class TNetSiparisRapor : NetMainForm.TNetMainForm
	{
		/// <summary>
		/// Filter controls. OnInit moves them into rows of tblAlimSatimOnSorgu, and that table is
		/// then placed inside the report control's work area.
		/// </summary>
		protected System.Web.UI.WebControls.Table tblAlimSatimOnSorgu;
		protected System.Web.UI.WebControls.Label lblSiparisNo;
		protected System.Web.UI.WebControls.TextBox txtBasSiparisNo;
		protected System.Web.UI.WebControls.TextBox txtBitSiparisNo;
		protected System.Web.UI.WebControls.Label lblCariKodu;
		protected System.Web.UI.WebControls.TextBox txtCariKodu;
		protected System.Web.UI.WebControls.Label lblDetayIcmal;
		protected System.Web.UI.WebControls.DropDownList cmbDetayIcmal;
		protected System.Web.UI.WebControls.Label lblTarih;
		protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBasTar;
		protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBitTar;
		protected System.Web.UI.WebControls.Label lblStokKodu;
		protected System.Web.UI.WebControls.TextBox txtStokKodu;
		protected System.Web.UI.WebControls.Label lblSiparisTip;
		protected System.Web.UI.WebControls.DropDownList cmbSiparisTip;
		protected System.Web.UI.WebControls.Label lblSiparisTuru;
		protected System.Web.UI.WebControls.DropDownList cmbSiparisTuru;
		protected UNT_NetGuide.TNetGuide nrCari;
		protected System.Web.UI.WebControls.Panel pnlStokOnSorgu;
		protected System.Web.UI.HtmlControls.HtmlForm NetForm;
		protected UNT_NetGuide.TNetGuide nrStokKodu;
		protected System.Web.UI.HtmlControls.HtmlInputHidden data;
		protected System.Web.UI.HtmlControls.HtmlInputHidden format;
		/// <summary>
		/// When checked, Detayli reads delivered quantities per order line from YUKLEMEVIEW instead
		/// of the STHAR subquery. Icmal never reads this box.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox cbSipTakip;
		protected System.Web.UI.WebControls.Label lblSipTakip;

		/// <summary>
		/// Called from OnInit before base.OnInit. Page_Load is therefore attached before the Load
		/// event fires.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmbDetayIcmal.SelectedIndexChanged += new EventHandler(this.cmbDetayIcmal_SelectedIndexChanged);
			Load += new EventHandler(this.Page_Load);
		}

		/// <summary>
		/// cmbDetayIcmal index 1 is the path on which SiparisReportInit calls Icmal, which ignores
		/// cbSipTakip. The box is cleared and locked so it cannot show a setting that has no
		/// effect. Any other index only re-enables it and does not restore an earlier tick.
		/// </summary>
		private void cmbDetayIcmal_SelectedIndexChanged(object Sender, EventArgs e)
		{
			if (this.cmbDetayIcmal.SelectedIndex == 1)
			{
				this.cbSipTakip.Checked = false;
				this.cbSipTakip.Enabled = false;
			}
			else
			{
				this.cbSipTakip.Enabled = true;
			}


		}

		/// <summary>
		/// AdminKontrol gets txtCariKodu by ref and may disable it. When it does, the nrCari lookup
		/// beside the box is hidden as well, so the box and its picker stay in the same state.
		/// </summary>
		private void Page_Load(object Sender, EventArgs e)
		{
			NetWebStruc.AdminKontrol(ref this.txtCariKodu);
			if (!txtCariKodu.Enabled)
			{
				this.nrCari.Visible = false;
			}
		}

		/// <summary>
		/// The form is built only when Menu.Visible is true. The build runs on every request,
		/// postbacks included, so the loaded user control and its callback exist again before view
		/// state and postback events are processed.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			this.InitializeComponent();
			base.OnInit(e);

			if (Menu.Visible)
			{
				// Both checks must pass. FormKontrol takes the Users table from application state,
				// the session id and the user name. The session's Sirket must grant HakKontrol for
				// DALRARO_MODULNO, item 6, at haKararli. If either check fails, the user is
				// redirected.
				if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) && (Session["KulSirket"] as Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 6, TNXHakTipi.haKararli))
				{
					WorkAreaCell.Controls.Add(this.FindControl("NetForm"));
					InternetLib.Units.InternetLib.createTable(ref this.tblAlimSatimOnSorgu, 100, 0, HorizontalAlign.Center, 1, 1);
					// Rows are added in display order. The returned row is kept so that nrCari can
					// be placed in cell 1, next to txtCariKodu. The stock row below uses the same
					// step for nrStokKodu.
					TableRow tr = InternetLib.Units.InternetLib.addTableRowWithComponents(this.tblAlimSatimOnSorgu, this.lblCariKodu, this.txtCariKodu, null, null, null, null, null);
					tr.Cells[1].Controls.Add(this.nrCari);
					InternetLib.Units.InternetLib.addTableRowWithComponents(this.tblAlimSatimOnSorgu, this.lblTarih, this.xdeBasTar, this.xdeBitTar, null, null, null, null);
					InternetLib.Units.InternetLib.addTableRowWithComponents(this.tblAlimSatimOnSorgu, this.lblSiparisTip, this.cmbSiparisTip, null, null, null, null, null);
					InternetLib.Units.InternetLib.addTableRowWithComponents(this.tblAlimSatimOnSorgu, this.lblSiparisTuru, this.cmbSiparisTuru, null, null, null, null, null);
					InternetLib.Units.InternetLib.addTableRowWithComponents(this.tblAlimSatimOnSorgu, this.lblSiparisNo, this.txtBasSiparisNo, this.txtBitSiparisNo, null, null, null, null);
					tr = InternetLib.Units.InternetLib.addTableRowWithComponents(this.tblAlimSatimOnSorgu, this.lblStokKodu, this.txtStokKodu, null, null, null, null, null);
					tr.Cells[1].Controls.Add(this.nrStokKodu);
					InternetLib.Units.InternetLib.addTableRowWithComponents(this.tblAlimSatimOnSorgu, this.lblDetayIcmal, this.cmbDetayIcmal, null, null, null, null, null);
					InternetLib.Units.InternetLib.addTableRowWithComponents(this.tblAlimSatimOnSorgu, this.lblSipTakip, this.cbSipTakip, null, null, null, null, null);

					InternetLib.Units.InternetLib.DateEditCss(this.xdeBasTar);
					InternetLib.Units.InternetLib.DateEditCss(this.xdeBitTar);
					// The default range runs from the first of January of the current year to
					// today. Both builders filter on these dates only when DisplayText is
					// non-empty.
					this.xdeBasTar.SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
					this.xdeBitTar.SelectedDate = DateTime.Today;

					// The ID is fixed so that the control loaded on each request matches the one
					// from the previous request, and its state and events stay tied to it.
					this.nroAlimSatim = this.LoadControl("..\\UserControl\\NetRaporOnsorgu.ascx") as NetRaporOnsorgu.TNetRaporOnSorgu;
					this.nroAlimSatim.QueryCaption.Text = "<h2>Sipariş Raporu (Detaylı/İcmal)</h2>";
					this.nroAlimSatim.ID = "nroAlimSatim";
					this.nroAlimSatim.ShowExcelOpt = true;

					// Order of steps: the control goes into the panel, the filter table goes into
					// its WorkAreaPanel, and then the callback is registered.
					this.pnlStokOnSorgu.Controls.Add(this.nroAlimSatim);
					this.nroAlimSatim.WorkAreaPanel.Controls.Add(this.tblAlimSatimOnSorgu);
					this.nroAlimSatim.set_BeforeReportInit(SiparisReportInit);
				}
				else
				{
					Response.Redirect("../giris/NetAnaForm.aspx");
				}
			}
		}

		internal NetRaporOnsorgu.TNetRaporOnSorgu nroAlimSatim;
		internal char FFtirsip;
		internal char FGCKod;

		/// <summary>
		/// Runs as the report control's BeforeReportInit callback. The decimal counts are copied
		/// first because both builders write them into the column formats.
		/// </summary>
		protected void SiparisReportInit()
		{
			FTutarOndalik = NetWebStruc.TutarOndalik;
			FMiktarOndalik = NetWebStruc.MiktarOndalik;

			// Index 0 selects '6' and 'C'. Any other index selects '7' and 'G'.
			if (this.cmbSiparisTip.SelectedIndex == 0)
			{
				FFtirsip = '6';
				FGCKod = 'C';
			}
			else
			{
				FFtirsip = '7';
				FGCKod = 'G';
			}

			// Index 0 runs Detayli. Any other index runs Icmal, the same index on which
			// cmbDetayIcmal_SelectedIndexChanged locks cbSipTakip.
			if (this.cmbDetayIcmal.SelectedIndex == 0)
			{
				Detayli();
				FBaslik = "Detaylı Sipariş Raporu";
			}
			else
			{
				Icmal();
				FBaslik = "İcmal Sipariş Raporu";
			}

			// The title is assigned after the builder returns, so it replaces the generic title
			// Icmal writes. ReportFormat is assigned again even though both builders already set
			// it.
			this.FSiparisRapor.RaporBaslik = FBaslik;
			this.nroAlimSatim.ReportFormat = this.FSiparisRapor;
		}

		internal string FBaslik;
		/// <summary>
		/// FSQL is rebuilt from scratch by each builder. rsReport is replaced by a new NetRS on
		/// every build.
		/// </summary>
		internal string FSQL;
		internal RaporKolonlar.TRapor FSiparisRapor;
		internal short FTutarOndalik;
		internal short FMiktarOndalik;
		internal NetRS rsReport;

		/// <summary>
		/// Groups order lines by stock code, stock name and STRA_SIPKONT, summing ordered quantity
		/// and amount (STHAR_GCMIK times STHAR_NF) together with delivered totals. Delivered totals
		/// come from STHAR, wrapped in the function named by NetDBNull with 0 as the fallback, so a
		/// line with no deliveries counts as zero.
		/// </summary>
		internal void Icmal()
		{
			FSQL = " SELECT SIPATRA.STOK_KODU,STSABIT.STOK_ADI,SIPATRA.STRA_SIPKONT, " +
					" SUM(SIPATRA.STHAR_GCMIK) SIPMIK,  " +
					" SUM(SIPATRA.STHAR_GCMIK * SIPATRA.STHAR_NF) SIPTUT, " +
					" SUM(" + DalraRoLib.Units.DalraRoLib.NetDBNull() + "(STHAR.TESMIK, 0)) TESMIK, " +
					" SUM(" + DalraRoLib.Units.DalraRoLib.NetDBNull() + "(STHAR.TESTUT, 0)) TESTUT, " +
					" SUM(SIPATRA.STHAR_GCMIK) - SUM(" + DalraRoLib.Units.DalraRoLib.NetDBNull() + "(STHAR.TESMIK, 0)) KALMIK, " +
					" SUM(SIPATRA.STHAR_GCMIK * SIPATRA.STHAR_NF) - SUM(" + DalraRoLib.Units.DalraRoLib.NetDBNull() + "(STHAR.TESTUT, 0)) KALTUT ";
			// EsnekYapilandirma adds YAPKOD and YAPACIK in five places that must change together:
			// the select, the join, the GROUP BY, the DataTable columns and the name and format
			// arrays.
			if ((Application["SirketParams"] as SirketParametreler).EsnekYapilandirma)
			{
				FSQL += " ,SIPATRA.YAPKOD ,ESNYAPMAS.YAPACIK ";
			}
			// The STHAR subquery is already grouped by the five join keys. Each SIPATRA row
			// therefore matches at most one delivery row, and the outer SUMs are not multiplied.
			FSQL += " FROM SIPATRA LEFT OUTER JOIN " +
					" (SELECT STOK_KODU, STHAR_GCKOD, STRA_SIPKONT, STHAR_ACIKLAMA, STHAR_SIPNUM, SUM(STHAR_GCMIK) TESMIK, SUM(STHAR_GCMIK * STHAR_NF) TESTUT FROM STHAR " +
					"  GROUP BY STOK_KODU, STHAR_GCKOD, STRA_SIPKONT, STHAR_ACIKLAMA, STHAR_SIPNUM) STHAR ON " +
					" (SIPATRA.STOK_KODU = STHAR.STOK_KODU AND STHAR.STHAR_GCKOD = SIPATRA.STHAR_GCKOD " +
					"  AND STHAR.STRA_SIPKONT = SIPATRA.STRA_SIPKONT AND STHAR.STHAR_ACIKLAMA = SIPATRA.STHAR_ACIKLAMA AND STHAR.STHAR_SIPNUM = SIPATRA.FISNO) " +
					" INNER JOIN STSABIT ON (SIPATRA.STOK_KODU = STSABIT.STOK_KODU) ";
			if ((Application["SirketParams"] as SirketParametreler).EsnekYapilandirma)
			{
				FSQL += " LEFT OUTER JOIN ESNYAPMAS ON (SIPATRA.YAPKOD=ESNYAPMAS.YAPKOD) ";
			}
			// Every filter value in this query is concatenated as a literal quoted by Trnk.
			// Detayli uses parameters instead.
			FSQL += " WHERE SIPATRA.STHAR_FTIRSIP=" + DalraRoLib.Units.DalraRoLib.Trnk(FFtirsip.ToString()) + " AND " +
					" SIPATRA.STHAR_GCKOD =" + DalraRoLib.Units.DalraRoLib.Trnk(FGCKod.ToString());

			// A bound is added only when the control shows text. The date range is inclusive at
			// both ends, and each date passes through Srkt.DateToDBStr first.
			if (!string.IsNullOrEmpty(this.xdeBasTar.DisplayText))
			{
				FSQL += " AND SIPATRA.STHAR_TARIH >= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(this.xdeBasTar.SelectedDate));
			}

			if (!string.IsNullOrEmpty(this.xdeBitTar.DisplayText))
			{
				FSQL += " AND SIPATRA.STHAR_TARIH <= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(this.xdeBitTar.SelectedDate));
			}

			if (!string.IsNullOrEmpty(this.txtBasSiparisNo.Text))
			{
				FSQL += " AND SIPATRA.FISNO  >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasSiparisNo.Text);
			}

			if (!string.IsNullOrEmpty(this.txtBitSiparisNo.Text))
			{
				FSQL += " AND SIPATRA.FISNO  <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitSiparisNo.Text);
			}

			if (!string.IsNullOrEmpty(this.txtCariKodu.Text))
			{
				FSQL += " AND SIPATRA.STHAR_ACIKLAMA = " + DalraRoLib.Units.DalraRoLib.Trnk(txtCariKodu.Text);
			}

			if (!string.IsNullOrEmpty(this.txtStokKodu.Text))
			{
				FSQL += " AND SIPATRA.STOK_KODU = " + DalraRoLib.Units.DalraRoLib.Trnk(txtStokKodu.Text);
			}

			// Only the first character of SelectedValue is read, so the value must be non-empty.
			// 'H' or 'K' adds an STHAR_HTUR filter; any other character adds none.
			switch (this.cmbSiparisTuru.SelectedValue[ 0 ])
			{
				case 'H' : 
					FSQL += " AND SIPATRA.STHAR_HTUR = " + DalraRoLib.Units.DalraRoLib.Trnk("H");
					break;
				case 'K' : 
					FSQL += " AND SIPATRA.STHAR_HTUR = " + DalraRoLib.Units.DalraRoLib.Trnk("K");
					break;
			}

			// Restriction fragments from the session's StokCariKisit table are added for stock
			// code (0) and account (1). They come before GROUP BY, so they act on individual order
			// lines.
			FSQL += DalraRoLib.Units.DalraRoLib.KulKisitCumle("SIPATRA", "STOK_KODU", 0, Session["StokCariKisit"] as Hashtable);
			FSQL += DalraRoLib.Units.DalraRoLib.KulKisitCumle("SIPATRA", "STHAR_ACIKLAMA", 1, Session["StokCariKisit"] as Hashtable);

			FSQL += " GROUP BY SIPATRA.STOK_KODU, STSABIT.STOK_ADI, SIPATRA.STRA_SIPKONT";
			if ((Application["SirketParams"] as SirketParametreler).EsnekYapilandirma)
			{
				FSQL += " ,SIPATRA.YAPKOD, ESNYAPMAS.YAPACIK ";
			}
			this.rsReport = Krnl.yeniNetRS(Srkt);

			DataRow dr;
			DataTable IcmalSiparis = new DataTable();
			NetRS rs = this.rsReport;
			rs.ReportQuery = true;
			rs.OpenByUniDirectional(FSQL);

			// Column positions 0 to 9 match the dr indexes below and the order of
			// RaporKolonIsimleri.
			IcmalSiparis.Columns.Add("StokKodu", Type.GetType("System.String"));
			IcmalSiparis.Columns.Add("StokAdi", Type.GetType("System.String"));
			IcmalSiparis.Columns.Add("SiparisMiktar", Type.GetType("System.Double"));
			IcmalSiparis.Columns.Add("SiparisTutari", Type.GetType("System.Double"));
			IcmalSiparis.Columns.Add("TeslimMiktar", Type.GetType("System.Double"));
			IcmalSiparis.Columns.Add("TeslimTutari", Type.GetType("System.Double"));
			IcmalSiparis.Columns.Add("KalanMiktar", Type.GetType("System.Double"));
			IcmalSiparis.Columns.Add("KalanTutar", Type.GetType("System.Double"));

			if ((Application["SirketParams"] as SirketParametreler).EsnekYapilandirma)
			{
				IcmalSiparis.Columns.Add("YapKod", Type.GetType("System.String"));
				IcmalSiparis.Columns.Add("YapAciklama", Type.GetType("System.String"));
			}

			while (!rs.EOF)
			{
				dr = IcmalSiparis.NewRow();

				dr[0] = rs.FieldByName("STOK_KODU").AsString;
				dr[1] = rs.FieldByName("STOK_ADI").AsString;
				dr[2] = rs.FieldByName("SIPMIK").AsFloat;
				dr[3] = rs.FieldByName("SIPTUT").AsFloat;
				dr[4] = rs.FieldByName("TESMIK").AsFloat;
				dr[5] = rs.FieldByName("TESTUT").AsFloat;
				// The remaining values are computed here from the fetched sums. For example,
				// SIPMIK 100 and TESMIK 40 give KalanMiktar 60.
				dr[6] = rs.FieldByName("SIPMIK").AsFloat - rs.FieldByName("TESMIK").AsFloat;
				dr[7] = rs.FieldByName("SIPTUT").AsFloat - rs.FieldByName("TESTUT").AsFloat;
				if ((Application["SirketParams"] as SirketParametreler).EsnekYapilandirma)
				{
					dr[8] = rs.FieldByName("YAPKOD").AsString;
					dr[9] = rs.FieldByName("YAPACIK").AsString;
				}


				IcmalSiparis.Rows.Add(dr);
				// Moves to the next record. The loop ends at EOF, and then the record set is
				// closed.
				rs.SonrakiK();

			}
			rs.Kapat();

			this.nroAlimSatim.DataSource = IcmalSiparis;

			// Array.Resize keeps the existing entries and sets the length to 10 or 8 to match the
			// DataTable columns; on a null array it creates a new one. The entries are then
			// overwritten by position.
			string[] kolonIsimleri = FSiparisRapor.RaporKolonIsimleri;
			if ((Application["SirketParams"] as SirketParametreler).EsnekYapilandirma)
			{
				Array.Resize(ref kolonIsimleri, 10);
			}
			else
			{
				Array.Resize(ref kolonIsimleri, 8);
			}
			FSiparisRapor.RaporKolonIsimleri = kolonIsimleri;

			FSiparisRapor.RaporKolonIsimleri[0] = "StokKodu";
			FSiparisRapor.RaporKolonIsimleri[1] = "StokAdi";
			FSiparisRapor.RaporKolonIsimleri[2] = "SiparisMiktar";
			FSiparisRapor.RaporKolonIsimleri[3] = "SiparisTutari";
			FSiparisRapor.RaporKolonIsimleri[4] = "TeslimMiktar";
			FSiparisRapor.RaporKolonIsimleri[5] = "TeslimTutari";
			FSiparisRapor.RaporKolonIsimleri[6] = "KalanMiktar";
			FSiparisRapor.RaporKolonIsimleri[7] = "KalanTutar";
			if ((Application["SirketParams"] as SirketParametreler).EsnekYapilandirma)
			{
				FSiparisRapor.RaporKolonIsimleri[8] = "YapKod";
				FSiparisRapor.RaporKolonIsimleri[9] = "YapAciklama";
			}

			int[] kolonFormatlari = FSiparisRapor.RaporKolonFormati;
			if ((Application["SirketParams"] as SirketParametreler).EsnekYapilandirma)
			{
				Array.Resize(ref kolonFormatlari, 10);
			}
			else
			{
				Array.Resize(ref kolonFormatlari, 8);
			}
			FSiparisRapor.RaporKolonFormati = kolonFormatlari;

			// Text columns get -1. Quantity columns take FMiktarOndalik and amount columns take
			// FTutarOndalik, in the same positions as the names.
			FSiparisRapor.RaporKolonFormati[0] = -1;
			FSiparisRapor.RaporKolonFormati[1] = -1;
			FSiparisRapor.RaporKolonFormati[2] = FMiktarOndalik;
			FSiparisRapor.RaporKolonFormati[3] = FTutarOndalik;
			FSiparisRapor.RaporKolonFormati[4] = FMiktarOndalik;
			FSiparisRapor.RaporKolonFormati[5] = FTutarOndalik;
			FSiparisRapor.RaporKolonFormati[6] = FMiktarOndalik;
			FSiparisRapor.RaporKolonFormati[7] = FTutarOndalik;
			if ((Application["SirketParams"] as SirketParametreler).EsnekYapilandirma)
			{
				FSiparisRapor.RaporKolonFormati[8] = -1;
				FSiparisRapor.RaporKolonFormati[9] = -1;
			}

			// The six summed columns use the DataTable column names. Their formats below follow
			// the same order.
			string[] toplanacakIsimler = FSiparisRapor.ToplanacakKolonIsimleri;
			Array.Resize(ref toplanacakIsimler, 6);
			FSiparisRapor.ToplanacakKolonIsimleri = toplanacakIsimler;

			FSiparisRapor.ToplanacakKolonIsimleri[0] = "SiparisMiktar";
			FSiparisRapor.ToplanacakKolonIsimleri[1] = "SiparisTutari";
			FSiparisRapor.ToplanacakKolonIsimleri[2] = "TeslimMiktar";
			FSiparisRapor.ToplanacakKolonIsimleri[3] = "TeslimTutari";
			FSiparisRapor.ToplanacakKolonIsimleri[4] = "KalanMiktar";
			FSiparisRapor.ToplanacakKolonIsimleri[5] = "KalanTutar";

			int[] toplanacakFormatlar = FSiparisRapor.ToplanacakKolonFormati;
			Array.Resize(ref toplanacakFormatlar, 6);
			FSiparisRapor.ToplanacakKolonFormati = toplanacakFormatlar;

			FSiparisRapor.ToplanacakKolonFormati[0] = FMiktarOndalik;
			FSiparisRapor.ToplanacakKolonFormati[1] = FTutarOndalik;
			FSiparisRapor.ToplanacakKolonFormati[2] = FMiktarOndalik;
			FSiparisRapor.ToplanacakKolonFormati[3] = FTutarOndalik;
			FSiparisRapor.ToplanacakKolonFormati[4] = FMiktarOndalik;
			FSiparisRapor.ToplanacakKolonFormati[5] = FTutarOndalik;

			// SiparisReportInit replaces this title after Icmal returns.
			FSiparisRapor.RaporBaslik = "Sipariş Raporu";
			// KayitVarMi is set only when rows exist. This method never sets it to false.
			if (IcmalSiparis.Rows.Count > 0)
			{
				FSiparisRapor.KayitVarMi = true;
			}
			this.nroAlimSatim.ReportFormat = this.FSiparisRapor;
		}

		/// <summary>
		/// One struct carries the two sums and the record set across calls, so a single NetRS
		/// serves every order line. As a value type, it must be passed by ref for the results to
		/// reach the caller.
		/// </summary>
		protected struct SevkYukBilgi
		{
			public double SevkMik;
			public double YukMik;
			public NetRS SevkYukRS;
		}

		/// <summary>
		/// SevkYukRS must already be assigned. Detayli creates it, and calls this method, only when
		/// cbSipTakip is checked. Both sums are reset to 0 first, so an order line with no result
		/// row reports zero.
		/// </summary>
		private static void SevkYukMiktarGetir([System.Runtime.InteropServices.In] ref SevkYukBilgi bilgi, string SipNo, int SipKont)
		{
			bilgi.SevkMik = 0;
			bilgi.YukMik = 0;

			bilgi.SevkYukRS.Ac(" SELECT SUM(SEVK_MIKTAR) SEVKMIK, SUM(YUKLEME_MIKTARI) YUKMIK FROM YUKLEMEVIEW " +
							" WHERE SIPARISNO = " + DalraRoLib.Units.DalraRoLib.Trnk(SipNo) + " AND SIPKN = " + SysUtils.IntToStr(SipKont));

			// Moves to the first record before the EOF test.
			bilgi.SevkYukRS.IlkK();

			if (!bilgi.SevkYukRS.EOF)
			{
				bilgi.SevkMik = bilgi.SevkYukRS.FieldByName("SEVKMIK").AsFloat;
				bilgi.YukMik = bilgi.SevkYukRS.FieldByName("YUKMIK").AsFloat;
			}
		}
	}

	public partial class TNetSiparisRapor
	{
		// The detailed order report: one row per order line, with what its deliveries took; with order tracking the
		// delivered quantity is what the loading view shows shipped.
		internal void Detayli()
		{
			// The array grows by one slot per row. i counts the rows, so i > 0 later means at
			// least one was read.
			RaporKolonlar.TSiparisDetayliKolonlar[] DetayliSiparis = new RaporKolonlar.TSiparisDetayliKolonlar[0];
			ArrayList Degerler = new ArrayList();
			SevkYukBilgi bilgi = new SevkYukBilgi();
			int i = 0;

			// ArrayList.Add returns the new item's index, and that index is the @p number.
			// FFtirsip - '0' turns the digit character into an int, so '6' becomes 6, while FGCKod
			// is passed as a string.
			Degerler.Add(FFtirsip - '0');
			Degerler.Add(FGCKod.ToString());
			FSQL = " SELECT SIPATRA.FISNO, SIPATRA.STRA_SIPKONT, SIPATRA.STHAR_TARIH, SIPATRA.STHAR_TESTAR, CASABIT.CARI_ISIM, " +
					" SIPATRA.STOK_KODU, STSABIT.STOK_ADI, SIPATRA.STHAR_NF, SIPATRA.STHAR_GCMIK SIPMIK, SIPATRA.STHAR_GCMIK * SIPATRA.STHAR_NF SIPTUT, " +
					" " + DalraRoLib.Units.DalraRoLib.NetDBNull() + "(TESLIM.TESMIK, 0) TESMIK, " + DalraRoLib.Units.DalraRoLib.NetDBNull() + "(TESLIM.TESTUT, 0) TESTUT " +
					" FROM SIPATRA LEFT OUTER JOIN " +
					" (SELECT STOK_KODU, STHAR_GCKOD, STRA_SIPKONT, STHAR_ACIKLAMA, STHAR_SIPNUM, SUM(STHAR_GCMIK) TESMIK, SUM(STHAR_GCMIK * STHAR_NF) TESTUT FROM STHAR " +
					"  GROUP BY STOK_KODU, STHAR_GCKOD, STRA_SIPKONT, STHAR_ACIKLAMA, STHAR_SIPNUM) TESLIM ON " +
					" (SIPATRA.STOK_KODU = TESLIM.STOK_KODU AND TESLIM.STHAR_GCKOD = SIPATRA.STHAR_GCKOD " +
					"  AND TESLIM.STRA_SIPKONT = SIPATRA.STRA_SIPKONT AND TESLIM.STHAR_ACIKLAMA = SIPATRA.STHAR_ACIKLAMA AND TESLIM.STHAR_SIPNUM = SIPATRA.FISNO) " +
					" INNER JOIN STSABIT ON (SIPATRA.STOK_KODU = STSABIT.STOK_KODU) " +
					" LEFT OUTER JOIN CASABIT ON (SIPATRA.STHAR_ACIKLAMA = CASABIT.CARI_KOD) " +
					" WHERE SIPATRA.STHAR_FTIRSIP = @p0 AND SIPATRA.STHAR_GCKOD = @p1";

			// Each filter adds its value and its placeholder together. With @p0 and @p1 already
			// taken, a start date becomes @p2; with no start date, the end date becomes @p2
			// instead.
			if (!string.IsNullOrEmpty(this.xdeBasTar.DisplayText))
			{
				FSQL += " AND SIPATRA.STHAR_TARIH >= @p" + Degerler.Add(this.xdeBasTar.SelectedDate);
			}

			if (!string.IsNullOrEmpty(this.xdeBitTar.DisplayText))
			{
				FSQL += " AND SIPATRA.STHAR_TARIH <= @p" + Degerler.Add(this.xdeBitTar.SelectedDate);
			}

			if (!string.IsNullOrEmpty(this.txtBasSiparisNo.Text))
			{
				FSQL += " AND SIPATRA.FISNO >= @p" + Degerler.Add(txtBasSiparisNo.Text);
			}

			if (!string.IsNullOrEmpty(this.txtBitSiparisNo.Text))
			{
				FSQL += " AND SIPATRA.FISNO <= @p" + Degerler.Add(txtBitSiparisNo.Text);
			}

			if (!string.IsNullOrEmpty(this.txtCariKodu.Text))
			{
				FSQL += " AND SIPATRA.STHAR_ACIKLAMA = @p" + Degerler.Add(txtCariKodu.Text);
			}

			if (!string.IsNullOrEmpty(this.txtStokKodu.Text))
			{
				FSQL += " AND SIPATRA.STOK_KODU = @p" + Degerler.Add(txtStokKodu.Text);
			}

			// Same H/K rule as in Icmal. SelectedValue must be non-empty here too.
			switch (this.cmbSiparisTuru.SelectedValue[ 0 ])
			{
				case 'H' : 
					FSQL += " AND SIPATRA.STHAR_HTUR = @p" + Degerler.Add("H");
					break;
				case 'K' : 
					FSQL += " AND SIPATRA.STHAR_HTUR = @p" + Degerler.Add("K");
					break;
			}

			FSQL += DalraRoLib.Units.DalraRoLib.KulKisitCumle("SIPATRA", "STOK_KODU", 0, Session["StokCariKisit"] as Hashtable);
			FSQL += DalraRoLib.Units.DalraRoLib.KulKisitCumle("SIPATRA", "STHAR_ACIKLAMA", 1, Session["StokCariKisit"] as Hashtable);

			// Rows come out per order number and then per STRA_SIPKONT, one per order line with no
			// grouping.
			FSQL += " ORDER BY SIPATRA.FISNO, SIPATRA.STRA_SIPKONT";

			this.rsReport = Krnl.yeniNetRS(Srkt);
			// The record set for YUKLEMEVIEW is created once and reused for every row.
			if (this.cbSipTakip.Checked)
			{
				bilgi.SevkYukRS = Krnl.yeniNetRS(Srkt);
			}

			NetRS rs = this.rsReport;
			rs.ReportQuery = true;
			rs.Ac(FSQL, Degerler.ToArray());

			while (!rs.EOF)
			{
				i += 1;
				Array.Resize(ref DetayliSiparis, i);
				DetayliSiparis[i - 1] = new RaporKolonlar.TSiparisDetayliKolonlar();
				DetayliSiparis[i - 1].SiparisNumarasi = rs.FieldByName("FISNO").AsString;
				DetayliSiparis[i - 1].SiparisTarih = rs.FieldByName("STHAR_TARIH").AsDateTime;
				DetayliSiparis[i - 1].TeslimTarih = rs.FieldByName("STHAR_TESTAR").AsDateTime;
				DetayliSiparis[i - 1].CariIsim = rs.FieldByName("CARI_ISIM").AsString;
				DetayliSiparis[i - 1].StokKodu = rs.FieldByName("STOK_KODU").AsString;
				DetayliSiparis[i - 1].StokAdi = rs.FieldByName("STOK_ADI").AsString;
				DetayliSiparis[i - 1].SiparisMiktar = rs.FieldByName("SIPMIK").AsFloat;
				DetayliSiparis[i - 1].SiparisTutari = rs.FieldByName("SIPTUT").AsFloat;
				if (this.cbSipTakip.Checked)
				{
					// The shipped quantity, at the order's price.
					SevkYukMiktarGetir(ref bilgi, DetayliSiparis[i - 1].SiparisNumarasi, rs.FieldByName("STRA_SIPKONT").AsInteger);
					DetayliSiparis[i - 1].TeslimMiktar = bilgi.SevkMik;
					// For example, 12 shipped at STHAR_NF 5.5 gives a TeslimTutari of 66.
					DetayliSiparis[i - 1].TeslimTutari = bilgi.SevkMik * rs.FieldByName("STHAR_NF").AsFloat;
				}
				else
				{
					DetayliSiparis[i - 1].TeslimMiktar = rs.FieldByName("TESMIK").AsFloat;
					DetayliSiparis[i - 1].TeslimTutari = rs.FieldByName("TESTUT").AsFloat;
				}
				// The remaining quantity can go negative. For example, 10 ordered and 12 delivered
				// gives -2.
				DetayliSiparis[i - 1].KalanMiktar = DetayliSiparis[i - 1].SiparisMiktar - DetayliSiparis[i - 1].TeslimMiktar;
				DetayliSiparis[i - 1].KalanTutar = DetayliSiparis[i - 1].SiparisTutari - DetayliSiparis[i - 1].TeslimTutari;
				rs.SonrakiK();
			}
			rs.Kapat();

			this.nroAlimSatim.DataSource = DetayliSiparis;

			// New arrays of 12 replace the old ones. The names are the TSiparisDetayliKolonlar
			// members filled above, because the data source is an array of those objects.
			FSiparisRapor.RaporKolonIsimleri = new string[12];
			FSiparisRapor.RaporKolonIsimleri[0] = "SiparisNumarasi";
			FSiparisRapor.RaporKolonIsimleri[1] = "SiparisTarih";
			FSiparisRapor.RaporKolonIsimleri[2] = "TeslimTarih";
			FSiparisRapor.RaporKolonIsimleri[3] = "CariIsim";
			FSiparisRapor.RaporKolonIsimleri[4] = "StokKodu";
			FSiparisRapor.RaporKolonIsimleri[5] = "StokAdi";
			FSiparisRapor.RaporKolonIsimleri[6] = "SiparisMiktar";
			FSiparisRapor.RaporKolonIsimleri[7] = "SiparisTutari";
			FSiparisRapor.RaporKolonIsimleri[8] = "TeslimMiktar";
			FSiparisRapor.RaporKolonIsimleri[9] = "TeslimTutari";
			FSiparisRapor.RaporKolonIsimleri[10] = "KalanMiktar";
			FSiparisRapor.RaporKolonIsimleri[11] = "KalanTutar";

			FSiparisRapor.RaporKolonFormati = new int[12];
			// The first six columns (number, two dates, account name, stock code and stock name)
			// get -1. The rest alternate between FMiktarOndalik and FTutarOndalik.
			FSiparisRapor.RaporKolonFormati[0] = -1;
			FSiparisRapor.RaporKolonFormati[1] = -1;
			FSiparisRapor.RaporKolonFormati[2] = -1;
			FSiparisRapor.RaporKolonFormati[3] = -1;
			FSiparisRapor.RaporKolonFormati[4] = -1;
			FSiparisRapor.RaporKolonFormati[5] = -1;
			FSiparisRapor.RaporKolonFormati[6] = FMiktarOndalik;
			FSiparisRapor.RaporKolonFormati[7] = FTutarOndalik;
			FSiparisRapor.RaporKolonFormati[8] = FMiktarOndalik;
			FSiparisRapor.RaporKolonFormati[9] = FTutarOndalik;
			FSiparisRapor.RaporKolonFormati[10] = FMiktarOndalik;
			FSiparisRapor.RaporKolonFormati[11] = FTutarOndalik;

			FSiparisRapor.ToplanacakKolonIsimleri = new string[6];
			FSiparisRapor.ToplanacakKolonIsimleri[0] = "SiparisMiktar";
			FSiparisRapor.ToplanacakKolonIsimleri[1] = "SiparisTutari";
			FSiparisRapor.ToplanacakKolonIsimleri[2] = "TeslimMiktar";
			FSiparisRapor.ToplanacakKolonIsimleri[3] = "TeslimTutari";
			FSiparisRapor.ToplanacakKolonIsimleri[4] = "KalanMiktar";
			FSiparisRapor.ToplanacakKolonIsimleri[5] = "KalanTutar";

			FSiparisRapor.ToplanacakKolonFormati = new int[6];
			FSiparisRapor.ToplanacakKolonFormati[0] = FMiktarOndalik;
			FSiparisRapor.ToplanacakKolonFormati[1] = FTutarOndalik;
			FSiparisRapor.ToplanacakKolonFormati[2] = FMiktarOndalik;
			FSiparisRapor.ToplanacakKolonFormati[3] = FTutarOndalik;
			FSiparisRapor.ToplanacakKolonFormati[4] = FMiktarOndalik;
			FSiparisRapor.ToplanacakKolonFormati[5] = FTutarOndalik;

			// KayitVarMi is set only when at least one row was read. This method never sets it to
			// false.
			if (i > 0)
			{
				FSiparisRapor.KayitVarMi = true;
			}
			this.nroAlimSatim.ReportFormat = this.FSiparisRapor;
		}
	}
}
