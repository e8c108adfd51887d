/*
 * Runs a product search page: criteria drop-downs filled from application data, a SQL text
 * assembled from parameters, session values and form fields, and a grid listing matching stock
 * codes as links. OnInit styles the grid, loads EP from Application["DalraRoParams"] and fills the
 * combos. Page_Load calls Kriterler to decide which of six criteria tables take part. On the first
 * request it replays the last search; on a postback it rebinds the grid from Session["AramaVK"].
 * The search button runs SearchItems, which executes StokAramaSQL, builds a table of HTML cells
 * and stores it in session so later postbacks can rebind without querying again.
 */
namespace NetUrunler
{
    public partial class TNetUrunler : NetBaseForm.TNetBaseForm
    {
        /// <summary>
        /// Result grid; its three columns get percentage widths by position in Grid_ItemDataBound.
        /// </summary>
        protected DevExpress.Web.ASPxGrid.ASPxGrid xgProduct;
        protected System.Web.UI.WebControls.Label lblStok;
        protected System.Web.UI.WebControls.TextBox txtStokKodu;
        protected System.Web.UI.WebControls.Label lblStokAdi;
        protected System.Web.UI.WebControls.TextBox txtStokAdi;
        protected System.Web.UI.WebControls.Panel pnlKalem;
        protected System.Web.UI.WebControls.Button btnAra;
        protected System.Web.UI.HtmlControls.HtmlTable MainTable;
        protected System.Web.UI.HtmlControls.HtmlTable CriteriaTable;
        protected System.Web.UI.WebControls.Label lblGrupKodu;
        /// <summary>
        /// cmbGrupKodu and cmbKod1 to cmbKod5 pair with KriterTablolar slots 0 to 5 in
        /// StokAramaSQL. The numbered combos and labels are also looked up by name through
        /// FindControl("cmbKod" + i), so renaming them breaks Kriterler and KriterComboDoldur.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList cmbGrupKodu;
        protected System.Web.UI.WebControls.Label lblKod1;
        protected System.Web.UI.WebControls.DropDownList cmbKod1;
        protected System.Web.UI.WebControls.Label lblKod2;
        protected System.Web.UI.WebControls.DropDownList cmbKod2;
        protected System.Web.UI.WebControls.Label lblKod3;
        protected System.Web.UI.WebControls.DropDownList cmbKod3;
        protected System.Web.UI.WebControls.Label lblKod4;
        protected System.Web.UI.WebControls.DropDownList cmbKod4;
        protected System.Web.UI.WebControls.Label lblKod5;
        protected System.Web.UI.WebControls.DropDownList cmbKod5;
        protected System.Web.UI.WebControls.Label lblKosulKodu;
        /// <summary>
        /// Shown only when BelsalorMi(Srkt) holds; its value feeds both the SQL restriction and
        /// every result link.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList cmbKosulKodu;

        #region Web Form Designer generated code

        /// <summary>
        /// Called from OnInit before base.OnInit, so the Load handler is attached before the Load
        /// event is raised.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAra.Click += new System.EventHandler(this.btnAra_Click);
            this.Load += new System.EventHandler(this.Page_Load);
            this.xgProduct.ItemDataBound += new DevExpress.Web.ASPxGrid.ItemEventHandler(this.Grid_ItemDataBound);
        }
        #endregion

        /// <summary>
        /// Set in OnInit from Application["DalraRoParams"] and null before that, so Kriterler,
        /// StokBakiyeGoster and StokAramaSQL must not run earlier.
        /// </summary>
        internal System.Collections.Hashtable EP = null;
        /// <summary>
        /// Six criterion slots: index 0 is the group code, 1 to 5 are the STKOD parameters. An
        /// empty table name in KriterTablolar switches a slot off, and KriterKolonlar is read only
        /// for slots with a table.
        /// </summary>
        internal string[] KriterKolonlar = new string[6];
        internal string[] KriterTablolar = new string[6];

        /// <summary>
        /// On a postback, ASP.NET raises this after Page_Load, so the grid is first rebound from
        /// the old session result and then replaced by the new search.
        /// </summary>
        private void btnAra_Click(object sender, System.EventArgs e)
        {
            SearchItems(true);
        }

