/*
 * Collects a sales order's header and starts the order in the session for the later entry pages.
 * OnInit checks the session and the module right, moves the form into the main layout's work area,
 * lays out the fields and fills the condition list. Page_Load, on the first request, clears any
 * earlier order and risk and sets default values. Changing the customer code or the condition type
 * rebuilds the condition list, and choosing a template keeps it in ViewState. The Next button
 * checks the customer and builds a Fatura in Session["Siparis"], adds the basket, template and
 * suggested lines, stores the risk text and redirects.
 */
namespace NetSiparisUst
{
    using System;
    using System.Collections;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Runtime.InteropServices;

    using Borland.Vcl.Units;
    using Borland.Delphi;
    using DevExpress.Web.ASPxGrid;
    using NetOpenX;
    using UNT_NetGuide;
    using NetMainForm;
    using DevExpress.Web.ASPxDataControls;
    using NetSiparisUst.Units;

    [TUnitName("NetSiparisUst")]
    public partial class TNetSiparisUst : TNetMainForm
    {
        protected Label lblCariKodu;
        protected Label lblSiparisTarihi;
        protected Label lblEPosta;
        protected TextBox txtEPosta;
        protected Button btnIleri;
        protected DropDownList cmbKosul;
        protected DropDownList cmbOzelKod1;
        protected DropDownList cmbOzelKod2;
        protected TextBox txtSiparisAciklama;
        protected Label lblSiparisAciklama;
        protected TextBox txtTesCariKodu;
        protected Label lblTesCariKodu;
        protected Label lblKosul;
        protected Label lblKosulTip;
        protected Label lblOzelKod1;
        protected Label lblOzelKod2;
        protected Label lblTeslimTarihi;
        protected TNetGuide nrCari;
        protected TNetGuide nrTesCari;
        protected TextBox txtCariKodu;
        protected CheckBox chbOtomatikSiparis;
        protected ASPxDateEdit trhSiparis;
        protected ASPxDateEdit trhTeslimTarihi;
        protected Label lblMevcutSablonlar;
        protected DropDownList cmbSablonlar;
        protected Panel pnlUst;
        protected DropDownList cmbKosulTip;
        /// <summary>
        /// Built again in DrawMasterTable on each permitted request and placed in pnlUst.
        /// </summary>
        private Table MasterTable;
        protected DropDownList cmbTip;
        protected Label lblTip;

        /// <summary>
        /// Runs only in OnInit's permitted branch, so these handlers are wired only for a user who
        /// passed the checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtCariKodu.TextChanged += new System.EventHandler(this.txtCariKodu_TextChanged);
            this.cmbSablonlar.SelectedIndexChanged += new System.EventHandler(this.cmbSablonlar_SelectedIndexChanged);
            this.cmbKosulTip.SelectedIndexChanged += new System.EventHandler(this.cmbKosulTip_SelectedIndexChanged);
            this.btnIleri.Click += new System.EventHandler(this.btnIleri_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        private void cmbSablonlar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The template is looked up by the item's visible text.
            SablonObjeGetir(this.cmbSablonlar.SelectedItem.Text);
        }

        private void txtCariKodu_TextChanged(object sender, EventArgs e)
        {
            // Rebuilds the condition list for the new customer, then narrows nrTesCari's source so
            // that it filters on BAGCARIKOD equal to the entered code.
            this.KosulKayitlari(this.txtCariKodu);
            this.nrTesCari.SQL_From = this.nrTesCari.SQL_From + " WHERE BAGCARIKOD =" + DalraRoLib.Units.DalraRoLib.Trnk(this.txtCariKodu.Text);
        }

        private void cmbKosulTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new condition type changes KosulTipKisit's filter, so the list is rebuilt.
            this.KosulKayitlari(this.cmbKosulTip);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // Everything here runs only on the first request; the view state keeps the dates and
            // cmbTip's items on postbacks, so the items are not added twice.
            if (!IsPostBack)
            {
                if (Session["Siparis"] != null)
                {
                    // Removing these means a new header never starts with lines or a risk left
                    // from an earlier order.
                    Session.Remove("Siparis");
                }
                if (Session["RISKBILGISI"] != null)
                {
                    Session.Remove("RISKBILGISI");
                }
                trhSiparis.SelectedDate = DateTime.Today;
                trhTeslimTarihi.SelectedDate = DateTime.Today;
                // Index 0 is "Yurt İçi" and index 1 is "Yurt Dışı"; btnIleri stores index + 1 as
                // the order type.
                cmbTip.Items.Add("Yurt İçi");
                cmbTip.Items.Add("Yurt Dışı");
                // The menu's store-suggested order comes with Oneri=E.
                chbOtomatikSiparis.Checked = chbOtomatikSiparis.Visible = Request["Oneri"] == "E";
            }
        }

