/*
 * Shows the latest orders as a read-only grid, grouped by order number, after the user's session
 * has been checked. OnInit registers the Load handler and creates the record set xqTemp before
 * Load runs. Page_Load then calls GridDuzenle, which has SipSQLOlustur build a database-specific
 * query and has fillDataTable read it into a DataTable. GridDuzenle then adds one grid column for
 * each table column and formats number columns with the decimal places from NetWebStruc. The
 * table's layout changes for admins, so the grid columns are always built from the table rather
 * than fixed in markup.
 */
namespace NetGirisFormforPortal {
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Web;
    using System.Web.Services;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.ComponentModel;

    using Borland.Vcl.Units;
    using Borland.Delphi;
    using DevExpress.Web.ASPxGrid;
    using DevExpress.Web.ASPxDataControls;
    using NetOpenX;
    using NetBaseForm;

    [TUnitName("NetGirisFormforPortal")]
    public class TNetGirisForm : TNetBaseForm
    {
        protected Panel pnlMain;
        protected ASPxGrid xgSonSiparisler;
        /// <summary>
        /// Created in OnInit and handed to fillDataTable, which opens, reads and closes it within
        /// one request.
        /// </summary>
        private NetRS xqTemp;
        protected Panel pnlSiparisler;
        protected HtmlForm NetForm;

        /// <summary>
        /// Called from OnInit before base.OnInit, so the Load handler is in place before the Load
        /// event is raised.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new EventHandler(this.Page_Load);
        }

        private void Page_Load(object sender, EventArgs e) {
            // FormKontrol checks the Application-wide user table against this session and user
            // name; the grid is built only when it passes, otherwise the request goes back to the
            // main form.
            if (DalraRoLib.Units.DalraRoLib.FormKontrol((Hashtable)Application["Users"], Session.SessionID, NetWebStruc.KullaniciAdi)) {
                GridDuzenle();
            }
            else {
                Response.Redirect("NetAnaForm.aspx");
            }
        }

        private void GridDuzenle()
        {
            ASPxGrid xg;
            DevExpress.Web.ASPxGrid.BoundColumn K;
            int i;
            DataTable dt;
            AppearanceOptions Opt;
            xg = xgSonSiparisler;
            Opt = xgSonSiparisler.AppearanceOptions;
            // Clearing first means the only columns are the ones added below, which follow the
            // DataTable's schema.
            xg.Columns.Clear();
            Opt.ShowTitle = true;
            Opt.ShowGroupPanel = false;
            Opt.ShowNavigator = false;
            Opt.ShowStatusBar = false;
            xg.ReadOnly = true;
            xg.ClientSideMode = false;
            // The Sasha look is used only when TEMELICERIK is set and is not exactly "1"; a
            // missing key keeps the default look.
            if (((Application["DalraRoParams"] as Hashtable)["TEMELICERIK"] != null) && (string.CompareOrdinal((Application["DalraRoParams"] as Hashtable)["TEMELICERIK"].ToString(), "1") != 0)) {
                xg.LookAndFeel.Kind = LookAndFeelKind.Sasha;
            }
            xg.ClearSelection();
            xg.SelectedBackColor = Color.Transparent;
            xg.SelectedForeColor = Color.Black;
            // The query text, its execution and the typed columns all come from the two methods
            // below, so the grid sees whatever column set fillDataTable produced.
            dt = fillDataTable(xqTemp, NetWebStruc, SipSQLOlustur());
            xg.DataSource = dt;
            for (i = 0; i <= dt.Columns.Count - 1; i++)
            {
                K = new DevExpress.Web.ASPxGrid.BoundColumn();
                K.DataField = dt.Columns[i].ColumnName;
                // Double columns hold the quantities and the amount; they are right-aligned and
                // given a fixed number of decimals.
                if (object.Equals(dt.Columns[i].DataType, System.Type.GetType("System.Double"))) {
                    K.ItemStyle.HorizontalAlign = HorizontalAlign.Right;
                    if (dt.Columns[i].ColumnName == "Sipariş Tutarı") {
                        // Only the amount column uses TutarOndalik; with TutarOndalik 2,
                        // OndalikBul gives "00" and the format is "{0:0.00}", so 12.5 shows as
                        // 12.50.
                        K.DataFormatString = "{0:0." + OndalikBul('0', NetWebStruc.TutarOndalik) + "}";
                    } else {
                        K.DataFormatString = "{0:0." + OndalikBul('0', NetWebStruc.MiktarOndalik) + "}";
                    }
                }
                K.EnableColumnSizing = false;
                xgSonSiparisler.Columns.Add(K);
            }
            // Column 0 is always "Sipariş Numarası", because fillDataTable adds it first in both
            // layouts, so each order's lines sit under one group row that ExpandAllRows opens.
            xg.AddGroupColumn(xgSonSiparisler.Columns[0]);
            xg.ExpandAllRows();
            xg.BehaviorOptions.ClientSideExpanding = true;
            // Every interactive behaviour is switched off below, because the grid is only a
            // display.
            xg.BehaviorOptions.EnableChildrenViewState = false;
            xg.BehaviorOptions.EnableColumnMoving = false;
            xg.BehaviorOptions.EnableHeaderClick = false;
            xg.BehaviorOptions.EnableHeaderDragging = false;
            xg.BehaviorOptions.EnableGrouping = false;
            xg.BehaviorOptions.EnableGroupingButtons = false;
            xg.BehaviorOptions.EnableSorting = false;
            xg.BehaviorOptions.PostBackOnRowDblClick = false;
            xg.BehaviorOptions.PostBackOnKeyPress = false;
            xg.BehaviorOptions.PostBackOnFocusedChanged = false;
            // Convert.ToString turns a missing SONSIPSAYISI into an empty string, so the title
            // shows the raw parameter and not the count that SipSQLOlustur used.
            xg.TitleText = "Son " + Convert.ToString((Application["DalraRoParams"] as Hashtable)["SONSIPSAYISI"])
                + " Siparişiniz";
        }

