/*
 * Shows the order held in Session["Siparis"] as a read-only grid of line items, and adds, deletes
 * or clears its lines based on the request. OnInit caches Application["DalraRoParams"] in EP,
 * attaches the handlers and sets up the grid. On a first load, Page_Load acts on the "Ekle" or
 * "Sil" query values, and then every request rebuilds the grid through ShowItems. When the
 * SEPETUYG parameter is "E", the changed order is passed to SepeteEkle after each add, delete or
 * clear.
 */
namespace NetKalemler {
    using Borland.Delphi;
    using System;
    using System.Collections;
    using DevExpress.Web.ASPxGrid;
    
    
    [Borland.Delphi.TUnitName("NetKalemler")]
    public class TNetKalemler : NetBaseForm.TNetBaseForm {
        
        protected System.Web.UI.HtmlControls.HtmlForm NetForm;
        
        protected DevExpress.Web.ASPxGrid.ASPxGrid xgBasket;
        
        protected System.Web.UI.HtmlControls.HtmlInputHidden YapKodlar;
        
        protected System.Web.UI.WebControls.Button BtnYenidenHesapla;
        
        /// <summary>
        /// Set to Application["DalraRoParams"] in OnInit, before any handler runs. ShowItems reads
        /// the STOKBAKGOSTER and STOKBAKFUNC flags from it.
        /// </summary>
        internal System.Collections.Hashtable EP;
        
        /// <summary>
        /// Called from OnInit before base.OnInit, so the Load handler is already attached when the
        /// page raises Load.
        /// </summary>
        private void InitializeComponent() {
            this.Load += new System.EventHandler(this.Page_Load);
            this.xgBasket.ItemDataBound += new DevExpress.Web.ASPxGrid.ItemEventHandler(this.Grid_ItemDataBound);
            this.BtnYenidenHesapla.Click += new System.EventHandler(this.BtnYenidenHesapla_Click);
        }
        
        private void Grid_ItemDataBound(object sender, DevExpress.Web.ASPxGrid.ItemEventArgs e) {
            // Runs once for every bound item and resets the first column to 250 pixels. The guard
            // skips grids that have no columns yet.
            if ((xgBasket.Columns.Count > 0)) {
                this.xgBasket.Columns[0].Width = System.Web.UI.WebControls.Unit.Pixel(250);
            }
        }
        
