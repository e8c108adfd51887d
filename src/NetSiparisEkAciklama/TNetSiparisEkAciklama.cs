/*
 * Shows an order's sixteen extra-explanation fields as label and text-box pairs and writes them
 * back into the header of the order kept in Session["Siparis"]. OnInit checks the user and right,
 * wires the handlers, moves the form into the work area and builds the table. Page_Load fills the
 * boxes from the header on the first request. The forward button copies every box into the header
 * and moves to the line-selection page. Captions come from the application-wide list in
 * Application["EkAcikBasliklar"].
 */
namespace NetSiparisEkAciklama {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Borland.Vcl;
    using Borland.Delphi;
    using NetMainForm;
    using System.Collections;
    using NetOpenX;

    [TUnitNameAttribute("NetSiparisEkAciklama")]
    public class TNetSiparisEkAciklama : TNetMainForm {
        /// <summary>
        /// Private, so it is not a markup control: the table is built in code on each request and
        /// holds the label and box controls declared below.
        /// </summary>
        private System.Web.UI.WebControls.Table ExplanationTable;
        protected System.Web.UI.WebControls.Button btnIleri;
        protected System.Web.UI.WebControls.TextBox txtEkAcik14;
        protected System.Web.UI.WebControls.TextBox txtEkAcik15;
        protected System.Web.UI.WebControls.TextBox txtEkAcik16;
        protected System.Web.UI.WebControls.Label lblEkAcik1;
        protected System.Web.UI.WebControls.Label lblEkAcik2;
        protected System.Web.UI.WebControls.Label lblEkAcik3;
        protected System.Web.UI.WebControls.Label lblEkAcik4;
        protected System.Web.UI.WebControls.Label lblEkAcik5;
        protected System.Web.UI.WebControls.Label lblEkAcik6;
        protected System.Web.UI.WebControls.Label lblEkAcik7;
        protected System.Web.UI.WebControls.Label lblEkAcik8;
        protected System.Web.UI.WebControls.Label lblEkAcik9;
        protected System.Web.UI.WebControls.Label lblEkAcik10;
        protected System.Web.UI.WebControls.Label lblEkAcik11;
        protected System.Web.UI.WebControls.Label lblEkAcik12;
        protected System.Web.UI.WebControls.Label lblEkAcik13;
        protected System.Web.UI.WebControls.Label lblEkAcik14;
        protected System.Web.UI.WebControls.Label lblEkAcik15;
        protected System.Web.UI.WebControls.Label lblEkAcik16;
        protected System.Web.UI.WebControls.TextBox txtEkAcik1;
        protected System.Web.UI.WebControls.TextBox txtEkAcik2;
        protected System.Web.UI.WebControls.TextBox txtEkAcik3;
        protected System.Web.UI.WebControls.TextBox txtEkAcik4;
        protected System.Web.UI.WebControls.TextBox txtEkAcik5;
        protected System.Web.UI.WebControls.TextBox txtEkAcik6;
        protected System.Web.UI.WebControls.TextBox txtEkAcik7;
        protected System.Web.UI.WebControls.TextBox txtEkAcik8;
        protected System.Web.UI.WebControls.TextBox txtEkAcik9;
        protected System.Web.UI.WebControls.TextBox txtEkAcik10;
        protected System.Web.UI.WebControls.TextBox txtEkAcik11;
        protected System.Web.UI.WebControls.TextBox txtEkAcik12;
        protected System.Web.UI.WebControls.TextBox txtEkAcik13;
        protected System.Web.UI.WebControls.Panel pnlAciklamalar;
        protected System.Web.UI.HtmlControls.HtmlForm NetForm;
        protected System.Web.UI.WebControls.Button btnGeri;

