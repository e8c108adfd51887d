/*
 * Exports invoice or order headers with their line items as nested XML written straight to the
 * response. The user picks a document type in cmbBelgeTipi and may give ranges of document numbers
 * and account codes. btTamam_Click then runs three steps in a fixed order on one TFaturaVeri
 * struct. KisitOlustur turns the inputs into two WHERE fragments, FaturaUstDoldur fills the header
 * table and FaturaKalemDoldur fills the item table, the last two reusing one shared record set.
 * The two tables are linked by a nested relation before writing. TabloAdiDondur chooses order or
 * invoice tables depending on SiparisMi, and the selection handler keeps both document-number
 * lookups pointed at the matching table.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Borland.Delphi;
using Borland.Delphi.Units;
using DalraRoLib.Units;
using NetBaseForm;
using NetOpenX;
using NetsisCOMLibrary;
using UNT_NetGuide;

namespace FaturaToXML
{
    [Borland.Delphi.TUnitNameAttribute("FaturaToXML")]
    public class TFaturaXML : NetBaseForm.TNetBaseForm
    {
        /// <summary>
        /// Passed by ref through all three steps. FaturaKisit and StharKisit set in KisitOlustur
        /// are read by the fill methods. RS is reopened by each fill method, and DR is just the row
        /// being built.
        /// </summary>
        private struct TFaturaVeri {
            public NetOpenX.NetRS RS;
            public DataTable dtUst;
            public DataTable dtKalem;
            public DataRow DR;
            public string FaturaKisit;
            public string StharKisit;
        }

        protected System.Web.UI.WebControls.Button btTamam;
        protected System.Web.UI.HtmlControls.HtmlGenericControl myhtml;
        protected System.Web.UI.WebControls.Label lblFatTip;
        protected System.Web.UI.WebControls.DropDownList cmbBelgeTipi;
        protected System.Web.UI.WebControls.Label lblBelgeNo;
        protected System.Web.UI.WebControls.TextBox txtBelgeNoBas;
        protected System.Web.UI.WebControls.TextBox txtBelgeNoBit;
        protected System.Web.UI.WebControls.Label lblCariKod;
        protected System.Web.UI.WebControls.TextBox txtCariKodBas;
        protected System.Web.UI.WebControls.TextBox txtCariKodBit;
        protected TNetGuide nrBelgeNoBas;
        protected TNetGuide nrBelgeNoBit;
        protected TNetGuide nrCariKodBas;
        protected TNetGuide nrCariKodBit;
        
        private void InitializeComponent() {
            this.cmbBelgeTipi.SelectedIndexChanged += new System.EventHandler(this.cmbBelgeTipi_SelectedIndexChanged);
            this.btTamam.Click += new System.EventHandler(this.btTamam_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        
        /// <summary>
        /// Forces the class constructor of FaturaToXML.Units.FaturaToXML to run before this page
        /// type is first used.
        /// </summary>
        static TFaturaXML() {
            RuntimeHelpers.RunClassConstructor(typeof(FaturaToXML.Units.FaturaToXML).TypeHandle);
        }
        
        private void btTamam_Click(object sender, System.EventArgs e) {
            TFaturaVeri Veri = new TFaturaVeri();
            NetsisCOMLibrary.ICore NetLib = ((NetOpenX.IKernel)Application["Kernel"]).yeniNetsisCore(Application["Sirket"] as NetOpenX.Sirket);
            Veri.RS = ((NetOpenX.IKernel)Application["Kernel"]).yeniNetRS(Application["Sirket"] as NetOpenX.Sirket);
            DataSet ds = new DataSet();
            Veri.dtUst = new DataTable();
            Veri.dtKalem = new DataTable();
            try {
                // KisitOlustur must run first because both fill methods read its fragments. The
                // fill methods also create the columns that the relation below looks up by name.
                KisitOlustur(this, ref Veri);
                FaturaUstDoldur(this, ref Veri);
                FaturaKalemDoldur(this, ref Veri);
                ds.DataSetName = "NETSIS_FATURA";
                ds.Tables.Add(Veri.dtUst);
                ds.Tables.Add(Veri.dtKalem);
                ds.Tables[0].TableName = "FATURA";
                ds.Tables[1].TableName = "KALEM";
                // Each header is matched to its items on three columns: FATIRS_NO to FISNO,
                // CARI_KODU to STHAR_ACIKLAMA, and FTIRSIP to STHAR_FTIRSIP.
                DataColumn[] ustKolonlar = new DataColumn[3];
                ustKolonlar[0] = ds.Tables["FATURA"].Columns["FATIRS_NO"];
                ustKolonlar[1] = ds.Tables["FATURA"].Columns["CARI_KODU"];
                ustKolonlar[2] = ds.Tables["FATURA"].Columns["FTIRSIP"];
                DataColumn[] kalemKolonlar = new DataColumn[3];
                kalemKolonlar[0] = ds.Tables["KALEM"].Columns["FISNO"];
                kalemKolonlar[1] = ds.Tables["KALEM"].Columns["STHAR_ACIKLAMA"];
                kalemKolonlar[2] = ds.Tables["KALEM"].Columns["STHAR_FTIRSIP"];
                // A null name lets the DataSet generate one. Passing false for createConstraints
                // adds no unique or foreign-key constraints, so duplicate header keys or items
                // without a header do not throw.
                DataRelation iliski = ds.Relations.Add(null, ustKolonlar, kalemKolonlar, false);
                // Nested makes WriteXml place each KALEM element inside its matching FATURA
                // element instead of listing the two tables separately.
                iliski.Nested = true;
                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Write("<?xml version=\"1.0\" standalone=\"yes\"?>");
                Response.Write("<?xml-stylesheet type=\"text/xsl\" href=\"fatura.xsl\"?>");
                ds.WriteXml(Response.OutputStream);
                this.myhtml.Visible = false;
            } finally {
                // Always runs: closes the shared record set, drops the core reference and frees
                // the DataSet and both tables.
                if (NetLib != null) {
                    NetLib = null;
                }
                if (Veri.RS != null) {
                    Veri.RS.Kapat();
                    Veri.RS = null;
                }
                if (ds != null) {
                    Borland.Delphi.TObjectHelper.Free(ds);
                }
                if (Veri.dtUst != null) {
                    Borland.Delphi.TObjectHelper.Free(Veri.dtUst);
                }
                if (Veri.dtKalem != null) {
                    Borland.Delphi.TObjectHelper.Free(Veri.dtKalem);
                }
            }
        }
        
        /// <summary>
        /// Both document-number lookups list from SIPANA or FATANA, as chosen by
        /// TabloAdiDondur(true, true), filtered to the selected document type.
        /// </summary>
        private void cmbBelgeTipi_SelectedIndexChanged(object sender, System.EventArgs e) {
            nrBelgeNoBas.SQL_From = " FROM " + TabloAdiDondur(true, true) + " WHERE FTIRSIP = " + DalraRoLib.Units.DalraRoLib.Trnk(cmbBelgeTipi.SelectedValue);
            nrBelgeNoBit.SQL_From = " FROM " + TabloAdiDondur(true, true) + " WHERE FTIRSIP = " + DalraRoLib.Units.DalraRoLib.Trnk(cmbBelgeTipi.SelectedValue);
        }
        
        /// <summary>
        /// After a successful FormKontrol, AdminKontrol may disable either account-code box, and
        /// the matching lookup is disabled with it. The selection handler is then called so the
        /// lookups' FROM clauses are set on every load, not only when the selection changes.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e) {
            if (DalraRoLib.Units.DalraRoLib.FormKontrol((System.Collections.Hashtable)Application["Users"], Session.SessionID, ((DalraRoLib.TNetWebStructure)Session["WebStruc"]).KullaniciAdi)) {
                ((DalraRoLib.TNetWebStructure)Session["WebStruc"]).AdminKontrol(ref this.txtCariKodBas);
                if (!this.txtCariKodBas.Enabled) {
                    this.nrCariKodBas.Enabled = false;
                }
                ((DalraRoLib.TNetWebStructure)Session["WebStruc"]).AdminKontrol(ref this.txtCariKodBit);
                if (!this.txtCariKodBit.Enabled) {
                    this.nrCariKodBit.Enabled = false;
                }
                cmbBelgeTipi_SelectedIndexChanged(sender, e);
            } else {
                Response.Redirect("../giris/NetAnaForm.aspx");
            }
        }
        
        /// <summary>
        /// True only when the selected value is "6" or "7". For example, "6" makes Durum 1, giving
        /// true, while "1" is neither and gives 0, so false.
        /// </summary>
        private bool SiparisMi() {
            int Durum = String.Compare(cmbBelgeTipi.SelectedValue, "6");
            if ((0 != Durum) && String.Compare(cmbBelgeTipi.SelectedValue, "7") != 0) {
                Durum = 0;
            } else {
                Durum = 1;
            }
            bool Result = Durum != 0;
            return Result;
        }
        
        /// <summary>
        /// Maps (order?, header?, lookup?) to a table. Orders use SIPANA for lookups, SIPAMAS for
        /// headers and SIPATRA for items. Invoices use FATANA, FATUIRS and STHAR. Rehber matters
        /// only for headers.
        /// </summary>
        private string TabloAdiDondur(bool UstMu, bool Rehber) {
            string Result;
            if (SiparisMi()) {
                if (UstMu) {
                    if (Rehber) {
                        Result = "SIPANA";
                    } else {
                        Result = "SIPAMAS";
                    }
                } else {
                    Result = "SIPATRA";
                }
            } else {
                if (UstMu) {
                    if (Rehber) {
                        Result = "FATANA";
                    } else {
                        Result = "FATUIRS";
                    }
                } else {
                    Result = "STHAR";
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Event wiring happens on every request. base.OnInit runs only on a first request with no
        /// event target; any other request gets DALRARO_CSS written to the response instead.
        /// </summary>
        protected override void OnInit(System.EventArgs e) {
            this.InitializeComponent();
            if (!this.IsPostBack && 0 == String.Compare(Request["__EVENTTARGET"] ?? "", "")) {
                base.OnInit(e);
            } else {
                Response.Write(DalraRoLib.Units.DalraRoLib.DALRARO_CSS);
            }
        }
        
        public TFaturaXML() {
        }
        
        /// <summary>
        /// FaturaKisit starts with " AND 1 = 1" because it is appended after an existing WHERE
        /// condition in the header query. StharKisit starts with " 1 = 1" because it follows WHERE
        /// directly in the item query. Every later piece then begins with AND. For example, type
        /// "1" with start number "A" gives " AND 1 = 1 AND FTIRSIP = Trnk("1") AND FATIRS_NO &gt;=
        /// Trnk("A")".
        /// </summary>
        private static void KisitOlustur(TFaturaXML Self, ref TFaturaVeri Veri) {
            Veri.FaturaKisit = " AND 1 = 1";
            Veri.StharKisit = " 1 = 1";
            Veri.FaturaKisit = Veri.FaturaKisit + " AND FTIRSIP = " + DalraRoLib.Units.DalraRoLib.Trnk(Self.cmbBelgeTipi.SelectedValue);
            Veri.StharKisit = Veri.StharKisit + " AND STHAR_FTIRSIP = " + DalraRoLib.Units.DalraRoLib.Trnk(Self.cmbBelgeTipi.SelectedValue);
            // Each bound is added only when its box holds any text, and it is applied to both
            // fragments so headers and items are filtered alike.
            if (String.Compare(Self.txtBelgeNoBas.Text, "") > 0) {
                Veri.FaturaKisit = Veri.FaturaKisit + " AND FATIRS_NO >= " + DalraRoLib.Units.DalraRoLib.Trnk(Self.txtBelgeNoBas.Text);
                Veri.StharKisit = Veri.StharKisit + " AND FISNO >= " + DalraRoLib.Units.DalraRoLib.Trnk(Self.txtBelgeNoBas.Text);
            }
            if (String.Compare(Self.txtBelgeNoBit.Text, "") > 0) {
                Veri.FaturaKisit = Veri.FaturaKisit + " AND FATIRS_NO <= " + DalraRoLib.Units.DalraRoLib.Trnk(Self.txtBelgeNoBit.Text);
                Veri.StharKisit = Veri.StharKisit + " AND FISNO <= " + DalraRoLib.Units.DalraRoLib.Trnk(Self.txtBelgeNoBit.Text);
            }
            // On the item side the account-code range is checked against STHAR_ACIKLAMA, the same
            // column the relation pairs with CARI_KODU.
            if (String.Compare(Self.txtCariKodBas.Text, "") > 0) {
                Veri.FaturaKisit = Veri.FaturaKisit + " AND CARI_KODU >= " + DalraRoLib.Units.DalraRoLib.Trnk(Self.txtCariKodBas.Text);
                Veri.StharKisit = Veri.StharKisit + " AND STHAR_ACIKLAMA >= " + DalraRoLib.Units.DalraRoLib.Trnk(Self.txtCariKodBas.Text);
            }
            if (String.Compare(Self.txtCariKodBit.Text, "") > 0) {
                Veri.FaturaKisit = Veri.FaturaKisit + " AND CARI_KODU <= " + DalraRoLib.Units.DalraRoLib.Trnk(Self.txtCariKodBit.Text);
                Veri.StharKisit = Veri.StharKisit + " AND STHAR_ACIKLAMA <= " + DalraRoLib.Units.DalraRoLib.Trnk(Self.txtCariKodBit.Text);
            }
            // KulKisitCumle appends restrictions from the session's StokCariKisit table. It
            // applies to CARI_KODU for headers, and to both STOK_KODU and STHAR_ACIKLAMA for
            // items.
            Veri.FaturaKisit = Veri.FaturaKisit + DalraRoLib.Units.DalraRoLib.KulKisitCumle("", "CARI_KODU", 1, ((System.Collections.Hashtable)Self.Session["StokCariKisit"]));
            Veri.StharKisit = Veri.StharKisit + DalraRoLib.Units.DalraRoLib.KulKisitCumle("", "STOK_KODU", 0, ((System.Collections.Hashtable)Self.Session["StokCariKisit"]));
            Veri.StharKisit = Veri.StharKisit + DalraRoLib.Units.DalraRoLib.KulKisitCumle("", "STHAR_ACIKLAMA", 1, ((System.Collections.Hashtable)Self.Session["StokCariKisit"]));
        }
        
        private static void FaturaUstDoldur(TFaturaXML Self, ref TFaturaVeri Veri) {
            // Fifteen columns are defined. The DR indexes 0–14 in the loop below depend on this
            // order.
            DataColumnCollection Cols = Veri.dtUst.Columns;
            Cols.Add("FTIRSIP", System.Type.GetType("System.String"));
            Cols.Add("FATIRS_NO", System.Type.GetType("System.String"));
            Cols.Add("TARIH", System.Type.GetType("System.DateTime"));
            Cols.Add("CARI_KODU", System.Type.GetType("System.String"));
            Cols.Add("CARI_ISIM", System.Type.GetType("System.String"));
            Cols.Add("BRUTTUTAR", System.Type.GetType("System.Double"));
            Cols.Add("MFAZ_ISKT", System.Type.GetType("System.Double"));
            Cols.Add("GEN_ISK1T", System.Type.GetType("System.Double"));
            Cols.Add("GEN_ISK2T", System.Type.GetType("System.Double"));
            Cols.Add("GEN_ISK3T", System.Type.GetType("System.Double"));
            Cols.Add("SAT_ISKT", System.Type.GetType("System.Double"));
            Cols.Add("KDV", System.Type.GetType("System.Double"));
            Cols.Add("KOD1", System.Type.GetType("System.String"));
            Cols.Add("KOD2", System.Type.GetType("System.String"));
            Cols.Add("ACIKLAMA", System.Type.GetType("System.String"));
            string SQL = "SELECT ";
            NetOpenX.TVTTipi VT = DalraRoLib.Units.DalraRoLib.VTTipi();
            string RekKaySay;
            // Same cap as the currency export: REHKAYSAY or "250", applied as TOP for MSSQL and
            // ROWNUM for Oracle.
            if (((System.Collections.Hashtable)Self.Application["DalraRoParams"])["REHKAYSAY"] != null) {
                RekKaySay = ((System.Collections.Hashtable)Self.Application["DalraRoParams"])["REHKAYSAY"].ToString();
            } else {
                RekKaySay = "250";
            }
            if (VT == NetOpenX.TVTTipi.vtMSSQL) {
                SQL = (SQL + " TOP " + RekKaySay + " ");
            }
            // The header table is joined with CASABIT on CARI_KODU = CARI_KOD, and the table names
            // carry no schema prefix here. For an MSSQL invoice this gives "SELECT  TOP 250
            // FTIRSIP, ... FROM FATUIRS, CASABIT WHERE CARI_KODU = CARI_KOD AND 1 = 1 AND FTIRSIP
            // = ...".
            SQL = SQL + "FTIRSIP, FATIRS_NO, TARIH, CARI_KODU, CARI_ISIM, BRUTTUTAR, " +
                " MFAZ_ISKT, GEN_ISK1T, GEN_ISK2T, GEN_ISK3T, SAT_ISKT, KDV, KOD1, KOD2, ACIKLAMA" +
                " FROM " + Self.TabloAdiDondur(true, false) +
                ", CASABIT" +
                " WHERE CARI_KODU = CARI_KOD" + Veri.FaturaKisit;
            if (VT == NetOpenX.TVTTipi.vtOracle) {
                SQL = (SQL + " AND ROWNUM <= " + RekKaySay);
            }
            // Opens the shared record set. FaturaKalemDoldur reopens the same object with its own
            // query afterwards.
            Veri.RS.Ac(SQL);
            while (!Veri.RS.EOF) {
                Veri.DR = Veri.dtUst.NewRow();
                Veri.DR[0] = (Veri.RS.FieldByName("FTIRSIP").AsString);
                Veri.DR[1] = (Veri.RS.FieldByName("FATIRS_NO").AsString);
                Veri.DR[2] = (Veri.RS.FieldByName("TARIH").AsDateTime);
                Veri.DR[3] = (Veri.RS.FieldByName("CARI_KODU").AsString);
                Veri.DR[4] = (Veri.RS.FieldByName("CARI_ISIM").AsString);
                Veri.DR[5] = (Veri.RS.FieldByName("BRUTTUTAR").AsFloat);
                Veri.DR[6] = (Veri.RS.FieldByName("MFAZ_ISKT").AsFloat);
                Veri.DR[7] = (Veri.RS.FieldByName("GEN_ISK1T").AsFloat);
                Veri.DR[8] = (Veri.RS.FieldByName("GEN_ISK2T").AsFloat);
                Veri.DR[9] = (Veri.RS.FieldByName("GEN_ISK3T").AsFloat);
                Veri.DR[10] = (Veri.RS.FieldByName("SAT_ISKT").AsFloat);
                Veri.DR[11] = (Veri.RS.FieldByName("KDV").AsFloat);
                Veri.DR[12] = (Veri.RS.FieldByName("KOD1").AsString);
                Veri.DR[13] = (Veri.RS.FieldByName("KOD2").AsString);
                Veri.DR[14] = (Veri.RS.FieldByName("ACIKLAMA").AsString);
                Veri.dtUst.Rows.Add(Veri.DR);
                Veri.RS.SonrakiK();
            }
        }
        
        private static void FaturaKalemDoldur(TFaturaXML Self, ref TFaturaVeri Veri) {
            // Seventeen columns are defined, and DR indexes 0–16 below follow this order. Four of
            // the names begin with STRA rather than STHAR, and the query uses them as written.
            DataColumnCollection Cols = Veri.dtKalem.Columns;
            Cols.Add("STHAR_FTIRSIP", System.Type.GetType("System.String"));
            Cols.Add("FISNO", System.Type.GetType("System.String"));
            Cols.Add("STOK_KODU", System.Type.GetType("System.String"));
            Cols.Add("STHAR_GCMIK", System.Type.GetType("System.Double"));
            Cols.Add("STHAR_ACIKLAMA", System.Type.GetType("System.String"));
            Cols.Add("STHAR_TARIH", System.Type.GetType("System.DateTime"));
            Cols.Add("STHAR_NF", System.Type.GetType("System.Double"));
            Cols.Add("STHAR_BF", System.Type.GetType("System.Double"));
            Cols.Add("STHAR_SATISK", System.Type.GetType("System.Double"));
            Cols.Add("STHAR_MALFISK", System.Type.GetType("System.Double"));
            Cols.Add("STHAR_SATISK2", System.Type.GetType("System.Double"));
            Cols.Add("STRA_SATISK3", System.Type.GetType("System.Double"));
            Cols.Add("STRA_SATISK4", System.Type.GetType("System.Double"));
            Cols.Add("STRA_SATISK5", System.Type.GetType("System.Double"));
            Cols.Add("STRA_SATISK6", System.Type.GetType("System.Double"));
            Cols.Add("STHAR_DOVTIP", System.Type.GetType("System.Double"));
            Cols.Add("STHAR_DOVFIAT", System.Type.GetType("System.Double"));
            // Only StharKisit filters this query, and no row cap is applied.
            Veri.RS.Ac(" SELECT STHAR_FTIRSIP, FISNO, STOK_KODU, STHAR_GCMIK, STHAR_ACIKLAMA, STHAR_TARIH, STHAR_NF, STHAR_BF, STHAR_SATISK, STHAR_MALFISK, STHAR_SATISK2,  STRA_SATISK3, STRA_SATISK4, STRA_SATISK5,STRA_SATISK6, STHAR_DOVTIP, STHAR_DOVFIAT FROM " + Self.TabloAdiDondur(false, false) + " WHERE " + Veri.StharKisit);
            // Moves to the first record before the loop.
            Veri.RS.IlkK();
            while (!Veri.RS.EOF) {
                Veri.DR = Veri.dtKalem.NewRow();
                Veri.DR[0] = (Veri.RS.FieldByName("STHAR_FTIRSIP").AsString);
                Veri.DR[1] = (Veri.RS.FieldByName("FISNO").AsString);
                Veri.DR[2] = (Veri.RS.FieldByName("STOK_KODU").AsString);
                Veri.DR[3] = (Veri.RS.FieldByName("STHAR_GCMIK").AsFloat);
                Veri.DR[4] = (Veri.RS.FieldByName("STHAR_ACIKLAMA").AsString);
                Veri.DR[5] = (Veri.RS.FieldByName("STHAR_TARIH").AsDateTime);
                Veri.DR[6] = (Veri.RS.FieldByName("STHAR_NF").AsFloat);
                Veri.DR[7] = (Veri.RS.FieldByName("STHAR_BF").AsFloat);
                Veri.DR[8] = (Veri.RS.FieldByName("STHAR_SATISK").AsFloat);
                Veri.DR[9] = (Veri.RS.FieldByName("STHAR_MALFISK").AsFloat);
                Veri.DR[10] = (Veri.RS.FieldByName("STHAR_SATISK2").AsFloat);
                Veri.DR[11] = (Veri.RS.FieldByName("STRA_SATISK3").AsFloat);
                Veri.DR[12] = (Veri.RS.FieldByName("STRA_SATISK4").AsFloat);
                Veri.DR[13] = (Veri.RS.FieldByName("STRA_SATISK5").AsFloat);
                Veri.DR[14] = (Veri.RS.FieldByName("STRA_SATISK6").AsFloat);
                // AsInteger is read, but the column was declared Double, so the stored value takes
                // the column's Double type.
                Veri.DR[15] = (Veri.RS.FieldByName("STHAR_DOVTIP").AsInteger);
                Veri.DR[16] = (Veri.RS.FieldByName("STHAR_DOVFIAT").AsFloat);
                Veri.dtKalem.Rows.Add(Veri.DR);
                Veri.RS.SonrakiK();
            }
        }
    }
}
