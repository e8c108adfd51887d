/*
 * Builds a page that sums stock and account movement values per Turkish province and hands them to
 * a map and a tabular report. OnInit first checks the user's session, module right and admin flag,
 * then loads the query user control and hooks HaritaReportInit into it; failing any check
 * redirects to the main form. Page_Load then builds the stock, account and movement restriction
 * tables and places them in that control's work area. When the control raises BeforeReportInit,
 * HaritaReportInit builds and runs the aggregate SQL, fills an 81-slot province array, and leaves
 * the map object and report layout in session.
 */
using System;
using System.Collections;
using System.Web;
using System.Security;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DalraRoLib;
using NetMainForm;
using NetOpenX;
using Borland.Delphi;
using UNT_NetGuide;
using InternetLib;
using DevExpress.Web.ASPxDataControls;
using NetRaporOnsorgu;
using RaporKolonlar;
using TDalraRoLib = DalraRoLib.Units.DalraRoLib;
using TInternetLib = InternetLib.Units.InternetLib;
namespace NetHaritaRapor {
    [Borland.Delphi.TUnitNameAttribute("NetHaritaRapor")]
    public partial class TNetHaritaRapor : TNetMainForm {
        protected System.Web.UI.HtmlControls.HtmlTable tblMain;
        protected Table tblStokOnSorgu;
        protected Table tblCariOnSorgu;
        protected Table tblHareketOnSorgu;
        protected System.Web.UI.WebControls.Panel pnlCariOnSorgu;
        protected System.Web.UI.WebControls.Panel pnlStokOnSorgu;
        protected System.Web.UI.WebControls.Panel pnlMain;
        protected System.Web.UI.HtmlControls.HtmlForm NetForm;
        protected TNetGuide nrBasCariGrupKodu;
        protected TNetGuide nrBitCariGrupKodu;
        protected TNetGuide nrBasCariKod1;
        protected TNetGuide nrBitCariKod1;
        protected TNetGuide nrBasCariKod2;
        protected TNetGuide nrBitCariKod2;
        protected TNetGuide nrBasGrupKodu;
        protected TNetGuide nrBitGrupKodu;
        protected TNetGuide nrBasKod1;
        protected TNetGuide nrBitKod1;
        protected TNetGuide nrBasKod2;
        protected TNetGuide nrBitKod2;
        protected ASPxDateEdit xdeBasTar;
        protected ASPxDateEdit xdeBitTar;
        protected System.Web.UI.WebControls.Panel pnlHareketOnSorgu;
        protected Label lblRaporKodu1;
        protected TextBox txtBasRaporKodu1;
        protected TextBox txtBitRaporKodu1;
        protected Label lblRaporKodu2;
        protected TextBox txtBasRaporKodu2;
        protected TextBox txtBitRaporKodu2;
        protected TextBox txtBasGrupKodu;
        protected TextBox txtBitGrupKodu;
        protected Label lblGrupKodu;
        protected Label lblStokGrup;
        protected TextBox txtBasStokGrup;
        protected TextBox txtBitStokGrup;
        protected Label lblKod1;
        protected Label lblKod2;
        protected TextBox txtBasKod1;
        protected TextBox txtBitKod1;
        protected TextBox txtBasKod2;
        protected TextBox txtBitKod2;
        protected Label lblTarih;
        protected Label lblTip;
        protected Label lblAlimSatim;
        protected DropDownList cmbAlimSatim;
        protected DropDownList cmbTip;
        protected System.Web.UI.HtmlControls.HtmlInputHidden data;
        protected System.Web.UI.HtmlControls.HtmlInputHidden format;
        /// <summary>
        /// Created in OnInit, so every later use in Page_Load and HaritaReportInit depends on
        /// OnInit having passed its checks.
        /// </summary>
        internal TNetRaporOnSorgu nroHarita;
        private void InitializeComponent() {
            Load += new System.EventHandler(Page_Load);
        }