        private void Page_Load(object sender, System.EventArgs e) {
            // Any query string, such as the Ekle or Sil links, turns SmartNavigation off for that
            // request.
            if ((0 != Borland.Delphi.Units.System.StrCompare(Request.QueryString.ToString(), ""))) {
                SmartNavigation = false;
            }
            // Only on a first load with a non-empty Ekle, so a postback from the button does not
            // add the same code again.
            if ((!IsPostBack && (0 < Borland.Delphi.Units.System.StrCompare(Request["Ekle"], "")))) {
                // With flexible configuration on and a trimmed Yap of "E", no line is added here.
                // An EsnStok object is prepared and a modal dialog is opened in the browser
                // instead.
                if (((Application["SirketParams"] as NetOpenX.SirketParametreler).EsnekYapilandirma && (0 == Borland.Delphi.Units.System.StrCompare(Borland.Vcl.Units.SysUtils.Trim(Request["Yap"]), "E")))) {
                    EsnekStok.TEsnekStok EsnStok = new EsnekStok.TEsnekStok(Krnl.yeniNetRS(Srkt), Request["Ekle"], Srkt);
                    EsnStok.Parametreler = (Application["DalraRoParams"] as System.Collections.Hashtable);
                    EsnStok.esnKernel = Krnl;
                    // Kept in session under "EsnStok" so the object outlives this request.
                    this.Session.Add("EsnStok", EsnStok);
                    // After the dialog closes, the script reloads the Kalemler frame with a bare
                    // NetKalemler.aspx. With no Ekle in that URL, the add is not repeated.
                    string Script =  "<script language=javascript> var Degerler=window.showModalDialog(" + DalraRoLib.Units.DalraRoLib.Trnk("../esnek/NetYapKod.aspx") + "," + DalraRoLib.Units.DalraRoLib.Trnk(Request["Ekle"]) + "," + DalraRoLib.Units.DalraRoLib.Trnk("dialogWidth: 650px; dialogHeight: 600px;") + "); "
                                +  "parent.Kalemler.location.href=\"NetKalemler.aspx\";"
                                +  "</script>";
                    this.Page.RegisterStartupScript("YapKodScript", Script);
                }
                else {
                    // The new line starts with a quantity of 1.
                    NetOpenX.FatKalem K = (Session["Siparis"] as NetOpenX.Fatura).kalemYeni(Request["Ekle"]);
                    K.STra_GCMIK = 1;
                    int DovizTipi = DalraRoLib.Units.DalraRoLib.StokFiatBirimiAl(Krnl.yeniNetRS(Srkt), Request["Ekle"]);
                    // The currency type is set only when StokFiatBirimiAl returns a positive
                    // value. Zero or a negative value leaves the line's default.
                    if ((0 < DovizTipi)) {
                        K.STra_DOVTIP = DovizTipi;
                    }
                    if (DalraRoLib.Units.DalraRoLib.BelsalorMi(Srkt)) {
                        // The KosKod value is copied to the line only when BelsalorMi holds for
                        // the company.
                        K.Stra_KosulK = Request["KosKod"];
                    }
                    if ((0 < Borland.Delphi.Units.System.StrCompare(Request["Bak"], ""))) {
                        // A non-empty Bak is stored in slot 9 of SatirBaziAcik. ShowItems shows
                        // that slot as the "Bakiye:" tooltip.
                        K.set_SatirBaziAcik(9, Request["Bak"]);
                    }
                    // The null check comes before ToString, so a missing SEPETUYG key simply skips
                    // saving the basket.
                    if (((Application["DalraRoParams"] as System.Collections.Hashtable)["SEPETUYG"] != null) 
                                && (0 == Borland.Delphi.Units.System.StrCompare((Application["DalraRoParams"] as System.Collections.Hashtable)["SEPETUYG"].ToString(), "E"))) {
                        DalraRoLib.Units.DalraRoLib.SepeteEkle(Krnl.yeniNetRS(Srkt), NetWebStruc.KullaniciNo, (Session["Siparis"] as NetOpenX.Fatura));
                    }
                }
                // Prices are recalculated in both branches, including the dialog branch, which has
                // not added a line at this point.
                DalraRoLib.Units.DalraRoLib.FiyatHesapla((Session["Siparis"] as NetOpenX.Fatura), Srkt, (Application["SirketParams"] as NetOpenX.SirketParametreler));
            }
            // Sil is the line index written into the links by ShowItems. Convert.ToInt16 throws on
            // text that is not a number or does not fit a short.
            if ((!IsPostBack && (0 != Borland.Delphi.Units.System.StrCompare(Request["Sil"], "")))) {
                (Session["Siparis"] as NetOpenX.Fatura).kalemSil(System.Convert.ToInt16(Request["Sil"]));
                if (((Application["DalraRoParams"] as System.Collections.Hashtable)["SEPETUYG"] != null) 
                            && (0 == Borland.Delphi.Units.System.StrCompare((Application["DalraRoParams"] as System.Collections.Hashtable)["SEPETUYG"].ToString(), "E"))) {
                    DalraRoLib.Units.DalraRoLib.SepeteEkle(Krnl.yeniNetRS(Srkt), NetWebStruc.KullaniciNo, (Session["Siparis"] as NetOpenX.Fatura));
                }
            }
            // Runs on every request, including postbacks, so the grid always reflects the current
            // session order.
            ShowItems();
        }
        
