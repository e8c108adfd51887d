/*
 * Lists the configuration codes held in Session["EsnStok"] and turns each row whose request field
 * is posted as "1" into an order line of Session["Siparis"]. OnInit wires the handlers and styles
 * the grid. Page_Load binds the table, scans the request, prices each chosen line and, if the
 * SEPETUYG parameter is "E", calls SepeteEkle. After at least one choice, a registered script
 * closes the top window. Both session entries must be set before this page loads.
 */
namespace NetYapKodSecim
{
    public class TNetYapKodSecim : NetBaseForm.TNetBaseForm
    {
        protected DevExpress.Web.ASPxGrid.ASPxGrid xgYapKod;
        protected System.Web.UI.WebControls.Button btnTamam;

        /// <summary>
        /// The table taken from the session object on each load; it is both the grid source and the
        /// list scanned for choices.
        /// </summary>
        internal System.Data.DataTable EsnDT;

        private void InitializeComponent()
        {
            this.xgYapKod.ItemDataBound += new DevExpress.Web.ASPxGrid.ItemEventHandler(this.xgYapKod_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Assumes at least four columns and gives them fixed pixel widths of 30, 100, 120 and 400.
        /// </summary>
        private void xgYapKod_ItemDataBound(object sender, DevExpress.Web.ASPxGrid.ItemEventArgs e)
        {
            if (xgYapKod.Columns.Count > 0)
            {
                xgYapKod.Columns[0].Width = System.Web.UI.WebControls.Unit.Pixel(30);
                xgYapKod.Columns[1].Width = System.Web.UI.WebControls.Unit.Pixel(100);
                xgYapKod.Columns[2].Width = System.Web.UI.WebControls.Unit.Pixel(120);
                xgYapKod.Columns[3].Width = System.Web.UI.WebControls.Unit.Pixel(400);
            }
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // The session entry is cast and dereferenced without a check, so it must hold a
            // TEsnekStok; a null VK leaves the page empty.
            if (((EsnekStok.TEsnekStok)Session["EsnStok"]).VK != null)
            {
                EsnDT = ((EsnekStok.TEsnekStok)Session["EsnStok"]).VK;
                xgYapKod.DataSource = EsnDT;
                int i;
                bool SecimYapildi = false;
                i = 0;
                for (int stop = EsnDT.Rows.Count - 1; i <= stop; i++)
                {
                    // A row is chosen when the request field named by its "Yap. Kodu" value is
                    // "1". Each chosen row adds a new order line with quantity 1, priced by its
                    // feature values.
                    if ((Request[EsnDT.Rows[i]["Yap. Kodu"].ToString()] == "1"))
                    {
                        SecimYapildi = true;
                        NetOpenX.FatKalem kalem = ((NetOpenX.Fatura)Session["Siparis"]).kalemYeni(((EsnekStok.TEsnekStok)Session["EsnStok"]).StokKodu);
                        kalem.STra_GCMIK = 1;
                        kalem.YapKod = EsnDT.Rows[i]["Yap. Kodu"].ToString();
                        // The price comes from FiyatAl with two fresh recordsets, the stock and
                        // configuration codes, the order's customer code and today's date as a
                        // database string.
                        kalem.STra_BF = EsnekStok.TEsnekStok.FiyatAl(Krnl.yeniNetRS(Srkt), Krnl.yeniNetRS(Srkt), kalem.StokKodu, kalem.YapKod, ((NetOpenX.Fatura)Session["Siparis"]).Ust().CariKod, Srkt.DateToDBStr(System.DateTime.Today));
                        if (((System.Collections.Hashtable)Application["DalraRoParams"])["SEPETUYG"] != null)
                        {
                            if (((System.Collections.Hashtable)Application["DalraRoParams"])["SEPETUYG"].ToString() == "E")
                            {
                                // Runs once per chosen row with the whole order, so two chosen
                                // rows call SepeteEkle twice.
                                DalraRoLib.Units.DalraRoLib.SepeteEkle(Krnl.yeniNetRS(Srkt), NetWebStruc.KullaniciNo, (NetOpenX.Fatura)Session["Siparis"]);
                            }
                        }
                    }
                }
                // On a request that posts no "1" field, nothing is chosen and the window stays
                // open.
                if (SecimYapildi)
                {
                    Page.RegisterClientScriptBlock("Kapat", "<script language=javascript>top.window.close();</script>");
                }
            }
        }

        protected override void OnInit(System.EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
            GridDuzenle(xgYapKod);
        }

        /// <summary>
        /// Matches the search page setup but scrolls both ways, disables editing and inserting, and
        /// sets a fixed title.
        /// </summary>
        internal void GridDuzenle(DevExpress.Web.ASPxGrid.ASPxGrid Grid)
        {
            Grid.ClientSideMode = false;
            Grid.AppearanceOptions.ShowTitle = true;
            Grid.AppearanceOptions.ShowStatusBar = false;
            Grid.AppearanceOptions.ShowGroupPanel = false;
            Grid.AppearanceOptions.ShowNavigator = false;
            Grid.ScrollBars = DevExpress.Web.ASPxGrid.ScrollBars.Both;
            Grid.BehaviorOptions.AllowEdit = false;
            Grid.BehaviorOptions.AllowInsert = false;
            Grid.BehaviorOptions.EnableFocusedRowClick = false;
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
            Grid.TitleText = "Yapılandırma Kodları";
            if (((System.Collections.Hashtable)Application["DalraRoParams"])["TEMELICERIK"] != null)
            {
                if (((System.Collections.Hashtable)Application["DalraRoParams"])["TEMELICERIK"].ToString() != "1")
                {
                    Grid.LookAndFeel.Kind = DevExpress.Web.ASPxDataControls.LookAndFeelKind.Office2003Blue;
                }
            }
            Grid.ReadOnly = true;
            Grid.ClearSelection();
            Grid.SelectedBackColor = System.Drawing.Color.Transparent;
            Grid.SelectedForeColor = System.Drawing.Color.Black;

        }

        static TNetYapKodSecim()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetYapKodSecim.Units.NetYapKodSecim).TypeHandle);
        }

        public TNetYapKodSecim()
        {
        }


    }
}