        /// <summary>
        /// Runs on every request, postbacks included, so the restriction tables and their child
        /// controls are rebuilt each time before event handling.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e) {
            setCurrentRestriction(pnlStokOnSorgu, 0);
            setCurrentRestriction(pnlCariOnSorgu, 1);
            setCurrentRestriction(pnlHareketOnSorgu, 2);
            if (!IsPostBack) {
                TInternetLib.DateEditCss(xdeBasTar);
                TInternetLib.DateEditCss(xdeBitTar);
                // Defaults the range to the current year so far: if today is 10 May, the range is
                // 1 January to 10 May of the same year. Only on first load, so user edits survive
                // postbacks.
                xdeBasTar.SelectedDate = new System.DateTime(System.DateTime.Today.Year, 1, 1);
                xdeBitTar.SelectedDate = System.DateTime.Today;
            }
        }
        /// <summary>
        /// InitializeComponent runs before base.OnInit so the Load handler is attached before the
        /// page lifecycle reaches Load.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
            // All four conditions must hold: the session is in the application's user table, the
            // menu is visible, the company grants right 8 of the module at level haKararli, and
            // AdminMi is exactly "E" by ordinal compare. Otherwise the user is sent to the main
            // form.
            if (TDalraRoLib.FormKontrol(Application["Users"] as Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) && Menu.Visible && (Session["KulSirket"] as Sirket).HakKontrol(TDalraRoLib.DALRARO_MODULNO, 8, TNXHakTipi.haKararli) && string.CompareOrdinal(NetWebStruc.AdminMi, "E") == 0)
			{
                // Moves NetForm into the master layout's work area cell before the query control
                // is added to pnlMain.
                WorkAreaCell.Controls.Add(FindControl("NetForm"));
                nroHarita = LoadControl("..\\UserControl\\NetRaporOnsorgu.ascx") as TNetRaporOnSorgu;
                nroHarita.ID = "nroHarita";
                // The query control calls HaritaReportInit before it builds the report and moves
                // on to NetHaritaGoster.aspx, so this handler must finish filling the data source
                // and session first.
                nroHarita.BeforeReportInit += new BeforeReportType(HaritaReportInit);
                nroHarita.TargetPage = "NetHaritaGoster.aspx";
                pnlMain.Controls.Add(nroHarita);
            } else {
                Response.Redirect("../giris/NetAnaForm.aspx");
            }
        }
        /// <summary>
        /// Each of the three condition strings is ANDed into a different part of the query: the
        /// account condition joins CASABIT, the stock condition joins STSABIT, and the movement
        /// condition goes into WHERE.
        /// </summary>
        protected void HaritaReportInit() {
            THaritaVerisi iller = default(THaritaVerisi);
            TRapor haritaRaporu = default(TRapor);
            short ondalikHassasiyeti = NetWebStruc.TutarOndalik;
            string stokKosulu = StokWhereCon(this);
            string cariKosulu = CariWhereCon(this);
            string hareketKosulu = HareketWhereCon(this);
            string SQL = "SELECT SEHIRADI,SEHIRKODU ";
            // DEGER is the sum of the column chosen by the type and buy/sell lists, wrapped in the
            // database null-replacement function so a province with no rows yields 0 rather than
            // null.
            SQL += "," + TDalraRoLib.NetDBNull() + "(SUM(" + DegerAlani(cmbTip.SelectedIndex, cmbAlimSatim.SelectedValue) + "),0) DEGER";
            SQL += " FROM " + TDalraRoLib.DBTableName("NETSIS", "SEHIRSABIT");
            SQL += " INNER JOIN STOKCARIANALIZ ON (SEHIRADI = CARI_IL)";
            SQL += " INNER JOIN CASABIT CS ON (CS.CARI_KOD = STHAR_ACIKLAMA AND CS.ULKE_KODU = " + TDalraRoLib.Trnk("TR");
            // Compare with "" is positive for any non-empty string, so the account condition is
            // added to the join only when it has text after trimming.
            if (global::System.String.Compare(cariKosulu.Trim(), "") > 0) {
                SQL += " AND (" + cariKosulu + ")";
            }
            SQL += ")";
            // The STSABIT join is added only when there is a stock condition; without one no stock
            // filter applies.
            if (global::System.String.Compare(stokKosulu.Trim(), "") > 0) {
                SQL += " INNER JOIN STSABIT ON ((STOKCARIANALIZ.STOK_KODU = STSABIT.STOK_KODU) AND (" + stokKosulu + "))";
            }
            SQL += " WHERE (ULKEKODU = " + TDalraRoLib.Trnk("TR") + ")";
            // Limits province codes to 1..81, which keeps the index SEHIRKODU - 1 inside the
            // 81-slot array below.
            SQL += " AND (SEHIRKODU BETWEEN 1 AND 81) ";
            if (global::System.String.Compare(hareketKosulu, "") > 0) {
                SQL += " AND ( " + hareketKosulu + ")";
            }
            SQL += " GROUP BY SEHIRADI,SEHIRKODU";
            // The cast makes the order numeric: code 10 sorts after 9, not after 1.
            SQL += " ORDER BY CAST(SEHIRKODU AS INT)";
            TRHarita Harita = this.Krnl.yeniTRHarita(this.Srkt);
            // Sized to 81 before SehirleriDoldur so that every province has a slot even if the
            // query returns no row for it.
            Array.Resize(ref iller.RaporKolon, 81);
            SehirleriDoldur(ref iller, this);
            var rs = this.Krnl.yeniNetRS(this.Srkt);
            rs.Ac(SQL);
            rs.IlkK();
            // Count is used here only as a scratch index, not as a row count.
            iller.Count = 0;
            while (!rs.EOF) {
                // Code 34 lands in slot 33. The checked subtraction throws on overflow instead of
                // wrapping.
                iller.Count = checked(rs.FieldByName("SEHIRKODU").AsInteger - 1);
                iller.RaporKolon[iller.Count].SehirAdi = rs.FieldByName("SEHIRADI").AsString;
                iller.RaporKolon[iller.Count].SehirKodu = rs.FieldByName("SEHIRKODU").AsString;
                iller.RaporKolon[iller.Count].Deger = rs.FieldByName("DEGER").AsFloat;
                rs.SonrakiK();
            }
            rs.Kapat();
            iller.Count = 0;
            // Pushes all 81 slots to the map in order, including those no query row overwrote, so
            // the loop relies on the array being exactly 81 long.
            do {
                Harita.SayiEkle(iller.RaporKolon[iller.Count].SehirAdi, iller.RaporKolon[iller.Count].Deger);
                iller.Count = iller.Count + 1;
            } while (iller.Count != 81);
            // Session.Add replaces any existing "Harita" entry, so each report run overwrites the
            // previous map.
            Session.Add("Harita", Harita);
            // The query control binds to the whole 81-element array, not just the provinces
            // returned by the query.
            nroHarita.DataSource = iller.RaporKolon;
            Array.Resize(ref haritaRaporu.RaporKolonIsimleri, 3);
            haritaRaporu.RaporKolonIsimleri[0] = "SehirAdi";
            haritaRaporu.RaporKolonIsimleri[1] = "SehirKodu";
            haritaRaporu.RaporKolonIsimleri[2] = "Deger";
            Array.Resize(ref haritaRaporu.RaporKolonFormati, 3);
            // The name and code columns get -1 while the value column uses the amount precision
            // from NetWebStruc.TutarOndalik.
            haritaRaporu.RaporKolonFormati[0] = -1;
            haritaRaporu.RaporKolonFormati[1] = -1;
            haritaRaporu.RaporKolonFormati[2] = ondalikHassasiyeti;
            // Only Deger is listed for totals, at the same precision as the column itself.
            Array.Resize(ref haritaRaporu.ToplanacakKolonIsimleri, 1);
            haritaRaporu.ToplanacakKolonIsimleri[0] = "Deger";
            Array.Resize(ref haritaRaporu.ToplanacakKolonFormati, 1);
            haritaRaporu.ToplanacakKolonFormati[0] = ondalikHassasiyeti;
            haritaRaporu.RaporBaslik = "Harita Raporu";
            Session.Add("GuncelRapor", haritaRaporu);
        }
        /// <summary>
        /// sira picks which restriction table to build: 0 stock, 1 account, 2 movement. Any other
        /// value builds nothing and leaves the layout unchanged.
        /// </summary>
        protected void setCurrentRestriction(System.Web.UI.WebControls.Panel pnlVisible, short sira) {
            Table kosulTablosu;
            switch (sira) {
                case 0:
                    kosulTablosu = drawStokTable();
                    break;
                case 1:
                    kosulTablosu = drawCariTable();
                    break;
                case 2:
                    kosulTablosu = drawHareketTable();
                    break;
                default:
                    kosulTablosu = null;
                    break;
            }
            if (kosulTablosu != null) {
                this.nroHarita.QueryCaption.Text = "";
                // In ASP.NET, adding a control that already has a parent removes it from that
                // parent first, so this moves the query control out of pnlMain into the first cell
                // of tblMain.
                tblMain.Rows[0].Cells[0].Controls.Add(this.nroHarita);
                this.nroHarita.WorkAreaPanel.Controls.Add(kosulTablosu);
            }
        }
        /// <summary>
        /// Each row holds a label and two text boxes for a start and end value, and the guide
        /// controls are appended to the same cells as the text boxes.
        /// </summary>
        protected Table drawStokTable() {
            TInternetLib.createTable(ref this.tblStokOnSorgu, 100, 0, HorizontalAlign.Center, 1, 1);
            TableRow newRow;
            newRow = TInternetLib.addTableRow(this.tblStokOnSorgu);
            TInternetLib.addTableCell(newRow, "<h4>Stok Kısıtları</h4>", true, 1, HorizontalAlign.Left);
            newRow = TInternetLib.addTableRowWithComponents(this.tblStokOnSorgu, this.lblStokGrup, this.txtBasStokGrup, this.txtBitStokGrup, null, null, null, null);
            newRow.Cells[1].Controls.Add(this.nrBasGrupKodu);
            newRow.Cells[2].Controls.Add(this.nrBitGrupKodu);
            newRow = TInternetLib.addTableRowWithComponents(this.tblStokOnSorgu, this.lblKod1, this.txtBasKod1, this.txtBitKod1, null, null, null, null);
            newRow.Cells[1].Controls.Add(this.nrBasKod1);
            newRow.Cells[2].Controls.Add(this.nrBitKod1);
            newRow = TInternetLib.addTableRowWithComponents(this.tblStokOnSorgu, this.lblKod2, this.txtBasKod2, this.txtBitKod2, null, null, null, null);
            newRow.Cells[1].Controls.Add(this.nrBasKod2);
            newRow.Cells[2].Controls.Add(this.nrBitKod2);
            return tblStokOnSorgu;
        }
        /// <summary>
        /// Same layout as the stock table, using the account group and report-code controls and
        /// their guides.
        /// </summary>
        protected Table drawCariTable() {
            TInternetLib.createTable(ref this.tblCariOnSorgu, 100, 0, HorizontalAlign.Center, 1, 1);
            TableRow newRow;
            newRow = TInternetLib.addTableRow(this.tblCariOnSorgu);
            TInternetLib.addTableCell(newRow, "<h4>Cari Kısıtları</h4>", true, 1, HorizontalAlign.Left);
            newRow = TInternetLib.addTableRowWithComponents(this.tblCariOnSorgu, this.lblGrupKodu, this.txtBasGrupKodu, this.txtBitGrupKodu, null, null, null, null);
            newRow.Cells[1].Controls.Add(this.nrBasCariGrupKodu);
            newRow.Cells[2].Controls.Add(this.nrBitCariGrupKodu);
            newRow = TInternetLib.addTableRowWithComponents(this.tblCariOnSorgu, this.lblRaporKodu1, this.txtBasRaporKodu1, this.txtBitRaporKodu1, null, null, null, null);
            newRow.Cells[1].Controls.Add(this.nrBasCariKod1);
            newRow.Cells[2].Controls.Add(this.nrBitCariKod1);
            newRow = TInternetLib.addTableRowWithComponents(this.tblCariOnSorgu, this.lblRaporKodu2, this.txtBasRaporKodu2, this.txtBitRaporKodu2, null, null, null, null);
            newRow.Cells[1].Controls.Add(this.nrBasCariKod2);
            newRow.Cells[2].Controls.Add(this.nrBitCariKod2);
            return tblCariOnSorgu;
        }
        /// <summary>
        /// Unlike the other two tables this one has no guide controls. The buy/sell and type lists
        /// chosen here feed DegerAlani in HaritaReportInit, and the two date edits hold the date
        /// range.
        /// </summary>
        protected Table drawHareketTable() {
            TInternetLib.createTable(ref this.tblHareketOnSorgu, 100, 0, HorizontalAlign.Center, 1, 1);
            TableRow newRow;
            newRow = TInternetLib.addTableRow(this.tblHareketOnSorgu);
            TInternetLib.addTableCell(newRow, "<h4>Hareket Kısıtları</h4>", true, 1, HorizontalAlign.Left);
            // Only the label and one list are passed, so the second value cell of these rows is
            // left empty.
            newRow = TInternetLib.addTableRowWithComponents(this.tblHareketOnSorgu, this.lblAlimSatim, this.cmbAlimSatim, null, null, null, null, null);
            newRow = TInternetLib.addTableRowWithComponents(this.tblHareketOnSorgu, this.lblTip, this.cmbTip, null, null, null, null, null);
            newRow = TInternetLib.addTableRowWithComponents(this.tblHareketOnSorgu, this.lblTarih, this.xdeBasTar, this.xdeBitTar, null, null, null, null);
            return tblHareketOnSorgu;
        }
    }
}