        /// <summary>
        /// Called only from OnInit after the user and right checks, so a request that fails them
        /// never gets the Load or Click handler wired.
        /// </summary>
        private void InitializeComponent() {    
            this.btnIleri.Click += new System.EventHandler(this.btnIleri_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        /// <summary>
        /// As on the other order pages: wired and drawn only for the session the user last signed
        /// in with and a user with the order right; anyone else goes to the sign-in page.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            // When Menu is hidden, nothing is wired or drawn and no redirect happens, so the page
            // renders without the form in the work area.
            if (Menu.Visible) {
                if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) && (Session["KulSirket"] as NetOpenX.Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 1, NetOpenX.TNXHakTipi.haNormal)) {
                    InitializeComponent();
                    // NetForm is moved into the WorkAreaCell cell of the base page before the
                    // table is drawn into its panel.
                    WorkAreaCell.Controls.Add(this.FindControl("NetForm"));
                    // Runs on every request, postbacks included, before Load, so the labels and
                    // boxes sit in the same table both when the page is rendered and when it is
                    // posted back.
                    DrawExplanationTable();
                }
                else
                    Response.Redirect("../giris/NetAnaForm.aspx");
            }
        }

        /// <summary>
        /// Copies box N into header field EKACKN for N from 1 to 16, as typed and with no checks,
        /// so an emptied box clears that field. It then leaves for the line-selection step.
        /// </summary>
        private void btnIleri_Click(object sender, System.EventArgs e) {
            // Session["Siparis"] must hold a Fatura; otherwise the as-cast yields null and calling
            // Ust() throws a NullReferenceException.
            NetOpenX.IFatUst UstBilgi = (Session["Siparis"] as NetOpenX.Fatura).Ust();
            UstBilgi.EKACK1 = txtEkAcik1.Text;
            UstBilgi.EKACK2 = txtEkAcik2.Text;
            UstBilgi.EKACK3 = txtEkAcik3.Text;
            UstBilgi.EKACK4 = txtEkAcik4.Text;
            UstBilgi.EKACK5 = txtEkAcik5.Text;
            UstBilgi.EKACK6 = txtEkAcik6.Text;
            UstBilgi.EKACK7 = txtEkAcik7.Text;
            UstBilgi.EKACK8 = txtEkAcik8.Text;
            UstBilgi.EKACK9 = txtEkAcik9.Text;
            UstBilgi.EKACK10 = txtEkAcik10.Text;
            UstBilgi.EKACK11 = txtEkAcik11.Text;
            UstBilgi.EKACK12 = txtEkAcik12.Text;
            UstBilgi.EKACK13 = txtEkAcik13.Text;
            UstBilgi.EKACK14 = txtEkAcik14.Text;
            UstBilgi.EKACK15 = txtEkAcik15.Text;
            UstBilgi.EKACK16 = txtEkAcik16.Text;
            Response.Redirect("NetSiparisKalemSecim.aspx");
        }

