/*
 * Edits the quantity, price and three discounts of each line of the order in Session["Siparis"],
 * shows each line's amount with the order totals, and sets the delivery customer and date. OnInit
 * draws the line table, with text boxes created in code, and the totals table. Page_Load first
 * handles a delete link and then calls ShowValues, which recomputes the order. The recalculate and
 * forward buttons run SaveValues to write the boxes back into the order. Row i+1 of DetailTable
 * and boxes with IDs ending in i belong to line i, so the drawing, showing and saving code must
 * all walk the lines in the same order.
 */
namespace NetSiparisKalemDeger {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Borland.Vcl;
    using Borland.Delphi;
    using NetMainForm;
    using NetOpenX;

    [TUnitNameAttribute("NetSiparisKalemDeger")]
    public partial class TNetSiparisKalemDeger : TNetMainForm {
        protected System.Web.UI.WebControls.Label lblRisk;
        protected System.Web.UI.WebControls.Label lblTesTar;
        protected System.Web.UI.WebControls.Label lblTesCari;
        protected System.Web.UI.WebControls.TextBox txtTesCari;
        protected System.Web.UI.WebControls.Label lblYapKod;
        private Table SumTable;
        private Table DetailTable;
        protected DevExpress.Web.ASPxDataControls.ASPxDateEdit trhTesTar;
        protected System.Web.UI.HtmlControls.HtmlForm KalemDegerForm;
        protected UNT_NetGuide.TNetGuide nrTesCari;
        protected System.Web.UI.WebControls.TextBox txtBrutToplam;
        protected System.Web.UI.WebControls.TextBox txtMalFazlasiIsk;
        protected System.Web.UI.WebControls.TextBox txtSatirIsk;
        protected System.Web.UI.WebControls.TextBox txtFatAltIsk1;
        protected System.Web.UI.WebControls.TextBox txtFatAltIsk2;
        protected System.Web.UI.WebControls.TextBox txtFatAltIsk3;
        protected System.Web.UI.WebControls.TextBox txtAraToplam;
        protected System.Web.UI.WebControls.TextBox txtToplamKDV;
        protected System.Web.UI.WebControls.TextBox txtGenelToplam;
        protected System.Web.UI.WebControls.TextBox txtVadeGun;
        protected System.Web.UI.WebControls.TextBox txtVadeTarih;
        protected System.Web.UI.WebControls.Label lblBrutToplam;
        protected System.Web.UI.WebControls.Label lblMalFazlasiIsk;
        protected System.Web.UI.WebControls.Label lblSatirIsk;
        protected System.Web.UI.WebControls.Label lblFatAltIsk1;
        protected System.Web.UI.WebControls.Label lblFatAltIsk2;
        protected System.Web.UI.WebControls.Label lblFatAltIsk3;
        protected System.Web.UI.WebControls.Label lblAraToplam;
        protected System.Web.UI.WebControls.Label lblToplamKDV;
        protected System.Web.UI.WebControls.Label lblGenelToplam;
        protected System.Web.UI.WebControls.Label lblVadeGun;
        protected System.Web.UI.WebControls.Label lblVadeTarih;
        protected System.Web.UI.WebControls.Button BtnYenidenHesapla;
        protected System.Web.UI.WebControls.Button btnGeri;
        protected System.Web.UI.WebControls.Button btnIleri;
        protected System.Web.UI.WebControls.Panel pnlKalem;

        /// <summary>
        /// Cell count of the header row: 10 when stocks are configured, otherwise 9, because the
        /// configuration-code heading is dropped.
        /// </summary>
        private int FMaxCellCount;
        private System.Collections.ArrayList FGuncelOlcuBirimleri;
        /// <summary>
        /// Created in DrawDetailTable on each request and used there to look up stock names.
        /// </summary>
        private NetRS RS;
        private NetRS RS2;

        /// <summary>
        /// Wires four handlers. It is called only after the checks in OnInit pass.
        /// </summary>
        private void InitializeComponent() {    
            this.Load += new System.EventHandler(this.Page_Load);
            this.BtnYenidenHesapla.Click += new System.EventHandler(this.BtnYenidenHesapla_Click);
            this.btnIleri.Click += new System.EventHandler(this.btnIleri_Click);
            this.btnGeri.Click += new System.EventHandler(this.btnGeri_Click);
        }

