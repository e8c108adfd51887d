/*
 * Builds the filter screen for the "Stok Sabit Raporu" page inside the shared main form, during
 * OnInit. When the menu is visible, the session user must pass two checks, or else the request is
 * redirected to the main entry page. If both pass, the page form is moved into the work area, and
 * a table is built with range rows for the group code, Kod1 to Kod5 and the balance drop-down.
 * That table is placed inside a NetRaporOnsorgu user control loaded at runtime, whose
 * BeforeReportInit event is wired to StokSabitReportInit.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress;
using NetRaporOnsorgu;
using DalraRoLib.Units;
using NetMainForm;
using InternetLib.Units;
using NetOpenX;
using UNT_NetGuide;

namespace NetStokSabitRapor
{
	[Borland.Delphi.TUnitName("NetStokSabitRapor")]
	public partial class TNetStokSabitRapor : NetMainForm.TNetMainForm
	{
		protected Table tblStokOnSorgu;
		protected Panel pnlStokOnSorgu;
		protected Label lblKod1;
		protected Label lblGrupKodu;
		protected TextBox txtBasGrupKodu;
		protected TextBox txtBitGrupKodu;
		protected TextBox txtBasKod1;
		protected TextBox txtBitKod1;
		protected TextBox txtBasKod2;
		protected TextBox txtBitKod2;
		protected TextBox txtBasKod3;
		protected TextBox txtBitKod3;
		protected TextBox txtBasKod4;
		protected TextBox txtBitKod4;
		protected TextBox txtBasKod5;
		protected TextBox txtBitKod5;
		protected Label lblKod2;
		protected Label lblKod3;
		protected Label lblKod4;
		protected Label lblKod5;
		protected Label lblBakiye;
		protected System.Web.UI.WebControls.DropDownList cmbBakiye;
		protected System.Web.UI.HtmlControls.HtmlForm NetForm;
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
		/// Declared in no markup; OnInit assigns it with LoadControl, so it stays null unless the
		/// permission branch runs.
		/// </summary>
		internal TNetRaporOnSorgu nroStokSabit;
		private void InitializeComponent()
		{    
		}
		/// <summary>
		/// Building the controls here, rather than in a later stage, puts them in the tree before
		/// posted values are applied on postback.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
					InitializeComponent();
					base.OnInit(e);
				// If the menu is hidden, nothing is built and no redirect happens, so the page
				// renders without the filter table.
				if (Menu.Visible)
				{
				// Access needs both checks: FormKontrol, run against the application "Users"
				// hashtable with this session ID and user name, and HakKontrol, run on the
				// session's Sirket for module DALRARO_MODULNO, right 2, type haKararli.
				if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) && (Session["KulSirket"] as Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 2, TNXHakTipi.haKararli))
				{
					WorkAreaCell.Controls.Add(this.FindControl("NetForm"));
					InternetLib.Units.InternetLib.createTable(ref tblStokOnSorgu, 100, 0, HorizontalAlign.Center, 1,1);
					// Each range row returns its TableRow so the start and end guide controls can
					// be added to cells 1 and 2 of that row.
					TableRow aRow=InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu,lblGrupKodu,txtBasGrupKodu,txtBitGrupKodu,
						null,null,null,null);
					aRow.Cells[1].Controls.Add(nrBasGrupKodu);
					aRow.Cells[2].Controls.Add(nrBitGrupKodu);

					aRow=InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu,lblKod1,txtBasKod1,txtBitKod1,
						null,null,null,null);
					aRow.Cells[1].Controls.Add(nrBasKod1);
					aRow.Cells[2].Controls.Add(nrBitKod1);


					aRow=InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu,lblKod2,txtBasKod2,txtBitKod2,
						null,null,null,null);
					aRow.Cells[1].Controls.Add(nrBasKod2);
					aRow.Cells[2].Controls.Add(nrBitKod2);

					aRow=InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu,lblKod3,txtBasKod3,txtBitKod3,
						null,null,null,null);
					aRow.Cells[1].Controls.Add(nrBasKod3);
					aRow.Cells[2].Controls.Add(nrBitKod3);

					aRow=InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu,lblKod4,txtBasKod4,txtBitKod4,
						null,null,null,null);
					aRow.Cells[1].Controls.Add(nrBasKod4);
					aRow.Cells[2].Controls.Add(nrBitKod4);

					aRow=InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu,lblKod5,txtBasKod5,txtBitKod5,
						null,null,null,null);
					aRow.Cells[1].Controls.Add(nrBasKod5);
					aRow.Cells[2].Controls.Add(nrBitKod5);



					// The balance row gets no guide controls, so its returned row is not kept.
					InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu,lblBakiye,cmbBakiye,
						null,null,null,null,null);
      
					nroStokSabit = LoadControl("..\\UserControl\\NetRaporOnsorgu.ascx") as TNetRaporOnSorgu;
					nroStokSabit.QueryCaption.Text = "<h2>Stok Sabit Raporu</h2>";
					nroStokSabit.ID = "nroStokSabit";
					nroStokSabit.ShowExcelOpt = true;
					// The user control is added to the panel first, then the filter table goes
					// into its WorkAreaPanel.
					pnlStokOnSorgu.Controls.Add(nroStokSabit);
					nroStokSabit.WorkAreaPanel.Controls.Add(tblStokOnSorgu);
					// The control is recreated on every request, so this handler is subscribed
					// again on each one.
					nroStokSabit.BeforeReportInit += new BeforeReportType(StokSabitReportInit);

				}
				else Response.Redirect("../giris/NetAnaForm.aspx");
				}
		}

	}
}
