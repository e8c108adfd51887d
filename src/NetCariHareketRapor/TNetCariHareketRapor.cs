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

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
            if (Menu.Visible)
            {
                if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as System.Collections.Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) && (Session["KulSirket"] as Sirket).HakKontrol((int)(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO), 4, TNXHakTipi.haKararli))
                {
                    WorkAreaCell.Controls.Add(FindControl("NetForm"));
                    InternetLib.Units.InternetLib.createTable(ref tblStokOnSorgu, 100.0, 0, HorizontalAlign.Center, 1, 1);
                    TableRow RR = InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblCariKodu, txtCariKodu, null, null, null, null, null);
                    RR.Cells[1].Controls.Add(nrCari);
                    InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblTarih, xdeBasTar, xdeBitTar, null, null, null, null);
                    InternetLib.Units.InternetLib.DateEditCss(xdeBasTar);
                    InternetLib.Units.InternetLib.DateEditCss(xdeBitTar);
                    xdeBasTar.SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
                    xdeBitTar.SelectedDate = DateTime.Today;
                    nroCariHareket = LoadControl("..\\UserControl\\NetRaporOnsorgu.ascx") as TNetRaporOnSorgu;
                    nroCariHareket.QueryCaption.Text = "<h2>Cari Hareket Raporu</h2>";
                    nroCariHareket.ID = "nroCariHareket";
                    nroCariHareket.ShowExcelOpt = true;
                    pnlStokOnSorgu.Controls.Add(nroCariHareket);
                    nroCariHareket.WorkAreaPanel.Controls.Add(tblStokOnSorgu);
                    nroCariHareket.BeforeReportInit += new BeforeReportType(this.CariHareketReportInit);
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
            DataRow RR;
            DataTable DT;
            double TotalBakiye;
            short SF;
            INetRS RS;
            string sqlcumle;
            sqlcumle = "SELECT CAHAR.*, CASABIT.CARI_ISIM FROM CAHAR, CASABIT WHERE CAHAR.CARI_KOD = " + DalraRoLib.Units.DalraRoLib.Trnk(this.txtCariKodu.Text) + " " + "AND CAHAR.CARI_KOD = CASABIT.CARI_KOD ";
            sqlcumle += DalraRoLib.Units.DalraRoLib.KulKisitCumle("CASABIT", "CARI_KOD", 1, Session["StokCariKisit"] as System.Collections.Hashtable);
            sqlcumle += (" AND TARIH >= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(this.xdeBasTar.SelectedDate)) + " AND TARIH <= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(this.xdeBitTar.SelectedDate)) + " ORDER BY TARIH, INC_KEY_NUMBER");
            RS = Krnl.yeniNetRS(Srkt);
            SF = NetWebStruc.TutarOndalik;
            DT = new DataTable();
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
            RaporKolonlar.TRapor RP = new RaporKolonlar.TRapor();
            double BORC, ALACAK, B, A;
            while (!RS.EOF)
            {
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
                if (BORC > 0)
                {
                    TotalBakiye = TotalBakiye + BORC;
                }
                else
                {
                    TotalBakiye = TotalBakiye - ALACAK;
                }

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

                RR = DT.NewRow();
                RR[0] = RS.FieldByName("INC_KEY_NUMBER").AsInteger;
                RR[1] = RS.FieldByName("CARI_KOD").AsString + " - " + RS.FieldByName("CARI_ISIM").AsString;
                RR[2] = RS.FieldByName("TARIH").AsDateTime;
                RR[3] = RS.FieldByName("BELGE_NO").AsString;
                RR[4] = RS.FieldByName("ACIKLAMA").AsString;
                RR[5] = RS.FieldByName("VADE_TARIHI").AsString;
                RR[6] = BORC;
                RR[7] = ALACAK;
                RR[8] = Srkt.NetsisFloatToStr(B, SF, default(TNXNDSOndalikTipi));
                RR[9] = Srkt.NetsisFloatToStr(A, SF, default(TNXNDSOndalikTipi));
                DT.Rows.Add(RR);
                RS.SonrakiK();
            }
            RS.Kapat();
            this.nroCariHareket.DataSource = DT;
            RP.RaporKolonIsimleri = new string[10];
            RP.RaporKolonIsimleri[0] = "Sıra No";
            RP.RaporKolonIsimleri[1] = "Cari Açıklama";
            RP.RaporKolonIsimleri[2] = "Tarih";
            RP.RaporKolonIsimleri[3] = "FisNo";
            RP.RaporKolonIsimleri[4] = "Aciklama";
            RP.RaporKolonIsimleri[5] = "VadeTarihi";
            RP.RaporKolonIsimleri[6] = "BorcTutari";
            RP.RaporKolonIsimleri[7] = "AlacakTutari";
            RP.RaporKolonIsimleri[8] = "BorcBakiye";
            RP.RaporKolonIsimleri[9] = "AlacakBakiye";
            RP.RaporKolonFormati = new int[10];
            RP.RaporKolonFormati[0] = -(1);
            RP.RaporKolonFormati[1] = -(1);
            RP.RaporKolonFormati[2] = -(1);
            RP.RaporKolonFormati[3] = -(1);
            RP.RaporKolonFormati[4] = -(1);
            RP.RaporKolonFormati[5] = -(1);
            RP.RaporKolonFormati[6] = SF;
            RP.RaporKolonFormati[7] = SF;
            RP.RaporKolonFormati[8] = SF;
            RP.RaporKolonFormati[9] = SF;
            RP.GruplanacakKolonIsimleri = new string[1];
            RP.GruplanacakKolonIsimleri[0] = "Cari Açıklama";
            RP.SiralanacakKolonIsimleri = new string[2];
            RP.SiralanacakKolonIsimleri[0] = "Tarih";
            RP.SiralanacakKolonIsimleri[1] = "Sıra No";
            RP.ToplanacakKolonIsimleri = new string[2];
            RP.ToplanacakKolonIsimleri[0] = "BorcTutari";
            RP.ToplanacakKolonIsimleri[1] = "AlacakTutari";
            RP.ToplanacakKolonFormati = new int[2];
            RP.ToplanacakKolonFormati[0] = SF;
            RP.ToplanacakKolonFormati[1] = SF;
            RP.RaporBaslik = "Cari Hareket Raporu";
            if (DT.Rows.Count > 0)
                RP.KayitVarMi = true;
            this.nroCariHareket.ReportFormat = RP;
        }
    }
}
