/*
 * Web page for choosing stock properties of the EsnekStok object kept in Session["EsnStok"]. On
 * every load, DrawTables rebuilds a table showing the stock code and name and one checkbox list
 * per property, and puts it into pnlSihirbaz. A click on btnAra runs Arama, which reads the
 * checked boxes from the posted form and combines them through KisitOlustur into one SQL condition
 * for EsnStk.YapKodAl. Arama then registers a script that sends the parent's Secim frame to
 * NetYapKodSecim.aspx. Session["EsnStok"] must hold a TEsnekStok before the page loads, or the
 * first member access throws.
 */
using System;

using System.Drawing;

using System.Web;

using System.Collections;

using System.Data.SqlClient;

using System.Web.UI;

using System.Web.UI.WebControls;

using System.Web.UI.HtmlControls;


using NetsisCOMLibrary;

using NetOpenX;

using DalraRoLib;


using System.Net.Mail;


using Bitmap = System.Drawing.Bitmap;



namespace NetYapKodSorgu
{
    using InternetLib = global::InternetLib.Units.InternetLib;

    [Borland.Delphi.TUnitNameAttribute("NetYapKodSorgu")]
    public class TNetYapKodSorgu : NetBaseForm.TNetBaseForm
    {
        #region Sayfa Objeleri

        private System.Web.UI.WebControls.Table MainTable;

        private System.Web.UI.WebControls.Table TopTable;

        private System.Web.UI.WebControls.Table CriteriaTable;

        protected System.Web.UI.WebControls.Button btnAra;

        protected System.Web.UI.WebControls.Panel pnlSihirbaz;

