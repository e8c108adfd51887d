/*
 * Builds a report page that lists the stock purchase and sale movements of one customer account
 * over a date range, narrowed by optional stock, group and code ranges. OnInit checks the user's
 * rights and arranges the filter controls into a table. It nests that table inside a loaded
 * report-query user control and wires the control's BeforeReportInit event to AlimSatimReportInit.
 * When that event fires, the handler reads the customer's name and builds a SQL statement from the
 * filter values. It copies the result set into a DataTable and hands the control both the data and
 * a TRapor that describes column names, number formats, totals and grouping. Page_Load only
 * adjusts the customer field and its guide for the current user.
 */
using System;
using System.Linq;
using DalraRoLib.Units;
using System.Data;
using Borland.Delphi.Units;
using NetOpenX;

namespace NetAlimSatimRapor
{
    [Borland.Delphi.TUnitName("NetAlimSatimRapor")]
    public class TNetAlimSatimRapor: NetMainForm.TNetMainForm
    {
        /// <summary>
        /// Layout table for the filter rows. OnInit fills it and then nests it in the report
        /// control's WorkAreaPanel.
        /// </summary>
        protected System.Web.UI.WebControls.Table tblAlimSatimOnSorgu;
        protected System.Web.UI.WebControls.Panel pnlStokOnSorgu;
        protected System.Web.UI.WebControls.Label lblGrupKodu;
        protected System.Web.UI.WebControls.TextBox txtBasGrupKodu;
        protected System.Web.UI.WebControls.TextBox txtBitGrupKodu;
        protected System.Web.UI.WebControls.Label lblCariKodu;
        protected System.Web.UI.WebControls.TextBox txtCariKodu;
        protected System.Web.UI.WebControls.Label lblAlimSatim;
        /// <summary>
        /// Index 0 leaves purchases and sales unfiltered. Index 1 restricts the query to
        /// STHAR_GCKOD 'G' and index 2 to 'C'.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList cmbAlimSatim;
        protected System.Web.UI.WebControls.Label lblTarih;
        /// <summary>
        /// Inclusive start and end of the STHAR_TARIH filter. OnInit gives both a default value.
        /// </summary>
        protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBasTar;
        protected DevExpress.Web.ASPxDataControls.ASPxDateEdit xdeBitTar;
        protected System.Web.UI.HtmlControls.HtmlForm NetForm;
        /// <summary>
        /// Each TNetGuide is added to the same table cell as the text box it sits beside.
        /// </summary>
        protected UNT_NetGuide.TNetGuide nrBasGrupKodu;
        protected UNT_NetGuide.TNetGuide nrBitGrupKodu;
        protected UNT_NetGuide.TNetGuide nrCari;
        protected UNT_NetGuide.TNetGuide nrBasKod1;
        protected UNT_NetGuide.TNetGuide nrBitKod1;
        protected System.Web.UI.WebControls.TextBox txtBasKod1;
        protected System.Web.UI.WebControls.TextBox txtBitKod1;
        protected System.Web.UI.WebControls.Label lblKod1;
        protected System.Web.UI.WebControls.Label lblKod2;
        protected System.Web.UI.WebControls.TextBox txtBasKod2;
        protected System.Web.UI.WebControls.TextBox txtBitKod2;
        protected UNT_NetGuide.TNetGuide nrBasKod2;
        protected UNT_NetGuide.TNetGuide nrBitKod2;
        protected UNT_NetGuide.TNetGuide nrBasKod3;
        protected UNT_NetGuide.TNetGuide nrBitKod3;
        protected UNT_NetGuide.TNetGuide nrBasKod4;
        protected UNT_NetGuide.TNetGuide nrBitKod4;
        protected UNT_NetGuide.TNetGuide nrBasKod5;
        protected UNT_NetGuide.TNetGuide nrBitKod5;
        protected System.Web.UI.WebControls.Label lblStokKodu;
        protected System.Web.UI.WebControls.TextBox txtBasStokKodu;
        protected System.Web.UI.WebControls.TextBox txtBitStokKodu;
        protected UNT_NetGuide.TNetGuide nrBasStokKodu;
        protected UNT_NetGuide.TNetGuide nrBitStokKodu;
        protected System.Web.UI.HtmlControls.HtmlInputHidden data;
        protected System.Web.UI.HtmlControls.HtmlInputHidden format;
        protected System.Web.UI.WebControls.TextBox txtBasKod3;
        protected System.Web.UI.WebControls.TextBox txtBitKod3;
        protected System.Web.UI.WebControls.TextBox txtBasKod4;
        protected System.Web.UI.WebControls.TextBox txtBitKod4;
        protected System.Web.UI.WebControls.TextBox txtBasKod5;
        protected System.Web.UI.WebControls.TextBox txtBitKod5;
        protected System.Web.UI.WebControls.Label lblKod3;
        protected System.Web.UI.WebControls.Label lblKod4;
        protected System.Web.UI.WebControls.Label lblKod5;
        /// <summary>
        /// Created with LoadControl in OnInit only when the rights check passes.
        /// AlimSatimReportInit and the event wiring assume it exists.
        /// </summary>
        internal NetRaporOnsorgu.TNetRaporOnSorgu nroAlimSatim;