        /// <summary>
        /// Removes every line by deleting index 0 repeatedly. E is read before the loop because
        /// KalemAdedi shrinks with each delete. For example, 3 lines give E=2, so kalemSil(0) runs
        /// three times.
        /// </summary>
        private void BtnYenidenHesapla_Click(object sender, System.EventArgs e) {
            int I;
            int E;
            NetOpenX.Fatura Sepet = (Session["Siparis"] as NetOpenX.Fatura);
            E = (Sepet.KalemAdedi - 1);
            for (I = 0; (I <= E); I++) {
                Sepet.kalemSil(0);
            }
            if (((Application["DalraRoParams"] as System.Collections.Hashtable)["SEPETUYG"] != null) 
                        && (0 == Borland.Delphi.Units.System.StrCompare((Application["DalraRoParams"] as System.Collections.Hashtable)["SEPETUYG"].ToString(), "E"))) {
                // The now empty order is passed to SepeteEkle when SEPETUYG is "E".
                DalraRoLib.Units.DalraRoLib.SepeteEkle(Krnl.yeniNetRS(Srkt), NetWebStruc.KullaniciNo, Sepet);
            }
            // ShowItems binds only when lines exist. Clearing the source here keeps the grid from
            // showing the old rows once the order is empty.
            xgBasket.DataSource = null;
            ShowItems();
        }
        
        protected override void OnInit(System.EventArgs e) {
            // EP must be set before anything else, because later steps read from it.
            EP = (Application["DalraRoParams"] as System.Collections.Hashtable);
            this.InitializeComponent();
            base.OnInit(e);
            GridDuzenle(this.xgBasket);
            this.xgBasket.Height = System.Web.UI.WebControls.Unit.Pixel(600);
            this.xgBasket.Width = System.Web.UI.WebControls.Unit.Percentage(100);
        }
        
        /// <summary>
        /// Turns off moving, sizing, sorting and the client-side postbacks, and makes the grid
        /// read-only. HTML in values is enabled because the first column holds anchor markup. The
        /// Glass look is used only when TEMELICERIK exists and is not "1".
        /// </summary>
        internal void GridDuzenle(DevExpress.Web.ASPxGrid.ASPxGrid Grid) {
            Grid.ClientSideMode = false;
            Grid.AppearanceOptions.ShowTitle = true;
            Grid.AppearanceOptions.ShowStatusBar = false;
            Grid.AppearanceOptions.ShowGroupPanel = false;
            Grid.AppearanceOptions.ShowNavigator = false;
            Grid.ScrollBars = DevExpress.Web.ASPxGrid.ScrollBars.Vertical;
            Grid.BehaviorOptions.EnableHtmlTagsInValues = true;
            Grid.BehaviorOptions.EnableColumnMoving = false;
            Grid.BehaviorOptions.EnableColumnSizing = false;
            Grid.BehaviorOptions.EnableHeaderClick = false;
            Grid.BehaviorOptions.EnableHeaderDragging = false;
            Grid.BehaviorOptions.EnableRowDblClick = false;
            Grid.BehaviorOptions.EnableSorting = false;
            Grid.BehaviorOptions.PostBackOnKeyPress = false;
            Grid.BehaviorOptions.PostBackOnFocusedChanged = false;
            Grid.BehaviorOptions.PostBackOnRowDblClick = false;
            Grid.BehaviorOptions.ClientSideExpanding = true;
            if (((Application["DalraRoParams"] as System.Collections.Hashtable)["TEMELICERIK"] != null) 
                        && (0 != Borland.Delphi.Units.System.StrCompare((Application["DalraRoParams"] as System.Collections.Hashtable)["TEMELICERIK"].ToString(), "1"))) {
                Grid.LookAndFeel.Kind = DevExpress.Web.ASPxDataControls.LookAndFeelKind.Glass;
            }
            Grid.ReadOnly = true;
            Grid.ClearSelection();
            Grid.SelectedBackColor = System.Drawing.Color.Transparent;
            Grid.SelectedForeColor = System.Drawing.Color.Black;
        }
        
        internal void GridDoldur(object DS, DevExpress.Web.ASPxGrid.ASPxGrid Grid) {
            // A null source leaves the grid untouched. Column sizing, which GridDuzenle disabled,
            // is turned back on here once data is present.
            if ((null != DS)) {
                Grid.DataSource = DS;
                Grid.Width = System.Web.UI.WebControls.Unit.Percentage(100);
                Grid.BehaviorOptions.ShowLoadingText = true;
                Grid.BehaviorOptions.EnableColumnSizing = true;
                Grid.PageSize = 0;
                Grid.ExpandAllRows();
            }
        }
        
