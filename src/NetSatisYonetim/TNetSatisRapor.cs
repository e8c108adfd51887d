/*
 * Builds an admin-only web page that collects stock filters and a date range, then runs four sales
 * queries and stores their chart data in the session. On every request OnInit checks access, lays
 * out the filter table and loads a report-query user control, hooking UrunSatisReportInit to its
 * BeforeReportInit event. When that event fires, the handler builds a shared stock-filter clause
 * and a date clause, then builds and runs two monthly queries (amount and quantity) and two
 * top-ten queries grouped by the chosen display field. Results go to the session keys
 * TutarBarDegerler, TutarPieDegerler, MiktarBarDegerler and MiktarPieDegerler, and the control's
 * TargetPage is pointed at NetGrafikGoster.aspx. The helper methods turn begin/end text boxes into
 * SQL range conditions and check the display field before it is placed in the SQL text.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;
using System.Collections;
using InternetLib.Units;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.InteropServices;
using DalraRoLib.Units;
using UNT_NetGuide;
using NetOpenX;
using NetRaporOnsorgu;
using DevExpress.Web.ASPxDataControls;

namespace NetSatisYonetim
{
    /// <summary>
    /// Page class whose declared controls are arranged by OnInit into a filter table, and whose
    /// filter values are read back when the report control asks for the report to be prepared.
    /// </summary>
    public class TNetSatisRapor : NetMainForm.TNetMainForm
    {
        protected System.Web.UI.WebControls.Table tblStokOnSorgu;
        protected System.Web.UI.HtmlControls.HtmlForm NetForm;
        protected System.Web.UI.WebControls.Label lblAyAraligi;
        protected System.Web.UI.WebControls.TextBox txtBaslangicAy;
        protected System.Web.UI.WebControls.TextBox txtBitisAy;
        protected System.Web.UI.WebControls.Panel pnlStokOnSorgu;
        protected System.Web.UI.WebControls.Label lblStokGrup;
        protected System.Web.UI.WebControls.Label lblGosterimKriter;
        protected System.Web.UI.WebControls.DropDownList cmbGosterimKriter;
        protected UNT_NetGuide.TNetGuide nrBasGrupKodu;
        protected System.Web.UI.WebControls.TextBox txtBasStokGrup;
        protected System.Web.UI.WebControls.TextBox txtBitStokGrup;
        protected UNT_NetGuide.TNetGuide nrBitGrupKodu;
        protected System.Web.UI.HtmlControls.HtmlInputHidden data;
        protected System.Web.UI.HtmlControls.HtmlInputHidden format;
        protected System.Web.UI.WebControls.Label lblKod1;
        protected System.Web.UI.WebControls.TextBox txtBasKod1;
        protected UNT_NetGuide.TNetGuide nrBasKod1;
        protected System.Web.UI.WebControls.TextBox txtBitKod1;
        protected UNT_NetGuide.TNetGuide nrBitKod1;
        protected System.Web.UI.WebControls.Label lblKod2;
        protected System.Web.UI.WebControls.TextBox txtBasKod2;
        protected UNT_NetGuide.TNetGuide nrBasKod2;
        protected System.Web.UI.WebControls.TextBox txtBitKod2;
        protected UNT_NetGuide.TNetGuide nrBitKod2;
        protected System.Web.UI.WebControls.Label lblKod3;
        protected System.Web.UI.WebControls.TextBox txtBasKod3;
        protected UNT_NetGuide.TNetGuide nrBasKod3;
        protected System.Web.UI.WebControls.TextBox txtBitKod3;
        protected UNT_NetGuide.TNetGuide nrBitKod3;
        protected System.Web.UI.WebControls.Label lblKod4;
        protected System.Web.UI.WebControls.TextBox txtBasKod4;
        protected UNT_NetGuide.TNetGuide nrBasKod4;
        protected System.Web.UI.WebControls.TextBox txtBitKod4;
        protected UNT_NetGuide.TNetGuide nrBitKod4;
        protected System.Web.UI.WebControls.Label lblKod5;
        protected System.Web.UI.WebControls.TextBox txtBasKod5;
        protected UNT_NetGuide.TNetGuide nrBasKod5;
        protected System.Web.UI.WebControls.TextBox txtBitKod5;
        protected UNT_NetGuide.TNetGuide nrBitKod5;
        protected System.Web.UI.WebControls.Label lblStokKodu;
        protected System.Web.UI.WebControls.TextBox txtBasStokKodu;
        protected UNT_NetGuide.TNetGuide nrBasStokKodu;
        protected System.Web.UI.WebControls.TextBox txtBitStokKodu;
        protected UNT_NetGuide.TNetGuide nrBitStokKodu;
        protected System.Web.UI.WebControls.Label lblTarih;
        protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBasTar;
        protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBitTar;
        protected System.Web.UI.WebControls.Label lblCariGrup;
        protected System.Web.UI.WebControls.TextBox txtBasCariGrup;

        protected System.Web.UI.WebControls.TextBox txtBitCariGrup;
        protected System.Web.UI.WebControls.Label lblCariKodu;
        protected System.Web.UI.WebControls.TextBox txtBasCariKodu;
        protected System.Web.UI.WebControls.TextBox txtBitCariKodu;

        /// <summary>
        /// Created in OnInit on each request that passes the access check; stays at its default
        /// value otherwise.
        /// </summary>
        internal TNetRaporOnSorgu nroUrunSatis = default;
        /// <summary>
        /// Created anew in UrunSatisReportInit and reused for all four chart queries in that call.
        /// </summary>
        internal NetOpenX.NetRS rsReport;

        /// <summary>
        /// Only wires Page_Load to the Load event; it runs from OnInit before the base OnInit call.
        /// </summary>
        private void InitializeComponent()
        {    
            this.Load += new System.EventHandler(this.Page_Load);

        }

        /// <summary>
        /// Sets the default date range on the first request only; on postbacks the dates the user
        /// picked are kept as they are.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if(!IsPostBack)
            {
                InternetLib.Units.InternetLib.DateEditCss(xdeBasTar);
                InternetLib.Units.InternetLib.DateEditCss(xdeBitTar);
                
                // Start date defaults to January 1 of the current year and the end date to today,
                // so the first report covers the year to date.
                xdeBasTar.SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
                xdeBitTar.SelectedDate = DateTime.Today;
            }
        }
		
		#region Web Form Designer generated code
        /// <summary>
        /// Rebuilds the page's dynamic layout on every request, since controls added at run time
        /// must be present again on each request so their posted values and events are restored.
        /// </summary>
        override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			// The base OnInit runs before the access check below, which reads Menu, WorkAreaCell,
			// Srkt-related session data and NetWebStruc.
			base.OnInit(e);
            // All four conditions must hold: the user passes FormKontrol for this session, the
            // menu is visible, the company object grants the right checked by HakKontrol, and
            // AdminMi is "E". The && chain stops at the first false condition, so the KulSirket
            // cast runs only when the first two pass; if that session entry is missing the as-cast
            // gives null and the HakKontrol call throws.
            if(DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as System.Collections.Hashtable,Session.SessionID,NetWebStruc.KullaniciAdi) && (Menu.Visible) && (Session["KulSirket"] as Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO,10,TNXHakTipi.haKararli) && (NetWebStruc.AdminMi == "E"))
            {
                // Moves the page's form into the work area cell of the main form layout.
                WorkAreaCell.Controls.Add(FindControl("NetForm"));

                // Creates the table through the ref parameter, so tblStokOnSorgu is assigned here
                // before any rows are added to it.
                InternetLib.Units.InternetLib.createTable(ref tblStokOnSorgu, 100, 0, HorizontalAlign.Center, 1, 1);
                InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblTarih, xdeBasTar, xdeBitTar, null, null, null, null);

                // Each range row puts the label in cell 0 and the begin and end text boxes in
                // cells 1 and 2; the matching guide controls are then added into those same cells,
                // next to their text boxes.
                TableRow row = InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblStokKodu, txtBasStokKodu, txtBitStokKodu, null, null, null, null);
                row.Cells[1].Controls.Add(nrBasStokKodu);
                row.Cells[2].Controls.Add(nrBitStokKodu);

                row = InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblStokGrup, txtBasStokGrup, txtBitStokGrup, null, null, null, null);
                row.Cells[1].Controls.Add(nrBasGrupKodu);
                row.Cells[2].Controls.Add(nrBitGrupKodu);

                row = InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblKod1, txtBasKod1, txtBitKod1, null, null, null, null);
                row.Cells[1].Controls.Add(nrBasKod1);
                row.Cells[2].Controls.Add(nrBitKod1);

                row = InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblKod2, txtBasKod2, txtBitKod2, null, null, null, null);
                row.Cells[1].Controls.Add(nrBasKod2);
                row.Cells[2].Controls.Add(nrBitKod2);

                row = InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblKod3, txtBasKod3, txtBitKod3, null, null, null, null);
                row.Cells[1].Controls.Add(nrBasKod3);
                row.Cells[2].Controls.Add(nrBitKod3);

                row = InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblKod4, txtBasKod4, txtBitKod4, null, null, null, null);
                row.Cells[1].Controls.Add(nrBasKod4);
                row.Cells[2].Controls.Add(nrBitKod4);

                row = InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblKod5, txtBasKod5, txtBitKod5, null, null, null, null);
                row.Cells[1].Controls.Add(nrBasKod5);
                row.Cells[2].Controls.Add(nrBitKod5);

                // The display-field drop-down gets a row of its own, and its selected value later
                // picks the grouping column of the two top-ten queries.
                InternetLib.Units.InternetLib.addTableRowWithComponents(tblStokOnSorgu, lblGosterimKriter, cmbGosterimKriter, null, null, null, null, null);

                // The path is relative to this page; the as-cast leaves the field null if the
                // loaded control is not a TNetRaporOnSorgu, and the next line would then throw.
                nroUrunSatis = LoadControl("..\\UserControl\\NetRaporOnsorgu.ascx") as TNetRaporOnSorgu;
                nroUrunSatis.QueryCaption.Text = "<h2>Ürün Satış Grafik Raporu</h2>";
                nroUrunSatis.ID = "nroUrunSatis";
                pnlStokOnSorgu.Controls.Add(nroUrunSatis);
                // The filter table is placed inside the user control's work panel, after the
                // control itself has been added to pnlStokOnSorgu.
                nroUrunSatis.WorkAreaPanel.Controls.Add(tblStokOnSorgu);

                // Registered again on each request, matching the control that was just rebuilt.
                nroUrunSatis.BeforeReportInit += UrunSatisReportInit;
            }
            else
                Response.Redirect("../giris/NetAnaForm.aspx");
		}

        /// <summary>
        /// Runs when the report control raises BeforeReportInit. It builds four SQL statements in
        /// turn, passes each to GrafikDegerDoldur with rsReport, and stores each result in the
        /// session before setting the target page.
        /// </summary>
        protected void UrunSatisReportInit()
        {
            string sorguCumlesi, tarihKosulu;
            // Both shared pieces are computed first; GosterimKriterAlani throws on an invalid
            // selection before any query runs or any session value is written.
            string stokKosullari = StokKosullari(this);
            string kriter = GosterimKriterAlani();
            
            // Both bounds are inclusive and always present, since the two date edits are given
            // values on the first request.
            tarihKosulu = " AND STHAR_TARIH >= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(xdeBasTar.SelectedDate))
                + " AND STHAR_TARIH <= " +  DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(xdeBitTar.SelectedDate));

            rsReport = Krnl.yeniNetRS(Srkt);
            // Monthly amount: for each month, the sum of STHAR_NF * STHAR_GCMIK over rows with
            // type I, J or K and code C, minus the same sum over rows with type L or M and code G.
            // Each sum is wrapped in NetDBNull with default 0, so a month with rows on only one
            // side still gets a number; for example 30 on the first side and nothing on the second
            // gives 30 - 0 = 30. Grouping is by the month value only, so the same month in
            // different years falls into one group.
            sorguCumlesi = "SELECT " + DalraRoLib.Units.DalraRoLib.Month("STHAR_TARIH") + " AY, " + DalraRoLib.Units.DalraRoLib.NetDBNull() + 
                  "(SUM(CASE WHEN STHAR_HTUR IN (" + DalraRoLib.Units.DalraRoLib.Trnk("I") + "," + DalraRoLib.Units.DalraRoLib.Trnk("J") + "," + DalraRoLib.Units.DalraRoLib.Trnk("K") + ") AND STHAR_GCKOD=" + DalraRoLib.Units.DalraRoLib.Trnk("C") + " THEN STHAR_NF * STHAR_GCMIK END),0)- " +
                  DalraRoLib.Units.DalraRoLib.NetDBNull() + "(SUM(CASE WHEN STHAR_HTUR IN (" + DalraRoLib.Units.DalraRoLib.Trnk("L") + "," + DalraRoLib.Units.DalraRoLib.Trnk("M") + ") AND STHAR_GCKOD=" + DalraRoLib.Units.DalraRoLib.Trnk("G") + " THEN STHAR_NF * STHAR_GCMIK END),0) TUTAR " +
                  "FROM STHAR " +
                  "LEFT OUTER JOIN STSABIT ON (STSABIT.STOK_KODU=STHAR.STOK_KODU) " +
                  "WHERE STHAR_HTUR IN (" + DalraRoLib.Units.DalraRoLib.Trnk("I") + "," + DalraRoLib.Units.DalraRoLib.Trnk("J") + "," + DalraRoLib.Units.DalraRoLib.Trnk("K") + "," + DalraRoLib.Units.DalraRoLib.Trnk("L") + "," + DalraRoLib.Units.DalraRoLib.Trnk("M") + ") " +
                  "AND " + DalraRoLib.Units.DalraRoLib.Month("STHAR_TARIH") + " IS NOT NULL " + stokKosullari + " " + tarihKosulu + " " +
                  "GROUP BY " + DalraRoLib.Units.DalraRoLib.Month("STHAR_TARIH") + " ORDER BY " + DalraRoLib.Units.DalraRoLib.Month("STHAR_TARIH");

            // The monthly result is stored with AY as the label column and TUTAR as the value
            // column; the two monthly calls pass true as the last argument and the two grouped
            // calls pass false.
            Session.Add("TutarBarDegerler", DalraRoLib.Units.DalraRoLib.GrafikDegerDoldur(rsReport, sorguCumlesi,"AY", "TUTAR", "Aylık Satış Tutarları", true));

            // The top-ten cap depends on the database: MSSQL puts TOP 10 in the SELECT list, while
            // Oracle adds ROWNUM<=10 to the WHERE clause further down.
            if(DalraRoLib.Units.DalraRoLib.VTTipi() == TVTTipi.vtMSSQL)
            {
                sorguCumlesi = "SELECT " + "TOP 10" + " STSABIT." + kriter + " KRITER, ";
            }
            else
            {
               sorguCumlesi = "SELECT " + " STSABIT." + kriter + " KRITER, ";
            }
            // Same amount expression as the monthly query, grouped by the chosen STSABIT column
            // instead of by month; rows whose grouping value is null or empty are left out.
            sorguCumlesi = sorguCumlesi + DalraRoLib.Units.DalraRoLib.NetDBNull() +
                "(SUM(CASE WHEN STHAR_HTUR IN (" + DalraRoLib.Units.DalraRoLib.Trnk("I") + "," + DalraRoLib.Units.DalraRoLib.Trnk("J") + "," + DalraRoLib.Units.DalraRoLib.Trnk("K") + ") AND STHAR_GCKOD=" + DalraRoLib.Units.DalraRoLib.Trnk("C") + " THEN STHAR_NF * STHAR_GCMIK END),0)- " +
                DalraRoLib.Units.DalraRoLib.NetDBNull() + "(SUM(CASE WHEN STHAR_HTUR IN (" + DalraRoLib.Units.DalraRoLib.Trnk("L") + "," + DalraRoLib.Units.DalraRoLib.Trnk("M") + ") AND STHAR_GCKOD=" + DalraRoLib.Units.DalraRoLib.Trnk("G") + " THEN STHAR_NF * STHAR_GCMIK END),0) TUTAR " +
                "FROM STHAR " +
                "LEFT OUTER JOIN STSABIT ON (STSABIT.STOK_KODU=STHAR.STOK_KODU) " +
                "WHERE STHAR_HTUR IN (" + DalraRoLib.Units.DalraRoLib.Trnk("I") + "," + DalraRoLib.Units.DalraRoLib.Trnk("J") + "," + DalraRoLib.Units.DalraRoLib.Trnk("K") + "," + DalraRoLib.Units.DalraRoLib.Trnk("L") + "," + DalraRoLib.Units.DalraRoLib.Trnk("M") + ") " + stokKosullari + " " + tarihKosulu + " " +
                "AND STSABIT." + kriter + " IS NOT NULL " +
                " AND STSABIT." + kriter + " <> '' ";
            if(DalraRoLib.Units.DalraRoLib.VTTipi() == TVTTipi.vtOracle)
            {
                sorguCumlesi = sorguCumlesi + " AND ROWNUM<=10 ";
            }
            // Sorting by TUTAR descending puts the largest amounts first, so with TOP 10 the ten
            // largest groups are kept.
            sorguCumlesi = sorguCumlesi + " GROUP BY STSABIT." + kriter + " ORDER BY " + "TUTAR DESC";

            // The chart title combines the drop-down's visible text with a fixed suffix, while the
            // SQL uses its validated value.
            Session.Add("TutarPieDegerler", DalraRoLib.Units.DalraRoLib.GrafikDegerDoldur(rsReport, sorguCumlesi, "KRITER","TUTAR", cmbGosterimKriter.SelectedItem.Text + " Bazında Tutarlar", false));

            // Monthly quantity: same structure as the monthly amount query, but each sum adds
            // STHAR_GCMIK only, without multiplying by STHAR_NF.
            sorguCumlesi = "SELECT " + DalraRoLib.Units.DalraRoLib.Month("STHAR_TARIH") + " AY, " + DalraRoLib.Units.DalraRoLib.NetDBNull() +
                  "(SUM(CASE WHEN STHAR_HTUR IN (" + DalraRoLib.Units.DalraRoLib.Trnk("I") + "," + DalraRoLib.Units.DalraRoLib.Trnk("J") + "," + DalraRoLib.Units.DalraRoLib.Trnk("K") + ") AND STHAR_GCKOD=" + DalraRoLib.Units.DalraRoLib.Trnk("C") + " THEN STHAR_GCMIK END),0)- " +
                  DalraRoLib.Units.DalraRoLib.NetDBNull() + "(SUM(CASE WHEN STHAR_HTUR IN (" + DalraRoLib.Units.DalraRoLib.Trnk("L") + "," + DalraRoLib.Units.DalraRoLib.Trnk("M") + ") AND STHAR_GCKOD=" + DalraRoLib.Units.DalraRoLib.Trnk("G") + " THEN STHAR_GCMIK END),0) MIKTAR " +
                  "FROM STHAR " +
                  "LEFT OUTER JOIN STSABIT ON (STSABIT.STOK_KODU=STHAR.STOK_KODU) " +
                  "WHERE STHAR_HTUR IN (" + DalraRoLib.Units.DalraRoLib.Trnk("I") + "," + DalraRoLib.Units.DalraRoLib.Trnk("J") + "," + DalraRoLib.Units.DalraRoLib.Trnk("K") + "," + DalraRoLib.Units.DalraRoLib.Trnk("L") + "," + DalraRoLib.Units.DalraRoLib.Trnk("M") + ") " +
                  "AND " + DalraRoLib.Units.DalraRoLib.Month("STHAR_TARIH") + " IS NOT NULL " + stokKosullari + " " + tarihKosulu + " " +
                  "GROUP BY " + DalraRoLib.Units.DalraRoLib.Month("STHAR_TARIH") + " ORDER BY " + DalraRoLib.Units.DalraRoLib.Month("STHAR_TARIH");

            Session.Add("MiktarBarDegerler", DalraRoLib.Units.DalraRoLib.GrafikDegerDoldur(rsReport, sorguCumlesi,"AY", "MIKTAR", "Aylık Satış Miktarları", true));

            // Same database-specific cap as the grouped amount query.
            if(DalraRoLib.Units.DalraRoLib.VTTipi() == TVTTipi.vtMSSQL)
            {
                sorguCumlesi = "SELECT " + "TOP 10" + " STSABIT." + kriter + " KRITER, ";
            }
            else
            {
                sorguCumlesi = "SELECT" + " STSABIT." + kriter + " KRITER, ";
            }
            // Grouped quantity query, built like the grouped amount query but summing quantities
            // only.
            sorguCumlesi = sorguCumlesi + DalraRoLib.Units.DalraRoLib.NetDBNull() +
                "(SUM(CASE WHEN STHAR_HTUR IN (" + DalraRoLib.Units.DalraRoLib.Trnk("I") + "," + DalraRoLib.Units.DalraRoLib.Trnk("J") + "," + DalraRoLib.Units.DalraRoLib.Trnk("K") + ") AND STHAR_GCKOD=" + DalraRoLib.Units.DalraRoLib.Trnk("C") + " THEN STHAR_GCMIK END),0)- " +
                DalraRoLib.Units.DalraRoLib.NetDBNull() + "(SUM(CASE WHEN STHAR_HTUR IN (" + DalraRoLib.Units.DalraRoLib.Trnk("L") + "," + DalraRoLib.Units.DalraRoLib.Trnk("M") + ") AND STHAR_GCKOD=" + DalraRoLib.Units.DalraRoLib.Trnk("G") + " THEN STHAR_GCMIK END),0) MIKTAR " +
                "FROM STHAR " +
                "LEFT OUTER JOIN STSABIT ON (STSABIT.STOK_KODU=STHAR.STOK_KODU) " +
                "WHERE STHAR_HTUR IN (" + DalraRoLib.Units.DalraRoLib.Trnk("I") + "," + DalraRoLib.Units.DalraRoLib.Trnk("J") + "," + DalraRoLib.Units.DalraRoLib.Trnk("K") + "," + DalraRoLib.Units.DalraRoLib.Trnk("L") + "," + DalraRoLib.Units.DalraRoLib.Trnk("M") + ") " + stokKosullari + " " + tarihKosulu + " " +
                "AND STSABIT." + kriter + " IS NOT NULL " +
                " AND STSABIT." + kriter + " <> '' ";
            if(DalraRoLib.Units.DalraRoLib.VTTipi() == TVTTipi.vtOracle)
            {
                sorguCumlesi = sorguCumlesi + " AND ROWNUM<=10 ";
            }
            // Sorting by MIKTAR descending puts the largest quantities first under the cap.
            sorguCumlesi = sorguCumlesi + " GROUP BY STSABIT." + kriter + " ORDER BY " + "MIKTAR DESC";

            Session.Add("MiktarPieDegerler", DalraRoLib.Units.DalraRoLib.GrafikDegerDoldur(rsReport, sorguCumlesi, "KRITER","MIKTAR", cmbGosterimKriter.SelectedItem.Text + " Bazında Miktarlar", false));

            // Set only after all four session entries are written.
            nroUrunSatis.TargetPage = "NetGrafikGoster.aspx";
        }

        /// <summary>
        /// Returns the drop-down's selected value for use as a column name in the SQL text, which
        /// it joins without any quoting. It throws ArgumentException unless the value is non-empty,
        /// matches an item in the list, and is made only of letters, digits and underscores; for
        /// example "KOD_1" passes, while a value containing a space or a dot is rejected.
        /// </summary>
        private string GosterimKriterAlani()
        {
            string alan = cmbGosterimKriter.SelectedValue;
            if(alan == null || alan.Length == 0 || cmbGosterimKriter.Items.FindByValue(alan) == null)
                throw new ArgumentException("cmbGosterimKriter");
            foreach(char c in alan)
            {
                if(!char.IsLetterOrDigit(c) && c != '_')
                    throw new ArgumentException("cmbGosterimKriter");
            }
            return alan;
        }

        /// <summary>
        /// Builds zero, one or two inclusive range conditions for one field. String.Compare(x, "")
        /// &gt; 0 holds for any non-empty string, while null and empty compare as not greater, so
        /// blank bounds add nothing. For example, begin "100" and an empty end give " AND
        /// STSABIT.STOK_KODU &gt;=" followed by Trnk("100"), and both blank leave Result null,
        /// which later concatenation treats as empty.
        /// </summary>
        private static string AralikKosulu(string BasDeger, string BitDeger, string AlanAdi)
        {
            string Result = default;
	        if(System.String.Compare(BasDeger, "") > 0)
            {
                Result = Result + " AND " + AlanAdi + " >=" + DalraRoLib.Units.DalraRoLib.Trnk(BasDeger);
            }
	        if(System.String.Compare(BitDeger, "") > 0)
            {
                Result = Result + " AND " + AlanAdi + " <=" + DalraRoLib.Units.DalraRoLib.Trnk(BitDeger);
            }
	        return Result;
        }

        /// <summary>
        /// Static helper that reads the page's filter text boxes through Self and joins the range
        /// conditions for stock code, group code and KOD_1 to KOD_5, each starting with " AND " so
        /// the result can follow an existing WHERE clause.
        /// </summary>
        private static string StokKosullari([In] TNetSatisRapor Self)
        {
            string Result = "";
            Result = Result + AralikKosulu(Self.txtBasStokKodu.Text, Self.txtBitStokKodu.Text, "STSABIT.STOK_KODU");
            Result = Result + AralikKosulu(Self.txtBasStokGrup.Text, Self.txtBitStokGrup.Text, "STSABIT.GRUP_KODU");
            Result = Result + AralikKosulu(Self.txtBasKod1.Text, Self.txtBitKod1.Text, "STSABIT.KOD_1");
            Result = Result + AralikKosulu(Self.txtBasKod2.Text, Self.txtBitKod2.Text, "STSABIT.KOD_2");
            Result = Result + AralikKosulu(Self.txtBasKod3.Text, Self.txtBitKod3.Text, "STSABIT.KOD_3");
            Result = Result + AralikKosulu(Self.txtBasKod4.Text, Self.txtBitKod4.Text, "STSABIT.KOD_4");
            Result = Result + AralikKosulu(Self.txtBasKod5.Text, Self.txtBitKod5.Text, "STSABIT.KOD_5");

            // Adds the two conditions that KulKisitCumle builds from the session's StokCariKisit
            // hashtable, one for STHAR stock codes and one for STHAR_ACIKLAMA, so every one of the
            // four queries gets the same extra conditions.
            Result += DalraRoLib.Units.DalraRoLib.KulKisitCumle("STHAR", "STOK_KODU", 0, Self.Session["StokCariKisit"] as System.Collections.Hashtable);
            Result += DalraRoLib.Units.DalraRoLib.KulKisitCumle("", "STHAR_ACIKLAMA", 1, Self.Session["StokCariKisit"] as System.Collections.Hashtable);
            return Result;
        }
		#endregion
	}
}
