/*
 * Builds a report page for account movements with a running balance. OnInit checks access, lays
 * out a code box, a lookup guide and a date range inside a loaded report query control, and
 * attaches CariHareketReportInit to that control's BeforeReportInit event. When the event fires,
 * the handler reads CAHAR rows joined to CASABIT for the entered code and dates, keeps a running
 * balance in query order, fills a DataTable, and gives the control both the table and a TRapor
 * column layout. OnInit must run first, because the handler uses the controls and the
 * nroCariHareket instance that OnInit sets up.
 */
namespace NetCariHareketRapor
{
    using System;
    using System.Collections;
    using System.Data;
    using Borland.Delphi;
    using DevExpress.Web.ASPxDataControls;
    using UNT_NetGuide;
    using NetMainForm;
    using NetOpenX;
    using NetRaporOnsorgu;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    [TUnitName("NetCariHareketRapor")]
    public class TNetCariHareketRapor : TNetMainForm
    {
        protected Table tblStokOnSorgu;
        protected Panel pnlStokOnSorgu;
        protected Label lblCariKodu;
        protected TextBox txtCariKodu;
        protected Label lblTarih;
        protected ASPxDateEdit xdeBasTar;
        protected ASPxDateEdit xdeBitTar;
        protected HtmlForm NetForm;
        protected TNetGuide nrCari;
        protected HtmlInputHidden data;
        protected HtmlInputHidden format;
        internal TNetRaporOnSorgu nroCariHareket;

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// The page is built only when Menu.Visible is true. When it is false, no controls are
        /// added and there is no redirect.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
            if (Menu.Visible)
            {
                // Both the FormKontrol check for this session and user and the HakKontrol right
                // check must pass. If either fails, the request is redirected.
                if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as System.Collections.Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) && (Session["KulSirket"] as Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 4, TNXHakTipi.haKararli))
                {
                    WorkAreaCell.Controls.Add(FindControl("NetForm"));
                    InternetLib.Units.InternetLib.createTable(ref tblStokOnSorgu, 100.0, 0, HorizontalAlign.Center, 1, 1);
                    TableRow cariSatiri = InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblCariKodu, txtCariKodu, null, null, null, null, null);
                    // The lookup guide goes into the second cell of the code row, next to
                    // txtCariKodu.
                    cariSatiri.Cells[1].Controls.Add(nrCari);
                    InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblTarih, xdeBasTar, xdeBitTar, null, null, null, null);
                    InternetLib.Units.InternetLib.DateEditCss(xdeBasTar);
                    InternetLib.Units.InternetLib.DateEditCss(xdeBitTar);
                    // The default range runs from 1 January of the current year through today.
                    xdeBasTar.SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
                    xdeBitTar.SelectedDate = DateTime.Today;
                    // The later lines use the loaded control without a null check, so they rely on
                    // this cast succeeding.
                    nroCariHareket = LoadControl("..\\UserControl\\NetRaporOnsorgu.ascx") as TNetRaporOnSorgu;
                    nroCariHareket.QueryCaption.Text = "<h2>Cari Hareket Raporu</h2>";
                    nroCariHareket.ID = "nroCariHareket";
                    nroCariHareket.ShowExcelOpt = true;
                    pnlStokOnSorgu.Controls.Add(nroCariHareket);
                    // The query table is placed inside the control's WorkAreaPanel, so the input
                    // fields appear within the query control.
                    nroCariHareket.WorkAreaPanel.Controls.Add(tblStokOnSorgu);
                    // The report is not built here. The control calls this handler when the report
                    // is about to be initialised.
                    nroCariHareket.BeforeReportInit += new BeforeReportType(this.CariHareketReportInit);
                    // AdminKontrol may disable the code box. If it does, the guide is hidden too,
                    // so the code cannot be changed through the lookup either.
                    NetWebStruc.AdminKontrol(ref txtCariKodu);
                    if (!txtCariKodu.Enabled)
                    {
                        nrCari.Visible = false;
                    }
                }
                else
                {
                    Response.Redirect("../giris/NetAnaForm.aspx");
                }
            }
        }

        protected void CariHareketReportInit()
        {
            DataRow kayitSatiri;
            DataTable DT;
            double TotalBakiye;
            short tutarOndalik;
            INetRS RS;
            string sqlcumle;
            // The code is wrapped by Trnk. KulKisitCumle then adds a restriction built from the
            // session's StokCariKisit table. Both date bounds are inclusive.
            sqlcumle = "SELECT CAHAR.*, CASABIT.CARI_ISIM FROM CAHAR, CASABIT WHERE CAHAR.CARI_KOD = " + DalraRoLib.Units.DalraRoLib.Trnk(this.txtCariKodu.Text) + " " + "AND CAHAR.CARI_KOD = CASABIT.CARI_KOD ";
            sqlcumle += DalraRoLib.Units.DalraRoLib.KulKisitCumle("CASABIT", "CARI_KOD", 1, Session["StokCariKisit"] as System.Collections.Hashtable);
            // The ORDER BY matters because the running balance below depends on the order in which
            // rows arrive.
            sqlcumle += (" AND TARIH >= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(this.xdeBasTar.SelectedDate)) + " AND TARIH <= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(this.xdeBitTar.SelectedDate)) + " ORDER BY TARIH, INC_KEY_NUMBER");
            RS = Krnl.yeniNetRS(Srkt);
            tutarOndalik = NetWebStruc.TutarOndalik;
            DT = new DataTable();
            // The recordset is read once, forward only, and advanced with SonrakiK until EOF.
            RS.ReportQuery = true;
            RS.OpenByUniDirectional(sqlcumle);
            TotalBakiye = 0.0;
            DT.Columns.Add("Sıra No", Type.GetType("System.Int32"));
            DT.Columns.Add("Cari Açıklama", Type.GetType("System.String"));
            DT.Columns.Add("Tarih", Type.GetType("System.DateTime"));
            DT.Columns.Add("FisNo", Type.GetType("System.String"));
            DT.Columns.Add("Aciklama", Type.GetType("System.String"));
            DT.Columns.Add("VadeTarihi", Type.GetType("System.String"));
            DT.Columns.Add("BorcTutari", Type.GetType("System.Double"));
            DT.Columns.Add("AlacakTutari", Type.GetType("System.Double"));
            DT.Columns.Add("BorcBakiye", Type.GetType("System.String"));
            DT.Columns.Add("AlacakBakiye", Type.GetType("System.String"));
            RaporKolonlar.TRapor raporFormati = new RaporKolonlar.TRapor();
            double BORC, ALACAK, B, A;
            while (!RS.EOF)
            {
                // Each row counts as either a debit or a credit. A non-zero BORC means ALACAK is
                // ignored for that row.
                if (RS.FieldByName("BORC").AsFloat != 0)
                {
                    BORC = RS.FieldByName("BORC").AsFloat;
                    ALACAK = 0;
                }
                else
                {
                    ALACAK = RS.FieldByName("ALACAK").AsFloat;
                    BORC = 0;
                }
                // A positive debit raises the balance; otherwise the credit lowers it. For
                // example, a debit of 100 followed by a credit of 150 gives 100, then -50.
                if (BORC > 0)
                {
                    TotalBakiye = TotalBakiye + BORC;
                }
                else
                {
                    TotalBakiye = TotalBakiye - ALACAK;
                }

                // The balance is split into two columns. A positive balance goes to B; zero or a
                // negative balance goes to A as an absolute value. For example, -50 gives A = 50
                // and B = 0, and a balance of 0 gives zero in both.
                if (TotalBakiye > 0)
                {
                    B = System.Math.Abs(TotalBakiye);
                    A = 0;
                }
                else
                {
                    A = System.Math.Abs(TotalBakiye);
                    B = 0;
                }

                kayitSatiri = DT.NewRow();
                // The indexes follow the order in which the columns were added above.
                kayitSatiri[0] = RS.FieldByName("INC_KEY_NUMBER").AsInteger;
                kayitSatiri[1] = RS.FieldByName("CARI_KOD").AsString + " - " + RS.FieldByName("CARI_ISIM").AsString;
                kayitSatiri[2] = RS.FieldByName("TARIH").AsDateTime;
                kayitSatiri[3] = RS.FieldByName("BELGE_NO").AsString;
                kayitSatiri[4] = RS.FieldByName("ACIKLAMA").AsString;
                kayitSatiri[5] = RS.FieldByName("VADE_TARIHI").AsString;
                kayitSatiri[6] = BORC;
                kayitSatiri[7] = ALACAK;
                // The amount columns stay doubles, but the two balance columns are stored as
                // strings formatted to tutarOndalik decimals.
                kayitSatiri[8] = Srkt.NetsisFloatToStr(B, tutarOndalik, default(TNXNDSOndalikTipi));
                kayitSatiri[9] = Srkt.NetsisFloatToStr(A, tutarOndalik, default(TNXNDSOndalikTipi));
                DT.Rows.Add(kayitSatiri);
                RS.SonrakiK();
            }
            RS.Kapat();
            // The table is assigned before ReportFormat, and both are set before the handler
            // returns.
            this.nroCariHareket.DataSource = DT;
            // These names must match the DataTable column names, in the same order as the format
            // array below.
            raporFormati.RaporKolonIsimleri = new string[10];
            raporFormati.RaporKolonIsimleri[0] = "Sıra No";
            raporFormati.RaporKolonIsimleri[1] = "Cari Açıklama";
            raporFormati.RaporKolonIsimleri[2] = "Tarih";
            raporFormati.RaporKolonIsimleri[3] = "FisNo";
            raporFormati.RaporKolonIsimleri[4] = "Aciklama";
            raporFormati.RaporKolonIsimleri[5] = "VadeTarihi";
            raporFormati.RaporKolonIsimleri[6] = "BorcTutari";
            raporFormati.RaporKolonIsimleri[7] = "AlacakTutari";
            raporFormati.RaporKolonIsimleri[8] = "BorcBakiye";
            raporFormati.RaporKolonIsimleri[9] = "AlacakBakiye";
            raporFormati.RaporKolonFormati = new int[10];
            // The text and date columns get -1. The four amount columns use tutarOndalik.
            raporFormati.RaporKolonFormati[0] = -1;
            raporFormati.RaporKolonFormati[1] = -1;
            raporFormati.RaporKolonFormati[2] = -1;
            raporFormati.RaporKolonFormati[3] = -1;
            raporFormati.RaporKolonFormati[4] = -1;
            raporFormati.RaporKolonFormati[5] = -1;
            raporFormati.RaporKolonFormati[6] = tutarOndalik;
            raporFormati.RaporKolonFormati[7] = tutarOndalik;
            raporFormati.RaporKolonFormati[8] = tutarOndalik;
            raporFormati.RaporKolonFormati[9] = tutarOndalik;
            // Rows are grouped by account and sorted by date, then by Sıra No. Only the debit and
            // credit amounts are summed; the string balance columns are not.
            raporFormati.GruplanacakKolonIsimleri = new string[1];
            raporFormati.GruplanacakKolonIsimleri[0] = "Cari Açıklama";
            raporFormati.SiralanacakKolonIsimleri = new string[2];
            raporFormati.SiralanacakKolonIsimleri[0] = "Tarih";
            raporFormati.SiralanacakKolonIsimleri[1] = "Sıra No";
            raporFormati.ToplanacakKolonIsimleri = new string[2];
            raporFormati.ToplanacakKolonIsimleri[0] = "BorcTutari";
            raporFormati.ToplanacakKolonIsimleri[1] = "AlacakTutari";
            raporFormati.ToplanacakKolonFormati = new int[2];
            raporFormati.ToplanacakKolonFormati[0] = tutarOndalik;
            raporFormati.ToplanacakKolonFormati[1] = tutarOndalik;
            raporFormati.RaporBaslik = "Cari Hareket Raporu";
            // KayitVarMi is set only when rows exist. With no rows, it keeps whatever value TRapor
            // starts with.
            if (DT.Rows.Count > 0)
                raporFormati.KayitVarMi = true;
            this.nroCariHareket.ReportFormat = raporFormati;
        }
    }
}