        /// <summary>
        /// Page_Load has already shown values by this point; SaveValues commits the typed values
        /// before the special-status page.
        /// </summary>
        private void btnIleri_Click(object sender, System.EventArgs e) {
            SaveValues();
            Response.Redirect("NetSiparisOzelDurum.aspx");
        }

        /// <summary>
        /// Clears Session["EsnStok"] and returns to line selection without saving the boxes.
        /// </summary>
        private void btnGeri_Click(object sender, System.EventArgs e) {
            Session["EsnStok"] = null;
            Response.Redirect("NetSiparisKalemSecim.aspx");
        }

        /// <summary>
        /// Page_Load ran ShowValues with the old values before this handler. Saving and then
        /// showing again makes the amounts and totals reflect what was just typed.
        /// </summary>
        private void BtnYenidenHesapla_Click(object sender, System.EventArgs e) {
            SaveValues();
            ShowValues();
        }

        private void Page_Load(object sender, System.EventArgs e) {
            // A delete link posts a line index through the query string; Convert.ToInt16 throws on
            // a non-number. The table was already built in OnInit with the deleted line in it. The
            // redirect rebuilds it and drops Sil from the URL, so a refresh does not delete
            // another line.
            if (!string.IsNullOrEmpty(Request["Sil"])) {
                (Session["Siparis"] as NetOpenX.Fatura).kalemSil(Convert.ToInt16(Request["Sil"]));
                Response.Redirect("NetSiparisKalemDeger.aspx");
            }
            ShowValues();
        }

        /// <summary>
        /// The boxes of a line: quantity, price and its three discounts, their IDs ending in the
        /// line's index.
        /// </summary>
        private static readonly string[] KalemAlanlari = { "txtMiktar", "txtFiyat", "txtIsk1", "txtIsk2", "txtIsk3" };

        /// <summary>
        /// One row per line of the order: a delete link, code, name, the configuration code when
        /// stocks are configured, the boxes of KalemAlanlari and the amount; then the order's
        /// delivery customer and date. Built on every request, so the boxes take the posted values.
        /// </summary>
        private void DrawDetailTable() {
            NetOpenX.Fatura Siparis = Session["Siparis"] as NetOpenX.Fatura;
            // Decides whether the configuration-code column is drawn, both in the header and in
            // each line row.
            bool Esnek = (Application["SirketParams"] as NetOpenX.SirketParametreler).EsnekYapilandirma;
            RS = Krnl.yeniNetRS(Srkt);
            InternetLib.Units.InternetLib.createTable(ref DetailTable, 100, 1, HorizontalAlign.Center, 0, 0);
            TableRow Satir = InternetLib.Units.InternetLib.addTableRow(DetailTable);
            // A null entry is skipped, so with Esnek false the header has no configuration-code
            // cell and the columns stay aligned with the line rows.
            foreach (string Baslik in new string[] { "", "Ürün Kodu", "Ürün Adı", Esnek ? lblYapKod.Text : null, "Miktar", "Fiyat", "İsk. 1", "İsk. 2", "İsk. 3", "Tutar" }) {
                if (Baslik != null) {
                    InternetLib.Units.InternetLib.addTableCell(Satir, Baslik, true);
                }
            }
            FMaxCellCount = Satir.Cells.Count;
            for (int i = 0; i < Siparis.KalemAdedi; i++) {
                NetOpenX.FatKalem Kalem = Siparis.get_Kalem(i);
                Satir = InternetLib.Units.InternetLib.addTableRow(DetailTable);
                // The index in the link is the line's position at draw time; deleting shifts later
                // lines down by one, which is why the page is redrawn after each delete.
                InternetLib.Units.InternetLib.addTableCell(Satir, "<a href=\"NetSiparisKalemDeger.aspx?Sil=" + i + "\">Sil</a>");
                InternetLib.Units.InternetLib.addTableCell(Satir, HttpUtility.HtmlEncode(Kalem.StokKodu));
                // Stock names are looked up through RS and HTML-encoded, like the code and
                // configuration cells.
                InternetLib.Units.InternetLib.addTableCell(Satir, HttpUtility.HtmlEncode(DalraRoLib.Units.DalraRoLib.StokAdiAl(RS, Kalem.StokKodu)));
                if (Esnek) {
                    InternetLib.Units.InternetLib.addTableCell(Satir, HttpUtility.HtmlEncode(Kalem.YapKod));
                }
                foreach (string Alan in KalemAlanlari) {
                    TextBox Kutu = new TextBox();
                    Kutu.ID = Alan + i;
                    Kutu.Columns = 8;
                    InternetLib.Units.InternetLib.addTableCell(Satir, Kutu);
                }
                // Empty amount cell, right-aligned. It is always the row's last cell, which
                // ShowValues fills.
                InternetLib.Units.InternetLib.addTableCell(Satir, "", false, 1, HorizontalAlign.Right);
            }
            // Delivery customer, its guide and the delivery date, in one row below the lines.
            InternetLib.Units.InternetLib.addTableRowWithComponents(DetailTable, lblTesCari, txtTesCari, nrTesCari, lblTesTar, trhTesTar);
            pnlKalem.Controls.Add(DetailTable);
        }