        /// <summary>
        /// Creates the order from the header into Session["Siparis"], with the saved basket, the
        /// chosen template's lines and the store's suggested lines, keeps the customer's risk and
        /// goes on to the extra notes, or to the lines when no note has a caption. A customer code
        /// that does not exist for the user is refused.
        /// </summary>
        private void btnIleri_Click(object sender, EventArgs e)
        {
            // The check comes before any session write, so a refused code leaves
            // Session["Siparis"] as it was.
            if (!CariKoduGecerliMi(this))
            {
                DalraRoLib.Units.DalraRoLib.showNetMesaj(this, "Geçerli bir cari kodu giriniz.");
                return;
            }
            // The order date also serves as the price date, and as the condition date when a
            // condition is chosen.
            Fatura Siparis = Krnl.yeniFatura(Srkt, TFaturaTip.ftSSip);
            FatUst Ust = Siparis.Ust();
            Ust.CariKod = txtCariKodu.Text;
            Ust.Tarih = trhSiparis.SelectedDate;
            Ust.FIYATTARIHI = trhSiparis.SelectedDate;
            Ust.SIPARIS_TEST = trhTeslimTarihi.SelectedDate;
            // An empty selection leaves the condition code and date unset.
            if (cmbKosul.SelectedValue != "")
            {
                Ust.KOSULKODU = cmbKosul.SelectedValue;
                Ust.KOSULTARIHI = trhSiparis.SelectedDate;
            }
            Ust.TeslimCariKodu = txtTesCariKodu.Text;
            Ust.OzelKod1 = cmbOzelKod1.SelectedValue;
            Ust.OzelKod2 = cmbOzelKod2.SelectedValue;
            Ust.Aciklama = txtSiparisAciklama.Text;
            Ust.Tipi = cmbTip.SelectedIndex + 1;
            // Stored before SepetObjeGetir runs, because that method reads the order from
            // Session["Siparis"].
            Session["Siparis"] = Siparis;
            Session["EPosta"] = txtEPosta.Text;
            // Convert.ToString makes a missing SEPETUYG an empty string, which skips the basket.
            if (Convert.ToString((Application["DalraRoParams"] as Hashtable)["SEPETUYG"]) == "E")
            {
                SepetObjeGetir();
            }
            Netsis.Siparis.TNetSipSablon Sablon = ViewState["Sablon"] as Netsis.Siparis.TNetSipSablon;
            // When no template was chosen Sablon is null and nothing is added; each template line
            // gets quantity 1, and KalemAdedi - 1 points at the line just added so its YapKod is
            // set.
            for (int i = 0; Sablon != null && i < Sablon.KalemSayisi; i++)
            {
                Siparis.kalemYeni(Sablon.KalemAl(i).StokKod).STra_GCMIK = 1;
                Siparis.get_Kalem(Siparis.KalemAdedi - 1).YapKod = Sablon.KalemAl(i).YapKod;
            }
            // Prices the whole order, which includes the basket and template lines added above.
            DalraRoLib.Units.DalraRoLib.FiyatHesapla(Siparis, Srkt, Application["SirketParams"] as SirketParametreler);
            if (chbOtomatikSiparis.Checked)
            {
                // Suggested lines are added after the pricing call.
                MagazaLib.Units.MagazaLib.OtomatikKalemEkle(Krnl, Srkt, Siparis);
            }
            // The risk is computed from the customer code already set on the order in
            // Session["Siparis"].
            Session["RISKBILGISI"] = CariRiskBilgisiGetir();
            foreach (object Baslik in Application["EkAcikBasliklar"] as ArrayList)
            {
                if (Convert.ToString(Baslik) != "")
                {
                    // Response.Redirect ends the request, so the first non-empty caption sends the
                    // user to the notes page; the lines page is reached only when every caption is
                    // empty.
                    Response.Redirect("NetSiparisEkAciklama.aspx");
                }
            }
            Response.Redirect("NetSiparisKalemSecim.aspx");
        }

        /// <summary>
        /// Keeps the user's template of that name for the order the Next button creates.
        /// </summary>
        private void SablonObjeGetir(string Adi)
        {
            NetRS NR = Krnl.yeniNetRS(Srkt);
            // The query is parameterised by name and by the user who saved the template, so only
            // that user's templates match.
            NR.Ac("SELECT SABLON FROM ENETSIPSABLON WHERE ADI = @p0 AND KAYITYAPANKUL = @p1", Adi, NetWebStruc.DuzKullaniciAdi);
            // When no row matches, null is stored, which drops any template chosen earlier; a
            // stored string is turned back into a template object.
            ViewState["Sablon"] = NR.EOF ? null : DalraRoLib.Units.DalraRoLib.RetrieveObjectFromViewState(NR.FieldByName("SABLON").AsString);
            NR.Kapat();
        }