        #endregion

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAra.Click += new System.EventHandler(this.btnAra_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        private void btnAra_Click(object sender, System.EventArgs e)
        {
            Arama();
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // The tables are rebuilt on postbacks too, because controls added in code are not kept
            // between requests. Load runs before the button's Click event.
            DrawTables();

            // MainTable stays null when the stock has no properties, and the panel is then left
            // untouched.
            if (MainTable != null)
            {
                pnlSihirbaz.Controls.Add(MainTable);
                pnlSihirbaz.Visible = true;
            }
        }

        #region Methodlar

        /// <summary>
        /// Reads the posted form directly, not the checkbox controls. A box counts as checked when
        /// Request holds a non-empty value under the property name + "$" + index, since browsers
        /// post nothing for unchecked boxes. Every property is tried against every index below
        /// OzellikDegerleri.Count, the size of the whole value collection.
        /// </summary>
        internal void Arama()
        {
            EsnekStok.TEsnekStok EsnStk = Session["EsnStok"] as EsnekStok.TEsnekStok;

            short i, j;

            TKisit Kisit = default(TKisit);
            bool bulundu;
            short KacOzellikSecildi;
            ArrayList KisitlarListesi = new ArrayList();
            KacOzellikSecildi = 0;

            for (j = 0; j <= EsnStk.Ozellikler.Count - 1; j++)
            {
                bulundu = false;
                for (i = 0; i <= EsnStk.OzellikDegerleri.Count - 1; i++)
                {
                    if (!string.IsNullOrEmpty(Request[Convert.ToString(EsnStk.Ozellikler[(int)j]) + "$" + Convert.ToString(i)]))
                    {
                        Kisit.Ozellik = Convert.ToString(EsnStk.Ozellikler[(int)j]);
                        // Example: a checked box with index 2 under property RENK adds "(" + OzKol
                        // + "=" + Trnk("RENK") + " AND " + DegerKol + "=" +
                        // Trnk(OzellikDegerleri["RENK2"]) + ")". The value is looked up by
                        // property name plus index.
                        Kisit.Kisit = "(" + Consts.OzKol + "=" + DalraRoLib.Units.DalraRoLib.Trnk(Convert.ToString(EsnStk.Ozellikler[(int)j])) + " AND " + Consts.DegerKol + "=" + DalraRoLib.Units.DalraRoLib.Trnk(Convert.ToString(EsnStk.OzellikDegerleri[Kisit.Ozellik + Convert.ToString(i)])) + ")";
                        KisitlarListesi.Add(Kisit);
                        bulundu = true;
                    }
                }
                // This counts properties with at least one checked value, not values: RENK with
                // two checked and BEDEN with one give 2.
                if (bulundu)
                {
                    KacOzellikSecildi = (short)(KacOzellikSecildi + 1);
                }
            }

            // HttpSessionState.Add overwrites an existing entry, so each search replaces the
            // previous count.
            Session.Add("KacOzellikSecildi", KacOzellikSecildi.ToString());

            EsnStk.AranacakOzellikSayisi = KacOzellikSecildi;
            // With nothing checked, KisitOlustur returns an empty string, and that is what
            // YapKodAl receives.
            EsnStk.YapKodAl(KisitOlustur(KisitlarListesi));


            // The script expects this page to sit in a frame whose parent window has a frame named
            // Secim. The "SecimGuncelle" key keeps the block from being registered twice in one
            // response.
            string s = "<script language=javascript>" +
                "parent.Secim.location.href = " + DalraRoLib.Units.DalraRoLib.Trnk("NetYapKodSecim.aspx") + ";</script>";
            Page.RegisterClientScriptBlock("SecimGuncelle", s);
        }

        internal void DrawTables()
        {
            if ((Session["EsnStok"] as EsnekStok.TEsnekStok).Ozellikler.Count > 0)
            {
                // MainTable gets two rows. The first holds TopTable, with the stock code and name.
                // The second holds CriteriaTable, with one row per property (its name, then a
                // checkbox list built from the name and the whole OzellikDegerleri) and a last row
                // where btnAra spans both columns.
                InternetLib.createTable(ref MainTable, 100, 0, HorizontalAlign.Center, 1, 1);
                InternetLib.createTable(ref TopTable, 100, 0, HorizontalAlign.Center, 1, 1);
                InternetLib.createTable(ref CriteriaTable, 100, 0, HorizontalAlign.Center, 1, 1);

                InternetLib.addTableRowWithComponents(MainTable, TopTable, null, null, null, null, null, null);
                InternetLib.addTableRowWithComponents(MainTable, CriteriaTable, null, null, null, null, null, null);

                TableCell TC = InternetLib.addTableCell(InternetLib.addTableRow(TopTable), "", true, 1, HorizontalAlign.Center);
                EsnekStok.TEsnekStok EsnStk = Session["EsnStok"] as EsnekStok.TEsnekStok;
                TC.Text = EsnStk.StokKodu + "<br>" + EsnStk.StokAdi;

                CriteriaTable.Attributes.Add("Border", "1");
                CriteriaTable.BorderColor = Color.Navy;

                TableRow TR;
                short j;
                for (j = 0; j <= EsnStk.Ozellikler.Count - 1; j++)
                {
                    TR = InternetLib.addTableRow(CriteriaTable);
                    TableCell TDO = InternetLib.addTableCell(TR, Convert.ToString(EsnStk.Ozellikler[(int)j]), true, 1, HorizontalAlign.Center);
                    TDO.BackColor = Color.Cornsilk;

                    InternetLib.addTableCell(TR, InternetLib.addCheckBoxList(Convert.ToString(EsnStk.Ozellikler[(int)j]), EsnStk.OzellikDegerleri));
                }

                TR = InternetLib.addTableRow(CriteriaTable);
                TC = InternetLib.addTableCell(TR, btnAra);
                TC.ColumnSpan = 2;
                TC.HorizontalAlign = HorizontalAlign.Center;

            }
        }

        /// <summary>
        /// Combines the constraints into one OR-joined string; Arama adds them grouped by property,
        /// in property order. Only constraints of the first property start a new entry in Kosullar,
        /// and later properties' constraints are ORed onto entries already started. When a later
        /// property shows its first value, that value is appended to every entry from SiraNo on.
        /// Each further value of it, while j is 1, opens a new entry pairing Ck with that value.
        /// </summary>
        internal string KisitOlustur(ArrayList Kisitlar)
        {
            ArrayList Kosullar;
            short i, j, k;
            string Yeni = null, SonOzellik;
            TKisit Ck;
            TKisit Kisit0, SonrakiKisit;
            short Fark, SiraNo;

            Fark = 0;

            Kosullar = new ArrayList();

            // Yeni holds the first property's name. With an empty list it stays null, and the loop
            // below never runs.
            if (Kisitlar.Count > 0)
            {
                Kisit0 = (TKisit)Kisitlar[0];
                Yeni = Kisit0.Ozellik;
            }

            for (i = 0; i <= Kisitlar.Count - 1; i++)
            {
                SiraNo = (short)Kosullar.Count;
                j = 0;
                SonOzellik = Yeni;
                Ck = (TKisit)Kisitlar[i];

                if (Yeni == Ck.Ozellik)
                {

                    Kosullar.Add(Ck.Kisit);


                    for (k = (short)(i + 1); k <= Kisitlar.Count - 1; k++)
                    {
                        SonrakiKisit = (TKisit)Kisitlar[k];
                        if (Yeni != SonrakiKisit.Ozellik)
                        {
                            if (SonOzellik != SonrakiKisit.Ozellik)
                            {
                                SonOzellik = SonrakiKisit.Ozellik;
                                Fark = 0;
                                j = (short)(j + 1);

                                for (int s = SiraNo; s <= Kosullar.Count - 1; s++)
                                {
                                    Kosullar[s] = Convert.ToString(Kosullar[s]) + " OR " + SonrakiKisit.Kisit;
                                }
                            }
                            else
                            {
                                if (j == 1)
                                {
                                    Kosullar.Add(Ck.Kisit + " OR " + SonrakiKisit.Kisit);
                                }
                                else
                                {
                                    // From the third property on (j above 1), a further value is
                                    // appended to every entry from SiraNo on except the last Fark
                                    // ones. Fark counts the values of the current property already
                                    // handled.
                                    for (int s = SiraNo; s <= Kosullar.Count - Fark - 1; s++)
                                        Kosullar[s] = Convert.ToString(Kosullar[s]) + " OR " + SonrakiKisit.Kisit;
                                }
                                Fark = (short)(Fark + 1);
                            }
                        }
                    }
                }
            }

            // Example: take A1 of property A, and B1 and B2 of property B. A1 starts [A1], B1
            // turns it into [A1 OR B1], and B2 adds A1 OR B2, giving "(A1 OR B1) OR (A1 OR B2)".
            // An empty list gives "".
            string Toplam = "";

            if (Kisitlar.Count > 0)
            {
                // Kosullar is never empty here, because Kisitlar[0] always matches Yeni and adds
                // an entry, so Kosullar.Count - 1 is a valid index.
                for (j = 0; j <= Kosullar.Count - 2; j++)
                    Toplam = Toplam + "(" + Convert.ToString(Kosullar[j]) + ") OR ";

                Toplam = Toplam + "(" + Convert.ToString(Kosullar[Kosullar.Count - 1]) + ")";
            }

            Yeni = Toplam;
            return Yeni;
        }

        #endregion
    }
}
