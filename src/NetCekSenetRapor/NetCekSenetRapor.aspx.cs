/*
 * Builds a filtered report page over rows of the table chosen in cmbTipi, with an optional
 * customer code, a due-date range, a place and a status. OnInit checks the user's rights, lays the
 * filter controls into a table, loads the NetRaporOnsorgu user control, places the table in it and
 * subscribes CekSenetReportInit to its BeforeReportInit event. Page_Load lets AdminKontrol adjust
 * the customer code box and hides the nrCari guide when that box ends up disabled. When the user
 * control raises the event, CekSenetReportInit builds SQL from the filters, copies each row into a
 * TCekSenetKolonlar and returns both the data and the column layout to the user control.
 */
namespace NetCekSenetRapor;

[Borland.Delphi.TUnitNameAttribute("NetCekSenetRapor")]
public class TNetCekSenetRapor : NetMainForm.TNetMainForm
{
	protected System.Web.UI.WebControls.Table tblStokOnSorgu;
	protected System.Web.UI.WebControls.Panel pnlStokOnSorgu;
	protected System.Web.UI.WebControls.Label lblCariKodu;
	protected System.Web.UI.WebControls.TextBox txtCariKodu;
	protected System.Web.UI.WebControls.Label lblTarih;
	protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBasTar;
	protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBitTar;
	protected System.Web.UI.WebControls.Label lblTipi;
	protected System.Web.UI.WebControls.DropDownList cmbTipi;
	protected System.Web.UI.WebControls.Label lblYeri;
	protected System.Web.UI.WebControls.DropDownList cmbYeri;
	protected System.Web.UI.WebControls.Label lblDurumu;
	protected System.Web.UI.WebControls.DropDownList cmbDurumu;
	protected System.Web.UI.HtmlControls.HtmlForm NetForm;
	protected UNT_NetGuide.TNetGuide nrCari;
	protected System.Web.UI.HtmlControls.HtmlInputHidden data;
	protected System.Web.UI.HtmlControls.HtmlInputHidden format;
	/// <summary>
	/// Assigned only when the rights check in OnInit passes; until then it is null.
	/// </summary>
	internal NetRaporOnsorgu.TNetRaporOnSorgu nroCekSenet;
	private void InitializeComponent()
	{
		this.Load += new System.EventHandler(Page_Load);
	}
	private void Page_Load(object? sender, System.EventArgs? e)
	{
		NetWebStruc.AdminKontrol(ref txtCariKodu);
		if (!txtCariKodu.Enabled)
		{
			nrCari.Visible = false;
		}
	}
	/// <summary>
	/// When Menu is not visible, no layout is built and no redirect happens.
	/// </summary>
	protected override void OnInit(System.EventArgs? e)
	{
		InitializeComponent();
		base.OnInit(e);
		if (Menu.Visible)
		{
			// Both FormKontrol and the rights check for module DALRARO_MODULNO, right 7, must
			// pass; otherwise the user is sent to the main form.
			if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as System.Collections.Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) && (Session["KulSirket"] as NetOpenX.Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 7, NetOpenX.TNXHakTipi.haKararli))
			{
				WorkAreaCell.Controls.Add(FindControl("NetForm"));
				InternetLib.Units.InternetLib.createTable(ref tblStokOnSorgu, 100, 0, System.Web.UI.WebControls.HorizontalAlign.Center, 1, 1);
				// The returned row is kept so that nrCari can sit in its second cell, next to the
				// code box.
				System.Web.UI.WebControls.TableRow cariRow = InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblCariKodu, txtCariKodu, null, null, null, null, null);
				cariRow.Cells[1].Controls.Add(nrCari);
				InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblTipi, cmbTipi, null, null, null, null, null);
				InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblTarih, xdeBasTar, xdeBitTar, null, null, null, null);
				InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblYeri, cmbYeri, null, null, null, null, null);
				InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblDurumu, cmbDurumu, null, null, null, null, null);
				InternetLib.Units.InternetLib.DateEditCss(xdeBasTar);
				InternetLib.Units.InternetLib.DateEditCss(xdeBitTar);
				// The default range runs from the first of January of the current year to today.
				xdeBasTar.SelectedDate = new System.DateTime(System.DateTime.Today.Year, 1, 1);
				xdeBitTar.SelectedDate = System.DateTime.Today;
				nroCekSenet = LoadControl("..\\UserControl\\NetRaporOnsorgu.ascx") as NetRaporOnsorgu.TNetRaporOnSorgu;
				nroCekSenet.QueryCaption.Text = "<h2>Çek Senet Raporu</h2>";
				nroCekSenet.ID = "nroCekSenet";
				nroCekSenet.ShowExcelOpt = true;
				pnlStokOnSorgu.Controls.Add(nroCekSenet);
				nroCekSenet.WorkAreaPanel.Controls.Add(tblStokOnSorgu);
				// This subscription is the only route by which CekSenetReportInit is called.
				nroCekSenet.BeforeReportInit += new NetRaporOnsorgu.BeforeReportType(CekSenetReportInit);
			}
			else
			{
				Response.Redirect("../giris/NetAnaForm.aspx");
			}
		}
	}
	protected void CekSenetReportInit()
	{
		// Starts as null and grows by one slot per row, so DataSource stays null when no row
		// matches.
		RaporKolonlar.TCekSenetKolonlar[] cekSenet = null;
		string tabloAdi = cmbTipi.SelectedValue;
		string CariKodu = txtCariKodu.Text;
		// Only the first matching row is read; CariAdi stays empty when the code is not found.
		string sql = "SELECT CARI_ISIM FROM CASABIT WHERE CARI_KOD = " + DalraRoLib.Units.DalraRoLib.Trnk(CariKodu);
		NetOpenX.NetRS rs = Krnl.yeniNetRS(Srkt);
		rs.Ac(sql);
		rs.IlkK();
		string CariAdi = "";
		if (!rs.EOF)
		{
			CariAdi = rs.FieldByName("CARI_ISIM").AsString;
		}
		rs.Kapat();
		// This is the base query; every filter below is appended to it with AND.
		sql = "SELECT * FROM " + tabloAdi + " WHERE SC_NO > " + DalraRoLib.Units.DalraRoLib.Trnk("0");
		// CompareTo("") > 0 holds for any non-empty text, so an empty code skips both the customer
		// filter and the KulKisitCumle clause.
		if (CariKodu.CompareTo("") > 0)
		{
			// For MCEK or MSEN the code filters SC_VERENK; for any other table it filters
			// SC_VERILENK. The KulKisitCumle call gets the same column.
			if (tabloAdi.CompareTo("MCEK") == 0 || tabloAdi.CompareTo("MSEN") == 0)
			{
				sql = sql + " AND SC_VERENK = " + DalraRoLib.Units.DalraRoLib.Trnk(CariKodu);
				sql += DalraRoLib.Units.DalraRoLib.KulKisitCumle("", "SC_VERENK", 1, Session["StokCariKisit"] as System.Collections.Hashtable);
			}
			else
			{
				sql = sql + " AND SC_VERILENK = " + DalraRoLib.Units.DalraRoLib.Trnk(CariKodu);
				sql += DalraRoLib.Units.DalraRoLib.KulKisitCumle("", "SC_VERILENK", 1, Session["StokCariKisit"] as System.Collections.Hashtable);
			}
		}
		// An empty DisplayText means the editor was cleared, so that bound is left out.
		if (xdeBasTar.DisplayText.CompareTo("") != 0)
		{
			sql = sql + " AND VADETRH >= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(xdeBasTar.SelectedDate));
		}
		if (xdeBitTar.DisplayText.CompareTo("") != 0)
		{
			sql = sql + " AND VADETRH <= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(xdeBitTar.SelectedDate));
		}
		// Index 0 is treated as no filter, here and for cmbDurumu below.
		if (cmbYeri.SelectedIndex > 0)
		{
			sql = sql + " AND SC_YERI = " + DalraRoLib.Units.DalraRoLib.Trnk(cmbYeri.SelectedValue);
		}
		if (cmbDurumu.SelectedIndex > 0)
		{
			sql = sql + " AND SC_SONDUR = " + DalraRoLib.Units.DalraRoLib.Trnk(cmbDurumu.SelectedValue);
		}
		rs = Krnl.yeniNetRS(Srkt);
		// The same precision is used for the Tutar column and its total.
		short Ondalik = NetWebStruc.TutarOndalik;
		rs.Ac(sql);
		rs.IlkK();
		int i = 0;
		while (!rs.EOF)
		{
			i += 1;
			// Resizing copies the array on every row; with three rows it goes through lengths 1, 2
			// and 3.
			System.Array.Resize(ref cekSenet, i);
			cekSenet[i - 1] = new RaporKolonlar.TCekSenetKolonlar();
			// Every row gets the same text, for example "C1 - X" for code C1 and name X, or " - "
			// when no code is entered.
			cekSenet[i - 1].CariAciklama = CariKodu + " - " + CariAdi;
			cekSenet[i - 1].Numara = rs.FieldByName("SC_NO").AsString;
			cekSenet[i - 1].VerenAdi = "";
			cekSenet[i - 1].AsilBorclu = rs.FieldByName("SC_ABORCLU").AsString;
			cekSenet[i - 1].VadeTarihi = rs.FieldByName("VADETRH").AsDateTime;
			cekSenet[i - 1].Verilen = rs.FieldByName("SC_VERILENK").AsString;
			cekSenet[i - 1].Durumu = rs.FieldByName("SC_SONDUR").AsString;
			cekSenet[i - 1].Yeri = rs.FieldByName("SC_YERI").AsString;
			cekSenet[i - 1].Tutar = rs.FieldByName("TUTAR").AsFloat;
			rs.SonrakiK();
		}
		rs.Kapat();
		nroCekSenet.DataSource = cekSenet;
		RaporKolonlar.TRapor cekSenetReport = new();
		// These nine names match the properties filled above, and their indexes line up with
		// RaporKolonFormati.
		cekSenetReport.RaporKolonIsimleri = new string[9];
		cekSenetReport.RaporKolonIsimleri[0] = "CariAciklama";
		cekSenetReport.RaporKolonIsimleri[1] = "Numara";
		cekSenetReport.RaporKolonIsimleri[2] = "VerenAdi";
		cekSenetReport.RaporKolonIsimleri[3] = "AsilBorclu";
		cekSenetReport.RaporKolonIsimleri[4] = "VadeTarihi";
		cekSenetReport.RaporKolonIsimleri[5] = "Verilen";
		cekSenetReport.RaporKolonIsimleri[6] = "Durumu";
		cekSenetReport.RaporKolonIsimleri[7] = "Yeri";
		cekSenetReport.RaporKolonIsimleri[8] = "Tutar";
		// Since every row shares one CariAciklama, the report forms a single group.
		cekSenetReport.GruplanacakKolonIsimleri = new string[1];
		cekSenetReport.GruplanacakKolonIsimleri[0] = "CariAciklama";
		cekSenetReport.RaporKolonFormati = new int[9];
		// The first eight columns get -1; only Tutar, index 8, takes the Ondalik precision.
		cekSenetReport.RaporKolonFormati[0] = -1;
		cekSenetReport.RaporKolonFormati[1] = -1;
		cekSenetReport.RaporKolonFormati[2] = -1;
		cekSenetReport.RaporKolonFormati[3] = -1;
		cekSenetReport.RaporKolonFormati[4] = -1;
		cekSenetReport.RaporKolonFormati[5] = -1;
		cekSenetReport.RaporKolonFormati[6] = -1;
		cekSenetReport.RaporKolonFormati[7] = -1;
		cekSenetReport.RaporKolonFormati[8] = Ondalik;
		// Only Tutar is summed, with the same precision as its column.
		cekSenetReport.ToplanacakKolonIsimleri = new string[1];
		cekSenetReport.ToplanacakKolonIsimleri[0] = "Tutar";
		cekSenetReport.ToplanacakKolonFormati = new int[1];
		cekSenetReport.ToplanacakKolonFormati[0] = Ondalik;
		cekSenetReport.RaporBaslik = "Çek Senet Raporu";
		// Otherwise KayitVarMi keeps whatever value a new TRapor starts with.
		if (i > 0)
		{
			cekSenetReport.KayitVarMi = true;
		}
		nroCekSenet.ReportFormat = cekSenetReport;
	}
}