        /// <summary>
        /// Lists the conditions the customer may use (KosulKisit), the customer's default first.
        /// The same restriction narrows the product search's condition list.
        /// </summary>
        private void KosulKayitlari(object Sender)
        {
            Session["BELSALOR_KOSUL_KISIT"] = KosulKisit();
            // The current customer's default condition is passed in so that it can come first;
            // cmbKosul is refilled by reference.
            untBelsalorLib.Units.untBelsalorLib.FillComboItemsAndValues(DalraRoLib.Units.DalraRoLib.KosullariAl(Krnl, Srkt,
                Session["BELSALOR_KOSUL_KISIT"] as string, DalraRoLib.Units.DalraRoLib.CariDefaultKosul(Krnl.yeniNetRS(Srkt), txtCariKodu.Text)), ref cmbKosul);
        }

        /// <summary>
        /// Lays the header's fields out in pnlUst, and on the first request fills the condition
        /// types, the special codes and the user's templates, each with an empty first choice.
        /// </summary>
        private void DrawMasterTable()
        {
            // Runs on every permitted request because controls added in code must be rebuilt each
            // time; each call below adds one row in the order shown.
            InternetLib.Units.InternetLib.createTable(ref MasterTable, 100, 0, HorizontalAlign.Center, 0, 0);
            InternetLib.Units.InternetLib.addTableRowWithComponents(MasterTable, lblCariKodu, txtCariKodu, nrCari);
            InternetLib.Units.InternetLib.addTableRowWithComponents(MasterTable, lblSiparisTarihi, trhSiparis, lblTeslimTarihi, trhTeslimTarihi);
            InternetLib.Units.InternetLib.addTableRowWithComponents(MasterTable, lblKosulTip, cmbKosulTip, lblKosul, cmbKosul);
            InternetLib.Units.InternetLib.addTableRowWithComponents(MasterTable, lblTesCariKodu, txtTesCariKodu, nrTesCari);
            InternetLib.Units.InternetLib.addTableRowWithComponents(MasterTable, lblOzelKod1, cmbOzelKod1, lblOzelKod2, cmbOzelKod2);
            InternetLib.Units.InternetLib.addTableRowWithComponents(MasterTable, lblSiparisAciklama, txtSiparisAciklama, lblTip, cmbTip);
            InternetLib.Units.InternetLib.addTableRowWithComponents(MasterTable, lblEPosta, txtEPosta, chbOtomatikSiparis);
            InternetLib.Units.InternetLib.addTableRowWithComponents(MasterTable, lblMevcutSablonlar, cmbSablonlar, btnIleri);
            pnlUst.Controls.Add(MasterTable);
            if (!IsPostBack)
            {
                untBelsalorLib.Units.untBelsalorLib.FillComboItemsAndValues(untBelsalorLib.Units.untBelsalorLib.KosulTipleriniAl(Krnl, Srkt), ref cmbKosulTip);
                // An empty value here makes KosulTipKisit add no condition-type filter.
                cmbKosulTip.Items.Insert(0, "");
                // One record set serves both special-code queries and the template list; each Ac
                // call reopens it with a new query.
                NetRS NR = Krnl.yeniNetRS(Srkt);
                foreach (DropDownList Combo in new DropDownList[] { cmbOzelKod1, cmbOzelKod2 })
                {
                    Combo.Items.Add("");
                    // cmbOzelKod1 reads TIP 1 and cmbOzelKod2 reads TIP 2; code "A1" with
                    // description "Red" shows as "A1-Red" and has the value "A1".
                    NR.Ac("SELECT KOD, ACIKLAMA FROM OZELKOD WHERE TIP = @p0 ORDER BY KOD", Combo == cmbOzelKod1 ? 1 : 2);
                    for (; !NR.EOF; NR.SonrakiK())
                    {
                        Combo.Items.Add(new ListItem(NR.FieldByName("KOD").AsString + "-" + NR.FieldByName("ACIKLAMA").AsString, NR.FieldByName("KOD").AsString));
                    }
                }
                DalraRoLib.Units.DalraRoLib.SablonlariListeyeEkle(NR, NetWebStruc.DuzKullaniciAdi, ref cmbSablonlar, true);
            }
        }

