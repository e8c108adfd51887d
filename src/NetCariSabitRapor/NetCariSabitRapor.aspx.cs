/*
 * Builds a customer summary report page: a filter form of range text boxes and a type list,
 * wrapped in a report user control that is loaded at run time. OnInit checks the user's access,
 * lays the filter controls out in a table, and hooks CariSabitReportInit to the control's
 * BeforeReportInit event. When that event fires, the handler turns the filled-in boxes into a
 * CASABIT query and copies each row into a TCariSabitKolonlar. It then hands the rows and a column
 * layout to the control, which renders the report.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace NetCariSabitRapor
{
	[Borland.Delphi.TUnitNameAttribute("NetCariSabitRapor")]
	public class TNetCariSabitRapor : NetMainForm.TNetMainForm
	{
		protected System.Web.UI.WebControls.Table tblStokOnSorgu;
		protected System.Web.UI.WebControls.Label lblRaporKodu2;
		protected System.Web.UI.WebControls.Label lblRaporKodu1;
		protected System.Web.UI.WebControls.TextBox txtBasRaporKodu1;
		protected System.Web.UI.WebControls.TextBox txtBitRaporKodu1;
		protected System.Web.UI.WebControls.TextBox txtBasRaporKodu2;
		protected System.Web.UI.WebControls.TextBox txtBitRaporKodu2;
		protected System.Web.UI.WebControls.TextBox txtBasGrupKodu;
		protected System.Web.UI.WebControls.TextBox txtBitGrupKodu;
		protected System.Web.UI.WebControls.Label lblGrupKodu;
		protected System.Web.UI.WebControls.Label lblCariTipi;
		protected System.Web.UI.WebControls.DropDownList cmbCariTipi;
		protected System.Web.UI.WebControls.Label LblIl;
		protected System.Web.UI.WebControls.TextBox txtIl;
		/// <summary>
		/// Each TNetGuide pair is placed in the same table cells as the begin and end text boxes of
		/// its row.
		/// </summary>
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
		protected System.Web.UI.WebControls.Panel pnlStokOnSorgu;
		protected System.Web.UI.HtmlControls.HtmlForm NetForm;
		protected System.Web.UI.HtmlControls.HtmlInputHidden data;
		protected System.Web.UI.HtmlControls.HtmlInputHidden format;
		protected System.Web.UI.WebControls.Label lblRaporKodu3;
		protected System.Web.UI.WebControls.TextBox txtBasRaporKodu3;
		protected System.Web.UI.WebControls.TextBox txtBitRaporKodu3;
		protected System.Web.UI.WebControls.Label lblRaporKodu4;
		protected System.Web.UI.WebControls.TextBox txtBasRaporKodu4;
		protected System.Web.UI.WebControls.TextBox txtBitRaporKodu4;
		protected System.Web.UI.WebControls.Label lblRaporKodu5;
		protected System.Web.UI.WebControls.TextBox txtBasRaporKodu5;
		protected System.Web.UI.WebControls.TextBox txtBitRaporKodu5;
		/// <summary>
		/// Assigned only inside OnInit after the permission check passes, so it stays null when the
		/// menu is hidden or access is denied.
		/// </summary>
		internal NetRaporOnsorgu.TNetRaporOnSorgu nroCariSabit;

		private void InitializeComponent()
		{    
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The base form runs first, so Menu and WorkAreaCell are ready before they are used
			// below.
			base.OnInit(e);
			if (Menu.Visible)
			{
                // Both checks must pass: FormKontrol against the shared "Users" table for this
                // session and user, and HakKontrol on the company object held in
                // Session["KulSirket"].
                if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) &&
                    ((NetOpenX.ISirket)Session["KulSirket"]).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 3, NetOpenX.TNXHakTipi.haKararli))
				{
					// Moves the page's form into the base layout's work area so the filter
					// controls render there.
					WorkAreaCell.Controls.Add(FindControl("NetForm"));
					// The table must exist before rows are added; the rows below appear in the
					// order they are added.
					InternetLib.Units.InternetLib.createTable(ref tblStokOnSorgu, 100, 0, HorizontalAlign.Center, 1, 1);
					InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblCariTipi, cmbCariTipi, null, null, null, null, null);
					TableRow rowGrupKodu = InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblGrupKodu, txtBasGrupKodu, txtBitGrupKodu, null, null, null, null);
				    // addTableRowWithComponents puts the label in cell 0 and the two text boxes in
				    // cells 1 and 2, so each guide lands beside its own box.
				    rowGrupKodu.Cells[1].Controls.Add(nrBasGrupKodu);
					rowGrupKodu.Cells[2].Controls.Add(nrBitGrupKodu);
					TableRow rowRaporKodu1 = InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblRaporKodu1, txtBasRaporKodu1, txtBitRaporKodu1, null, null, null, null);
					rowRaporKodu1.Cells[1].Controls.Add(nrBasKod1);
					rowRaporKodu1.Cells[2].Controls.Add(nrBitKod1);
					TableRow rowRaporKodu2 = InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblRaporKodu2, txtBasRaporKodu2, txtBitRaporKodu2, null, null, null, null);
					rowRaporKodu2.Cells[1].Controls.Add(nrBasKod2);
					rowRaporKodu2.Cells[2].Controls.Add(nrBitKod2);
					TableRow rowRaporKodu3 = InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblRaporKodu3, txtBasRaporKodu3, txtBitRaporKodu3, null, null, null, null);
					rowRaporKodu3.Cells[1].Controls.Add(nrBasKod3);
					rowRaporKodu3.Cells[2].Controls.Add(nrBitKod3);
					TableRow rowRaporKodu4 = InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblRaporKodu4, txtBasRaporKodu4, txtBitRaporKodu4, null, null, null, null);
					rowRaporKodu4.Cells[1].Controls.Add(nrBasKod4);
					rowRaporKodu4.Cells[2].Controls.Add(nrBitKod4);
					TableRow rowRaporKodu5 = InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblRaporKodu5, txtBasRaporKodu5, txtBitRaporKodu5, null, null, null, null);
					rowRaporKodu5.Cells[1].Controls.Add(nrBasKod5);
					rowRaporKodu5.Cells[2].Controls.Add(nrBitKod5);
					InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, LblIl, txtIl, null, null, null, null, null);
                    // Rebuilt on every request inside OnInit, so the control and its children
                    // exist before postback data and events are processed.
                    nroCariSabit = LoadControl("..\\UserControl\\NetRaporOnsorgu.ascx") as NetRaporOnsorgu.TNetRaporOnSorgu;
					nroCariSabit.QueryCaption.Text = "<h2>Cari Sabit Raporu</h2>";
					// A fixed ID keeps the control's client names the same across postbacks.
					nroCariSabit.ID = "nroCariSabit";
					nroCariSabit.ShowExcelOpt = true;
					// Added to the page panel before the filter table is moved into its
					// WorkAreaPanel.
					pnlStokOnSorgu.Controls.Add(nroCariSabit);
					nroCariSabit.WorkAreaPanel.Controls.Add(tblStokOnSorgu);
                    // From here on the report data is built only when the control raises
                    // BeforeReportInit.
                    nroCariSabit.BeforeReportInit += new NetRaporOnsorgu.BeforeReportType(this.CariSabitReportInit);
				}
				else
				{
					// Users who fail either check are sent to the main entry form and no controls
					// are built.
					Response.Redirect("../giris/NetAnaForm.aspx");

				}    
			}
		}

		/// <summary>
		/// Runs when the report control asks for data, reading the filter boxes as they stand on
		/// that postback.
		/// </summary>
		protected void CariSabitReportInit()
		{
			int i;
			RaporKolonlar.TCariSabitKolonlar[] CariSabitSatirlari = null;
            NetOpenX.NetRS rsCariSabit;
			string Sql;
			short TutarOndalikSayisi;
			TutarOndalikSayisi = NetWebStruc.TutarOndalik;
			// The fixed condition opens the WHERE clause, so every optional filter can begin with
			// AND; each fragment ends with a space so the next one joins cleanly.
			Sql = "SELECT * FROM CASABIT WHERE CARI_KOD IS NOT NULL ";
			// Index 0 means no type filter; otherwise only the first character of the selected
			// value is compared.
			if (cmbCariTipi.SelectedIndex > 0)
			{
				Sql += "AND CARI_TIP = " + DalraRoLib.Units.DalraRoLib.Trnk(cmbCariTipi.SelectedValue.Substring(0, 1)) + " ";
			}
			// An empty box compares equal to "", so a blank box adds no condition and leaves that
			// end of the range open.
			if (txtBasGrupKodu.Text.CompareTo("") > 0)
			{
				Sql += "AND GRUP_KODU >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasGrupKodu.Text) + " ";
			}
			if (txtBitGrupKodu.Text.CompareTo("") > 0)
			{
				Sql += "AND GRUP_KODU <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitGrupKodu.Text) + " ";
			}
			if (txtBasRaporKodu1.Text.CompareTo("") > 0)
			{
				Sql += "AND RAPOR_KODU1 >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasRaporKodu1.Text) + " ";
			}
			if (txtBitRaporKodu1.Text.CompareTo("") > 0)
			{
				Sql += "AND RAPOR_KODU1 <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitRaporKodu1.Text) + " ";
			}
			if (txtBasRaporKodu2.Text.CompareTo("") > 0)
			{
				Sql += "AND RAPOR_KODU2 >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasRaporKodu2.Text) + " ";
			}
			if (txtBitRaporKodu2.Text.CompareTo("") > 0)
			{
				Sql += "AND RAPOR_KODU2 <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitRaporKodu2.Text) + " ";
			}
			if (txtBasRaporKodu3.Text.CompareTo("") > 0)
			{
				Sql += "AND RAPOR_KODU3 >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasRaporKodu3.Text) + " ";
			}
			if (txtBitRaporKodu3.Text.CompareTo("") > 0)
			{
				Sql += "AND RAPOR_KODU3 <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitRaporKodu3.Text) + " ";
			}
			if (txtBasRaporKodu4.Text.CompareTo("") > 0)
			{
				Sql += "AND RAPOR_KODU4 >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasRaporKodu4.Text) + " ";
			}
			if (txtBitRaporKodu4.Text.CompareTo("") > 0)
			{
				Sql += "AND RAPOR_KODU4 <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitRaporKodu4.Text) + " ";
			}
			if (txtBasRaporKodu5.Text.CompareTo("") > 0)
			{
				Sql += "AND RAPOR_KODU5 >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasRaporKodu5.Text) + " ";
			}
			if (txtBitRaporKodu5.Text.CompareTo("") > 0)
			{
				Sql += "AND RAPOR_KODU5 <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitRaporKodu5.Text) + " ";
			}
			if (txtIl.Text.CompareTo("") > 0)
			{
				// Matches anywhere in the city name: "ANK" becomes "%ANK%" before it is passed to
				// Trnk.
				Sql += "AND CARI_IL LIKE " + DalraRoLib.Units.DalraRoLib.Trnk("%" + txtIl.Text + "%") + " ";
			}
			// The user's restriction on CARI_KOD from Session["StokCariKisit"] is appended after
			// the filters and before ORDER BY.
			Sql += DalraRoLib.Units.DalraRoLib.KulKisitCumle("", "CARI_KOD", 1, Session["StokCariKisit"] as Hashtable);
			Sql += "ORDER BY CARI_KOD";
			rsCariSabit = Krnl.yeniNetRS(Srkt);
			rsCariSabit.Ac(Sql);
			rsCariSabit.IlkK();
			i = 0;
			// Walks the record set from the first record until EOF, moving forward with SonrakiK.
			while (!(rsCariSabit.EOF))
			{
				i = i + 1;
				// The array grows by one element per record; if there are no records, it stays
				// null and i stays 0.
				Array.Resize(ref CariSabitSatirlari, i);
				CariSabitSatirlari[i-1] = new RaporKolonlar.TCariSabitKolonlar();
				CariSabitSatirlari[i-1].Kodu = rsCariSabit.FieldByName("CARI_KOD").AsString;
				CariSabitSatirlari[i-1].Ismi = rsCariSabit.FieldByName("CARI_ISIM").AsString;
				CariSabitSatirlari[i-1].Adresi = rsCariSabit.FieldByName("CARI_ADRES").AsString;
				CariSabitSatirlari[i-1].Ilcesi = rsCariSabit.FieldByName("CARI_ILCE").AsString;
				CariSabitSatirlari[i-1].Ili = rsCariSabit.FieldByName("CARI_IL").AsString;
				CariSabitSatirlari[i-1].Teli = rsCariSabit.FieldByName("CARI_TEL").AsString;
				// The balance is the debit total minus the credit total: 1500 debit and 400 credit
				// give 1100.
				CariSabitSatirlari[i-1].Bakiye = rsCariSabit.FieldByName("CM_BORCT").AsFloat - rsCariSabit.FieldByName("CM_ALACT").AsFloat;
				rsCariSabit.SonrakiK();
			}
			// The record set is closed once all rows have been copied into the array.
			rsCariSabit.Kapat();
			// Gets null when the query returned nothing.
			nroCariSabit.DataSource = CariSabitSatirlari;
			RaporKolonlar.TRapor ReportFormatLocal = new RaporKolonlar.TRapor();
			// The seven names repeat, in the same order, the properties filled above.
			Array.Resize(ref ReportFormatLocal.RaporKolonIsimleri, 7);
			ReportFormatLocal.RaporKolonIsimleri[0] = "Kodu";
			ReportFormatLocal.RaporKolonIsimleri[1] = "Ismi";
			ReportFormatLocal.RaporKolonIsimleri[2] = "Adresi";
			ReportFormatLocal.RaporKolonIsimleri[3] = "Ilcesi";
			ReportFormatLocal.RaporKolonIsimleri[4] = "Ili";
			ReportFormatLocal.RaporKolonIsimleri[5] = "Teli";
			ReportFormatLocal.RaporKolonIsimleri[6] = "Bakiye";
			Array.Resize(ref ReportFormatLocal.RaporKolonFormati, 7);
			// The six text columns get -1, and only Bakiye gets the amount decimal count.
			ReportFormatLocal.RaporKolonFormati[0] = -1;
			ReportFormatLocal.RaporKolonFormati[1] = -1;
			ReportFormatLocal.RaporKolonFormati[2] = -1;
			ReportFormatLocal.RaporKolonFormati[3] = -1;
			ReportFormatLocal.RaporKolonFormati[4] = -1;
			ReportFormatLocal.RaporKolonFormati[5] = -1;
			ReportFormatLocal.RaporKolonFormati[6] = TutarOndalikSayisi;
			// Bakiye is the only column that is summed, using the same decimal count.
			Array.Resize(ref ReportFormatLocal.ToplanacakKolonIsimleri, 1);
			ReportFormatLocal.ToplanacakKolonIsimleri[0] = "Bakiye";
			Array.Resize(ref ReportFormatLocal.ToplanacakKolonFormati, 1);
			ReportFormatLocal.ToplanacakKolonFormati[0] = TutarOndalikSayisi;
			ReportFormatLocal.RaporBaslik = "Cari Sabit Raporu";
			// KayitVarMi is set only when at least one record was read.
			if (i > 0)
			{
				ReportFormatLocal.KayitVarMi = true;
			}
			// Assigned last, after DataSource, so the control receives both the rows and their
			// full layout.
			nroCariSabit.ReportFormat = ReportFormatLocal;
		}
	}
}
