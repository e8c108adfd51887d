/*
 * Renders a customer condition report page. OnInit checks access, lays out the filter form inside
 * a report pre-query user control, and registers CariKosulReportInit as that control's
 * before-report callback. The callback chooses either the summary (Icmal) or the statement
 * (Ekstre). Each of these opens a SQL query filtered by Kisitlar, fills the shared DataTable DT
 * one shared DataRow DR at a time, and describes columns, grouping and totals in FCariKosulRapor.
 * CariKosulReportInit then hands FCariKosulRapor to the control. rsReport, FSQL, DT, DR and
 * FTutarOndalik are fields shared across these methods and are reset on each report run.
 */
using System;
using System.Web.UI.WebControls;
using Borland.Delphi;

namespace NetCariKosulRapor {
    [Borland.Delphi.TUnitNameAttribute("NetCariKosulRapor")]
    public partial class TNetCariKosulRapor : NetMainForm.TNetMainForm
    {
        // Declaration of visual form components
        protected System.Web.UI.WebControls.Table tblCariKosulOnSorgu;
        protected System.Web.UI.WebControls.Panel pnlCariKosulOnSorgu;
        protected System.Web.UI.WebControls.Label lblRaporTipi;
        protected System.Web.UI.WebControls.DropDownList cmbRaporTipi;
        protected System.Web.UI.WebControls.Label lblCariKodu;
        protected System.Web.UI.WebControls.TextBox txtBasCariKodu;
        protected System.Web.UI.WebControls.TextBox txtBitCariKodu;
        protected System.Web.UI.WebControls.Label lblKosulKodu;
        protected System.Web.UI.WebControls.TextBox txtBasKosulKodu;
        protected System.Web.UI.WebControls.TextBox txtBitKosulKodu;
        protected System.Web.UI.WebControls.Label lblTarih;
        protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBasTar;
        protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBitTar;
        protected System.Web.UI.WebControls.Label lblVadeTarih;
        protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBasVadeTar;
        protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBitVadeTar;
        protected System.Web.UI.HtmlControls.HtmlForm NetForm;
        protected UNT_NetGuide.TNetGuide nrBasCari;
        protected UNT_NetGuide.TNetGuide nrBitCari;
        protected UNT_NetGuide.TNetGuide nrBasKosulKodu;
        protected UNT_NetGuide.TNetGuide nrBitKosulKodu;
        protected System.Web.UI.HtmlControls.HtmlInputHidden data;
        protected System.Web.UI.HtmlControls.HtmlInputHidden format;
        /// <summary>
        /// Pre-query control loaded in OnInit. It receives DT as DataSource and FCariKosulRapor as
        /// ReportFormat.
        /// </summary>
        internal NetRaporOnsorgu.TNetRaporOnSorgu nroCariHareket;
        /// <summary>
        /// Report cursor, created anew on each report run. DevirSatiriEkle also reads the customer
        /// code and name from its current row.
        /// </summary>
        internal NetOpenX.NetRS rsReport;
        /// <summary>
        /// Last SQL text built. DevirHesapla overwrites it while the statement loop runs.
        /// </summary>
        internal string FSQL;
        /// <summary>
        /// Layout handed to the control as ReportFormat. Column names set here must match DT's
        /// column names.
        /// </summary>
        internal RaporKolonlar.TRapor FCariKosulRapor;
        /// <summary>
        /// Decimal count used as the format code for amount columns. Non-amount columns get -1.
        /// </summary>
        internal short FTutarOndalik;
        internal System.Data.DataTable DT;
        /// <summary>
        /// Row being filled. DevirSatiriEkle in the other partial file shares it.
        /// </summary>
        internal System.Data.DataRow DR;
        private void InitializeComponent() {

        }
        /// <summary>
        /// The form is built only while Menu is visible, and only after FormKontrol and the
        /// HakKontrol right check both pass. Otherwise the user is redirected to the entry form.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            this.InitializeComponent();
            base.OnInit(e);
            if (this.Menu.Visible) {
                if (DalraRoLib.Units.DalraRoLib.FormKontrol(this.Application["Users"] as System.Collections.Hashtable, this.Session.SessionID, NetWebStruc.KullaniciAdi) && (this.Session["KulSirket"] as NetOpenX.Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 4, NetOpenX.TNXHakTipi.haKararli))
                {
                    // Moves NetForm into the master layout's work area cell so the filter controls
                    // render there.
                    this.WorkAreaCell.Controls.Add(this.FindControl("NetForm"));
                    InternetLib.Units.InternetLib.createTable(ref this.tblCariKosulOnSorgu, 100, 0, System.Web.UI.WebControls.HorizontalAlign.Center, 1, 1);
                    InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariKosulOnSorgu, this.lblRaporTipi, this.cmbRaporTipi);
                    // The range rows get start and end text boxes in cells 1 and 2. The guide
                    // controls are added to the same cells, next to their boxes.
                    System.Web.UI.WebControls.TableRow r = InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariKosulOnSorgu, this.lblCariKodu, this.txtBasCariKodu, this.txtBitCariKodu);
                    r.Cells[1].Controls.Add(this.nrBasCari);
                    r.Cells[2].Controls.Add(this.nrBitCari);
                    r = InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariKosulOnSorgu, this.lblKosulKodu, this.txtBasKosulKodu, this.txtBitKosulKodu);
                    r.Cells[1].Controls.Add(this.nrBasKosulKodu);
                    r.Cells[2].Controls.Add(this.nrBitKosulKodu);
                    InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariKosulOnSorgu, this.lblTarih, this.xdeBasTar, this.xdeBitTar);
                    InternetLib.Units.InternetLib.addTableRowWithComponents(tblCariKosulOnSorgu, this.lblVadeTarih, this.xdeBasVadeTar, this.xdeBitVadeTar);
                    InternetLib.Units.InternetLib.DateEditCss(this.xdeBasTar);
                    InternetLib.Units.InternetLib.DateEditCss(this.xdeBitTar);
                    // Report date and due date ranges default to the whole current year, for
                    // example 1 January to 31 December.
                    xdeBasTar.SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
                    xdeBitTar.SelectedDate = new DateTime(DateTime.Today.Year, 12, 31);
                    InternetLib.Units.InternetLib.DateEditCss(this.xdeBasVadeTar);
                    InternetLib.Units.InternetLib.DateEditCss(this.xdeBitVadeTar);
                    xdeBasVadeTar.SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
                    xdeBitVadeTar.SelectedDate = new DateTime(DateTime.Today.Year, 12, 31);
                    // ID is set and the control is added to the panel before the callback is
                    // attached. The callback runs when the control starts a report.
                    nroCariHareket = LoadControl("..\\UserControl\\NetRaporOnsorgu.ascx") as NetRaporOnsorgu.TNetRaporOnSorgu;
                   	nroCariHareket.QueryCaption.Text = "<h2>Cari Koşul Raporu</h2>";
                    nroCariHareket.ID = "nroCariHareket";
                    nroCariHareket.ShowExcelOpt = true;
                    pnlCariKosulOnSorgu.Controls.Add(nroCariHareket);
                    nroCariHareket.WorkAreaPanel.Controls.Add(tblCariKosulOnSorgu);
                    nroCariHareket.set_BeforeReportInit(new NetRaporOnsorgu.BeforeReportType(this.CariKosulReportInit));
                    // AdminKontrol may disable a customer code box. Its guide is then hidden too,
                    // so the range can't be changed through the guide either.
                    NetWebStruc.AdminKontrol(ref this.txtBasCariKodu);
                    if (!this.txtBasCariKodu.Enabled)
                    {
                        this.nrBasCari.Visible = false;
                    }
                    NetWebStruc.AdminKontrol(ref this.txtBitCariKodu);
                    if (!this.txtBitCariKodu.Enabled)
                    {
                        this.nrBitCari.Visible = false;
                    }
                }
                else Response.Redirect("../giris/NetAnaForm.aspx");
            }
        }

        /// <summary>
        /// Runs each time the control starts a report. A new cursor and a new DataTable are created
        /// so columns from a previous run don't pile up. Only the combo value "Icmal" chooses the
        /// summary; any other value gives the statement. ReportFormat is assigned last, after Icmal
        /// or Ekstre has filled FCariKosulRapor.
        /// </summary>
        protected void CariKosulReportInit() {
            bool Icmal = cmbRaporTipi.SelectedValue == "Icmal";
            rsReport = Krnl.yeniNetRS(Srkt);
            FTutarOndalik = NetWebStruc.TutarOndalik;
            DT = new System.Data.DataTable();
            if (Icmal)
                this.Icmal();
            else
                this.Ekstre();
            nroCariHareket.ReportFormat = FCariKosulRapor;
        }
        /// <summary>
        /// Summary: one row per customer and condition code, taken from the summary table. The
        /// statement table is joined only so that Kisitlar can filter. Grouping on every selected
        /// column collapses the many matching statement rows to a single pair. A pair therefore
        /// appears only if at least one of its statement rows passes the filters.
        /// </summary>
        internal void Icmal()
        {
            FSQL = "SELECT BELSALOR_CARIEXTRE.CARI_KOD, CASABIT.CARI_ISIM, " +
                "BELSALOR_CARIEXTRE.KOSUL_KODU, BELSALOR_CARIICMAL.BORCTOPLAM, " +
                "BELSALOR_CARIICMAL.BORCVADE, BELSALOR_CARIICMAL.ALACAKTOPLAM, " +
                "BELSALOR_CARIICMAL.ALACAKVADE, BELSALOR_CARIICMAL.BAKIYE, " +
                "BELSALOR_CARIICMAL.BAKIYEVADE FROM BELSALOR_CARIEXTRE INNER JOIN " +
                "BELSALOR_CARIICMAL ON (BELSALOR_CARIEXTRE.CARI_KOD=BELSALOR_CARIICMAL.CARI_KOD AND " +
                "BELSALOR_CARIEXTRE.KOSUL_KODU=BELSALOR_CARIICMAL.KOSUL_KODU) INNER JOIN " +
                "CASABIT ON (CASABIT.CARI_KOD=BELSALOR_CARIEXTRE.CARI_KOD) " +
                Kisitlar() + " GROUP BY BELSALOR_CARIEXTRE.CARI_KOD, BELSALOR_CARIEXTRE.KOSUL_KODU, " +
                "BELSALOR_CARIICMAL.BORCTOPLAM, BELSALOR_CARIICMAL.BORCVADE, " +
                "BELSALOR_CARIICMAL.ALACAKTOPLAM, BELSALOR_CARIICMAL.ALACAKVADE, " +
                "BELSALOR_CARIICMAL.BAKIYE, BELSALOR_CARIICMAL.BAKIYEVADE,CASABIT.CARI_ISIM";

            // RS is the same object as rsReport, so closing RS closes the shared cursor.
            NetOpenX.NetRS RS = rsReport;
            RS.ReportQuery = true;
            RS.OpenByUniDirectional(FSQL);
            // Date columns are strings because the values are stored already formatted as short
            // date text. Amount columns stay Double so the report can format and total them.
            DT.Columns.Add("Cari Açıklama", System.Type.GetType("System.String"));
            DT.Columns.Add("Koşul Kodu", System.Type.GetType("System.String"));
            DT.Columns.Add("Borç Toplam", System.Type.GetType("System.Double"));
            DT.Columns.Add("Borç Vade", System.Type.GetType("System.String"));
            DT.Columns.Add("Alacak Toplam", System.Type.GetType("System.Double"));
            DT.Columns.Add("Alacak Vade", System.Type.GetType("System.String"));
            DT.Columns.Add("Bakiye", System.Type.GetType("System.Double"));
            DT.Columns.Add("Bakiye Vade", System.Type.GetType("System.String"));
            DT.Columns.Add("Durumu",System.Type.GetType("System.String"));
            while (!RS.EOF)
            {
                DR = DT.NewRow();
                DR[0] = RS.FieldByName("CARI_KOD").AsString + " - " + RS.FieldByName("CARI_ISIM").AsString;
                DR[1] = RS.FieldByName("KOSUL_KODU").AsString;
                DR[2] = RS.FieldByName("BORCTOPLAM").AsFloat;
                DR[3] = RS.FieldByName("BORCVADE").AsDateTime.ToShortDateString();
                DR[4] = RS.FieldByName("ALACAKTOPLAM").AsFloat;
                DR[5] = RS.FieldByName("ALACAKVADE").AsDateTime.ToShortDateString();
                DR[6] = RS.FieldByName("BAKIYE").AsFloat;
                DR[7] = RS.FieldByName("BAKIYEVADE").AsDateTime.ToShortDateString();
                // B when the balance is above zero, otherwise A. A balance of exactly 0 shows A.
                if (RS.FieldByName("BAKIYE").AsFloat>0)
                    DR[8] = 'B';
                else
                    DR[8] = 'A';
                DT.Rows.Add(DR);
                RS.SonrakiK();
            }
            RS.Kapat();
            nroCariHareket.DataSource = DT;
            // Names follow the DT column order. Format -1 goes to text columns and FTutarOndalik
            // to the three amount columns.
            FCariKosulRapor.RaporKolonIsimleri = new string[9];
            FCariKosulRapor.RaporKolonIsimleri[0] = "Cari Açıklama";
            FCariKosulRapor.RaporKolonIsimleri[1] = "Koşul Kodu";
            FCariKosulRapor.RaporKolonIsimleri[2] = "Borç Toplam";
            FCariKosulRapor.RaporKolonIsimleri[3] = "Borç Vade";
            FCariKosulRapor.RaporKolonIsimleri[4] = "Alacak Toplam";
            FCariKosulRapor.RaporKolonIsimleri[5] = "Alacak Vade";
            FCariKosulRapor.RaporKolonIsimleri[6] = "Bakiye";
            FCariKosulRapor.RaporKolonIsimleri[7] = "Bakiye Vade";
            FCariKosulRapor.RaporKolonIsimleri[8] = "Durumu";
            FCariKosulRapor.RaporKolonFormati = new Int32[10];
            FCariKosulRapor.RaporKolonFormati[0] = -1;
            FCariKosulRapor.RaporKolonFormati[1] = -1;
            FCariKosulRapor.RaporKolonFormati[2] = FTutarOndalik;
            FCariKosulRapor.RaporKolonFormati[3] = -1;
            FCariKosulRapor.RaporKolonFormati[4] = FTutarOndalik;
            FCariKosulRapor.RaporKolonFormati[5] = -1;
            FCariKosulRapor.RaporKolonFormati[6] = FTutarOndalik;
            FCariKosulRapor.RaporKolonFormati[7] = -1;
            FCariKosulRapor.RaporKolonFormati[8] = -1;
            // Groups by customer. Each group break shows Bakiye and Durumu.
            FCariKosulRapor.GruplanacakKolonIsimleri = new string[1];
            FCariKosulRapor.GruplanacakKolonIsimleri[0] = "Cari Açıklama";
            FCariKosulRapor.KirilimdaGosterilecekKolonIsimleri = new string[2];
            FCariKosulRapor.KirilimdaGosterilecekKolonIsimleri[0] = "Bakiye";
            FCariKosulRapor.KirilimdaGosterilecekKolonIsimleri[1] = "Durumu";
            FCariKosulRapor.KirilimdaGosterilecekKolonFormati = new Int32[2];
            FCariKosulRapor.KirilimdaGosterilecekKolonFormati[0] = FTutarOndalik;
            FCariKosulRapor.KirilimdaGosterilecekKolonFormati[1] = -1;
            FCariKosulRapor.SiralanacakKolonIsimleri = new string[2];
            FCariKosulRapor.SiralanacakKolonIsimleri[0] = "Cari Açıklama";
            FCariKosulRapor.SiralanacakKolonIsimleri[1] = "Koşul Kodu";
            // Only debit and credit totals are summed. Balances are not added across groups.
            FCariKosulRapor.ToplanacakKolonIsimleri = new string[2];
            FCariKosulRapor.ToplanacakKolonIsimleri[0] = "Borç Toplam";
            FCariKosulRapor.ToplanacakKolonIsimleri[1] = "Alacak Toplam";
            FCariKosulRapor.ToplanacakKolonFormati = new Int32[2];
            FCariKosulRapor.ToplanacakKolonFormati[0] = FTutarOndalik;
            FCariKosulRapor.ToplanacakKolonFormati[1] = FTutarOndalik;
            FCariKosulRapor.RaporBaslik = "Cari İcmali";
            FCariKosulRapor.SiralamaYapilmasin = true;
            // KayitVarMi is set only when rows exist. Nothing here sets it back to false.
            if (DT.Rows.Count > 0)
                FCariKosulRapor.KayitVarMi = true;
        }
        /// <summary>
        /// Statement: one row per transaction with a running balance, preceded by a carry-over row
        /// per customer. Bilgi starts with an empty code, so the first non-empty customer code
        /// triggers a carry-over row. KayitNo starts at 1 and never resets, which gives one
        /// sequence over the whole report.
        /// </summary>
        internal void Ekstre()
        {
            TEkstreBilgi Bilgi = new TEkstreBilgi();
            Bilgi.CariKod = "";
            Bilgi.rsDevir = Krnl.yeniNetRS(Srkt);
            Bilgi.KayitNo = 1;
            // Ordering by customer, then date, then key, keeps each customer's rows together and
            // in time order. The customer-change check and the running balance both rely on this.
            // Without it, a customer would get several carry-over rows, each restarting the
            // balance.
            FSQL = "SELECT BELSALOR_CARIEXTRE.INC_KEY_NUMBER, BELSALOR_CARIEXTRE.CARI_KOD, CASABIT.CARI_ISIM, " +
                "BELSALOR_CARIEXTRE.KOSUL_KODU, BELSALOR_CARIEXTRE.TARIH, BELSALOR_CARIEXTRE.BELGE_NO, " +
                "BELSALOR_CARIEXTRE.ACIKLAMA, BELSALOR_CARIEXTRE.VADE_TARIHI, BELSALOR_CARIEXTRE.BORC, " +
                "BELSALOR_CARIEXTRE.OZELHESTUT FROM BELSALOR_CARIEXTRE INNER JOIN " +
                "CASABIT ON (CASABIT.CARI_KOD=BELSALOR_CARIEXTRE.CARI_KOD) " +
                Kisitlar() + " ORDER BY BELSALOR_CARIEXTRE.CARI_KOD, BELSALOR_CARIEXTRE.TARIH, BELSALOR_CARIEXTRE.INC_KEY_NUMBER";

            rsReport.ReportQuery = true;
            rsReport.OpenByUniDirectional(FSQL);
            DT.Columns.Add("Cari Açıklama", System.Type.GetType("System.String"));
            DT.Columns.Add("Koşul Kodu", System.Type.GetType("System.String"));
            DT.Columns.Add("Tarih", System.Type.GetType("System.String"));
            DT.Columns.Add("Belge No", System.Type.GetType("System.String"));
            DT.Columns.Add("Açıklama", System.Type.GetType("System.String"));
            DT.Columns.Add("Vade Tarihi", System.Type.GetType("System.String"));
            DT.Columns.Add("B/A", System.Type.GetType("System.String"));
            DT.Columns.Add("Borç", System.Type.GetType("System.Double"));
            DT.Columns.Add("Alacak", System.Type.GetType("System.Double"));
            DT.Columns.Add("Bakiye", System.Type.GetType("System.Double"));
            DT.Columns.Add("Durumu", System.Type.GetType("System.String"));
            DT.Columns.Add("Kayıt No", System.Type.GetType("System.Int32"));
            DT.Columns.Add("Sıra No", System.Type.GetType("System.Double"));
            double Borc, Alacak;
            while (!rsReport.EOF)
            {
                // Each customer's statement opens with the balance carried over from before the start date.
                if (rsReport.FieldByName("CARI_KOD").AsString != Bilgi.CariKod)
                {
                    Bilgi.CariKod = rsReport.FieldByName("CARI_KOD").AsString;
                    DevirSatiriEkle(this, ref Bilgi);
                }
                // A row is a debit when BORC > 0; its amount under the condition is OZELHESTUT.
                if (rsReport.FieldByName("BORC").AsFloat > 0)
                {
                    Borc = rsReport.FieldByName("OZELHESTUT").AsFloat;
                    Alacak = 0;
                }
                else
                {
                    Borc = 0;
                    Alacak = rsReport.FieldByName("OZELHESTUT").AsFloat;
                }
                // Adds each row to the carried-over balance. For example, carry-over 300, then a
                // debit of 100 gives 400, then a credit of 250 gives 150.
                Bilgi.FBakiye = Bilgi.FBakiye + Borc - Alacak;
                DR = DT.NewRow();
                DR[0] = rsReport.FieldByName("CARI_KOD").AsString + " - " + rsReport.FieldByName("CARI_ISIM").AsString;
                DR[1] = rsReport.FieldByName("KOSUL_KODU").AsString;
                DR[2] = rsReport.FieldByName("TARIH").AsDateTime.ToShortDateString();
                DR[3] = rsReport.FieldByName("BELGE_NO").AsString;
                DR[4] = rsReport.FieldByName("ACIKLAMA").AsString;
                DR[5] = rsReport.FieldByName("VADE_TARIHI").AsDateTime.ToShortDateString();
                // B/A follows the computed debit amount. A BORC row whose OZELHESTUT is 0 shows A.
                if (Borc > 0)
                    DR[6] = 'B';
                else
                    DR[6] = 'A';
                DR[7] = Borc;
                DR[8] = Alacak;
                DR[9] = Bilgi.FBakiye;
                if (Bilgi.FBakiye > 0)
                    DR[10] = 'B';
                else
                    DR[10] = 'A';
                // Kayıt No keeps the record key. Sıra No keeps the report-wide sequence that fixes
                // display order.
                DR[11] = rsReport.FieldByName("INC_KEY_NUMBER").AsInteger;
                DR[12] = Bilgi.KayitNo;
                Bilgi.KayitNo++;
                DT.Rows.Add(DR);
                rsReport.SonrakiK();
            }
            rsReport.Kapat();
            nroCariHareket.DataSource = DT;
            FCariKosulRapor.RaporKolonIsimleri = new string[13];
            FCariKosulRapor.RaporKolonIsimleri[0] = "Cari Açıklama";
            FCariKosulRapor.RaporKolonIsimleri[1] = "Koşul Kodu";
            FCariKosulRapor.RaporKolonIsimleri[2] = "Tarih";
            FCariKosulRapor.RaporKolonIsimleri[3] = "Belge No";
            FCariKosulRapor.RaporKolonIsimleri[4] = "Açıklama";
            FCariKosulRapor.RaporKolonIsimleri[5] = "Vade Tarihi";
            FCariKosulRapor.RaporKolonIsimleri[6] = "B/A";
            FCariKosulRapor.RaporKolonIsimleri[7] = "Borç";
            FCariKosulRapor.RaporKolonIsimleri[8] = "Alacak";
            FCariKosulRapor.RaporKolonIsimleri[9] = "Bakiye";
            FCariKosulRapor.RaporKolonIsimleri[10] = "Durumu";
            FCariKosulRapor.RaporKolonIsimleri[11] = "Kayıt No";
            FCariKosulRapor.RaporKolonIsimleri[12] = "Sıra No";
            // Every column starts at -1, and the three amount columns then get the decimal count.
            FCariKosulRapor.RaporKolonFormati = new Int32[13];
            for (int i = 0; i < 13; i++)
                FCariKosulRapor.RaporKolonFormati[i] = -1;
            FCariKosulRapor.RaporKolonFormati[7] = FTutarOndalik;
            FCariKosulRapor.RaporKolonFormati[8] = FTutarOndalik;
            FCariKosulRapor.RaporKolonFormati[9] = FTutarOndalik;
            FCariKosulRapor.GruplanacakKolonIsimleri = new string[1];
            FCariKosulRapor.GruplanacakKolonIsimleri[0] = "Cari Açıklama";
            FCariKosulRapor.KirilimdaGosterilecekKolonIsimleri = new string[2];
            FCariKosulRapor.KirilimdaGosterilecekKolonIsimleri[0] = "Bakiye";
            FCariKosulRapor.KirilimdaGosterilecekKolonIsimleri[1] = "Durumu";
            FCariKosulRapor.KirilimdaGosterilecekKolonFormati = new Int32[2];
            FCariKosulRapor.KirilimdaGosterilecekKolonFormati[0] = FTutarOndalik;
            FCariKosulRapor.KirilimdaGosterilecekKolonFormati[1] = -1;
            // Kayıt No and Sıra No stay in the data but are hidden.
            FCariKosulRapor.GosterilmeyecekKolonIsimleri = new string[2];
            FCariKosulRapor.GosterilmeyecekKolonIsimleri[0] = "Kayıt No";
            FCariKosulRapor.GosterilmeyecekKolonIsimleri[1] = "Sıra No";
            // Sorting on Sıra No reproduces the loop's order, so each carry-over row stays first
            // in its customer group.
            FCariKosulRapor.SiralanacakKolonIsimleri = new string[1];
            FCariKosulRapor.SiralanacakKolonIsimleri[0] = "Sıra No";
            FCariKosulRapor.ToplanacakKolonIsimleri = new string[2];
            FCariKosulRapor.ToplanacakKolonIsimleri[0] = "Borç";
            FCariKosulRapor.ToplanacakKolonIsimleri[1] = "Alacak";
            FCariKosulRapor.ToplanacakKolonFormati = new Int32[2];
            FCariKosulRapor.ToplanacakKolonFormati[0] = FTutarOndalik;
            FCariKosulRapor.ToplanacakKolonFormati[1] = FTutarOndalik;
            FCariKosulRapor.RaporBaslik = "Cari Ekstresi";
            FCariKosulRapor.SiralamaYapilmasin = true;
            if (DT.Rows.Count > 0)
                FCariKosulRapor.KayitVarMi = true;
        }
        /// <summary>
        /// Returns a WHERE clause that starts with 1=1 so each active filter can simply append an
        /// AND. An empty box or date edit adds nothing, so a range can be open at either end.
        /// Bounds are inclusive, so a start and end customer code of 120 keep only code 120. Codes
        /// compare as strings. Dates are checked for emptiness by their DisplayText and converted
        /// with Srkt.DateToDBStr. Each value is passed through Trnk before concatenation.
        /// </summary>
        internal string Kisitlar() {
            string Result = " WHERE 1=1 ";
            if (!string.IsNullOrEmpty(xdeBasTar.DisplayText))
                Result = Result + " AND BELSALOR_CARIEXTRE.TARIH >= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(xdeBasTar.SelectedDate));
            if (!string.IsNullOrEmpty(xdeBitTar.DisplayText))
                Result = Result + " AND BELSALOR_CARIEXTRE.TARIH <= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(xdeBitTar.SelectedDate));
            if (!string.IsNullOrEmpty(txtBasCariKodu.Text))
                Result = Result + " AND BELSALOR_CARIEXTRE.CARI_KOD >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasCariKodu.Text);
            if (!string.IsNullOrEmpty(txtBitCariKodu.Text))
                Result = Result + " AND BELSALOR_CARIEXTRE.CARI_KOD <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitCariKodu.Text);
            if (!string.IsNullOrEmpty(txtBasKosulKodu.Text))
                Result = Result + " AND BELSALOR_CARIEXTRE.KOSUL_KODU >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasKosulKodu.Text);
            if (!string.IsNullOrEmpty(txtBitKosulKodu.Text))
                Result = Result + " AND BELSALOR_CARIEXTRE.KOSUL_KODU <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitKosulKodu.Text);
            if (!string.IsNullOrEmpty(xdeBasVadeTar.DisplayText))
                Result = Result + " AND BELSALOR_CARIEXTRE.VADE_TARIHI >= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(xdeBasVadeTar.SelectedDate));
            if (!string.IsNullOrEmpty(xdeBitVadeTar.DisplayText))
                Result = Result + " AND BELSALOR_CARIEXTRE.VADE_TARIHI <= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(xdeBitVadeTar.SelectedDate));
            return Result;
        }
    }
}
