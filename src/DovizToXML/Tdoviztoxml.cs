/*
 * Clicking the button exports currency rate records as XML and writes them to the response in
 * place of the page. btTamam_Click gets a core object from the kernel and company held in
 * Application state, then passes it and an empty DataTable to DovizDoldur inside a TDovizVeri
 * struct. DovizDoldur defines six columns and builds a SELECT joining DOVIZ and KUR on SIRA. It
 * adds optional date bounds from the two date editors, a configurable extra clause and a row cap
 * that depends on the database type, then copies each record into the table. Page_Load sends users
 * who fail FormKontrol back to the login page.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using NetBaseForm;
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DalraRoLib.Units;
using NetOpenX;


namespace DovizToXML
{
    [Borland.Delphi.TUnitNameAttribute("DovizToXML")]
    public class Tdoviztoxml : NetBaseForm.TNetBaseForm
    {
        /// <summary>
        /// Carries state from btTamam_Click into DovizDoldur. It is a struct, so it is passed by
        /// ref, and FSQL written inside DovizDoldur stays visible to the caller.
        /// </summary>
        private struct TDovizVeri {
            public NetsisCOMLibrary.ICore NetLib;
            public DataTable dtDoviz;
            public string FSQL;
        }

        /// <summary>
        /// Holds the database type, read once in DovizDoldur and passed by ref to TabloAdiDondur so
        /// every table name gets the same prefix.
        /// </summary>
        private struct TVTBilgi {
            public NetOpenX.TVTTipi VT;
        }

        protected System.Web.UI.HtmlControls.HtmlGenericControl myhtml;
        protected System.Web.UI.WebControls.Label lbTarih;
        protected System.Web.UI.WebControls.Button btTamam;
        protected DevExpress.Web.ASPxDataControls.ASPxDateEdit trhBasTar;
        protected DevExpress.Web.ASPxDataControls.ASPxDateEdit trhBitTar;
        protected System.Web.UI.HtmlControls.HtmlForm NetForm;
        
        private void InitializeComponent() {
            this.btTamam.Click += new System.EventHandler(this.btTamam_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        
        /// <summary>
        /// Forces the class constructor of DovizToXML.Units.DovizToXML to run before this page type
        /// is first used.
        /// </summary>
        static Tdoviztoxml() {
            RuntimeHelpers.RunClassConstructor(typeof(DovizToXML.Units.DovizToXML).TypeHandle);
        }
        
        private void btTamam_Click(object sender, System.EventArgs e) {
            TDovizVeri Veri = new TDovizVeri();
            // DovizDoldur calls NetLibDB().DBDateStr on this core to format the date bounds, so it
            // must be assigned before that call.
            Veri.NetLib = ((NetOpenX.IKernel)Application["Kernel"]).yeniNetsisCore(Application["Sirket"] as NetOpenX.Sirket);
            DataSet ds = new DataSet();
            Veri.dtDoviz = new DataTable();
            try {
                DovizDoldur(ref Veri, this);
                // In the written XML these names become the root element and the per-row element:
                // NETSIS_DOVIZ wrapping repeated NETSIS_KUR elements.
                ds.DataSetName = "NETSIS_DOVIZ";
                ds.Tables.Add(Veri.dtDoviz);
                ds.Tables[0].TableName = "NETSIS_KUR";
                // The response is cleared and typed as XML before the declaration and stylesheet
                // instruction are written, so they come ahead of the data.
                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Write("<?xml version=\"1.0\" standalone=\"yes\"?>");
                Response.Write("<?xml-stylesheet type=\"text/xsl\" href=\"dovizdenXML.xsl\"?>");
                ds.WriteXml(Response.OutputStream);
                // Hiding myhtml keeps its markup from being rendered after the XML.
                this.myhtml.Visible = false;
            } finally {
                // Runs even if the query throws; the core reference is only dropped, while the
                // DataSet and table are freed through TObjectHelper.Free.
                if (Veri.NetLib != null) {
                    Veri.NetLib = null;
                }
                if (ds != null) {
                    Borland.Delphi.TObjectHelper.Free(ds);
                }
                if (Veri.dtDoviz != null) {
                    Borland.Delphi.TObjectHelper.Free(Veri.dtDoviz);
                }
            }
        }
        
        private void Page_Load(object sender, System.EventArgs e) {
            if (!DalraRoLib.Units.DalraRoLib.FormKontrol((System.Collections.Hashtable)Application["Users"], Session.SessionID, ((DalraRoLib.TNetWebStructure)Session["WebStruc"]).KullaniciAdi)) {
                Response.Redirect("../giris/NetAnaForm.aspx");
            }
        }
        
        protected override void OnInit(System.EventArgs e) {
            // base.OnInit runs only on a first request with no event target. Both date editors are
            // set to today on every init.
            if (!this.IsPostBack && 0 == String.Compare(Request["__EVENTTARGET"] ?? "", "")) {
                base.OnInit(e);
            }
            this.InitializeComponent();
            this.trhBasTar.SelectedDate = DateTime.Today;
            this.trhBitTar.SelectedDate = DateTime.Today;
        }
        
        public Tdoviztoxml() {
        }
		
        private static void DovizDoldur(ref TDovizVeri Veri, Tdoviztoxml Self) {
            TVTBilgi Bilgi = new TVTBilgi();
            System.Data.DataRow dr;
            DataColumnCollection Cols;
            // A record set is made from the same kernel and company; it is closed in the finally
            // block whatever happens.
            NetOpenX.NetRS RS = ((NetOpenX.IKernel)Self.Application["Kernel"]).yeniNetRS(Self.Application["Sirket"] as NetOpenX.Sirket);
            Bilgi.VT = DalraRoLib.Units.DalraRoLib.VTTipi();
            string RekKaySay;
            // REHKAYSAY caps the row count, defaulting to "250". It becomes TOP for MSSQL or
            // ROWNUM for Oracle; other database types get no cap.
            if (((System.Collections.Hashtable)Self.Application["DalraRoParams"])["REHKAYSAY"] != null) {
                RekKaySay = Convert.ToString(((System.Collections.Hashtable)Self.Application["DalraRoParams"])["REHKAYSAY"]);
            } else {
                RekKaySay = "250";
            }
            try {
                Cols = Veri.dtDoviz.Columns;
                Cols.Add("DOVIZ_TIPI", System.Type.GetType("System.String"));
                Cols.Add("TARIH", System.Type.GetType("System.DateTime"));
                Cols.Add("DOV_ALIS", System.Type.GetType("System.Double"));
                Cols.Add("DOV_SATIS", System.Type.GetType("System.Double"));
                Cols.Add("EFF_ALIS", System.Type.GetType("System.Double"));
                Cols.Add("EFF_SATIS", System.Type.GetType("System.Double"));
                Veri.FSQL = (" SELECT ");
                if (Bilgi.VT == NetOpenX.TVTTipi.vtMSSQL) {
                    Veri.FSQL = (Veri.FSQL + " TOP " + RekKaySay + " ");
                }
                // With MSSQL and the default cap this gives " SELECT  TOP 250  ISIM DOVIZ_TIPI,
                // ... FROM NETSIS..DOVIZ , NETSIS..KUR KUR WHERE DOVIZ.SIRA = KUR.SIRA".
                Veri.FSQL = (Veri.FSQL + " ISIM DOVIZ_TIPI, TARIH, DOV_ALIS, DOV_SATIS, EFF_ALIS, EFF_SATIS" + " FROM " + TabloAdiDondur(ref Bilgi, "DOVIZ", "") + ", " + TabloAdiDondur(ref Bilgi, "KUR", "KUR") + " WHERE DOVIZ.SIRA = KUR.SIRA");
                // A bound is added only when the editor shows any text. The date is formatted by
                // DBDateStr and wrapped by Trnk.
                if (String.Compare(Self.trhBasTar.DisplayText, "") > 0) {
                    Veri.FSQL = (Veri.FSQL + " AND TARIH >= " + DalraRoLib.Units.DalraRoLib.Trnk(Veri.NetLib.NetLibDB().DBDateStr(Self.trhBasTar.SelectedDate)));
                }
                if (String.Compare(Self.trhBitTar.DisplayText, "") > 0) {
                    Veri.FSQL = (Veri.FSQL + " AND TARIH <= " + DalraRoLib.Units.DalraRoLib.Trnk(Veri.NetLib.NetLibDB().DBDateStr(Self.trhBitTar.SelectedDate)));
                }
                // DOVIZKISIT is appended as one more AND condition unless it is absent or starts
                // with "--".
                if ((((System.Collections.Hashtable)Self.Application["DalraRoParams"])["DOVIZKISIT"] != null) && !Convert.ToString(((System.Collections.Hashtable)Self.Application["DalraRoParams"])["DOVIZKISIT"]).StartsWith("--", StringComparison.Ordinal)) {
                    Veri.FSQL = (Veri.FSQL + " AND " + Convert.ToString(((System.Collections.Hashtable)Self.Application["DalraRoParams"])["DOVIZKISIT"]));
                }
                // ROWNUM comes last, after every filter, so it limits only the rows already
                // filtered.
                if (Bilgi.VT == NetOpenX.TVTTipi.vtOracle) {
                    Veri.FSQL = (Veri.FSQL + " AND ROWNUM <= " + RekKaySay);
                }
                RS.Ac(Veri.FSQL);
                while (!RS.EOF) {
                    // Values are stored by position, so indexes 0–5 must follow the order of the
                    // Cols.Add calls above.
                    dr = Veri.dtDoviz.NewRow();
                    dr[0] = (RS.FieldByName("DOVIZ_TIPI").AsString);
                    dr[1] = (RS.FieldByName("TARIH").AsDateTime);
                    dr[2] = (RS.FieldByName("DOV_ALIS").AsFloat);
                    dr[3] = (RS.FieldByName("DOV_SATIS").AsFloat);
                    dr[4] = (RS.FieldByName("EFF_ALIS").AsFloat);
                    dr[5] = (RS.FieldByName("EFF_SATIS").AsFloat);
                    Veri.dtDoviz.Rows.Add(dr);
                    RS.SonrakiK();
                }
            } finally {
                if (RS != null) {
                    RS.Kapat();
                    RS = null;
                }
            }
        }
		
        /// <summary>
        /// Prefixes "NETSIS.." for MSSQL and "NETSIS." otherwise, then appends Gelen, a space and
        /// Alias. For example, Oracle with ("KUR","KUR") gives "NETSIS.KUR KUR".
        /// </summary>
        private static string TabloAdiDondur(ref TVTBilgi Bilgi, string Gelen, string Alias) {
            string Result;
            if (Bilgi.VT == NetOpenX.TVTTipi.vtMSSQL) {
                Result = "NETSIS..";
            } else {
                Result = "NETSIS.";
            }
            Result = Result + Gelen + " " + Alias;
            return Result;
        }
    }
}