        /// <summary>
        /// Fills the boxes only on the first request. On a postback they keep the posted text,
        /// which btnIleri_Click then copies into the header.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e) {
            if (!IsPostBack) {
                NetOpenX.IFatUst UstBilgi = (Session["Siparis"] as NetOpenX.Fatura).Ust();
                txtEkAcik1.Text = UstBilgi.EKACK1;
                txtEkAcik2.Text = UstBilgi.EKACK2;
                txtEkAcik3.Text = UstBilgi.EKACK3;
                txtEkAcik4.Text = UstBilgi.EKACK4;
                txtEkAcik5.Text = UstBilgi.EKACK5;
                txtEkAcik6.Text = UstBilgi.EKACK6;
                txtEkAcik7.Text = UstBilgi.EKACK7;
                txtEkAcik8.Text = UstBilgi.EKACK8;
                txtEkAcik9.Text = UstBilgi.EKACK9;
                txtEkAcik10.Text = UstBilgi.EKACK10;
                txtEkAcik11.Text = UstBilgi.EKACK11;
                txtEkAcik12.Text = UstBilgi.EKACK12;
                txtEkAcik13.Text = UstBilgi.EKACK13;
                txtEkAcik14.Text = UstBilgi.EKACK14;
                txtEkAcik15.Text = UstBilgi.EKACK15;
                txtEkAcik16.Text = UstBilgi.EKACK16;
            }
        }

        /// <summary>
        /// Eight rows of two pairs each: 1 beside 2, 3 beside 4, and so on up to 15 beside 16.
        /// Captions are set before the table is added to pnlAciklamalar.
        /// </summary>
        private void DrawExplanationTable() {
            InternetLib.Units.InternetLib.createTable(ref ExplanationTable, 100, 0, HorizontalAlign.Center, 0, 0);
            InternetLib.Units.InternetLib.addTableRowWithComponents(ExplanationTable, lblEkAcik1, txtEkAcik1, lblEkAcik2, txtEkAcik2);
            InternetLib.Units.InternetLib.addTableRowWithComponents(ExplanationTable, lblEkAcik3, txtEkAcik3, lblEkAcik4, txtEkAcik4);
            InternetLib.Units.InternetLib.addTableRowWithComponents(ExplanationTable, lblEkAcik5, txtEkAcik5, lblEkAcik6, txtEkAcik6);
            InternetLib.Units.InternetLib.addTableRowWithComponents(ExplanationTable, lblEkAcik7, txtEkAcik7, lblEkAcik8, txtEkAcik8);
            InternetLib.Units.InternetLib.addTableRowWithComponents(ExplanationTable, lblEkAcik9, txtEkAcik9, lblEkAcik10, txtEkAcik10);
            InternetLib.Units.InternetLib.addTableRowWithComponents(ExplanationTable, lblEkAcik11, txtEkAcik11, lblEkAcik12, txtEkAcik12);
            InternetLib.Units.InternetLib.addTableRowWithComponents(ExplanationTable, lblEkAcik13, txtEkAcik13, lblEkAcik14, txtEkAcik14);
            InternetLib.Units.InternetLib.addTableRowWithComponents(ExplanationTable, lblEkAcik15, txtEkAcik15, lblEkAcik16, txtEkAcik16);
            SetAdditionalExpCaptions();
            pnlAciklamalar.Controls.Add(ExplanationTable);
        }

        /// <summary>
        /// Needs Application["EkAcikBasliklar"] to be an ArrayList of at least 16 items. Item k
        /// goes to label k+1, so item 0 captions lblEkAcik1. A null item becomes an empty caption
        /// through Convert.ToString. A missing list gives a NullReferenceException, and a shorter
        /// one gives an ArgumentOutOfRangeException.
        /// </summary>
        private void SetAdditionalExpCaptions() {
            ArrayList Basliklar = Application["EkAcikBasliklar"] as ArrayList;
            lblEkAcik1.Text = Convert.ToString(Basliklar[0]);
            lblEkAcik2.Text = Convert.ToString(Basliklar[1]);
            lblEkAcik3.Text = Convert.ToString(Basliklar[2]);
            lblEkAcik4.Text = Convert.ToString(Basliklar[3]);
            lblEkAcik5.Text = Convert.ToString(Basliklar[4]);
            lblEkAcik6.Text = Convert.ToString(Basliklar[5]);
            lblEkAcik7.Text = Convert.ToString(Basliklar[6]);
            lblEkAcik8.Text = Convert.ToString(Basliklar[7]);
            lblEkAcik9.Text = Convert.ToString(Basliklar[8]);
            lblEkAcik10.Text = Convert.ToString(Basliklar[9]);
            lblEkAcik11.Text = Convert.ToString(Basliklar[10]);
            lblEkAcik12.Text = Convert.ToString(Basliklar[11]);
            lblEkAcik13.Text = Convert.ToString(Basliklar[12]);
            lblEkAcik14.Text = Convert.ToString(Basliklar[13]);
            lblEkAcik15.Text = Convert.ToString(Basliklar[14]);
            lblEkAcik16.Text = Convert.ToString(Basliklar[15]);
        }
    }
}