        /// <summary>
        /// Attaches Page_Load. OnInit calls this before base.OnInit, so the handler is in place
        /// before the Load event can be raised.
        /// </summary>
        private void InitializeComponent()
        {
            Load += new EventHandler(Page_Load);
        }

        /// <summary>
        /// AdminKontrol receives the customer text box by reference and may change its state. When
        /// the box ends up disabled, its lookup guide is hidden as well, so the two stay
        /// consistent.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            NetWebStruc.AdminKontrol(ref txtCariKodu);
            if (!txtCariKodu.Enabled)
            {
                nrCari.Visible = false;
            }
        }

        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);

            // All setup depends on Menu being visible. When it is not, neither the filter form is
            // built nor the redirect happens.
            if (Menu.Visible)
            {
                // Two checks must both pass. The first is the form check for this session's user
                // in the Users hashtable. The second is the company right check for
                // DALRARO_MODULNO with 5 and haKararli. If either fails, the user is sent to the
                // main form.
                if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as System.Collections.Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) && (Session["KulSirket"] as Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 5, TNXHakTipi.haKararli))
                {
                    // Moves the page's own form into the work area cell of the base layout.
                    WorkAreaCell.Controls.Add(FindControl("NetForm"));
                    InternetLib.Units.InternetLib.createTable(ref tblAlimSatimOnSorgu, 100, 0, System.Web.UI.WebControls.HorizontalAlign.Center, 1, 1);
                    // Each range row is built by passing the label and its input boxes. The
                    // returned row is then used to drop the guides into cells 1 and 2, next to the
                    // start and end boxes.
                    System.Web.UI.WebControls.TableRow aRow = InternetLib.Units.InternetLib.addTableRowWithComponents(tblAlimSatimOnSorgu, lblCariKodu, txtCariKodu);
                    aRow.Cells[1].Controls.Add(nrCari);
                    InternetLib.Units.InternetLib.addTableRowWithComponents(tblAlimSatimOnSorgu, lblAlimSatim, cmbAlimSatim);
                    // The date row gets two date editors and no guides.
                    InternetLib.Units.InternetLib.addTableRowWithComponents(tblAlimSatimOnSorgu, lblTarih, xdeBasTar, xdeBitTar);
                    aRow = InternetLib.Units.InternetLib.addTableRowWithComponents(tblAlimSatimOnSorgu, lblStokKodu, txtBasStokKodu, txtBitStokKodu);
                    aRow.Cells[1].Controls.Add(nrBasStokKodu);
                    aRow.Cells[2].Controls.Add(nrBitStokKodu);
                    aRow = InternetLib.Units.InternetLib.addTableRowWithComponents(tblAlimSatimOnSorgu, lblGrupKodu, txtBasGrupKodu, txtBitGrupKodu);
                    aRow.Cells[1].Controls.Add(nrBasGrupKodu);
                    aRow.Cells[2].Controls.Add(nrBitGrupKodu);
                    aRow = InternetLib.Units.InternetLib.addTableRowWithComponents(tblAlimSatimOnSorgu, lblKod1, txtBasKod1, txtBitKod1);
                    aRow.Cells[1].Controls.Add(nrBasKod1);
                    aRow.Cells[2].Controls.Add(nrBitKod1);
                    aRow = InternetLib.Units.InternetLib.addTableRowWithComponents(tblAlimSatimOnSorgu, lblKod2, txtBasKod2, txtBitKod2);
                    aRow.Cells[1].Controls.Add(nrBasKod2);
                    aRow.Cells[2].Controls.Add(nrBitKod2);
                    aRow = InternetLib.Units.InternetLib.addTableRowWithComponents(tblAlimSatimOnSorgu, lblKod3, txtBasKod3, txtBitKod3);
                    aRow.Cells[1].Controls.Add(nrBasKod3);
                    aRow.Cells[2].Controls.Add(nrBitKod3);
                    aRow = InternetLib.Units.InternetLib.addTableRowWithComponents(tblAlimSatimOnSorgu, lblKod4, txtBasKod4, txtBitKod4);
                    aRow.Cells[1].Controls.Add(nrBasKod4);
                    aRow.Cells[2].Controls.Add(nrBitKod4);
                    aRow = InternetLib.Units.InternetLib.addTableRowWithComponents(tblAlimSatimOnSorgu, lblKod5, txtBasKod5, txtBitKod5);
                    aRow.Cells[1].Controls.Add(nrBasKod5);
                    aRow.Cells[2].Controls.Add(nrBitKod5);
                    InternetLib.Units.InternetLib.DateEditCss(xdeBasTar);
                    InternetLib.Units.InternetLib.DateEditCss(xdeBitTar);
                    // The default range runs from the first day of the current year up to today.
                    xdeBasTar.SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
                    xdeBitTar.SelectedDate = DateTime.Today;
                    // The control's caption, ID and Excel option are set before it is added to
                    // pnlStokOnSorgu. The filter table is then placed in the control's
                    // WorkAreaPanel.
                    nroAlimSatim = LoadControl("..\\UserControl\\NetRaporOnsorgu.ascx") as NetRaporOnsorgu.TNetRaporOnSorgu;
                    nroAlimSatim.QueryCaption.Text = "<h2>Ürün Bazında Alım Satım Raporu</h2>";
                    nroAlimSatim.ID = "nroAlimSatim";
                    nroAlimSatim.ShowExcelOpt = true;
                    pnlStokOnSorgu.Controls.Add(nroAlimSatim);
                    nroAlimSatim.WorkAreaPanel.Controls.Add(tblAlimSatimOnSorgu);
                    // Report data is produced only in response to this event.
                    nroAlimSatim.BeforeReportInit += AlimSatimReportInit;

                }
                else
                {
                    Response.Redirect("../giris/NetAnaForm.aspx");
                }
            }
        }

        /// <summary>
        /// Copies the first min(source.Length, target.Length) items of source into the fresh target
        /// and returns target. A null source yields an all-default array. For example, an 8-item
        /// source and a 10-item target keep the 8 values and leave items 8 and 9 at their default.
        /// </summary>
        private static T[] combineArray<T>(T[] source, T[] target)
        {
            if (source != null)
                System.Array.Copy(source, target, System.Math.Min(source.Length, target.Length));
            return target;
        }

        protected void AlimSatimReportInit()
        {
            // Collects the column layout, formats, totals and grouping that go to
            // nroAlimSatim.ReportFormat at the end.
            RaporKolonlar.TRapor aRapor = new RaporKolonlar.TRapor();
            string cariIsim = "";
            string cariKodu = txtCariKodu.Text;
            // Looks up the customer's name. If no row matches, cariIsim stays empty, and every
            // report row shows the code followed by " - ".
            string oKomut = "SELECT CARI_ISIM FROM CASABIT WHERE CARI_KOD = " + DalraRoLib.Units.DalraRoLib.Trnk(cariKodu);
            // The same recordset is closed and reused for the main query below.
            NetOpenX.NetRS oRS = Krnl.yeniNetRS(Srkt);
            oRS.Ac(oKomut);
            if(!oRS.EOF) 
                cariIsim = oRS.FieldByName("CARI_ISIM").AsString;
            oRS.Kapat();
            // The main query joins stock movements to the stock master and left-joins ESNYAPMAS,
            // so movements without a YAPKOD match are kept with empty YAPKOD details. It keeps
            // rows whose STHAR_ACIKLAMA equals the customer code, whose STHAR_HTUR is I, J or K,
            // and whose date lies inclusively within both editors' dates, converted with
            // DateToDBStr.
            oKomut = " SELECT STHAR_TARIH, STHAR_GCKOD, STHAR.STOK_KODU, STHAR_GCMIK, STHAR_BF, STHAR_NF, STOK_ADI" +
                     " , STHAR.YAPKOD YAPKOD, YAPACIK " +
                     " FROM STSABIT, STHAR LEFT OUTER JOIN ESNYAPMAS ON (STHAR.YAPKOD = ESNYAPMAS.YAPKOD)" +
                     " WHERE STHAR.STOK_KODU = STSABIT.STOK_KODU " +
                     " AND STHAR_ACIKLAMA = " + DalraRoLib.Units.DalraRoLib.Trnk(cariKodu) + " " +
                     " AND ((STHAR_HTUR = 'I') or (STHAR_HTUR='J') or (STHAR_HTUR='K')) " +
                     " AND STHAR_TARIH >= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(xdeBasTar.SelectedDate)) +
                     " AND STHAR_TARIH <= " + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(xdeBitTar.SelectedDate));
            // Each range bound is added only when its box has text, so an empty box leaves that
            // side open. For example, filling only txtBasKod1 adds "KOD_1 >=" that value with no
            // upper bound.
            if (txtBasStokKodu.Text.CompareTo("") > 0)
                oKomut = oKomut + " AND STHAR.STOK_KODU >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasStokKodu.Text);
            if (txtBitStokKodu.Text.CompareTo("") > 0)
                oKomut = oKomut + " AND STHAR.STOK_KODU <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitStokKodu.Text);
            if(txtBasKod1.Text.CompareTo("") > 0)
                oKomut = oKomut + " AND STSABIT.KOD_1 >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasKod1.Text);
            if(txtBitKod1.Text.CompareTo("") > 0)
                oKomut = oKomut + " AND STSABIT.KOD_1 <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitKod1.Text);
            if(txtBasKod2.Text.CompareTo("") > 0)
                oKomut = oKomut + " AND STSABIT.KOD_2 >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasKod2.Text);
            if(txtBitKod2.Text.CompareTo("") > 0)
                oKomut = oKomut + " AND STSABIT.KOD_2 <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitKod2.Text);
            if (txtBasKod3.Text.CompareTo("") > 0)
                oKomut = oKomut + " AND STSABIT.KOD_3 >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasKod3.Text);
            if (txtBitKod3.Text.CompareTo("") > 0)
                oKomut = oKomut + " AND STSABIT.KOD_3 <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitKod3.Text);
            if (txtBasKod4.Text.CompareTo("") > 0)
                oKomut = oKomut + " AND STSABIT.KOD_4 >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasKod4.Text);
            if (txtBitKod4.Text.CompareTo("") > 0)
                oKomut = oKomut + " AND STSABIT.KOD_4 <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitKod4.Text);
            if (txtBasKod5.Text.CompareTo("") > 0)
                oKomut = oKomut + " AND STSABIT.KOD_5 >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasKod5.Text);
            if (txtBitKod5.Text.CompareTo("") > 0)
                oKomut = oKomut + " AND STSABIT.KOD_5 <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitKod5.Text);
            if (txtBasGrupKodu.Text.CompareTo("") > 0)
                oKomut = oKomut + " AND STSABIT.GRUP_KODU >= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBasGrupKodu.Text);
            if (txtBitGrupKodu.Text.CompareTo("") > 0)
                oKomut = oKomut + " AND STSABIT.GRUP_KODU <= " + DalraRoLib.Units.DalraRoLib.Trnk(txtBitGrupKodu.Text);
            // Index 0, or any index other than 1 and 2, adds no movement-code filter.
            if (cmbAlimSatim.SelectedIndex == 1)
            	oKomut += " AND STHAR_GCKOD = " + DalraRoLib.Units.DalraRoLib.Trnk("G");
            else if (cmbAlimSatim.SelectedIndex == 2)
            	oKomut += " AND STHAR_GCKOD = " + DalraRoLib.Units.DalraRoLib.Trnk("C");
            // Two KulKisitCumle clauses built from the session's StokCariKisit table are spliced
            // in as returned. The first covers STOK_KODU with 0 and the second STHAR_ACIKLAMA with
            // 1. They come after all filters and before ORDER BY.
            oKomut += DalraRoLib.Units.DalraRoLib.KulKisitCumle("STHAR", "STOK_KODU", 0, Session["StokCariKisit"] as System.Collections.Hashtable);
            oKomut += DalraRoLib.Units.DalraRoLib.KulKisitCumle("STHAR", "STHAR_ACIKLAMA", 1, Session["StokCariKisit"] as System.Collections.Hashtable);           
            // Rows are sorted by date and then by stock code, and the report keeps that order.
            oKomut += " ORDER BY STHAR_TARIH, STHAR.STOK_KODU";
            // Decimal counts for quantity and amount columns are read once and reused for both row
            // and total formats.
            short iTutarondalik = NetWebStruc.TutarOndalik;
            short iMiktarondalik = NetWebStruc.MiktarOndalik;
            DataTable raporTablosu = new DataTable();
            // The report flag is set before opening. The rows are then read forward once with
            // SonrakiK.
            oRS.ReportQuery = true; // Report querysini true et
            oRS.OpenByUniDirectional(oKomut);
            // Columns are later filled by position, so this order must match the indexes used in
            // the loop and the names in RaporKolonIsimleri.
            raporTablosu.Columns.Add("CariAciklama", System.Type.GetType("System.String"));
            raporTablosu.Columns.Add("Tarih", System.Type.GetType("System.String"));
            raporTablosu.Columns.Add("StokKodu", System.Type.GetType("System.String"));
            raporTablosu.Columns.Add("StokAdi", System.Type.GetType("System.String"));
            raporTablosu.Columns.Add("AlSat", System.Type.GetType("System.String"));
            raporTablosu.Columns.Add("Miktar", System.Type.GetType("System.Double"));
            raporTablosu.Columns.Add("BrutFiyat", System.Type.GetType("System.Double"));
            raporTablosu.Columns.Add("NetFiyat", System.Type.GetType("System.Double"));
            // With EsnekYapilandirma on, the table has 10 columns instead of 8. The same flag is
            // read again in the loop and for the name and format arrays, and all of these must
            // agree.
            if ((Application["SirketParams"] as SirketParametreler).EsnekYapilandirma)
            {
                raporTablosu.Columns.Add("YapKod", System.Type.GetType("System.String"));
                raporTablosu.Columns.Add("YapAcik", System.Type.GetType("System.String"));
            }
            while (!oRS.EOF)
            {
                DataRow raporSatiri = raporTablosu.NewRow();
                // Every row carries the same "code - name" text, which is also the grouping
                // column.
                raporSatiri[0] = cariKodu + " - " + cariIsim;
                raporSatiri[1] = oRS.FieldByName("STHAR_TARIH").AsString;
                raporSatiri[2] = oRS.FieldByName("STOK_KODU").AsString;
                raporSatiri[3] = oRS.FieldByName("STOK_ADI").AsString;
                // Only "G" maps to 'A'. Any other movement code, including "C", is shown as 'S'.
                if (oRS.FieldByName("STHAR_GCKOD").AsString.CompareTo("G") == 0)
                    raporSatiri[4] = 'A';
                else
                    raporSatiri[4] = 'S';
                // Quantity, gross price and net price are stored as doubles so the report can
                // total them.
                raporSatiri[5] = oRS.FieldByName("STHAR_GCMIK").AsFloat;
                raporSatiri[6] = oRS.FieldByName("STHAR_BF").AsFloat;
                raporSatiri[7] = oRS.FieldByName("STHAR_NF").AsFloat;
                if ((Application["SirketParams"] as SirketParametreler).EsnekYapilandirma)
                {
                    raporSatiri[8] = oRS.FieldByName("YAPKOD").AsString;
                    raporSatiri[9] = oRS.FieldByName("YAPACIK").AsString;
                }
                raporTablosu.Rows.Add(raporSatiri);
                // Advancing here is what ends the loop. Without this call, EOF would never be
                // reached.
                oRS.SonrakiK();
            }
            oRS.Kapat();
            // The filled table becomes the control's data source. The format object is assigned
            // last.
            nroAlimSatim.DataSource = raporTablosu;

            // Sizes the name array to 8. When EsnekYapilandirma is on, a second call widens it to
            // 10 and keeps the first 8 entries.
            aRapor.RaporKolonIsimleri = combineArray(aRapor.RaporKolonIsimleri, new string[8]);
            if ((Application["SirketParams"] as SirketParametreler).EsnekYapilandirma)
                aRapor.RaporKolonIsimleri = combineArray(aRapor.RaporKolonIsimleri, new string[10]);
            // These names must equal the DataTable column names, in the same positions.
            aRapor.RaporKolonIsimleri[0] = "CariAciklama";
            aRapor.RaporKolonIsimleri[1] = "Tarih";
            aRapor.RaporKolonIsimleri[2] = "StokKodu";
            aRapor.RaporKolonIsimleri[3] = "StokAdi";
            aRapor.RaporKolonIsimleri[4] = "AlSat";
            aRapor.RaporKolonIsimleri[5] = "Miktar";
            aRapor.RaporKolonIsimleri[6] = "BrutFiyat";
            aRapor.RaporKolonIsimleri[7] = "NetFiyat";
            if ((Application["SirketParams"] as SirketParametreler).EsnekYapilandirma)
            {
                aRapor.RaporKolonIsimleri[8] = "YapKod";
                aRapor.RaporKolonIsimleri[9] = "YapAcik";
            }
            aRapor.RaporKolonFormati = combineArray(aRapor.RaporKolonFormati, new int[8]);
            if ((Application["SirketParams"] as SirketParametreler).EsnekYapilandirma)
                aRapor.RaporKolonFormati = combineArray(aRapor.RaporKolonFormati, new int[10]);
            // Text columns use -1. Numeric columns use the decimal counts read above, for example
            // 2 amount decimals for BrutFiyat and NetFiyat when TutarOndalik is 2.
            aRapor.RaporKolonFormati[0] = -1;
            aRapor.RaporKolonFormati[1] = -1;
            aRapor.RaporKolonFormati[2] = -1;
            aRapor.RaporKolonFormati[3] = -1;
            aRapor.RaporKolonFormati[4] = -1;
            aRapor.RaporKolonFormati[5] = iMiktarondalik;
            aRapor.RaporKolonFormati[6] = iTutarondalik;
            aRapor.RaporKolonFormati[7] = iTutarondalik;
            if ((Application["SirketParams"] as SirketParametreler).EsnekYapilandirma)
            {
                aRapor.RaporKolonFormati[8] = -1;
                aRapor.RaporKolonFormati[9] = -1;
            }

            // Only the quantity and the two price columns are totalled, each with the same
            // decimals as its detail column.
            aRapor.ToplanacakKolonIsimleri = combineArray(aRapor.ToplanacakKolonIsimleri, new string[3]);
            aRapor.ToplanacakKolonIsimleri[0] = "Miktar";
            aRapor.ToplanacakKolonIsimleri[1] = "BrutFiyat";
            aRapor.ToplanacakKolonIsimleri[2] = "NetFiyat";
            aRapor.ToplanacakKolonFormati = combineArray(aRapor.ToplanacakKolonFormati, new int[3]);
            aRapor.ToplanacakKolonFormati[0] = iMiktarondalik;
            aRapor.ToplanacakKolonFormati[1] = iTutarondalik;
            aRapor.ToplanacakKolonFormati[2] = iTutarondalik;

            // Grouping by CariAciklama gives a single group, because every row carries the same
            // value.
            aRapor.GruplanacakKolonIsimleri = combineArray(aRapor.GruplanacakKolonIsimleri, new string[1]);
            aRapor.GruplanacakKolonIsimleri[0] = "CariAciklama";
            aRapor.RaporBaslik = "Alım Satım Raporu";
            // KayitVarMi is set to true only when at least one row was read. Otherwise it keeps
            // the value it had on the new TRapor.
            if (raporTablosu.Rows.Count > 0)
                aRapor.KayitVarMi = true;
            // The finished layout is handed to the report control together with the DataSource set
            // above.
            nroAlimSatim.ReportFormat = aRapor;
        }
    }
}
