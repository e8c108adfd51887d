/*
 * Builds a complaint-list report page. During init, after a login and permission check, it lays
 * out a filter table (customer code, date range, open/closed choice) inside a loaded report query
 * control and hooks that control's before-report event. When the event fires, SkyListRaporInit
 * reads the filters and looks up the customer's name. It then queries the complaint records and
 * fills a DataTable with seven fixed columns plus one per custom field. Finally it hands the
 * table, with matching column names, formats and title, to the control. OnInit must run first,
 * since that is where nroSkyList is created and the event is wired; users who fail the check are
 * redirected to the main form.
 */
namespace NetCrmSkyList
{
	using System;
	using Borland.Delphi;
	using Borland.Vcl;
	using System.Collections;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DevExpress.Web;
	[Borland.Delphi.TUnitNameAttribute("NetCrmSkyList")]
	public class TNetCrmSkyRapor : NetMainForm.TNetMainForm
	{
		protected System.Web.UI.WebControls.Table tblSkyListOnSorgu;
		protected System.Web.UI.WebControls.Panel pnlSkyOnSorgu;
		protected System.Web.UI.WebControls.Label lblCariKodu;
		protected System.Web.UI.WebControls.TextBox txtCariKodu;
		protected System.Web.UI.WebControls.Label lblTarih;
		protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBasTar;
		protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBitTar;
		protected System.Web.UI.HtmlControls.HtmlForm NetForm;
		protected UNT_NetGuide.TNetGuide nrCari;
		protected UNT_NetGuide.TNetGuide nrBitStokKodu;
		protected System.Web.UI.HtmlControls.HtmlInputHidden data;
		protected System.Web.UI.HtmlControls.HtmlInputHidden format;
		protected System.Web.UI.WebControls.TextBox txtBitKod5;
		protected System.Web.UI.WebControls.Label lblGrupKodu;
		protected System.Web.UI.WebControls.TextBox txtBasGrupKodu;
		protected System.Web.UI.WebControls.TextBox txtBitGrupKodu;
		protected System.Web.UI.WebControls.Label lblKod1;
		protected System.Web.UI.WebControls.TextBox txtBasKod1;
		protected System.Web.UI.WebControls.TextBox txtBitKod1;
		protected System.Web.UI.WebControls.Label lblKod2;
		protected System.Web.UI.WebControls.TextBox txtBasKod2;
		protected System.Web.UI.WebControls.TextBox txtBitKod2;
		protected System.Web.UI.WebControls.Label lblStokKodu;
		protected System.Web.UI.WebControls.TextBox txtBasStokKodu;
		protected System.Web.UI.WebControls.TextBox txtBitStokKodu;
		protected System.Web.UI.WebControls.Label lblAcikKapali;
		protected System.Web.UI.WebControls.TextBox txtBasKod3;
		protected System.Web.UI.WebControls.TextBox txtBitKod3;
		protected System.Web.UI.WebControls.TextBox txtBasKod4;
		protected System.Web.UI.WebControls.TextBox txtBitKod4;
		protected System.Web.UI.WebControls.TextBox txtBasKod5;
		protected System.Web.UI.WebControls.Label lblKod3;
		protected System.Web.UI.WebControls.Label lblKod4;
		protected System.Web.UI.WebControls.Label lblKod5;
		protected System.Web.UI.WebControls.DropDownList cmbAcikKapali;
		/// <summary>
		/// Complaint definition object set in SkyListRaporInit; its custom-field count and entries
		/// drive both the extra DataTable columns and the report column names.
		/// </summary>
		internal NetOpenX.CrmSkySabit crm;
		/// <summary>
		/// Holds whichever custom field the current loop is on; it is overwritten on every
		/// iteration, so it carries no meaning between calls.
		/// </summary>
		internal NetOpenX.CRMCustomFields crmek;
		/// <summary>
		/// Created in OnInit through LoadControl only when the permission check passes; otherwise
		/// it stays null.
		/// </summary>
		internal NetRaporOnsorgu.TNetRaporOnSorgu nroSkyList;
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// AdminKontrol takes the textbox by reference and may leave it disabled; when it does,
			// the customer lookup beside it is hidden too.
			NetWebStruc.AdminKontrol(ref this.txtCariKodu);
			if (!this.txtCariKodu.Enabled)
			{
				this.nrCari.Visible = false;
			}
		}
		protected override void OnInit(EventArgs e)
		{
			// InitializeComponent runs before base.OnInit so the Page_Load handler is attached
			// before the page's load phase.
			this.InitializeComponent();
			base.OnInit(e);
			
			// When the menu is hidden, none of the form is built and no redirect happens, so
			// nroSkyList stays null.
			if (this.Menu.Visible)
			{
				// Both the session check against the application-wide Users table and the company
				// right check must pass; if either fails, the user is sent to the main form.
				if (DalraRoLib.Units.DalraRoLib.FormKontrol(this.Application["Users"] as System.Collections.Hashtable, this.Session.SessionID, NetWebStruc.KullaniciAdi) && (this.Session["KulSirket"] as NetOpenX.Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 18, NetOpenX.TNXHakTipi.haKararli))
				{
					// Moves the declared form into the base layout's work area cell so the filter
					// controls render there.
					this.WorkAreaCell.Controls.Add(this.FindControl("NetForm"));
					InternetLib.Units.InternetLib.createTable(ref this.tblSkyListOnSorgu, 100, 0, System.Web.UI.WebControls.HorizontalAlign.Center, 1, 1);
					System.Web.UI.WebControls.TableRow row = InternetLib.Units.InternetLib.addTableRowWithComponents(this.tblSkyListOnSorgu, this.lblCariKodu, this.txtCariKodu, null, null, null, null, null);
					// The lookup control goes into the second cell of the customer row, next to
					// the textbox.
					row.Cells[1].Controls.Add(this.nrCari);
					InternetLib.Units.InternetLib.addTableRowWithComponents(this.tblSkyListOnSorgu, this.lblTarih, this.xdeBasTar, this.xdeBitTar, null, null, null, null);
					InternetLib.Units.InternetLib.addTableRowWithComponents(this.tblSkyListOnSorgu, this.lblAcikKapali, this.cmbAcikKapali, null, null, null, null, null);
					InternetLib.Units.InternetLib.DateEditCss(this.xdeBasTar);
					InternetLib.Units.InternetLib.DateEditCss(this.xdeBitTar);
					// Both dates default to today, so an untouched range covers a single day.
					this.xdeBasTar.SelectedDate = DateTime.Today;
					this.xdeBitTar.SelectedDate = DateTime.Today;
					this.nroSkyList = this.LoadControl("..\\UserControl\\NetRaporOnsorgu.ascx") as NetRaporOnsorgu.TNetRaporOnSorgu;
					this.nroSkyList.QueryCaption.Text = "<h2>Şikayet Listesi</h2>";
					this.nroSkyList.ID = "nroSkyList";
					this.nroSkyList.TargetPage = "../rapor/NetRapor.aspx";
					this.nroSkyList.ShowExcelOpt = true;
					this.pnlSkyOnSorgu.Controls.Add(this.nroSkyList);
					this.nroSkyList.WorkAreaPanel.Controls.Add(this.tblSkyListOnSorgu);
					// SkyListRaporInit runs only when the query control raises this event; nothing
					// in OnInit builds report data.
					this.nroSkyList.BeforeReportInit += new NetRaporOnsorgu.BeforeReportType(this.SkyListRaporInit);
				}
				else
				{
					this.Response.Redirect("../giris/NetAnaForm.aspx");
				}
			}
		}
		protected void SkyListRaporInit()
		{
			// Stays empty if the customer code matches no record, which gives customer-column
			// values like "C001-".
			string cari_isim = String.Empty;
			RaporKolonlar.TRapor xRapor = new RaporKolonlar.TRapor();
			string cariKodu = this.txtCariKodu.Text;
			string sql = "SELECT CARI_ISIM FROM CASABIT WHERE CARI_KOD = " + DalraRoLib.Units.DalraRoLib.Trnk(cariKodu);
			// The same record set is reused for the complaint query after it is closed.
			NetOpenX.NetRS rs = this.Krnl.yeniNetRS(this.Srkt);
			rs.Ac(sql);
			if (!rs.EOF)
			{
				cari_isim = rs.FieldByName("CARI_ISIM").AsString;
			}
			rs.Kapat();
			// Both date bounds are inclusive; each date is converted to its database string form
			// before being appended.
			sql = " SELECT * FROM CRMSKYSABITEKR " + " WHERE CARI_KOD=" + DalraRoLib.Units.DalraRoLib.Trnk(cariKodu) + " AND SIKAYET_TARIHI >= " + DalraRoLib.Units.DalraRoLib.Trnk(this.Srkt.DateToDBStr(this.xdeBasTar.SelectedDate)) + " AND SIKAYET_TARIHI <= " + DalraRoLib.Units.DalraRoLib.Trnk(this.Srkt.DateToDBStr(this.xdeBitTar.SelectedDate));
			// Index 1 keeps only open ("A") records and index 2 only closed ("K") ones; any other
			// index adds no status filter.
			if (this.cmbAcikKapali.SelectedIndex == 1)
			{
				sql = sql + " AND DURUMU = " + DalraRoLib.Units.DalraRoLib.Trnk("A");
			}
			else if (this.cmbAcikKapali.SelectedIndex == 2)
			{
				sql = sql + " AND DURUMU = " + DalraRoLib.Units.DalraRoLib.Trnk("K");
			}
			DataTable dt = new DataTable();
			this.crm = this.Krnl.yeniCRMSikayet(this.Srkt, true);
			// The second query is opened unidirectional, so rows are read once, forward only, with
			// SonrakiK.
			rs.ReportQuery = true;
			rs.OpenByUniDirectional(sql);
			// The first seven columns are fixed, and their order must match the dr[0] to dr[6]
			// assignments and the report names set below.
			dt.Columns.Add("Şikayet Kodu", System.Type.GetType("System.String"));
			dt.Columns.Add("Cari Açıklama", System.Type.GetType("System.String"));
			dt.Columns.Add("Şikayet Tarihi", System.Type.GetType("System.DateTime"));
			dt.Columns.Add("Konu", System.Type.GetType("System.String"));
			dt.Columns.Add("Açıklama", System.Type.GetType("System.String"));
			dt.Columns.Add("Durumu", System.Type.GetType("System.String"));
			dt.Columns.Add("Kapanış Açıklaması", System.Type.GetType("System.String"));
			// Adds one column per custom field, titled by its Baslik and typed by its AlanTipi;
			// for example, an integer field becomes an Int32 column.
			for (int i = 0; i <= (this.crm.EkSahaSayisi - 1); i++)
			{
				this.crmek  = this.crm.EkSaha(i);
                switch (this.crmek.AlanTipi)
                {
                    case NetOpenX.TNXCRMCustomFields.nxcrmTamSayi:
                    case NetOpenX.TNXCRMCustomFields.nxcrmUzunTamSayi:
                        dt.Columns.Add(this.crmek.Baslik, System.Type.GetType("System.Int32"));
                        break;
                    case NetOpenX.TNXCRMCustomFields.nxcrmMetin:
                    case NetOpenX.TNXCRMCustomFields.nxcrmBuyukMetin:
                        dt.Columns.Add(this.crmek.Baslik, System.Type.GetType("System.String"));
                        break;
                    case NetOpenX.TNXCRMCustomFields.nxcrmOzelFormat:
                        dt.Columns.Add(this.crmek.Baslik, System.Type.GetType("System.Double"));
                        break;
                    case NetOpenX.TNXCRMCustomFields.nxcrmTarih:
                        dt.Columns.Add(this.crmek.Baslik, System.Type.GetType("System.DateTime"));
                        break;
                }
			}
			while (true)
			{
				if (rs.EOF)
					break;
				DataRow dr = dt.NewRow();
				dr[0] = rs.FieldByName("SIKAYET_KODU").AsString;
				// Every row gets the same customer text, built once from the filter code and the
				// name looked up above, e.g. "C001-X".
				dr[1] = cariKodu + "-" + cari_isim;
				dr[2] = rs.FieldByName("SIKAYET_TARIHI").AsDateTime;
				dr[3] = rs.FieldByName("KONU").AsString;
				dr[4] = rs.FieldByName("ACIKLAMA").AsString;
				// Any status other than "A" is shown as closed.
				if ((rs.FieldByName("DURUMU").AsString == "A"))
				{
					dr[5] = "Açık";
				}
				else
				{
					dr[5] = "Kapalı";
				}
				dr[6] = rs.FieldByName("KAPANIS_ACIKLAMA").AsString;
				// Custom values go at index i + 7, right after the fixed columns; each is read
				// from the record by the field's AlanAdi, using the reader that matches its type.
				for (int i = 0; i <= (this.crm.EkSahaSayisi - 1); i++)
				{
					this.crmek  = this.crm.EkSaha(i);
                    switch (this.crmek.AlanTipi)
                    {
                        case NetOpenX.TNXCRMCustomFields.nxcrmTamSayi:
                        case NetOpenX.TNXCRMCustomFields.nxcrmUzunTamSayi:
							dr[i + 7] = rs.FieldByName(this.crmek.AlanAdi).AsInteger;
							break;
                        case NetOpenX.TNXCRMCustomFields.nxcrmMetin:
                        case NetOpenX.TNXCRMCustomFields.nxcrmBuyukMetin:
							dr[i + 7] = rs.FieldByName(this.crmek.AlanAdi).AsString;
							break;
                        case NetOpenX.TNXCRMCustomFields.nxcrmOzelFormat:
							dr[i + 7] = rs.FieldByName(this.crmek.AlanAdi).AsFloat;
							break;
                        case NetOpenX.TNXCRMCustomFields.nxcrmTarih:
							dr[i + 7] = rs.FieldByName(this.crmek.AlanAdi).AsDateTime;
							break;
					}
				}
				dt.Rows.Add(dr);
				// Advances the cursor; without this call the loop would never reach EOF.
				rs.SonrakiK();
			}
			rs.Kapat();
			this.nroSkyList.DataSource = dt;
			string[] eskiIsimler = xRapor.RaporKolonIsimleri;
			// Sizes the name array to the column count; for example, 3 custom fields give 10, and
			// a negative result is clamped to zero.
			int kolonSayisi = 7 + this.crm.EkSahaSayisi;
            string[] yeniIsimler = new string[(kolonSayisi < 0) ? 0 : kolonSayisi];
            if (eskiIsimler != null)
            {
                // Copies only as many old names as fit in the shorter array; the fixed and custom
                // names below then overwrite every slot.
                Array.Copy(eskiIsimler, yeniIsimler, (eskiIsimler.Length < yeniIsimler.Length) ? eskiIsimler.Length : yeniIsimler.Length);
            }
            xRapor.RaporKolonIsimleri = yeniIsimler;
            xRapor.RaporKolonIsimleri[0] = "Şikayet Kodu";
            xRapor.RaporKolonIsimleri[1] = "Cari Açıklama";
            xRapor.RaporKolonIsimleri[2] = "Şikayet Tarihi";
            xRapor.RaporKolonIsimleri[3] = "Konu";
            xRapor.RaporKolonIsimleri[4] = "Açıklama";
            xRapor.RaporKolonIsimleri[5] = "Durumu";
            xRapor.RaporKolonIsimleri[6] = "Kapanış Açıklaması";
			for (int i = 0; i <= (this.crm.EkSahaSayisi - 1); i++)
			{
				this.crmek  = this.crm.EkSaha(i);
                xRapor.RaporKolonIsimleri[7 + i] = this.crmek.Baslik;
			}
			// The format array is resized the same way as the names, so both have one entry per
			// DataTable column.
			int[] eskiFormatlar = xRapor.RaporKolonFormati;
			int formatSayisi = 7 + this.crm.EkSahaSayisi;
            int[] yeniFormatlar = new int[(formatSayisi < 0) ? 0 : formatSayisi];
            if (eskiFormatlar != null)
            {
                Array.Copy(eskiFormatlar, yeniFormatlar, (eskiFormatlar.Length < yeniFormatlar.Length) ? eskiFormatlar.Length : yeniFormatlar.Length);
            }
            xRapor.RaporKolonFormati = yeniFormatlar;
			for (int i = 0; i <= (formatSayisi - 1); i++)
			{
                // Every column, fixed and custom, gets format -1.
                xRapor.RaporKolonFormati[i] = -1;
			}
			xRapor.RaporBaslik = "Şikayet Listesi";
			// KayitVarMi is set only when at least one row was read; otherwise it is left as
			// TRapor has it.
			if ((dt.Rows.Count > 0))
			{
                xRapor.KayitVarMi = true;
			}
			// Hands the completed names, formats and title to the query control, alongside the
			// DataSource assigned above.
			nroSkyList.ReportFormat = xRapor;
		}
	}
}