        /// <summary>
        /// Runs per bound item and assumes at least three columns, which matches the table built in
        /// SearchItems; the widths 40, 50 and 10 percent add up to the full grid.
        /// </summary>
        private void Grid_ItemDataBound(object sender, DevExpress.Web.ASPxGrid.ItemEventArgs e)
        {
            if (xgProduct.Columns.Count > 0)
            {
                xgProduct.Columns[0].Width = System.Web.UI.WebControls.Unit.Percentage(40);
                xgProduct.Columns[1].Width = System.Web.UI.WebControls.Unit.Percentage(50);
                xgProduct.Columns[2].Width = System.Web.UI.WebControls.Unit.Percentage(10);
            }
        }

        /// <summary>
        /// Kriterler runs on every request because the criteria arrays live on the page instance,
        /// which is new for each request.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            Kriterler();
            if (IsPostBack)
            {
                UrunArama();
            }
            else
            {
                SearchItems(false);
            }
        }

        /// <summary>
        /// KriterComboDoldur reads EP, so it must follow the assignment. Posted selections are
        /// applied after Init, so on a postback they land on the items filled here.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
            GridDuzenle(xgProduct);
            xgProduct.Height = System.Web.UI.WebControls.Unit.Pixel(200);
            EP = (System.Collections.Hashtable)Application["DalraRoParams"];
            KriterComboDoldur(this);
        }

        /// <summary>
        /// Makes the grid read-only and static: no sorting, moving, sizing or postbacks from keys
        /// or focus. HTML in values stays enabled because SearchItems puts anchor markup in the
        /// code column.
        /// </summary>
        internal void GridDuzenle(DevExpress.Web.ASPxGrid.ASPxGrid Grid)
        {
            Grid.DataSource = null;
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
            // The Office2003Blue look applies only when TEMELICERIK is present and not "1"; if it
            // is absent, the default look stays.
            if (((System.Collections.Hashtable)Application["DalraRoParams"])["TEMELICERIK"] != null)
            {
                if (((System.Collections.Hashtable)Application["DalraRoParams"])["TEMELICERIK"].ToString() != "1")
                {
                    Grid.LookAndFeel.Kind = DevExpress.Web.ASPxDataControls.LookAndFeelKind.Office2003Blue;
                }
            }
            Grid.ReadOnly = true;
            // Clearing the selection and using transparent and black selection colours makes a
            // selected row look like any other.
            Grid.ClearSelection();
            Grid.SelectedBackColor = System.Drawing.Color.Transparent;
            Grid.SelectedForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Assembles the query in order: columns, FROM list, STOKPH join, WHERE conditions, GROUP
        /// BY, then a row limit. For example, MSSQL with no count parameters, only STGRUPKODU set
        /// and group A chosen yields SELECT TOP 250 … STGRUP.GRUP_ISIM KRITER0, YAPILANDIR FROM
        /// STGRUP , STSABIT WHERE 1=1 AND STSABIT.GRUP_KODU = STGRUP.GRUP_KOD AND
        /// STGRUP.GRUP_ISIM=Trnk("A") GROUP BY ….
        /// </summary>
        internal string StokAramaSQL()
        {
            short i;
            string s, groupby;
            bool StokPHEklendi;
            string cmbkod = "";
            string stok_kodu, stok_adi;

            // Refreshes the criteria slots, so the result does not depend on Page_Load having run
            // first.
            Kriterler();

            // The row limit goes in a different place for each database: TOP here for MSSQL,
            // ROWNUM in WHERE for Oracle, and LIMIT after GROUP BY for Postgres. Any other type
            // gets no limit.
            if (DalraRoLib.Units.DalraRoLib.VTTipi() == NetOpenX.TVTTipi.vtMSSQL)
            {
                s = "SELECT TOP " + RehberKayitSayisi(this) + " STSABIT.STOK_KODU, STSABIT.STOK_ADI";
            }
            else
            {
                s = "SELECT STSABIT.STOK_KODU, STSABIT.STOK_ADI";
            }

            // YAPILANDIR is selected without aggregation, so it must be grouped; each enabled
            // criterion appends its GRUP_ISIM here too.
            groupby = " GROUP BY STSABIT.STOK_KODU, STSABIT.STOK_ADI, YAPILANDIR";

            // SearchItems reads STBAKIYE under the same StokBakiyeGoster test, so the two checks
            // must stay in step.
            if (StokBakiyeGoster())
            {
                s = s + ", SUM(STOKPH.TOP_GIRIS_MIK-STOKPH.TOP_CIKIS_MIK) STBAKIYE ";
            }
            for (i = 0; i <= 5; i++)
            {
                if (KriterTablolar[i] != "")
                {
                    // Aliases keep the slot index, so KRITER0 and KRITER3 can appear with no
                    // KRITER1 or KRITER2 between them.
                    s = s + ", " + KriterTablolar[i] + ".GRUP_ISIM KRITER" + i;
                    groupby = groupby + "," + KriterTablolar[i] + ".GRUP_ISIM";
                }
            }
            s = s + ", YAPILANDIR FROM ";

            for (i = 0; i <= 5; i++)
            {
                if (KriterTablolar[i] != "")
                {
                    s = s + " " + KriterTablolar[i] + " ,";
                }
            }
            // STSABIT comes last in the comma list so that the STOKPH join below attaches to it.
            s = s + " STSABIT ";
            StokPHEklendi = false;
            // With STOKBAKGETIR "E", an INNER JOIN is used and a positive balance is required
            // later. Balance display alone uses a LEFT OUTER JOIN so that stocks without an STOKPH
            // row still appear. StokPHEklendi makes the join and its ON clause appear once.
            if ((EP["STOKBAKGETIR"] != null) && System.Convert.ToString(EP["STOKBAKGETIR"]) == "E")
            {
                s = s + " INNER JOIN STOKPH ";
                StokPHEklendi = true;
            }

            if (StokBakiyeGoster() && !StokPHEklendi)
            {
                s = s + " LEFT OUTER JOIN STOKPH ";
                StokPHEklendi = true;
            }

            if (StokPHEklendi)
            {
                s = s + " ON (STSABIT.STOK_KODU = STOKPH.STOK_KODU " + " AND STOKPH.YAPKOD IS NULL AND STOKPH.DEPO_KODU=0) ";
            }

            // The always-true condition lets every later filter start with AND.
            s = s + " WHERE 1=1 ";
            if (DalraRoLib.Units.DalraRoLib.VTTipi() == NetOpenX.TVTTipi.vtOracle)
            {
                s = s + " AND ROWNUM<=" + RehberKayitSayisi(this);
            }
            for (i = 0; i <= 5; i++)
            {
                if (KriterTablolar[i] != "")
                {
                    s = s + " AND  STSABIT." + KriterKolonlar[i] + " = " + KriterTablolar[i] + ".GRUP_KOD";
                }
            }
            // cari tabanli kisit var ise
            s = s + DalraRoLib.Units.DalraRoLib.KulKisitCumle("STSABIT", "STOK_KODU", 0, (System.Collections.Hashtable)Session["StokCariKisit"]);

            // The STOKKISIT text is added as one AND group unless its trimmed value starts with
            // "--". The line break before the closing parenthesis keeps that parenthesis outside
            // any trailing -- comment in the text.
            if ((EP["STOKKISIT"] != null) && (!System.Convert.ToString(EP["STOKKISIT"]).Trim().StartsWith("--", System.StringComparison.Ordinal)))
            {
                s = s + " AND (" + System.Convert.ToString(EP["STOKKISIT"]) + "\r\n";
                s = s + ")";
            }
            if ((EP["STOKBAKGETIR"] != null) && System.Convert.ToString(EP["STOKBAKGETIR"]) == "E")
            {
                s = s + " AND (STOKPH.TOP_GIRIS_MIK-STOKPH.TOP_CIKIS_MIK) > 0 ";
            }

            // For each enabled slot, the matching combo is read. "(Hepsi)" or an empty value adds
            // no filter; otherwise the selected text is compared with GRUP_ISIM.
            for (i = 0; i <= 5; i++)
            {
                if (KriterTablolar[i] != "")
                {
                    switch (i)
                    {
                        case 0:
                            cmbkod = cmbGrupKodu.SelectedValue;
                            break;
                        case 1:
                            cmbkod = cmbKod1.SelectedValue;
                            break;
                        case 2:
                            cmbkod = cmbKod2.SelectedValue;
                            break;
                        case 3:
                            cmbkod = cmbKod3.SelectedValue;
                            break;
                        case 4:
                            cmbkod = cmbKod4.SelectedValue;
                            break;
                        case 5:
                            cmbkod = cmbKod5.SelectedValue;
                            break;
                    }
                    if ((cmbkod != "(Hepsi)") && (cmbkod != ""))
                    {
                        s = s + " AND " + KriterTablolar[i] + ".GRUP_ISIM=" + DalraRoLib.Units.DalraRoLib.Trnk(cmbkod);
                    }
                }
            }
            // The session keeps the last searched terms: they are stored when non-empty and
            // removed when empty, and SearchItems(false) restores them on the next first request.
            // "AB" becomes LIKE Trnk("%AB%").
            if (txtStokKodu.Text != "")
            {
                Session.Add("AranacakStokKodu", txtStokKodu.Text);
            }
            else
            {
                Session.Remove("AranacakStokKodu");
            }
            if (Session["AranacakStokKodu"] != null)
            {
                stok_kodu = System.Convert.ToString(Session["AranacakStokKodu"]);
            }
            else
            {
                stok_kodu = "";
            }
            if (stok_kodu != "")
            {
                s = s + " AND (STSABIT.STOK_KODU LIKE " + DalraRoLib.Units.DalraRoLib.Trnk("%" + System.Convert.ToString(Session["AranacakStokKodu"]) + "%") + ") ";
            }
            if (txtStokAdi.Text != "")
            {
                Session.Add("AranacakStokAdi", txtStokAdi.Text);
            }
            else
            {
                Session.Remove("AranacakStokAdi");
            }
            if (Session["AranacakStokAdi"] != null)
            {
                stok_adi = System.Convert.ToString(Session["AranacakStokAdi"]);
            }
            else
            {
                stok_adi = "";
            }
            if (stok_adi != "")
            {
                s = s + " AND (STSABIT.STOK_ADI LIKE " + DalraRoLib.Units.DalraRoLib.Trnk("%" + System.Convert.ToString(Session["AranacakStokAdi"]) + "%") + ") ";
            }
            if (DalraRoLib.Units.DalraRoLib.BelsalorMi(Srkt))
            {
                s = s + untBelsalorLib.Units.untBelsalorLib.BelsalorSQLKisit(cmbKosulKodu.SelectedValue);
            }
            // GROUP BY must follow every WHERE condition, and the Postgres LIMIT must follow GROUP
            // BY.
            s = s + groupby;
            if (DalraRoLib.Units.DalraRoLib.VTTipi() == NetOpenX.TVTTipi.vtPostgres)
            {
                s = s + " LIMIT " + RehberKayitSayisi(this);
            }
            return s;
        }

        /// <summary>
        /// Searches and keeps the result in Session["AramaVK"] for the postbacks. Each code links
        /// to the basket frame with the stock's configuration flag, the chosen condition and its
        /// balance text. On the first request (Ara false) the terms of the last search come back,
        /// and nothing is searched without them.
        /// </summary>
        internal void SearchItems(bool Ara)
        {
            if (!Ara)
            {
                txtStokKodu.Text = System.Convert.ToString(Session["AranacakStokKodu"]);
                txtStokAdi.Text = System.Convert.ToString(Session["AranacakStokAdi"]);
                if (txtStokKodu.Text == "" && txtStokAdi.Text == "")
                {
                    return;
                }
            }
            // "Ürün Kodu" is also the DataKeyField set in GridDoldur, so both must keep the same
            // name.
            System.Data.DataTable VK = new System.Data.DataTable();
            VK.Columns.Add("Ürün Kodu");
            VK.Columns.Add("Ürün Adı");
            VK.Columns.Add("Bakiye");
            NetOpenX.NetRS NR = Krnl.yeniNetRS(Srkt);
            // Ac opens the query, SonrakiK advances, and EOF ends the loop. Each row with balance
            // display costs one extra query in StokBakiyeAcikGetir.
            for (NR.Ac(StokAramaSQL()); !NR.EOF; NR.SonrakiK())
            {
                string Kod = NR.FieldByName("STOK_KODU").AsString;
                string Bakiye = StokBakiyeGoster() ? StokBakiyeAcikGetir(Kod, NR.FieldByName("STBAKIYE").AsFloat) : "";
                // Inside the href, parameters are separated by &amp; because they sit in an HTML
                // attribute. The code is URL-encoded there and HTML-encoded as link text, and the
                // name and balance cells are HTML-encoded.
                VK.Rows.Add("<a target=\"Kalemler\" href=\"NetKalemler.aspx?Ekle=" + System.Web.HttpUtility.UrlEncode(Kod) +
                    "&amp;Yap=" + NR.FieldByName("YAPILANDIR").AsString + "&amp;KosKod=" + System.Web.HttpUtility.UrlEncode(cmbKosulKodu.SelectedValue) +
                    "&amp;Bak=" + System.Web.HttpUtility.UrlEncode(Bakiye) + "\">" + System.Web.HttpUtility.HtmlEncode(Kod) + "</a>",
                    System.Web.HttpUtility.HtmlEncode(NR.FieldByName("STOK_ADI").AsString), System.Web.HttpUtility.HtmlEncode(Bakiye));
            }
            NR.Kapat();
            // The table is saved before binding so that UrunArama can rebind it on later
            // postbacks.
            Session["AramaVK"] = VK;
            GridDoldur(VK, xgProduct);
        }

        /// <summary>
        /// If nothing has been searched yet in this session, the value is null and GridDoldur
        /// leaves the grid unbound.
        /// </summary>
        internal void UrunArama()
        {
            GridDoldur(Session["AramaVK"], xgProduct);
        }

        /// <summary>
        /// A null source leaves the grid untouched. A non-null source must contain a "Ürün Kodu"
        /// column for the key field.
        /// </summary>
        internal void GridDoldur(object DS, DevExpress.Web.ASPxGrid.ASPxGrid Grid)
        {
            if (DS != null)
            {
                Grid.DataSource = DS;
                Grid.DataKeyField = "Ürün Kodu";
                Grid.Width = System.Web.UI.WebControls.Unit.Percentage(100);
                Grid.PageSize = 0;
                Grid.ExpandAllRows();
            }
        }

        /// <summary>
        /// Any non-null STGRUPKODU or STKOD1 to STKOD5 entry, even an empty one, enables its slot;
        /// a missing entry empties the slot and hides its combo and label.
        /// </summary>
        internal void Kriterler()
        {
            if (EP["STGRUPKODU"] != null)
            {
                KriterTablolar[0] = "STGRUP";
                KriterKolonlar[0] = "GRUP_KODU";
            }
            else
            {
                KriterTablolar[0] = "";
                cmbGrupKodu.Visible = false;
                lblGrupKodu.Visible = false;
            }
            for (short i = 1; i <= 5; i++)
            {
                if (EP["STKOD" + i] != null)
                {
                    KriterTablolar[i] = "STOKKOD" + i;
                    KriterKolonlar[i] = "KOD_" + i;
                }
                else
                {
                    KriterTablolar[i] = "";
                    ((System.Web.UI.WebControls.DropDownList)FindControl("cmbKod" + i)).Visible = false;
                    ((System.Web.UI.WebControls.Label)FindControl("lblKod" + i)).Visible = false;
                }
            }
        }

        /// <summary>
        /// Both callers use the default argument, so the result depends on STOKBAKGOSTER being "E".
        /// </summary>
        internal bool StokBakiyeGoster(bool StokPhVarMi = true)
        {
            bool Result = false;

            if ((EP["STOKBAKGOSTER"] != null) & (StokPhVarMi) && (System.Convert.ToString(EP["STOKBAKGOSTER"]) == "E"))
            {
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// Runs one query through NSF_STOKBAKIYEACIKLAMA with the code and the amount formatted by
        /// DBFloatStr. MSSQL needs the DBO. prefix and no FROM; other databases select FROM DUAL.
        /// It returns "--" when there is no row, and the finally block closes the recordset even if
        /// the query throws.
        /// </summary>
        internal string StokBakiyeAcikGetir(string Stok_kodu, double Miktar)
        {
            string Result = "--";

            NetOpenX.NetRS NR = Krnl.yeniNetRS(Srkt);
            try
            {
                if (DalraRoLib.Units.DalraRoLib.VTTipi() == NetOpenX.TVTTipi.vtMSSQL)
                {
                    NR.Ac("SELECT DBO.NSF_STOKBAKIYEACIKLAMA(" + DalraRoLib.Units.DalraRoLib.Trnk(Stok_kodu) + "," + ((NetsisCOMLibrary.ICore)Application["NetsisCore"]).NetLibDB().DBFloatStr(Miktar) + ") ACIKLAMA");
                }
                else
                {
                    NR.Ac("SELECT NSF_STOKBAKIYEACIKLAMA(" + DalraRoLib.Units.DalraRoLib.Trnk(Stok_kodu) + "," + ((NetsisCOMLibrary.ICore)Application["NetsisCore"]).NetLibDB().DBFloatStr(Miktar) + ") ACIKLAMA FROM DUAL");
                }
                if (NR.EOF == false)
                {
                    Result = NR.FieldByName("ACIKLAMA").AsString;
                }
            }
            finally
            {
                if (NR != null)
                {
                    NR.Kapat();
                    NR = null;
                }
            }
            return Result;
        }

        /// <summary>
        /// Forces the class constructor of NetUrunler.Units.NetUrunler to run before this page type
        /// is used.
        /// </summary>
        static TNetUrunler()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetUrunler.Units.NetUrunler).TypeHandle);
        }

        public TNetUrunler()
        {
        }

        /// <summary>
        /// Uses the same EP keys as Kriterler, so only the visible combos get filled: items come
        /// from Application["GrupKodlari"] and "Kod1" to "Kod5", and captions from the matching
        /// "Baslik" entries. The condition combo needs Session["Siparis"] to hold a Fatura. It is
        /// filled from KosullariAl and preselected with the order header's KOSULKODU.
        /// </summary>
        private static void KriterComboDoldur(TNetUrunler Self)
        {
            if (Self.EP["STGRUPKODU"] != null)
            {
                InternetLib.Units.InternetLib.fillCombo(Self.Application["GrupKodlari"] as System.Collections.ArrayList, ref Self.cmbGrupKodu);
                Self.lblGrupKodu.Text = Self.Application["GrupKoduBaslik"].ToString();
            }
            for (short i = 1; i <= 5; i++)
            {
                if (Self.EP["STKOD" + i] != null)
                {
                    System.Web.UI.WebControls.DropDownList cmbKod = Self.FindControl("cmbKod" + i) as System.Web.UI.WebControls.DropDownList;
                    InternetLib.Units.InternetLib.fillCombo(Self.Application["Kod" + i] as System.Collections.ArrayList, ref cmbKod);
                    (Self.FindControl("lblKod" + i) as System.Web.UI.WebControls.Label).Text = Self.Application["Kod" + i + "Baslik"].ToString();
                }
            }
            if (DalraRoLib.Units.DalraRoLib.BelsalorMi(Self.Srkt))
            {
                Self.lblKosulKodu.Visible = true;
                Self.cmbKosulKodu.Visible = true;
                untBelsalorLib.Units.untBelsalorLib.FillComboItemsAndValues(DalraRoLib.Units.DalraRoLib.KosullariAl(Self.Krnl, Self.Srkt, Self.Session["BELSALOR_KOSUL_KISIT"] as string, DalraRoLib.Units.DalraRoLib.CariDefaultKosul(Self.Krnl.yeniNetRS(Self.Srkt), (Self.Session["Siparis"] as NetOpenX.Fatura).Ust().CariKod)), ref Self.cmbKosulKodu);
                Self.cmbKosulKodu.SelectedValue = (Self.Session["Siparis"] as NetOpenX.Fatura).Ust().KOSULKODU;
            }
        }

        /// <summary>
        /// ARAKAYSAY wins, then REHKAYSAY, then "250", and an empty value counts as missing. With
        /// ARAKAYSAY "" and REHKAYSAY "100", the result is "100". The text goes straight into the
        /// SQL as the row limit.
        /// </summary>
        private static string RehberKayitSayisi(TNetUrunler Self)
        {
            string Result, RehberSayi;

            if (((System.Collections.Hashtable)Self.Application["DalraRoParams"])["REHKAYSAY"] != null)
            {
                RehberSayi = ((System.Collections.Hashtable)Self.Application["DalraRoParams"])["REHKAYSAY"].ToString();
                if (RehberSayi == "")
                {
                    RehberSayi = "250";
                }
            }
            else
            {
                RehberSayi = "250";
            }
            if (((System.Collections.Hashtable)Self.Application["DalraRoParams"])["ARAKAYSAY"] != null)
            {
                Result = ((System.Collections.Hashtable)Self.Application["DalraRoParams"])["ARAKAYSAY"].ToString();
                if (Result == "")
                {
                    Result = RehberSayi;
                }
            }
            else
            {
                Result = RehberSayi;
            }
            return Result;
        }
    }
}