        /// <summary>
        /// Defines the columns first and then fills each row by position, so the order of the Add
        /// calls must match the order of the field reads below. The method is internal static, so
        /// it depends only on its arguments.
        /// </summary>
        internal static DataTable fillDataTable(NetRS xqTemp, global::DalraRoLib.TNetWebStructure NetWebStruc, string SQL)
        {
            short I;
            DataRow DR;
            DataTable D;
            NetOpenX.NetRS NR;
            D = new DataTable();
            D.Columns.Add("Sipariş Numarası", 
                System.Type.GetType("System.String"));
            // Only when AdminMi is exactly "E" does a customer-name column go in second, which
            // moves every later column one place to the right.
            if (string.CompareOrdinal(NetWebStruc.AdminMi, "E") == 0) {
                D.Columns.Add("Müşteri İsmi",
                    System.Type.GetType("System.String"));
            }
            D.Columns.Add("Stok Kodu",
                System.Type.GetType("System.String"));
            D.Columns.Add("Stok Adı",
                System.Type.GetType("System.String"));
            D.Columns.Add("Sipariş Tarihi",
                System.Type.GetType("System.String"));
            D.Columns.Add("Sipariş Miktarı",
                System.Type.GetType("System.Double"));
            D.Columns.Add("Sipariş Tutarı",
                System.Type.GetType("System.Double"));
            D.Columns.Add("Teslim Edilen Miktar",
                System.Type.GetType("System.Double"));
            D.Columns.Add("Teslim Tarihi", 
                System.Type.GetType("System.String"));
            
            // NR is the caller's record set itself, so opening and closing it here also changes
            // xqTemp.
            NR = xqTemp;
            NR.Ac(SQL);
            while (!NR.EOF)
            {
                DR = D.NewRow();
                I = 0;
                DR[I] = NR.FieldByName("FATIRS_NO").AsString;
                I++;
                if (string.CompareOrdinal(NetWebStruc.AdminMi, "E") == 0) {
                    DR[I] = NR.FieldByName("CARI_ISIM").AsString;
                    I++;
                }
                DR[I] = NR.FieldByName("STOK_KODU").AsString;
                I++;
                DR[I] = NR.FieldByName("STOK_ADI").AsString;
                I++;
                DR[I] = NR.FieldByName("TARIH").AsString;
                I++;
                // AsFloat values fill the Double columns, which GridDuzenle right-aligns and
                // formats.
                DR[I] = NR.FieldByName("SIPMIK").AsFloat;
                I++;
                DR[I] = NR.FieldByName("SIPTUT").AsFloat;
                I++;
                DR[I] = NR.FieldByName("TESMIK").AsFloat;
                I++;
                DR[I] = NR.FieldByName("STHAR_TESTAR").AsString;
                D.Rows.Add(DR);
                // The loop stops at EOF; an empty result gives a table that has all its columns
                // and no rows.
                NR.SonrakiK();
            }
            // Closed before returning so the record set can be opened again later in the request.
            NR.Kapat();
            return D;
        }