        /// <summary>
        /// Recomputes the order and shows each line's amount, the totals and the risk. The boxes
        /// get the order's values on the first request only: on a postback they keep what was
        /// typed, since this runs before the buttons' handlers.
        /// </summary>
        private void ShowValues() {
            NetOpenX.Fatura Siparis = Session["Siparis"] as NetOpenX.Fatura;
            NetOpenX.FatUst Ust = Siparis.Ust();
            // Recomputes the order before anything is read, so the header totals below match the
            // current line values.
            Siparis.HesaplamalariYap();
            lblRisk.Text = Convert.ToString(Session["RISKBILGISI"]);
            for (int i = 0; i < Siparis.KalemAdedi; i++) {
                NetOpenX.FatKalem Kalem = Siparis.get_Kalem(i);
                double[] Degerler = { Kalem.STra_GCMIK, Kalem.STra_BF, Kalem.STra_SatIsk, Kalem.STra_SatIsk2, Kalem.STra_SatIsk3 };
                // The !IsPostBack test in the loop condition skips the whole inner loop on
                // postbacks. The quantity (j == 0) uses the quantity decimals; the price and
                // discounts use the amount decimals.
                for (int j = 0; j < KalemAlanlari.Length && !IsPostBack; j++) {
                    (FindControl(KalemAlanlari[j] + i) as TextBox).Text = Srkt.NetsisFloatToStr(Degerler[j], j == 0 ? NetWebStruc.MiktarOndalik : NetWebStruc.TutarOndalik, NetOpenX.TNXNDSOndalikTipi._ntTutar);
                }
                // Row 0 is the header, so line i is row i+1.
                TableRow Satir = DetailTable.Rows[i + 1];
                // The discounts apply one after another. Quantity 10, price 5 and discounts 10, 20
                // and 0 give 10 × 5 × 0.9 × 0.8 × 1 = 36.
                Satir.Cells[Satir.Cells.Count - 1].Text = Srkt.NetsisFloatToStr(Kalem.STra_GCMIK * Kalem.STra_BF * (1 - Kalem.STra_SatIsk / 100) * (1 - Kalem.STra_SatIsk2 / 100) * (1 - Kalem.STra_SatIsk3 / 100), NetWebStruc.TutarOndalik, NetOpenX.TNXNDSOndalikTipi._ntTutar);
            }
            if (!IsPostBack) {
                txtTesCari.Text = Ust.TeslimCariKodu;
                trhTesTar.SelectedDate = Ust.SIPARIS_TEST;
            }
            // Kutular and Toplamlar are parallel arrays and must keep the same order and length.
            // The sub-total is the gross amount minus all five discounts: 100 − 0 − 10 − 5 − 0 − 0
            // = 85. The payment-day count is formatted with the amount decimals too.
            TextBox[] Kutular = { txtBrutToplam, txtMalFazlasiIsk, txtSatirIsk, txtFatAltIsk1, txtFatAltIsk2, txtFatAltIsk3, txtAraToplam, txtToplamKDV, txtGenelToplam, txtVadeGun };
            double[] Toplamlar = { Ust.BRUTTUTAR, Ust.MFAZ_ISKT, Ust.SAT_ISKT, Ust.GEN_ISK1T, Ust.GEN_ISK2T, Ust.GEN_ISK3T,
                Ust.BRUTTUTAR - Ust.MFAZ_ISKT - Ust.SAT_ISKT - Ust.GEN_ISK1T - Ust.GEN_ISK2T - Ust.GEN_ISK3T, Ust.KDV, Ust.GENELTOPLAM, Ust.ODEMEGUNU };
            for (int i = 0; i < Kutular.Length; i++) {
                Kutular[i].Text = Srkt.NetsisFloatToStr(Toplamlar[i], NetWebStruc.TutarOndalik, NetOpenX.TNXNDSOndalikTipi._ntTutar);
            }
            // The due date is recomputed and shown on every request, since it is not an input.
            txtVadeTarih.Text = Ust.ODEMETARIHI.ToShortDateString();
        }

