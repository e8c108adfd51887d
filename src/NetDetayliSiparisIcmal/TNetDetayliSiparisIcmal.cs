/*
 * Builds a web report of order lines, listing each delivery made against a line and the quantity
 * still open after it. OnInit checks the user's rights and lays the criteria controls out in a
 * table. It then hands that table to a report pre-query control, whose BeforeReportInit event
 * calls DetayliSipIcmalInit. That method turns the criteria into one SQL query and walks the
 * ordered result once, carrying a running open quantity in a FarkDurumu value; FarkVeren drops
 * fully delivered lines when asked. SipRehberTipAyarla keeps the order-number lookup guides
 * filtered to the chosen order type and, for restricted users, to their fixed customer code.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using NetRaporOnsorgu;
using InternetLib.Units;

namespace NetDetayliSiparisIcmal 
{
	[Borland.Delphi.TUnitNameAttribute("NetDetayliSiparisIcmal")]
	public class TNetDetayliSiparisIcmal : NetMainForm.TNetMainForm
	{
		/// <summary>
		/// Running state for one order line, passed by reference between DetayliSipIcmalInit and
		/// FarkVeren so both read and change the same values.
		/// </summary>
		private struct FarkDurumu
		{
			/// <summary>
			/// Open quantity of the current order line: it starts at the line's order quantity and
			/// drops by each delivery quantity.
			/// </summary>
			public double Fark;
			public DataTable DT;
			/// <summary>
			/// Index in DT of the first row of the current order line; FarkVeren removes rows from
			/// here to the end of the table.
			/// </summary>
			public int SipYeri;
		}

		protected Table tblDetayliSipIcmal;
		protected Panel pnlSipIcmalOnSorgu;
		protected System.Web.UI.HtmlControls.HtmlForm NetForm;
		protected System.Web.UI.HtmlControls.HtmlInputHidden data;
		protected System.Web.UI.HtmlControls.HtmlInputHidden format;
		protected Label lblSiparisNo;
		protected TextBox txtBasSiparisNo;
		protected TextBox txtBitSiparisNo;
		protected Label lblTarih;
		protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBasTar;
		protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBitTar;
		protected Label lblTesTar;
		protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBasTesTar;
		protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBitTesTar;
		protected Label lblSiparisTip;
		protected DropDownList cmbSiparisTip;
		protected Label lblSiparisTuru;
		protected DropDownList cmbSiparisTuru;
		protected Label lblCariKodu;
		protected TextBox txtBasCariKodu;
		protected TextBox txtBitCariKodu;
		protected UNT_NetGuide.TNetGuide nrBasCariKodu;
		protected UNT_NetGuide.TNetGuide nrBitCariKodu;
		protected Label lblTesCari;
		protected TextBox txtBasTesCari;
		protected TextBox txtBitTesCari;
		protected UNT_NetGuide.TNetGuide nrBasTesCari;
		protected UNT_NetGuide.TNetGuide nrBitTesCari;
		protected UNT_NetGuide.TNetGuide nrBasSiparisNo;
		protected UNT_NetGuide.TNetGuide nrBitSiparisNo;
		protected CheckBox chbFarkVerenSipler;
		protected CheckBox chbTesTarBasilsin;
		protected CheckBox chbTesCariBasilsin;
		protected Label lblFarkVerenSipler;
		protected Label lblTesCariBasilsin;
		protected Label lblTesTarBasilsin;
		/// <summary>
		/// Created in OnInit through LoadControl. It hosts the criteria table and raises the event
		/// that builds the report data.
		/// </summary>
		internal NetRaporOnsorgu.TNetRaporOnSorgu nroDetayliSipIcmal;
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
			this.cmbSiparisTip.SelectedIndexChanged += new System.EventHandler(this.cmbSiparisTip_SelectedIndexChanged);

		}

		/// <summary>
		/// The order-number guides are set up only on the first request; on later requests a type
		/// change reaches them through cmbSiparisTip_SelectedIndexChanged.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if ( !IsPostBack )
			{
				SipRehberTipAyarla();
			}
		}

		private void cmbSiparisTip_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SipRehberTipAyarla();
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);

			if (Menu.Visible)
			{
				// The page is built only when FormKontrol accepts the session and HakKontrol
				// grants right 16 of module DALRARO_MODULNO; otherwise the user is redirected to
				// the main entry form.
				if ( DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as System.Collections.Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) &&
					(Session["KulSirket"] as NetOpenX.Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO,16,NetOpenX.TNXHakTipi.haKararli) )
				{
					// Moves the page's form into the work-area cell of the inherited main layout.
					WorkAreaCell.Controls.Add(this.FindControl("NetForm"));

					InternetLib.Units.InternetLib.createTable(ref tblDetayliSipIcmal, 100.0, 0, HorizontalAlign.Center, 1, 1);

					InternetLib.Units.InternetLib.addTableRowWithComponents(tblDetayliSipIcmal, lblSiparisTip, cmbSiparisTip);
					InternetLib.Units.InternetLib.addTableRowWithComponents(tblDetayliSipIcmal, lblSiparisTuru, cmbSiparisTuru);
					// For range criteria, the lookup guides are appended to cells 1 and 2 of the
					// returned row, so each guide sits beside its begin or end box.
					TableRow kriterSatiri = InternetLib.Units.InternetLib.addTableRowWithComponents(tblDetayliSipIcmal, lblSiparisNo, txtBasSiparisNo, txtBitSiparisNo);
					kriterSatiri.Cells[1].Controls.Add(nrBasSiparisNo);
					kriterSatiri.Cells[2].Controls.Add(nrBitSiparisNo);

					kriterSatiri = InternetLib.Units.InternetLib.addTableRowWithComponents(tblDetayliSipIcmal, lblCariKodu, txtBasCariKodu, txtBitCariKodu);
					kriterSatiri.Cells[1].Controls.Add(nrBasCariKodu);
					kriterSatiri.Cells[2].Controls.Add(nrBitCariKodu);

					InternetLib.Units.InternetLib.addTableRowWithComponents(tblDetayliSipIcmal, lblTarih, xdeBasTar, xdeBitTar);
					kriterSatiri = InternetLib.Units.InternetLib.addTableRowWithComponents(tblDetayliSipIcmal, lblTesCari, txtBasTesCari, txtBitTesCari);
					kriterSatiri.Cells[1].Controls.Add(nrBasTesCari);
					kriterSatiri.Cells[2].Controls.Add(nrBitTesCari);
					InternetLib.Units.InternetLib.addTableRowWithComponents(tblDetayliSipIcmal, lblTesTar, xdeBasTesTar, xdeBitTesTar);
					InternetLib.Units.InternetLib.addTableRowWithComponents(tblDetayliSipIcmal, lblFarkVerenSipler, chbFarkVerenSipler);
					InternetLib.Units.InternetLib.addTableRowWithComponents(tblDetayliSipIcmal, lblTesCariBasilsin, chbTesCariBasilsin);
					InternetLib.Units.InternetLib.addTableRowWithComponents(tblDetayliSipIcmal, lblTesTarBasilsin, chbTesTarBasilsin);

					InternetLib.Units.InternetLib.DateEditCss(xdeBasTar);
					InternetLib.Units.InternetLib.DateEditCss(xdeBitTar);
					InternetLib.Units.InternetLib.DateEditCss(xdeBasTesTar);
					InternetLib.Units.InternetLib.DateEditCss(xdeBitTesTar);

					// Default tarihler el ile atanıyor
					xdeBasTar.SelectedDate = new DateTime(DateTime.Today.Year,1,1);
					// Both date ranges default to 1 January of the current year through today.
					xdeBitTar.SelectedDate = DateTime.Today;
					xdeBasTesTar.SelectedDate = new DateTime(DateTime.Today.Year,1,1);
					xdeBitTesTar.SelectedDate = DateTime.Today;

					// When AdminKontrol disables a customer code box, the matching guide is hidden
					// too, since that user cannot pick another code.
					NetWebStruc.AdminKontrol(ref txtBasCariKodu);
					if ( !txtBasCariKodu.Enabled )
						nrBasCariKodu.Visible = false;

					NetWebStruc.AdminKontrol(ref txtBitCariKodu);
					if ( !txtBitCariKodu.Enabled )
						nrBitCariKodu.Visible = false;

					nroDetayliSipIcmal = LoadControl("..\\UserControl\\NetRaporOnsorgu.ascx") as NetRaporOnsorgu.TNetRaporOnSorgu;

					nroDetayliSipIcmal.QueryCaption.Text          = "<h2>Teslim Detaylı Sipariş İcmali</h2>";
					nroDetayliSipIcmal.ID                         = "nroDetayliSipIcmal";
					pnlSipIcmalOnSorgu.Controls.Add(nroDetayliSipIcmal);
					// The criteria table must be built before this point, because it is placed
					// into the report control's work area here.
					nroDetayliSipIcmal.WorkAreaPanel.Controls.Add(tblDetayliSipIcmal);

					nroDetayliSipIcmal.BeforeReportInit += new NetRaporOnsorgu.BeforeReportType(this.DetayliSipIcmalInit);
					nroDetayliSipIcmal.ShowExcelOpt             = true;

				}
				else
				{
					Response.Redirect("../giris/NetAnaForm.aspx");
				}
			}
		}
		/// <summary>
		/// Runs before the report is shown and sets its DataSource and ReportFormat. The column set
		/// depends on chbTesTarBasilsin, and rows are filled by position, so DT columns, row
		/// filling, column names and formats must always list the same columns in the same order.
		/// </summary>
		protected void DetayliSipIcmalInit()
		{
			FarkDurumu e = new FarkDurumu();
			short i;
			RaporKolonlar.TRapor raporDesc = default(RaporKolonlar.TRapor);
			DataRow yeniSatir;
			NetOpenX.NetRS rsSiparis;
			string strSql;

			// Decimal places for quantities; used both to format quantity text and as the format
			// of the three quantity columns.
			short   miktarOnd       = NetWebStruc.MiktarOndalik;
			i               = 0;
			e.Fark      = 0;
	  
			// Starts as null so the first row always counts as a new order. That first FarkVeren
			// call sees an empty DT (i = -1, SipYeri = 0) and removes nothing.
			string prvsipno=null;
			double tesmik;
			int prvskont = 0;
			// Sql sorgusu
			strSql =
				"SELECT STHAR.INCKEYNO, SIPATRA.L_YEDEK9, TESCASABIT.CARI_KOD TESCARIKOD, TESCASABIT.CARI_ISIM TESCARIISIM, SIPAMAS.FATIRS_NO, SIPAMAS.CARI_KODU, CASABIT.CARI_ISIM, SIPATRA.STOK_KODU, STSABIT.STOK_ADI, SIPAMAS.TARIH, SIPATRA.STHAR_GCMIK SIP_MIK, STHAR.STHAR_GCMIK TESLIM_MIK, SIPATRA.D_YEDEK10 IST_TESLIM_TAR, SIPATRA.STHAR_TESTAR TESLIM_TAR, STHAR.D_YEDEK10 GERCEK_TES_TAR, STHAR.FISNO TESLIM_NO, CASE STHAR.STHAR_FTIRSIP WHEN " + DalraRoLib.Units.DalraRoLib.Trnk("1") + " THEN " + DalraRoLib.Units.DalraRoLib.Trnk("Fatura") + " WHEN " + DalraRoLib.Units.DalraRoLib.Trnk("3") + " THEN " + DalraRoLib.Units.DalraRoLib.Trnk("İrsaliye") + " ELSE " + DalraRoLib.Units.DalraRoLib.Trnk("") + " END TESLIM_TIPI, STHAR.STHAR_TARIH IRS_TARIH, " + 
				"SIPATRA.STRA_SIPKONT " +
				"FROM SIPAMAS " +
				"INNER JOIN SIPATRA ON  (SIPAMAS.CARI_KODU=SIPATRA.STHAR_ACIKLAMA " +
				"                                   AND SIPAMAS.FATIRS_NO=SIPATRA.FISNO " +
				"                                   AND SIPAMAS.FTIRSIP=SIPATRA.STHAR_FTIRSIP) " +
				"LEFT OUTER JOIN STHAR ON (SIPATRA.FISNO=STHAR.STHAR_SIPNUM " +
				"                                   AND SIPATRA.STRA_SIPKONT=STHAR.STRA_SIPKONT " +
				"				                           AND SIPATRA.STHAR_ACIKLAMA=STHAR.STHAR_ACIKLAMA " +
				"				                           AND STHAR.STHAR_FTIRSIP <> " + DalraRoLib.Units.DalraRoLib.Trnk("A") + ") " +
				"INNER JOIN CASABIT ON (CASABIT.CARI_KOD=SIPAMAS.CARI_KODU) " +
				"LEFT OUTER JOIN CASABIT TESCASABIT ON (TESCASABIT.CARI_KOD=SIPATRA.STHAR_CARIKOD) " +
				"INNER JOIN STSABIT ON (STSABIT.STOK_KODU=SIPATRA.STOK_KODU) " +
				"WHERE SIPAMAS.FTIRSIP=" + DalraRoLib.Units.DalraRoLib.Trnk(Convert.ToString(cmbSiparisTip.SelectedIndex + 6));
	 		
			// The base query pairs each order line with its stock movements through a left join,
			// so lines with no delivery still appear. Movements with STHAR_FTIRSIP equal to A are
			// left out, and FTIRSIP must equal the selected type index plus 6 (index 0 gives 6).
			// Only the first character of the order-kind value is read here: H or K adds a
			// line-kind filter, and any other value adds none.
			switch ( cmbSiparisTuru.SelectedValue[0] )
			{
				case 'H': strSql += " AND SIPATRA.STHAR_HTUR = " + DalraRoLib.Units.DalraRoLib.Trnk("H"); break;
				case 'K': strSql += " AND SIPATRA.STHAR_HTUR = " + DalraRoLib.Units.DalraRoLib.Trnk("K"); break;
			}

			// Siparis Tarihi
			if (xdeBasTar.DisplayText != "")
				strSql += " AND SIPAMAS.TARIH >= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(xdeBasTar.SelectedDate));
			// Each date bound is applied only when its box shows text, so a cleared box leaves
			// that side of the range open.
			if (xdeBitTar.DisplayText != "")
				strSql += " AND SIPAMAS.TARIH <= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(xdeBitTar.SelectedDate));

			// Siparis No
			if (txtBasSiparisNo.Text != "")
				strSql += " AND SIPAMAS.FATIRS_NO >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasSiparisNo.Text);
			// Order numbers and customer codes are compared as text ranges, and each side is
			// optional.
			if (txtBitSiparisNo.Text != "")
				strSql += " AND SIPAMAS.FATIRS_NO <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitSiparisNo.Text);

			// Siparis Cari Kodu
			if (txtBasCariKodu.Text != "")
				strSql += " AND SIPAMAS.CARI_KODU >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasCariKodu.Text);
			if (txtBitCariKodu.Text != "")
				strSql += " AND SIPAMAS.CARI_KODU <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitCariKodu.Text);

			// Teslim Tarihi
			if (xdeBasTesTar.DisplayText != "")
				strSql += " AND SIPATRA.STHAR_TESTAR >= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(xdeBasTesTar.SelectedDate));
			if (xdeBitTesTar.DisplayText != "")
				strSql += " AND SIPATRA.STHAR_TESTAR <= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(xdeBitTesTar.SelectedDate));

			// The delivery-customer range filters on the line's STHAR_CARIKOD, not on the order's
			// customer.
			if (txtBasTesCari.Text != "")
				strSql += " AND SIPATRA.STHAR_CARIKOD >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasTesCari.Text);
			if (txtBitTesCari.Text != "")
				strSql += " AND SIPATRA.STHAR_CARIKOD <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitTesCari.Text);

			// Appends the user's stock and customer restrictions from the session to the stock
			// code, the order customer and the delivery customer.
			strSql += DalraRoLib.Units.DalraRoLib.KulKisitCumle("SIPATRA","STOK_KODU",0,Session["StokCariKisit"] as System.Collections.Hashtable);						   
			strSql += DalraRoLib.Units.DalraRoLib.KulKisitCumle("SIPAMAS","CARI_KODU",1,Session["StokCariKisit"] as System.Collections.Hashtable);
			strSql += DalraRoLib.Units.DalraRoLib.KulKisitCumle("TESCASABIT","CARI_KOD",1,Session["StokCariKisit"] as System.Collections.Hashtable);

			// The running balance needs every row of one order line to arrive together, which this
			// ordering guarantees.
			strSql += " ORDER BY SIPATRA.FISNO, SIPATRA.STRA_SIPKONT ";

			rsSiparis = Krnl.yeniNetRS(Srkt);
			try
			{
				rsSiparis.ReportQuery = true;
				// The result is read forward once, row by row.
				rsSiparis.OpenByUniDirectional(strSql);

				// DataSource için tablo oluştur
				e.DT = new System.Data.DataTable();
				e.DT.Columns.Add("Siparis No", System.Type.GetType("System.String"));
				e.DT.Columns.Add("Cari Açıklama", System.Type.GetType("System.String"));
				e.DT.Columns.Add("Stok Kodu", System.Type.GetType("System.String"));
				e.DT.Columns.Add("Stok Adi", System.Type.GetType("System.String"));
				e.DT.Columns.Add("Siparis Tar.", System.Type.GetType("System.String"));

				// The planned and actual delivery date columns exist only when chbTesTarBasilsin
				// is checked.
				if ( chbTesTarBasilsin.Checked )
					e.DT.Columns.Add("Ist. Teslim Tar.", System.Type.GetType("System.String"));

				e.DT.Columns.Add("Sip. Teslim Tar.", System.Type.GetType("System.String"));
				e.DT.Columns.Add("Siparis Miktari", System.Type.GetType("System.String"));
				e.DT.Columns.Add("Teslim Miktari", System.Type.GetType("System.String"));
				e.DT.Columns.Add("Fark", System.Type.GetType("System.String"));

				if ( chbTesTarBasilsin.Checked )
					e.DT.Columns.Add("Gercek Teslim Tar.", System.Type.GetType("System.String"));

				e.DT.Columns.Add("Teslim No", System.Type.GetType("System.String"));
				e.DT.Columns.Add("Teslim Tipi", System.Type.GetType("System.String"));
				e.DT.Columns.Add("Teslim Belge Tarihi", System.Type.GetType("System.String"));
				// Holds INCKEYNO as a number; the report hides it and sorts by it.
				e.DT.Columns.Add("Sıra No", System.Type.GetType("System.Double"));

				// SqlDan okuyup tabloya ekleme
				while ( !rsSiparis.EOF )
				{
					yeniSatir = e.DT.NewRow();

					if (prvsipno != rsSiparis.FieldByName("FATIRS_NO").AsString)
					{
						// Closes the previous order's last line before the new order starts.
						FarkVeren(this, ref e);

						prvsipno = rsSiparis.FieldByName("FATIRS_NO").AsString;
						// Resetting to 0 forces the line check below to start a new line for the
						// new order's first row.
						prvskont = 0;
					}
					// A new line flushes the previous one, reloads Fark with the line's order
					// quantity and records where its rows begin.
					if ( prvskont != rsSiparis.FieldByName("STRA_SIPKONT").AsInteger )
					{ 
						FarkVeren(this, ref e);
						prvskont = rsSiparis.FieldByName("STRA_SIPKONT").AsInteger;
						e.Fark = rsSiparis.FieldByName("SIP_MIK").AsFloat;
						e.SipYeri = e.DT.Rows.Count;                                 
					}
					tesmik = rsSiparis.FieldByName("TESLIM_MIK").AsFloat;

					i = 0;
					yeniSatir[i] = rsSiparis.FieldByName("FATIRS_NO").AsString; ++i;
					if ( chbTesCariBasilsin.Checked )
					{
						// When chbTesCariBasilsin is checked, the Cari Açıklama column shows the
						// delivery customer instead of the order customer, and the column name
						// stays the same.
						yeniSatir[i] = rsSiparis.FieldByName("TESCARIKOD").AsString + " - " + rsSiparis.FieldByName("TESCARIISIM").AsString; ++i;
					}
					else
					{
						yeniSatir[i] = rsSiparis.FieldByName("CARI_KODU").AsString + " - " + rsSiparis.FieldByName("CARI_ISIM").AsString; ++i;
					}
					yeniSatir[i] = rsSiparis.FieldByName("STOK_KODU").AsString; ++i;
					yeniSatir[i] = rsSiparis.FieldByName("STOK_ADI").AsString; ++i;
					yeniSatir[i] = rsSiparis.FieldByName("TARIH").AsString; ++i;

					if ( chbTesTarBasilsin.Checked )
					{
						yeniSatir[i] = rsSiparis.FieldByName("IST_TESLIM_TAR").AsString; ++i;
					}
					yeniSatir[i] = rsSiparis.FieldByName("TESLIM_TAR").AsString; ++i;
					// Siparis Miktari shows the quantity still open before this delivery. For
					// example, an order of 10 with deliveries of 4 and 6 gives the rows 10/4/6 and
					// then 6/6/0.
					yeniSatir[i] = Srkt.NetsisFloatToStr(e.Fark, miktarOnd, default(NetOpenX.TNXNDSOndalikTipi)); ++i;
					yeniSatir[i] = Srkt.NetsisFloatToStr(tesmik, miktarOnd, default(NetOpenX.TNXNDSOndalikTipi)); ++i;
					e.Fark = e.Fark - tesmik;
					yeniSatir[i] = Srkt.NetsisFloatToStr(e.Fark, miktarOnd, default(NetOpenX.TNXNDSOndalikTipi)); ++i;
					if ( chbTesTarBasilsin.Checked )
					{
						yeniSatir[i] = rsSiparis.FieldByName("GERCEK_TES_TAR").AsString; ++i;
					}
					yeniSatir[i] = rsSiparis.FieldByName("TESLIM_NO").AsString; ++i;
					yeniSatir[i] = rsSiparis.FieldByName("TESLIM_TIPI").AsString; ++i;
					yeniSatir[i] = rsSiparis.FieldByName("IRS_TARIH").AsString; ++i;
					yeniSatir[i] = rsSiparis.FieldByName("INCKEYNO").AsFloat;

					e.DT.Rows.Add(yeniSatir);

					// Moves to the next record; the loop ends when EOF becomes true.
					rsSiparis.SonrakiK();
				}  
			}
			finally
			{
				if (rsSiparis != null)
				{
					rsSiparis = null;
				}
			}
			// Flushes the last line, which no later row would close.
			FarkVeren(this, ref e);
			nroDetayliSipIcmal.DataSource = e.DT;

			// i is reset to 0 for each row and stops at the last column index, so it is non-zero
			// only if at least one record was read. With no records, ReportFormat stays the
			// default value.
			if ( i != 0 )
			{
				// i + 1 equals the number of DT columns for the current checkbox state.
				raporDesc.RaporKolonIsimleri = new string[i + 1];

				// Raporda görünen sütunların orijinal başlıkları
				i = 0;
				raporDesc.RaporKolonIsimleri[i] = "Siparis No"; ++i;
				raporDesc.RaporKolonIsimleri[i] = "Cari Açıklama"; ++i;
				raporDesc.RaporKolonIsimleri[i] = "Stok Kodu"; ++i;
				raporDesc.RaporKolonIsimleri[i] = "Stok Adi"; ++i;
				raporDesc.RaporKolonIsimleri[i] = "Siparis Tar."; ++i;

				if ( chbTesTarBasilsin.Checked )
				{
					raporDesc.RaporKolonIsimleri[i] = "Ist. Teslim Tar."; ++i;
				}

				raporDesc.RaporKolonIsimleri[i] = "Sip. Teslim Tar."; ++i;
				raporDesc.RaporKolonIsimleri[i] = "Siparis Miktari"; ++i;
				raporDesc.RaporKolonIsimleri[i] = "Teslim Miktari"; ++i;
				raporDesc.RaporKolonIsimleri[i] = "Fark"; ++i;

				if ( chbTesTarBasilsin.Checked )
				{
					raporDesc.RaporKolonIsimleri[i] = "Gercek Teslim Tar."; ++i;
				}

				raporDesc.RaporKolonIsimleri[i] = "Teslim No"; ++i;
				raporDesc.RaporKolonIsimleri[i] = "Teslim Tipi"; ++i;
				raporDesc.RaporKolonIsimleri[i] = "Teslim Belge Tarihi"; ++i;
				raporDesc.RaporKolonIsimleri[i] = "Sıra No";

				raporDesc.RaporKolonFormati = new int[i + 1];

				// Raporda görünen sütunların formatları
				i = 0;
				raporDesc.RaporKolonFormati[i] = -1; ++i;
				raporDesc.RaporKolonFormati[i] = -1; ++i;
				raporDesc.RaporKolonFormati[i] = -1; ++i;
				raporDesc.RaporKolonFormati[i] = -1; ++i;
				raporDesc.RaporKolonFormati[i] = -1; ++i;

				if ( chbTesTarBasilsin.Checked )
				{
					raporDesc.RaporKolonFormati[i] = -1; ++i;
				}

				raporDesc.RaporKolonFormati[i] = -1; ++i;
				// The three quantity columns use miktarOnd decimals; every other column gets -1.
				raporDesc.RaporKolonFormati[i] = miktarOnd; ++i;
				raporDesc.RaporKolonFormati[i] = miktarOnd; ++i;
				raporDesc.RaporKolonFormati[i] = miktarOnd; ++i;

				if ( chbTesTarBasilsin.Checked )
				{
					raporDesc.RaporKolonFormati[i] = -1; ++i;
				}

				raporDesc.RaporKolonFormati[i] = -1; ++i;
				raporDesc.RaporKolonFormati[i] = -1; ++i;
				raporDesc.RaporKolonFormati[i] = -1; ++i;
				raporDesc.RaporKolonFormati[i] = -1;

				// The report groups by order number and then by customer description.
				raporDesc.GruplanacakKolonIsimleri = new string[2];
				raporDesc.GruplanacakKolonIsimleri[0] = "Siparis No";
				raporDesc.GruplanacakKolonIsimleri[1] = "Cari Açıklama";

				raporDesc.GosterilmeyecekKolonIsimleri = new string[1];
				raporDesc.GosterilmeyecekKolonIsimleri[0] = "Sıra No";

				raporDesc.SiralanacakKolonIsimleri = new string[1];
				raporDesc.SiralanacakKolonIsimleri[0] = "Sıra No";

				raporDesc.RaporBaslik = "Teslim Detaylı Sipariş İcmali";

				// KayitVarMi is set only when rows remain after FarkVeren, because records can be
				// read and then all removed.
				if ( e.DT.Rows.Count > 0 )
				{
					raporDesc.KayitVarMi = true;
				}
			}
			nroDetayliSipIcmal.ReportFormat = raporDesc;
		}
		/// <summary>
		/// Clears both order-number boxes and limits their guides to the selected order type. The
		/// end guide copies the begin guide's SQL_From before any customer clause is added, so each
		/// guide gets only its own box's fixed customer code.
		/// </summary>
		internal void SipRehberTipAyarla()
		{
			txtBasSiparisNo.Text = "";
			txtBitSiparisNo.Text = "";

			nrBasSiparisNo.SQL_From += " WHERE FTIRSIP=" + DalraRoLib.Units.DalraRoLib.Trnk(cmbSiparisTip.SelectedValue);
			nrBitSiparisNo.SQL_From = nrBasSiparisNo.SQL_From;

			NetWebStruc.AdminKontrol(ref txtBasCariKodu);
			if ( !txtBasCariKodu.Enabled )
			{
				nrBasCariKodu.Visible = false;
				// A restricted user's guides list only orders of that user's customer code.
				nrBasSiparisNo.SQL_From += " AND CARI_KODU =" + DalraRoLib.Units.DalraRoLib.Trnk( txtBasCariKodu.Text );
			}

			NetWebStruc.AdminKontrol(ref txtBitCariKodu);
			if ( !txtBitCariKodu.Enabled )
			{
				nrBitCariKodu.Visible = false;			
				nrBitSiparisNo.SQL_From += " AND CARI_KODU =" + DalraRoLib.Units.DalraRoLib.Trnk( txtBitCariKodu.Text );
			}		  
		}
		/// <summary>
		/// Runs the static initializer of NetDetayliSiparisIcmal.Units.NetDetayliSiparisIcmal
		/// before this page type is used.
		/// </summary>
		static TNetDetayliSiparisIcmal()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetDetayliSiparisIcmal.Units.NetDetayliSiparisIcmal).TypeHandle);
		}
		/// <summary>
		/// Removes the current line's rows from DT only when chbFarkVerenSipler is checked and
		/// nothing is left open (Fark at or below 0), so only lines with an open quantity stay.
		/// </summary>
		private static void FarkVeren(TNetDetayliSiparisIcmal Self, ref FarkDurumu e)
		{
			if ( ( e.Fark <= 0 ) && ( Self.chbFarkVerenSipler.Checked ) )
			{
				int i = e.DT.Rows.Count - 1;
				int bas = e.SipYeri;
				// Example: SipYeri 3 with 5 rows gives i = 4 and bas = 2, so rows 4 and 3 are
				// removed. When no rows exist past SipYeri, the guard skips the loop.
				if ( bas <= i )
				{
					bas--;
					do
					{
						e.DT.Rows.RemoveAt(i);
						i--;
					}
					while ( i != bas );
				}
			}
		}
	}
}