        /// <summary>
        /// True when at least one CASABIT row has this code and also passes the user's customer
        /// restriction from Session["StokCariKisit"]; the loop only needs a single row. It is
        /// static and reads the page through Self.
        /// </summary>
        private static bool CariKoduGecerliMi([In] TNetSiparisUst Self)
        {
            bool result;
            NetRS NR = null;
            result = false;
            try
            {
                NR = Self.Krnl.yeniNetRS(Self.Srkt);
                NR.Ac("SELECT CARI_KOD FROM CASABIT WHERE CARI_KOD=" +
                    DalraRoLib.Units.DalraRoLib.Trnk(Self.txtCariKodu.Text) +
                    DalraRoLib.Units.DalraRoLib.KulKisitCumle("",
                    "CARI_KOD",
                    1,
                    Self.Session["StokCariKisit"] as Hashtable));
                while (!NR.EOF)
                {
                    result = true;
                    NR.SonrakiK();
                }
                NR.Kapat();
            }
            finally {
                if (NR != null) {
                    NR = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a SQL fragment that starts with " AND" or is empty. When the customer code can
        /// be edited, only the condition-type filter applies. Otherwise a CARIKOSUL that starts
        /// with "--&lt;" is used as it is, and any other value is wrapped in a KOSULLUCARIANA
        /// subquery for the current customer; CARIKOSUL "COND" becomes " AND KOSULMAS.KOSUL_KOD IN
        /// (SELECT KOSKOD FROM KOSULLUCARIANA WHERE CARI_KOD = &lt;code&gt; AND COND)". The
        /// condition-type filter is then appended.
        /// </summary>
        private string KosulKisit()
        {
            string result;
            result = "";
            if (txtCariKodu.Enabled)
            {
                result = TNetSiparisUst.KosulTipKisit(this);
            }
            else
            {
                if ((Application["DalraRoParams"] as Hashtable)["CARIKOSUL"] != null)
                {
                    result = (Application["DalraRoParams"] as Hashtable)["CARIKOSUL"].ToString();
                    if (!result.StartsWith("--<", StringComparison.Ordinal))
                    {
                        result = " AND KOSULMAS.KOSUL_KOD IN (SELECT KOSKOD " + "FROM KOSULLUCARIANA WHERE CARI_KOD = " +
                           DalraRoLib.Units.DalraRoLib.Trnk(txtCariKodu.Text) + " AND " + result + ")";
                    }
                }
                result = result + TNetSiparisUst.KosulTipKisit(this);
            }
            return result;
        }

        private static string KosulTipKisit([In] TNetSiparisUst Self)
        {
            string result = "";
            // Any non-empty value compares greater than "", so every selected type, such as "K1",
            // adds a KOSTIPKODU filter.
            if (string.CompareOrdinal(Self.cmbKosulTip.SelectedValue, "") > 0) {
                result = result + " AND (KOSULMAS.KOSTIPKODU = " + DalraRoLib.Units.DalraRoLib.Trnk(Self.cmbKosulTip.SelectedValue) + ")";
            }
            return result;
        }

        /// <summary>
        /// Nothing is set up unless Menu is visible. A visible menu also needs FormKontrol to pass
        /// and the company's HakKontrol for the module; otherwise the user is redirected.
        /// base.OnInit runs first, so Menu and WorkAreaCell can be used here.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (Menu.Visible) {
                if (DalraRoLib.Units.DalraRoLib.FormKontrol((Hashtable)Application["Users"], Session.SessionID, NetWebStruc.KullaniciAdi) &&
                    (Session["KulSirket"] as NetOpenX.Sirket).HakKontrol(
                        DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO,
                        1,
                        TNXHakTipi.haNormal)
                        ) {
                    InitializeComponent();
                    // Moves the page's form into the main layout's work area.
                    WorkAreaCell.Controls.Add(FindControl("NetForm"));
                    InternetLib.Units.InternetLib.DateEditCss(trhSiparis);
                    InternetLib.Units.InternetLib.DateEditCss(trhTeslimTarihi);
                    DrawMasterTable();
                    // AdminKontrol receives the text box by reference, and the code after it reads
                    // its Enabled state, as KosulKisit does later.
                    NetWebStruc.AdminKontrol(ref txtCariKodu);
                    if (!txtCariKodu.Enabled) {
                        // The customer search is hidden when the code cannot be changed.
                        nrCari.Visible = false;
                    }
                    // The condition list is filled on each permitted request from the current
                    // customer code, before the change handlers run.
                    KosulKayitlari(null);
                }
                else {
                    Response.Redirect("../giris/NetAnaForm.aspx");
                }
            }
        }

        /// <summary>
        /// Adds the user's saved basket, found by KullaniciNo, to the order in Session["Siparis"],
        /// each line with quantity 1; YapKod is copied only when EsnekYapilandirma is on. When
        /// there is no basket row or the stored template does not convert, the order stays
        /// unchanged; otherwise it is priced at once. The finally block closes the record set.
        /// </summary>
        protected void SepetObjeGetir()
        {
            NetOpenX.NetRS NR;
            int i;
            Netsis.Siparis.TNetSipKalem Kalem;
            Netsis.Siparis.TNetSipSablon SepetSablonu;
            int c;
            NR = null;
            try
            {
                Kalem = null;
                NetOpenX.Fatura Siparis = Session["Siparis"] as Fatura;
                NR = Krnl.yeniNetRS(Srkt);
                NR.Ac("SELECT SABLON FROM ENETSEPET WHERE KULLANICI_NO=" + NetWebStruc.KullaniciNo.ToString());
                if (!NR.EOF)
                {
                    SepetSablonu = DalraRoLib.Units.DalraRoLib.RetrieveObjectFromViewState(NR.FieldByName("SABLON").AsString) as Netsis.Siparis.TNetSipSablon;
                    if (SepetSablonu != null)
                    {
                        c = SepetSablonu.KalemSayisi;
                        for (i = 0; i < c; i++)
                        {
                            Kalem = SepetSablonu.KalemAl(i);
                            NetOpenX.FatKalem SiparisKalemi = Siparis.kalemYeni(Kalem.StokKod);
                            SiparisKalemi.STra_GCMIK = 1;
                            if ((Application["SirketParams"] as NetOpenX.SirketParametreler).EsnekYapilandirma) {
                                SiparisKalemi.YapKod = Kalem.YapKod;
                            }
                        }
                        DalraRoLib.Units.DalraRoLib.FiyatHesapla(Session["Siparis"] as Fatura, Srkt, Application["SirketParams"] as NetOpenX.SirketParametreler);
                    }
                }
            }
            finally {
                if (NR != null) {
                    NR.Kapat();
                    NR = null;
                }
            }
        }

        /// <summary>
        /// Calls CARISKBUL with the order's customer and today's date, and MSSQL needs the DBO.
        /// prefix. The result is negated and formatted with the amount decimals, so a RISK of -1500
        /// comes back as 1500 with TutarOndalik digits. When no row comes back, the result is an
        /// empty string.
        /// </summary>
        protected string CariRiskBilgisiGetir()
        {
            string result;
            NetOpenX.NetRS NR;
            result = "";
            NR = Krnl.yeniNetRS(Srkt);
            try
            {
                if (DalraRoLib.Units.DalraRoLib.VTTipi() == NetOpenX.TVTTipi.vtMSSQL)
                {
                    NR.Ac("SELECT DBO.CARISKBUL(" + DalraRoLib.Units.DalraRoLib.Trnk("E") + "," + DalraRoLib.Units.DalraRoLib.Trnk("TOP") + "," + DalraRoLib.Units.DalraRoLib.Trnk((Session["Siparis"] as Fatura).Ust().CariKod) + "," + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(SysUtils.Date())) + "," + "NULL" + "," + "NULL" + ") RISK");
                }
                else
                {
                    NR.Ac("SELECT CARISKBUL(" + DalraRoLib.Units.DalraRoLib.Trnk("E") + "," + DalraRoLib.Units.DalraRoLib.Trnk("TOP") + "," + DalraRoLib.Units.DalraRoLib.Trnk((Session["Siparis"] as Fatura).Ust().CariKod) + "," + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(SysUtils.Date())) + "," + "NULL" + "," + "NULL" + ") RISK");
                }
                if (!NR.EOF)
                {
                    result = Srkt.NetsisFloatToStr(
                        -1.0 * NR.FieldByName("RISK").AsFloat,
                        NetWebStruc.TutarOndalik,
                        NetOpenX.TNXNDSOndalikTipi._ntTutar);
                }
            }
            finally {
                if (NR != null) {
                    NR.Kapat();
                    NR = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the name of the customer on the order in Session["Siparis"], so an order must
        /// already be there.
        /// </summary>
        protected string GetCariIsim()
        {
            string result;
            NetOpenX.NetRS NR;
            NR = Krnl.yeniNetRS(Srkt);
            try
            {
                result = DalraRoLib.Units.DalraRoLib.CariIsimGetir(NR, (Session["Siparis"] as Fatura).Ust().CariKod);
            }
            finally {
                if (NR != null) {
                    NR = null;
                }
            }
            return result;
        }
    }
}
