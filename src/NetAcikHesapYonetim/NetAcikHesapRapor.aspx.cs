/*
 * Serves an ASP.NET query page for a bar-chart report of debit and credit totals, grouped by a
 * column the user picks. OnInit checks the session user's rights and builds a table of range
 * filters. It then loads a report user control, puts the table inside it and subscribes to the
 * control's BeforeReportInit event. Page_Load sets default dates and hides the lookup controls
 * when the customer-code box is disabled. When the control raises its event, AcikHesapReportInit
 * runs a grouped query, turns each row into a chart entry, stores the list in session and points
 * the control at NetTekGrafik.aspx.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Borland.Delphi;
using InternetLib.Units;
using DevExpress.Web.ASPxDataControls;
using NetOpenX;
using DalraRoLib;
using NetRaporOnsorgu;

namespace NetAcikHesapYonetim
{
	[TUnitName("NetAcikHesapYonetim")]
    public class TNetAcikHesapRapor : NetMainForm.TNetMainForm
	{
		protected System.Web.UI.WebControls.Table tblCariOnSorgu;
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
        protected ASPxDateEdit xdeBasTar;
        protected ASPxDateEdit xdeBitTar;
        protected System.Web.UI.WebControls.Panel pnlStokOnSorgu;
        protected System.Web.UI.HtmlControls.HtmlForm NetForm;
        /// <summary>
        /// Each lookup control is moved into the start or end cell of its filter row in OnInit, and
        /// Page_Load hides all of them together.
        /// </summary>
        protected UNT_NetGuide.TNetGuide nrBasGrupKodu;
        protected UNT_NetGuide.TNetGuide nrBitGrupKodu;
        protected UNT_NetGuide.TNetGuide nrBasCari;
        protected UNT_NetGuide.TNetGuide nrBitCari;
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
        /// This is created only on the authorized path of OnInit; the other path redirects and
        /// never sets it.
        /// </summary>
        internal TNetRaporOnSorgu nroAcikHesap;
        /// <summary>
        /// This is opened and closed within a single run of AcikHesapReportInit.
        /// </summary>
        internal NetRS rsReport;

		/// <summary>
		/// OnInit calls this before base.OnInit, so the Load handler is attached before the page
		/// reaches its Load stage.
		/// </summary>
		private void InitializeComponent()
		{
            this.Load += new System.EventHandler(this.Page_Load);

        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // The defaults are set only on the first request, so dates the user picked survive
            // postbacks. The start date becomes January 1 of the current year and the end date
            // becomes today.
            if (!IsPostBack)
            {
                InternetLib.Units.InternetLib.DateEditCss(xdeBasTar);
                InternetLib.Units.InternetLib.DateEditCss(xdeBitTar);
                xdeBasTar.SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
                xdeBitTar.SelectedDate = DateTime.Today;
            }
            NetWebStruc.AdminKontrol(ref txtBasCariKodu);
            NetWebStruc.AdminKontrol(ref txtBitCariKodu);

            // Only the lookup controls are hidden here; the text boxes themselves keep whatever
            // state AdminKontrol left them in.
            if (!txtBasCariKodu.Enabled)
            {
                nrBasCari.Visible    = false;
                nrBitCari.Visible    = false;
                nrBasGrupKodu.Visible   = false;
                nrBitGrupKodu.Visible   = false;
                nrBasKod1.Visible    = false;
                nrBitKod1.Visible    = false;
                nrBasKod2.Visible    = false;
                nrBitKod2.Visible    = false;
                nrBasKod3.Visible    = false;
                nrBitKod3.Visible    = false;
                nrBasKod4.Visible    = false;
                nrBitKod4.Visible    = false;
                nrBasKod5.Visible    = false;
                nrBitKod5.Visible    = false;
            }
        }

        override protected void OnInit(EventArgs e)
        {
            /*
            ' CODEGEN: Bu çağrı ASP.NET Web Form Tasarımcısı için gereklidir.
            '
            */
            InitializeComponent();
            base.OnInit(e);
            // All three checks must pass. Because && short-circuits, the session company's right
            // check runs only after the form check has passed and the menu is visible.
            if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as Hashtable, this.Session.SessionID,  NetWebStruc.KullaniciAdi)
                && Menu.Visible
                && (Session["KulSirket"] as Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 12, TNXHakTipi.haKararli))
            {

                // This moves the page's form into the work-area cell, so the filter layout and
                // report control render there.
                WorkAreaCell.Controls.Add(FindControl("NetForm"));

                InternetLib.Units.InternetLib.createTable(ref tblCariOnSorgu, 100, 0, HorizontalAlign.Center, 1, 1);
                InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblTarih, xdeBasTar, xdeBitTar,
                                                                       null, null, null, null);
                TableRow kriterSatiri;
                // The helper returns the row it added. Cells 1 and 2 hold the start and end boxes,
                // so each lookup control lands beside its matching box.
                kriterSatiri = InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblCariKodu, txtBasCariKodu, txtBitCariKodu,
                                                                       null, null, null, null);
                kriterSatiri.Cells[1].Controls.Add(nrBasCari);
                kriterSatiri.Cells[2].Controls.Add(nrBitCari);

                kriterSatiri = InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblCariGrup, txtBasCariGrup, txtBitCariGrup,
                                                                       null, null, null, null);
                kriterSatiri.Cells[1].Controls.Add(nrBasGrupKodu);
                kriterSatiri.Cells[2].Controls.Add(nrBitGrupKodu);

                kriterSatiri = InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblKod1, txtBasKod1, txtBitKod1,
                                                                       null, null, null, null);
                kriterSatiri.Cells[1].Controls.Add(nrBasKod1);
                kriterSatiri.Cells[2].Controls.Add(nrBitKod1);

                kriterSatiri = InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblKod2, txtBasKod2, txtBitKod2,
                                                                       null, null, null, null);
                kriterSatiri.Cells[1].Controls.Add(nrBasKod2);
                kriterSatiri.Cells[2].Controls.Add(nrBitKod2);

                kriterSatiri = InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblKod3, txtBasKod3, txtBitKod3,
                                                                       null, null, null, null);
                kriterSatiri.Cells[1].Controls.Add(nrBasKod3);
                kriterSatiri.Cells[2].Controls.Add(nrBitKod3);

                kriterSatiri = InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblKod4, txtBasKod4, txtBitKod4,
                                                                       null, null, null, null);
                kriterSatiri.Cells[1].Controls.Add(nrBasKod4);
                kriterSatiri.Cells[2].Controls.Add(nrBitKod4);

                kriterSatiri = InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblKod5, txtBasKod5, txtBitKod5,
                                                                       null, null, null, null);
                kriterSatiri.Cells[1].Controls.Add(nrBasKod5);
                kriterSatiri.Cells[2].Controls.Add(nrBitKod5);

                // This drop-down's SelectedValue is concatenated as a CASABIT column name into
                // both SELECT and GROUP BY, and its item text becomes the chart title.
                InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariOnSorgu, lblGosterimKriter, cmbGosterimKriter, null,
                                                                                      null, null, null, null);

                // The control is created at runtime, so it must be recreated on every request for
                // its events and state to work on postback.
                nroAcikHesap = LoadControl("..\\UserControl\\NetRaporOnsorgu.ascx") as TNetRaporOnSorgu;
                nroAcikHesap.QueryCaption.Text = "<h2>Açık Hesaplar Grafik Raporu</h2>";
                nroAcikHesap.ID = "nroAcikHesap";
                pnlStokOnSorgu.Controls.Add(nroAcikHesap);
                // The filter table is placed inside the user control, so it shows within the
                // control's query area.
                nroAcikHesap.WorkAreaPanel.Controls.Add(tblCariOnSorgu);
                // No report work happens at init. The query runs only when the control fires this
                // event.
                nroAcikHesap.BeforeReportInit += new BeforeReportType(AcikHesapReportInit);
            }
            else
            {
                // This runs when any of the three checks fails, so none of the filter controls or
                // the report control are built.
                Response.Redirect("../giris/NetAnaForm.aspx");
            }
        }

        /// <summary>
        /// Runs the report query and converts each group row into a two-value bar entry. It leaves
        /// the list in session for the target page to read.
        /// </summary>
        protected void AcikHesapReportInit()
        {
            ArrayList acGrafikRapor = new ArrayList();
            string strQuery;
            TMultipleBarGraph bsMultipleGraf;

            rsReport = Krnl.yeniNetRS(Srkt);
            rsReport.ReportQuery = true;
            // The effective date is VADE_TARIHI, falling back to TARIH when that is null, and both
            // date bounds are inclusive. Credits are negated so they chart as negative bars.
            // Because of the left join, CAHAR rows with no CASABIT match group under a null
            // KRITER. Any range filter on a CASABIT column drops those rows.
            strQuery =  "SELECT CASABIT." + cmbGosterimKriter.SelectedValue + " KRITER, " +
                        " SUM(BORC) BORC, -SUM(ALACAK) ALACAK " +
                        "FROM CAHAR " +
                        "LEFT OUTER JOIN CASABIT ON (CASABIT.CARI_KOD=CAHAR.CARI_KOD) " +
                        "WHERE (CASE WHEN VADE_TARIHI IS NULL THEN TARIH ELSE VADE_TARIHI END) >= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(xdeBasTar.SelectedDate)) + " " +
                        "AND (CASE WHEN VADE_TARIHI IS NULL THEN TARIH ELSE VADE_TARIHI END) <= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(xdeBitTar.SelectedDate)) + " " +
                         AlanKriterCumle() +
                        " GROUP BY CASABIT." + cmbGosterimKriter.SelectedValue;

            // The result is read forward-only, one row at a time, until EOF.
            rsReport.OpenByUniDirectional(strQuery);

            while (rsReport.EOF == false)
            {
                // Each row becomes one entry. For example, a group "A" with debits of 1000 and
                // credits of 400 yields Key "A" and Values {1000, -400}.
                bsMultipleGraf = new TMultipleBarGraph();
                bsMultipleGraf.Key = rsReport.FieldByName("KRITER").AsString;
                bsMultipleGraf.Values = new double[2];
                bsMultipleGraf.Values[0] = rsReport.FieldByName("BORC").AsFloat;
                bsMultipleGraf.Values[1] = rsReport.FieldByName("ALACAK").AsFloat;
                acGrafikRapor.Add(bsMultipleGraf);
                // This advances the cursor; without it the loop would never reach EOF.
                rsReport.SonrakiK();
            }

            rsReport.Kapat();

            // The title string is appended after all bar entries, so the list's last element is a
            // string rather than a TMultipleBarGraph.
            acGrafikRapor.Add( cmbGosterimKriter.SelectedItem.Text + " Bazında Borç/Alacak Durumu");

            // This replaces any list left under this session key by an earlier run.
            Session.Add("TekGrafikDegerler", acGrafikRapor);
            nroAcikHesap.TargetPage = "NetTekGrafik.aspx";
        }

        /// <summary>
        /// Builds inclusive range conditions, each starting with " AND ", so the result can be
        /// appended to an existing WHERE clause. An empty bound is left open. For example, "100"
        /// and "" give only " AND CASABIT.CARI_KOD &gt;=" followed by Trnk("100"). If both bounds
        /// are empty, it returns an empty string.
        /// </summary>
        private static string AralikKriter(string BasDeger, string BitDeger, string AlanAdi)
        {
            string kriter = "";
            if (!string.IsNullOrEmpty(BasDeger))
            {
                kriter += " AND " + AlanAdi + " >=" + DalraRoLib.Units.DalraRoLib.Trnk(BasDeger);
            }
            if (!string.IsNullOrEmpty(BitDeger))
            {
                kriter += " AND " + AlanAdi + " <=" + DalraRoLib.Units.DalraRoLib.Trnk(BitDeger);
            }
            return kriter;
        }

        /// <summary>
        /// Concatenates the range conditions for customer code, group code and the five report
        /// codes, then adds the user restriction built from the session's StokCariKisit table on
        /// CAHAR.CARI_KOD. The result is inserted right after the date conditions and before GROUP
        /// BY.
        /// </summary>
        private string AlanKriterCumle()
        {
            string kriter = "";
            kriter += AralikKriter(txtBasCariKodu.Text, txtBitCariKodu.Text, "CASABIT.CARI_KOD");
            kriter += AralikKriter(txtBasCariGrup.Text, txtBitCariGrup.Text, "CASABIT.GRUP_KODU");
            kriter += AralikKriter(txtBasKod1.Text, txtBitKod1.Text, "CASABIT.RAPOR_KODU1");
            kriter += AralikKriter(txtBasKod2.Text, txtBitKod2.Text, "CASABIT.RAPOR_KODU2");
            kriter += AralikKriter(txtBasKod3.Text, txtBitKod3.Text, "CASABIT.RAPOR_KODU3");
            kriter += AralikKriter(txtBasKod4.Text, txtBitKod4.Text, "CASABIT.RAPOR_KODU4");
            kriter += AralikKriter(txtBasKod5.Text, txtBitKod5.Text, "CASABIT.RAPOR_KODU5");
            kriter += DalraRoLib.Units.DalraRoLib.KulKisitCumle("CAHAR", "CARI_KOD", 1, Session["StokCariKisit"] as Hashtable);
            return kriter;
        }
	}
}