        /// <summary>
        /// Builds the query for the latest orders. The count comes from SONSIPSAYISI, or 10 when
        /// that is missing or not a positive number. The limit counts order headers in the inner
        /// query, so one order still shows all its lines.
        /// </summary>
        private string SipSQLOlustur()
        {
            string result;
            string Siparis;
            Siparis = "10";
            int SayiDegeri;
            // "25" gives 25; "0", "-3" or "abc" fail the checks and leave "10".
            if (((Application["DalraRoParams"] as Hashtable)["SONSIPSAYISI"] != null) && int.TryParse((Application["DalraRoParams"] as Hashtable)["SONSIPSAYISI"].ToString(), out SayiDegeri) && (SayiDegeri > 0)) {
                Siparis = SayiDegeri.ToString();
            }
            // Each order header is joined to its lines and to the customer and product records.
            // SIPTUT multiplies the quantity by the net price raised by the KDV percent, and
            // TESMIK is read from FIRMA_DOVTUT.
            result = "SELECT SIPAMAS.FATIRS_NO, STSABIT.STOK_KODU, STSABIT.STOK_ADI, " + "CASABIT.CARI_ISIM, SIPAMAS.TARIH, SIPATRA.STHAR_GCMIK SIPMIK, SIPATRA.STHAR_GCMIK * (SIPATRA.STHAR_NF * (1+ (SIPATRA.STHAR_KDV / 100))) SIPTUT, " +
                "SIPATRA.FIRMA_DOVTUT TESMIK, " + " SIPATRA.STHAR_TESTAR FROM SIPAMAS INNER JOIN SIPATRA ON (SIPAMAS.FATIRS_NO = " +
                "SIPATRA.FISNO AND" + "    SIPAMAS.FTIRSIP = SIPATRA.STHAR_FTIRSIP AND SIPAMAS.TARIH = SIPATRA.STHAR_TARIH AND" +
                "    SIPAMAS.CARI_KODU = SIPATRA.STHAR_ACIKLAMA AND SIPAMAS.FTIRSIP=6) INNER JOIN CASABIT ON (SIPAMAS.CARI_KODU = " +
                "CASABIT.CARI_KOD) INNER JOIN STSABIT ON (SIPATRA.STOK_KODU = STSABIT.STOK_KODU) ";
            if (DalraRoLib.Units.DalraRoLib.VTTipi() == NetOpenX.TVTTipi.vtMSSQL) { 
                // MSSQL limits with TOP n ordered by date descending, PostgreSQL with LIMIT and
                // the others with ROWNUM below.
                result = result + "WHERE SIPAMAS.FATIRS_NO IN (SELECT TOP " + Siparis
                    + " SIPAMAS.FATIRS_NO FROM SIPAMAS ";
            } else { 
                // Outside MSSQL the ordered inner select is wrapped in a derived table, so LIMIT
                // or ROWNUM applies after the sort; the branches below close it with the alias T.
                result = result + "WHERE SIPAMAS.FATIRS_NO IN (SELECT FATIRS_NO FROM (SELECT SIPAMAS.FATIRS_NO FROM SIPAMAS";
            }
            // The inner header selection uses the same FTIRSIP value as the join condition.
            result = result + " WHERE SIPAMAS.FTIRSIP=6 ";
            if (!NetWebStruc.IcKullaniciMi()) {
                // Users who are not internal see only their own customer's orders; internal users
                // get the latest orders across all customers.
                result = result + " AND SIPAMAS.CARI_KODU = " + DalraRoLib.Units.DalraRoLib.Trnk(NetWebStruc.CariKodu);
            }
            if (DalraRoLib.Units.DalraRoLib.VTTipi() == NetOpenX.TVTTipi.vtMSSQL) { 
                result = result + " ORDER BY SIPAMAS.TARIH DESC) ";
            } else if (DalraRoLib.Units.DalraRoLib.VTTipi() == NetOpenX.TVTTipi.vtPostgres) {
                result = result + " ORDER BY SIPAMAS.TARIH DESC LIMIT " + Siparis + ") T) ";
            } else {
                // ROWNUM is tested outside the ordered subquery, so it counts rows that are
                // already sorted by date.
                result = result + " ORDER BY SIPAMAS.TARIH DESC) T WHERE ROWNUM<=" + Siparis + ")";
            }
            // The outer ORDER BY lists the fetched lines newest first, and the grid then groups
            // them by order.
            result = result + " AND SIPAMAS.UPDATE_KODU IS NULL " +
                " ORDER BY SIPAMAS.TARIH DESC";
            return result;
        }

        /// <summary>
        /// Repeats Karakter Ond times: ('0', 3) gives "000" and ('0', 0) gives an empty string.
        /// This builds the decimal part of the format strings.
        /// </summary>
        private string OndalikBul(char Karakter, short Ond)
        {
            string result;
            result = StrUtils.DupeString(Karakter.ToString(), Ond);
            return result;
        }

        protected override void OnInit(EventArgs e)
        {
            // This order registers the Load handler before base.OnInit, and xqTemp is created
            // before Load, where GridDuzenle needs it.
            InitializeComponent();
            base.OnInit(e);
            xqTemp = Krnl.yeniNetRS(Srkt);
        }
    }
}
