/*
 * Shows, in a read-only DevExpress grid, every CRMANKSABIT row whose DURUM is "A", whose
 * WEBKULLANIM is "E" and whose BASTARIH/BITTARIH window (either bound may be null) includes today.
 * Each anket code is a link to NetAnkKayit.aspx carrying the code as Kod. OnInit admits the user
 * only if the menu is visible and both FormKontrol and right 19 pass; only then is Page_Load
 * wired. On each load, GridDuzenle builds the query with AnketSql and fills a three-column
 * DataTable with FillDataTable. It then adds one bound column per table column and turns off grid
 * interaction.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using InternetLib;
using NetOpenX;
using NetBaseForm;
using NetMainForm;
using Borland.Delphi;
using Borland.Vcl;
using DalraRoLib;
using Netsis;
using DevExpress.Web.ASPxGrid;
using DevExpress.Web.ASPxDataControls;
using System.Drawing;




namespace NetAnkGiris
{
    /// <summary>
    /// Page code-behind that holds the grid and the helpers that build its query, data and columns.
    /// </summary>
    [global::Borland.Delphi.TUnitNameAttribute("NetAnkGiris")]
    public class TNetAnkGiris : NetMainForm.TNetMainForm
    {
        
        protected System.Web.UI.HtmlControls.HtmlForm NetForm;
        
        /// <summary>
        /// Configured from scratch and rebound on every request by GridDuzenle.
        /// </summary>
        protected global::DevExpress.Web.ASPxGrid.ASPxGrid xgAnket;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);

        }
        /// <summary>
        /// Column indices that KolonGenislikAyarla compares with a column's position to pick its
        /// width.
        /// </summary>
        private short colForm;
        private short colKonu;
        private short colGrupKodu;
        private short colLink;
        private short colAnketKodu;

        #region standart-methodu
        /// <summary>
        /// Runs on every request, postbacks included, so the grid is rebuilt and requeried each
        /// time.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            GridDuzenle();
            drawAnkTable();
        }
        #endregion standart-methodu
        /// <summary>
        /// Resets the grid, binds it to the DataTable built from AnketSql, and derives the bound
        /// columns from that table's columns. The columns therefore follow the DataTable's fixed
        /// order, not the SELECT list.
        /// </summary>
        private void GridDuzenle()
        {
            KolonBilgi Bilgi = default(KolonBilgi);
            global::DevExpress.Web.ASPxGrid.ASPxGrid AnketGrid = xgAnket;
            ((CollectionBase)AnketGrid.Columns).Clear();
            global::DevExpress.Web.ASPxGrid.AppearanceOptions Gorunum = xgAnket.AppearanceOptions;
            Gorunum.ShowTitle = true;
            Gorunum.ShowGroupPanel = false;
            Gorunum.ShowNavigator = false;
            Gorunum.ShowStatusBar = false;
            AnketGrid.ReadOnly = true;
            AnketGrid.ClientSideMode = false;
            // Office2010Blue is applied only when TEMELICERIK is present and is not "1". When it
            // is missing or "1", the grid keeps its default look.
            if (((Application["DalraRoParams"] as Hashtable)["TEMELICERIK"] != null) && ((Application["DalraRoParams"] as Hashtable)["TEMELICERIK"].ToString() != "1"))
            {
                AnketGrid.LookAndFeel.Kind = global::DevExpress.Web.ASPxDataControls.LookAndFeelKind.Office2010Blue;
            }
            AnketGrid.ClearSelection();
            AnketGrid.SelectedBackColor = Color.Transparent;
            AnketGrid.SelectedForeColor = Color.Black;       
            // The data is built before the columns are added, because the loop below reads the
            // column names from this table.
            DataTable Table = this.FillDataTable(AnketSql());
            AnketGrid.DataSource = Table;          
            
            Int16 Ilk = 0;
            Int16 Son = checked((Int16)(Table.Columns.Count - 1));
            Bilgi.I = Ilk;
            if (Son >= Bilgi.I)
            {
                Son = checked((Int16)(Son + 1));
                do
                {
                    Bilgi.Kolon = new global::DevExpress.Web.ASPxGrid.BoundColumn();
                    Bilgi.Kolon.DataField = Table.Columns[Bilgi.I].ColumnName;
                    Bilgi.Kolon.EnableColumnSizing = false;
                    ((global::DevExpress.Web.ASPxDataControls.Collection)xgAnket.Columns).Add(Bilgi.Kolon);
                    Bilgi.I = checked((Int16)(Bilgi.I + 1));
                } while (Bilgi.I != Son);
            }
            
            AnketGrid.ExpandAllRows();
            global::DevExpress.Web.ASPxGrid.BehaviorOptions Davranis = AnketGrid.BehaviorOptions;
            Davranis.ClientSideExpanding = true;
            Davranis.EnableFocusedRowClick = false;
            Davranis.EnableRowDblClick = false;
            // Must stay true so the anchor markup in the "Anket Kodu" column renders as a link
            // rather than as escaped text.
            Davranis.EnableHtmlTagsInValues = true;
            Davranis.EnableChildrenViewState = false;
            Davranis.EnableColumnMoving = false;
            Davranis.EnableHeaderClick = false;
            Davranis.EnableHeaderDragging = false;
            Davranis.EnableGrouping = false;
            Davranis.EnableGroupingButtons = false;
            Davranis.EnableSorting = false;
            Davranis.PostBackOnRowDblClick = false;
            Davranis.PostBackOnKeyPress = false;
            Davranis.PostBackOnFocusedChanged = false;
            AnketGrid.TitleText = "Aktif Anketler";
        }
        #region web-event-metodu 
        /// <summary>
        /// Ignores the result's own shape and builds three fixed string columns: "Anket Kodu",
        /// "Grup Kodu", "Konu". Each record's fields are read by name, so the SELECT column order
        /// does not matter. SatirBilgi tracks the row being filled and the next column index.
        /// </summary>
        private DataTable FillDataTable(string SQL)
        {
            SatirBilgi DataTableRow = default(SatirBilgi);
            global::NetOpenX.NetRS Kayit = Krnl.yeniNetRS(Srkt);
            DataTable DataTable;
            DataTable = new DataTable();
            DataTable.Columns.Add("Anket Kodu", Type.GetType("System.String"));
            DataTable.Columns.Add("Grup Kodu", Type.GetType("System.String"));
            DataTable.Columns.Add("Konu", Type.GetType("System.String"));
            // Opens the record set. The loop then reads until EOF, and SonrakiK must advance each
            // pass or the loop never ends.
            Kayit.Ac(SQL);
            while (!Kayit.EOF)
            {
                DataTableRow.DR = DataTable.NewRow();
                DataTableRow.FieldIndex = 0;              
                // For code X1 this stores <a href="NetAnkKayit.aspx?Kod=X1">X1</a>. NetAnkKayit
                // reads Kod back from the query string.
                DataTableRow.DR[DataTableRow.FieldIndex] = "<a href=\"NetAnkKayit.aspx?Kod=" + Kayit.FieldByName("ANKETKODU").AsString + "\">" + Kayit.FieldByName("ANKETKODU").AsString + "</a>";
                DataTableRow.FieldIndex = checked((Int16)(DataTableRow.FieldIndex + 1));

                DataTableRow.DR[DataTableRow.FieldIndex] = Kayit.FieldByName("GRUPKODU").AsString;
                DataTableRow.FieldIndex = checked((Int16)(DataTableRow.FieldIndex + 1));

                DataTableRow.DR[DataTableRow.FieldIndex] = Kayit.FieldByName("KONU").AsString;

                DataTable.Rows.Add(DataTableRow.DR);
                Kayit.SonrakiK();
            }
            // Closes the record set only after the loop has copied all rows into the DataTable.
            Kayit.Kapat();
            return DataTable;
        }
        #endregion web-event-metodu
        /// <summary>
        /// Builds the filter SQL. Each literal and the formatted date go through Trnk before being
        /// concatenated. Today's date is formatted with the Netsis core's DBDateStr so it matches
        /// the database's date syntax. Both the start bound and the end bound use that same value.
        /// </summary>
        private string AnketSql()
        {
            string funcresult;
            NetsisCOMLibrary.ICore Core = null;
            try
            {
                // The core is created from the application-level Kernel and Sirket only to reach
                // NetLibDB for date formatting.
                Core = (Application["Kernel"] as global::NetOpenX.Kernel).yeniNetsisCore(Application["Sirket"] as global::NetOpenX.Sirket);

                funcresult = "SELECT ANKETKODU,KONU,GRUPKODU FROM CRMANKSABIT WHERE DURUM=" +  DalraRoLib.Units.DalraRoLib.Trnk("A") +
                    " AND WEBKULLANIM=" +  DalraRoLib.Units.DalraRoLib.Trnk("E") + 
                    " AND ((BASTARIH IS NULL) OR (BASTARIH<=" + DalraRoLib.Units.DalraRoLib.Trnk(Core.NetLibDB().DBDateStr(System.DateTime.Today)) + ") ) " +
                    " AND ((BITTARIH IS NULL) OR (BITTARIH>=" + DalraRoLib.Units.DalraRoLib.Trnk(Core.NetLibDB().DBDateStr(System.DateTime.Today)) + ") ) ";
            }        
            finally
            {
                // Drops the core reference whether or not building the string throws.
                if (Core != null)
                {
                    Core = null;
                }
            }
            return funcresult;
        }
        /// <summary>
        /// base.OnInit runs first. The &amp;&amp; chain then stops at the first failing check: a
        /// hidden menu, a failed FormKontrol, or a missing right 19. If any check fails, Page_Load
        /// is never attached and NetForm is not moved into WorkAreaCell.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            if ((Menu.Visible == true) && DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) && (Session["KulSirket"] as global::NetOpenX.Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 19, TNXHakTipi.haNormal))
            {
                InitializeComponent();
                WorkAreaCell.Controls.Add(FindControl("NetForm"));
            }
        }
        internal void drawAnkTable()
        {

        }
        /// <summary>
        /// Pairs the column being created with its index, so KolonGenislikAyarla can size it by
        /// position.
        /// </summary>
        private struct KolonBilgi
        {
            public global::DevExpress.Web.ASPxGrid.BoundColumn Kolon;
            public Int16 I;
        }
        /// <summary>
        /// Cursor over a DataRow: FieldIndex is the next column to write.
        /// </summary>
        private struct SatirBilgi
        {
            public DataRow DR;
            public Int16 FieldIndex;
        }
        #region yazılımsal metod
        /// <summary>
        /// Writes the value at FieldIndex and advances the index. The struct is passed by ref, so
        /// the caller's cursor moves with it.
        /// </summary>
        private static void SahaEkle([In()] ref SatirBilgi e, string SahaAdi)
        {
            e.DR[(int)e.FieldIndex] = SahaAdi;
            e.FieldIndex = checked((Int16)(e.FieldIndex + 1));
        }
        /// <summary>
        /// The first matching index wins: 1px, 300px, 300px, 250px or 250px. If no field matches
        /// the index, the width is left unchanged.
        /// </summary>
        private static void KolonGenislikAyarla([In()] TNetAnkGiris Self, [In()] ref KolonBilgi e)
        {
            if (e.I == Self.colForm)
            {
                e.Kolon.Width = global::System.Web.UI.WebControls.Unit.Pixel(1);
            }
            else if (e.I == Self.colKonu)
            {
                e.Kolon.Width = global::System.Web.UI.WebControls.Unit.Pixel(300);
            }
            else if (e.I == Self.colGrupKodu)
            {
                e.Kolon.Width = global::System.Web.UI.WebControls.Unit.Pixel(300);
            }
            else if (e.I == Self.colAnketKodu)
            {
                e.Kolon.Width = global::System.Web.UI.WebControls.Unit.Pixel(250);
            }
            else if (e.I == Self.colLink)
            {
                e.Kolon.Width = global::System.Web.UI.WebControls.Unit.Pixel(250);
            }
        }
        #endregion yazılımsal metod
    }
}