        /// <summary>
        /// Does nothing for an empty order, so no NetRS is opened in that case.
        /// </summary>
        internal void ShowItems() {
            NetOpenX.Fatura Siparis = (Session["Siparis"] as NetOpenX.Fatura);
            if ((0 < Siparis.KalemAdedi)) {
                NetOpenX.NetRS stok = Krnl.yeniNetRS(Srkt);
                System.Data.DataTable dbSepetim = new System.Data.DataTable();
                dbSepetim.Columns.Add("Ürün Kodu", System.Type.GetType("System.String"));
                dbSepetim.Columns.Add("Ürün Adi", System.Type.GetType("System.String"));
                int BelsalorKolonNo;
                if ((Application["SirketParams"] as NetOpenX.SirketParametreler).EsnekYapilandirma) {
                    dbSepetim.Columns.Add("Yap. Kodu", System.Type.GetType("System.String"));
                    dbSepetim.Columns.Add("Yap. Açıklama", System.Type.GetType("System.String"));
                    // BelsalorKolonNo is the index of the "Koşul Kodu" column. It is 4 when the
                    // two Yap columns come first, otherwise 2.
                    BelsalorKolonNo = 4;
                }
                else {
                    BelsalorKolonNo = 2;
                }
                if (DalraRoLib.Units.DalraRoLib.BelsalorMi(Srkt)) {
                    dbSepetim.Columns.Add("Koşul Kodu", System.Type.GetType("System.String"));
                }
                int ix;
                // Overflow in the index arithmetic raises an exception instead of wrapping.
                checked {
                    for (ix = 0; (ix <= (Siparis.KalemAdedi - 1)); ix++) {
                        System.Data.DataRow Satir = dbSepetim.NewRow();
                        string KodBaglantisi;
                        if (((EP["STOKBAKGOSTER"] != null) 
                                    && ((EP["STOKBAKFUNC"] != null) 
                                    && ((0 == Borland.Delphi.Units.System.StrCompare(System.Convert.ToString(EP["STOKBAKGOSTER"]), "E")) 
                                    && (0 == Borland.Delphi.Units.System.StrCompare(System.Convert.ToString(EP["STOKBAKFUNC"]), "E")))))) {
                            // The link carries Sil=ix, so clicking a code reloads the page and
                            // deletes that line. Slot 9 of SatirBaziAcik appears as the tooltip
                            // only when both EP flags are "E".
                            KodBaglantisi =  "<u><a href=\"NetKalemler.aspx?Sil=" + System.Convert.ToString(ix) + "\" Title=\"Bakiye:" + System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(Siparis.get_Kalem(ix).get_SatirBaziAcik(9))) + "\" >" + System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(Siparis.get_Kalem(ix).StokKodu)) + "</a>";
                        }
                        else {
                            KodBaglantisi =  "<u><a href=\"NetKalemler.aspx?Sil=" + System.Convert.ToString(ix) + "\">" + System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(Siparis.get_Kalem(ix).StokKodu)) + "</a>";
                        }
                        Satir[0] = KodBaglantisi;
                        Satir[1] = DalraRoLib.Units.DalraRoLib.StokAdiAl(stok, Siparis.get_Kalem(ix).StokKodu);
                        if ((Application["SirketParams"] as NetOpenX.SirketParametreler).EsnekYapilandirma) {
                            Satir[2] = System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(Siparis.get_Kalem(ix).YapKod));
                            Satir[3] = DalraRoLib.Units.DalraRoLib.YapAciklamaAl(stok, Siparis.get_Kalem(ix).YapKod);
                        }
                        if (DalraRoLib.Units.DalraRoLib.BelsalorMi(Srkt)) {
                            Satir[BelsalorKolonNo] = System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(Siparis.get_Kalem(ix).Stra_KosulK));
                        }
                        dbSepetim.Rows.Add(Satir);
                    }
                }
                // Closes the shared NetRS only after every name and description lookup in the loop
                // has used it.
                stok.Kapat();
                GridDoldur(dbSepetim, this.xgBasket);
            }
        }
        
        /// <summary>
        /// Forces the static initializer of NetKalemler.Units.NetKalemler to run before this class
        /// is first used.
        /// </summary>
        static TNetKalemler() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetKalemler.Units.NetKalemler).TypeHandle);
        }
        
        public TNetKalemler() {
        }
    }
}