        /// <summary>
        /// Writes the typed quantities, prices and discounts into the order's lines, and the
        /// delivery customer and date into its header. A box that is not a number leaves the
        /// line's value as it was.
        /// </summary>
        private void SaveValues() {
            NetOpenX.Fatura Siparis = Session["Siparis"] as NetOpenX.Fatura;
            for (int i = 0; i < Siparis.KalemAdedi; i++) {
                NetOpenX.FatKalem Kalem = Siparis.get_Kalem(i);
                // Starts from the line's current values, so any box that fails to parse keeps the
                // old value for that field.
                double[] Degerler = { Kalem.STra_GCMIK, Kalem.STra_BF, Kalem.STra_SatIsk, Kalem.STra_SatIsk2, Kalem.STra_SatIsk3 };
                double Deger;
                for (int j = 0; j < KalemAlanlari.Length; j++) {
                    // Parsed with the thread's current culture, which decides the decimal and
                    // group separators; NumberStyles.Number allows a sign, group separators and
                    // decimals.
                    if (double.TryParse((FindControl(KalemAlanlari[j] + i) as TextBox).Text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out Deger)) {
                        Degerler[j] = Deger;
                    }
                }
                Kalem.STra_GCMIK = Degerler[0];
                Kalem.STra_BF = Degerler[1];
                Kalem.STra_SatIsk = Degerler[2];
                Kalem.STra_SatIsk2 = Degerler[3];
                Kalem.STra_SatIsk3 = Degerler[4];
            }
            // Both header fields are always overwritten, even when unchanged, unlike the line
            // values.
            Siparis.Ust().TeslimCariKodu = txtTesCari.Text;
            Siparis.Ust().SIPARIS_TEST = trhTesTar.SelectedDate;
        }

        /// <summary>
        /// Laid out in two columns with gross/sub-total, bonus-goods/VAT and line/grand-total side
        /// by side. The recalculate button sits last.
        /// </summary>
        private void DrawSumTable() {
            Literal LText = new Literal();
            LText.Text = "<br><i>Toplam Bilgileri</i>";
            InternetLib.Units.InternetLib.createTable(ref SumTable, 100, 0, HorizontalAlign.Center, 0, 0);
            InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, LText);
            InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, lblBrutToplam, txtBrutToplam, lblAraToplam, txtAraToplam);
            InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, lblMalFazlasiIsk, txtMalFazlasiIsk, lblToplamKDV, txtToplamKDV);
            InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, lblSatirIsk, txtSatirIsk, lblGenelToplam, txtGenelToplam);
            InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, lblFatAltIsk1, txtFatAltIsk1);
            InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, lblFatAltIsk2, txtFatAltIsk2);
            InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, lblFatAltIsk3, txtFatAltIsk3);
            InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, lblVadeGun, txtVadeGun);
            InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, lblVadeTarih, txtVadeTarih);
            InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, BtnYenidenHesapla);
            pnlKalem.Controls.Add(SumTable);
        }

        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            if (Menu.Visible) {
                if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as System.Collections.Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) && ((Session["KulSirket"] as NetOpenX.Sirket)).HakKontrol((int)DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 1, NetOpenX.TNXHakTipi.haNormal)) {
                    InitializeComponent();
                    // Done on every request before the guide is drawn, so its lookup follows the
                    // customer code in the order header.
                    nrTesCari.SQL_From += DalraRoLib.Units.DalraRoLib.Trnk((Session["Siparis"] as NetOpenX.Fatura).Ust().CariKod);
                    WorkAreaCell.Controls.Add(this.FindControl("NetForm"));
                    // The detail table goes into pnlKalem before the totals table, so the totals
                    // appear below the lines.
                    DrawDetailTable();
                    DrawSumTable();
                }
                else
                    Response.Redirect("../giris/NetAnaForm.aspx");
            }
        }
    }
}
