/*
 * Shows which special situations apply to the order held in session, as a table of pictures and
 * texts. It sits between the order line values page and the totals page. OnInit checks the login
 * and the user's right 1 on the DalraRo module only while Menu is visible, and redirects to login
 * on failure. Only then are the events wired and the form moved into the work area. When Menu is
 * hidden, Page_Load is never attached, so nothing is drawn and the buttons do nothing.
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



namespace NetSiparisOzelDurum
{
    [Borland.Delphi.TUnitNameAttribute("NetSiparisOzelDurum")]
    public partial class TNetSiparisOzelDurum : NetMainForm.TNetMainForm
    {
        #region Objeler

        private System.Web.UI.WebControls.Table SpecialSituationTable;

        /// <summary>
        /// A new script instance is created for each situation row, so variables set by one
        /// condition do not carry into the next.
        /// </summary>
        internal NetsisCOMLibrary.ICoreScript ScriptControl;

        private System.Web.UI.WebControls.Literal ltrResim;

        private System.Web.UI.WebControls.Literal ltrDurum;

        /// <summary>
        /// Recreated on every DrawSituations call, so they hold only the situations that matched in
        /// the current request.
        /// </summary>
        private System.Collections.ArrayList Resimler;

        private System.Collections.ArrayList Durumlar;

        protected System.Web.UI.WebControls.Button btnIleri;

        protected System.Web.UI.WebControls.Button btnGeri;

        protected System.Web.UI.WebControls.Panel pnlSituation;

        protected System.Web.UI.HtmlControls.HtmlForm NetForm;
        #endregion

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (Menu.Visible)
            {
                if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) == false)
                {
                    Response.Redirect("../giris/NetAnaForm.aspx");
                    return;
                }

                // Checks the module number with right 1 and the normal right type; a user without
                // this right is sent to the login page.
                if (!(Session["KulSirket"] as NetOpenX.Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 1,
                    NetOpenX.TNXHakTipi.haNormal))
                {
                    Response.Redirect("../giris/NetAnaForm.aspx");
                    return;
                }

                InitializeComponent();
                WorkAreaCell.Controls.Add(this.FindControl("NetForm"));
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnGeri.Click += new EventHandler(btnGeri_Click);
            this.btnIleri.Click += new System.EventHandler(this.btnIleri_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        private void btnIleri_Click(System.Object sender, System.EventArgs e)
        {
            Response.Redirect("NetSiparisToplam.aspx");
        }

        private void btnGeri_Click(System.Object sender, System.EventArgs e)
        {
            Response.Redirect("NetSiparisKalemDeger.aspx");
        }

        /// <summary>
        /// Runs on postbacks too, so the table is drawn again before the forward and back handlers
        /// redirect.
        /// </summary>
        private void Page_Load(System.Object sender, System.EventArgs e)
        {
            DrawSituations();
        }

        /// <summary>
        /// Runs the script of each special situation (ENETOZELDURUM from SIRA 0 on) with the
        /// order as "Siparis". Each situation whose script leaves DURUM true is kept in Resimler
        /// and Durumlar and shown with its picture and text.
        /// </summary>
        private void DrawSituations()
        {
            Resimler = new ArrayList();
            Durumlar = new ArrayList();
            InternetLib.Units.InternetLib.createTable(ref SpecialSituationTable, 100, 0, HorizontalAlign.Center, 0, 0);
            NetRS RS = Krnl.yeniNetRS(Srkt);
            // Rows with a negative SIRA are excluded, and SIRA sets the display order.
            for (RS.Ac("SELECT * FROM ENETOZELDURUM WHERE SIRA >= 0 ORDER BY SIRA"); !RS.EOF; RS.SonrakiK())
            {
                ScriptControl = (Application["NetsisCore"] as ICore).NetLibScript();
                ScriptControl.AllowUI = false;
                ScriptControl.AddObject("Siparis", Session["Siparis"], false);
                // Starting with DURUM=False means a condition script that never sets DURUM counts
                // as not matching.
                ScriptControl.ExecuteStatement("DURUM=False\r\n" + RS.FieldByName("KOSUL").AsString);
                if (Convert.ToBoolean(ScriptControl.Eval("DURUM")))
                {
                    Resimler.Add(RS.FieldByName("RESIM").AsString);
                    Durumlar.Add(RS.FieldByName("ACIKLAMA").AsString);
                    ltrResim = new Literal();
                    DalraRoLib.Units.DalraRoLib.ResimGoster(ref ltrResim, RS.FieldByName("RESIM").AsString);
                    ltrDurum = new Literal();
                    // The description is HTML-encoded, while ResimGoster builds the picture markup
                    // from the RESIM value.
                    ltrDurum.Text = HttpUtility.HtmlEncode(RS.FieldByName("ACIKLAMA").AsString);
                    InternetLib.Units.InternetLib.addTableRowWithComponents(SpecialSituationTable, ltrResim, ltrDurum);
                }
            }
            RS.Kapat();
            // The table is built fresh on each load and added to the panel only after all rows are
            // evaluated.
            pnlSituation.Controls.Add(SpecialSituationTable);
        }
    }
}
