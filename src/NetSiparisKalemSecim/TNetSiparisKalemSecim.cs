/*
 * Hosts the line-selection step of the order as two stacked iframes, one for products and one for
 * the order's lines. OnInit checks the user and right, wires the handlers and draws the frames.
 * Page_Load shows the customer risk kept in the session. The forward button removes two search
 * keys from the session and moves on to the line-values page.
 */
namespace NetSiparisKalemSecim {
    using System;
    using System.Collections;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Borland.Vcl;
    using Borland.Delphi;
    using NetMainForm;

    [TUnitNameAttribute("NetSiparisKalemSecim")]
    public partial class TNetSiparisKalemSecim : TNetMainForm {
        protected System.Web.UI.WebControls.Label lblRisk;
        protected System.Web.UI.WebControls.Literal ltrFrame;
        protected System.Web.UI.WebControls.Literal ltrProduct;
        private Table DetailTable;
        protected System.Web.UI.WebControls.Button btnIleri;
        protected System.Web.UI.WebControls.Button btnGeri;
        protected System.Web.UI.WebControls.Panel pnlKalem;
        protected System.Web.UI.HtmlControls.HtmlForm NetForm;

        private void InitializeComponent() {    
            this.btnGeri.Click += new System.EventHandler(this.btnGeri_Click);
            this.btnIleri.Click += new System.EventHandler(this.btnIleri_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Removes AranacakStokKodu and AranacakStokAdi from the session before going to
        /// NetSiparisKalemDeger.aspx.
        /// </summary>
        private void btnIleri_Click(object sender, System.EventArgs e) {
            Session.Remove("AranacakStokKodu");
            Session.Remove("AranacakStokAdi");
            Response.Redirect("NetSiparisKalemDeger.aspx");
        }

        private void btnGeri_Click(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Shows the risk of the order's customer that the header page kept.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e) {
            lblRisk.Text = Convert.ToString(Session["RISKBILGISI"]);
        }

        /// <summary>
        /// Stacks two iframes: products in a row 55% high and order lines in a row 45% high. The
        /// product frame uses the STOKARAMA URL from DalraRoParams when that value is non-empty. A
        /// missing key converts to an empty string, so the frame falls back to NetUrunler.aspx.
        /// </summary>
        private void DrawDetailTable() {
            InternetLib.Units.InternetLib.createTable(ref DetailTable, 100, 1, HorizontalAlign.Center, 0, 0);
            // The Hashtable lookup returns null for a missing key, and Convert.ToString turns that
            // into an empty string. A missing Application["DalraRoParams"] gives a
            // NullReferenceException.
            if (Convert.ToString((Application["DalraRoParams"] as Hashtable)["STOKARAMA"]) != String.Empty)
                ltrProduct.Text = @"<IFRAME NAME=""Urunler"" SRC=""" + Convert.ToString((Application["DalraRoParams"] as Hashtable)["STOKARAMA"]) + @""" TITLE=""Urunler"" width=""100%"" height=""100%""></IFRAME>";
            else
                ltrProduct.Text = @"<IFRAME NAME=""Urunler"" SRC=""NetUrunler.aspx"" TITLE=""Urunler"" width=""100%"" height=""100%""></IFRAME>";
            InternetLib.Units.InternetLib.addTableRowWithComponents(DetailTable, ltrProduct);
            // The line frame always loads NetKalemler.aspx, whatever the product frame shows.
            ltrFrame.Text = @"<IFRAME NAME=""Kalemler"" SRC=""NetKalemler.aspx"" TITLE=""Sipariş Kalemleri"" width=""100%"" height=""100%""></IFRAME>";
            InternetLib.Units.InternetLib.addTableRowWithComponents(DetailTable, ltrFrame);
            // The table takes full height so that the rows' 55% and 45% shares apply. Controls[0]
            // is the product row and Controls[1] the line row, in the order they were added.
            DetailTable.Height = Unit.Percentage(100);
            (DetailTable.Controls[0] as TableRow).Height = Unit.Percentage(55);
            (DetailTable.Controls[1] as TableRow).Height = Unit.Percentage(45);
            pnlKalem.Controls.Add(DetailTable);
        }

        /// <summary>
        /// The checks match the other order pages; on failure the user is sent to the sign-in page.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            if (Menu.Visible) {
                if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) && (Session["KulSirket"] as NetOpenX.Sirket).HakKontrol((int)DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 1, NetOpenX.TNXHakTipi.haNormal)) {
                    InitializeComponent();
                    WorkAreaCell.Controls.Add(this.FindControl("NetForm"));
                    // Drawn on every request, postbacks included, so the frames stay on the page
                    // after the buttons post back.
                    DrawDetailTable();
                }
                else
                    Response.Redirect("../giris/NetAnaForm.aspx");
            }
        }
    }
}
