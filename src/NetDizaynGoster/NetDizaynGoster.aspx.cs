/*
 * Shows a stock item's details, printed through an invoice design, inside a popup frame. On the
 * first request, if the STBILGIDIZAYN design parameter is set, a startup script posts the page
 * back and passes the dialog's argument along. If it is not set, the frameset is resized to hide
 * the detail frame. On postback, the session's StBilgiFat invoice is reduced to one line for the
 * stock code taken from __EVENTARGUMENT. Its header values are copied from the session Siparis
 * order, the line is priced, and FaturaBasimYap renders it into ltrStBilgi.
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



namespace NetDizaynGoster
{
    [Borland.Delphi.TUnitNameAttribute("NetDizaynGoster")]
    public class TNetDizaynGoster : NetBaseForm.TNetBaseForm
    {
        #region Sayfa Objeleri

        protected System.Web.UI.WebControls.Literal ltrBaslik;

        protected System.Web.UI.WebControls.Literal ltrStBilgi;

        protected System.Web.UI.WebControls.Literal ltrKapat;

        protected System.Web.UI.WebControls.LinkButton lb;

        /// <summary>
        /// Taken from session on every postback and reused, which is why its lines are emptied
        /// before each new stock is shown.
        /// </summary>
        internal NetOpenX.Fatura StBilgiFat;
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
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void Page_Load(Object sender, EventArgs e)
        {
            System.Collections.Hashtable Prms;

            if (!IsPostBack)
            {
                Prms = Application["DalraRoParams"] as System.Collections.Hashtable;

                // A design number must be present and non-empty; without one nothing can be
                // printed, so the detail frame is collapsed instead.
                if (Prms["STBILGIDIZAYN"] != null &&
                    Convert.ToString(Prms["STBILGIDIZAYN"]) != "")
                {
                    // The postback runs only when window.dialogArguments exists. That argument
                    // becomes __EVENTARGUMENT, which the postback branch reads as the stock code.
                    // The event target is whatever Trnk returns for an empty string.
                    string Script = "<script defer> if (window.dialogArguments!=null) { __doPostBack(" + "" +
                    DalraRoLib.Units.DalraRoLib.Trnk("") + ",window.dialogArguments);  } </script>";

                    if (!IsClientScriptBlockRegistered("GetArgumentScript"))
                        Page.RegisterStartupScript("GetArgumentScript", Script);
                }
                else
                {
                    // Sets the frameset rows to 100% and 0%, so the detail frame takes no space.
                    string Script = "<script language=javascript>" +
                        "parent.BilgiFrameset.rows=\"100%, 0%\";</script>";

                    if (!IsClientScriptBlockRegistered("DetayYokScript"))
                        Page.RegisterStartupScript("DetayYokScript", Script);
                }

            }
            else
            {
                StBilgiFat = Session["StBilgiFat"] as Fatura;
                StBilgiFat.SeriliHesapla = false;

                // The header gets a fixed document number, the order's customer, and today's date
                // as both document date and price date, so pricing and printing have the fields
                // they read.
                StBilgiFat.Ust().FATIRS_NO = "ZZZZZZZZZZZZZZZ";

                StBilgiFat.Ust().CariKod = (Session["Siparis"] as Fatura).Ust().CariKod;
                StBilgiFat.Ust().Tarih = DateTime.Today;
                StBilgiFat.Ust().FIYATTARIHI = DateTime.Today;
                // When the order has no condition code, StBilgiFat keeps whatever KOSULKODU it
                // already held from session, and that value decides the pricing branch below.
                if ((Session["Siparis"] as Fatura).Ust().KOSULKODU != null)
                {
                    StBilgiFat.Ust().KOSULKODU = (Session["Siparis"] as Fatura).Ust().KOSULKODU;
                    StBilgiFat.Ust().KOSULTARIHI = (Session["Siparis"] as Fatura).Ust().KOSULTARIHI;
                }
                // Emptying first makes the new line the only one, at index 0, which is the index
                // KosulKalemHesapla and FiyatKalemHesapla are given.
                KalemleriTemizle();
                NetOpenX.FatKalem FaturaKalem = StBilgiFat.kalemYeni(Request["__EVENTARGUMENT"]);

                // A quantity of 1 makes the printed amounts per-unit values.
                FaturaKalem.STra_GCMIK = 1;

                NetOpenX.NetRS nRs = Krnl.yeniNetRS(Srkt);

                ltrBaslik.Text = Request["__EVENTARGUMENT"] + " - " + DalraRoLib.Units.DalraRoLib.StokAdiAl(nRs, Request["__EVENTARGUMENT"]);

                // Only a positive currency type from the stock's price unit overrides the line's
                // own currency.
                int DovTip = DalraRoLib.Units.DalraRoLib.StokFiatBirimiAl(nRs, FaturaKalem.StokKodu);

                if (DovTip > 0)
                {
                    FaturaKalem.STra_DOVTIP = DovTip;
                }

                // Pricing is chosen in this order: the condition code if present, then the
                // company's special price system, then the general calculation.
                if (!string.IsNullOrEmpty(StBilgiFat.Ust().KOSULKODU))
                {
                    StBilgiFat.KosulKalemHesapla(0);
                }
                else if ((Application["SirketParams"] as SirketParametreler).OzelFiyatSistemi == true)
                {
                    StBilgiFat.FiyatKalemHesapla(0);
                }
                else
                {
                    StBilgiFat.HesaplamalariYap();
                }
                // For a foreign-currency line, the rate with SIRA equal to the currency type and a
                // date on or before today is read. Results are sorted newest first, so the latest
                // such rate is the one expected. The local price is the selling rate times the
                // foreign price; for example, 30 × 2 gives 60.
                if (FaturaKalem.STra_DOVTIP != 0)
                {
                    NetOpenX.Kur Kur = Krnl.yeniKur(Srkt);

                    Kur.kayitOku(NetOpenX.TOkumaTipi.otGenis, "((SIRA=" + FaturaKalem.STra_DOVTIP.ToString() +
                    ") AND (Tarih<=" + DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr(DateTime.Today)) +
                    ")) ORDER BY TARIH DESC");

                    Kur.kayitOku();

                    FaturaKalem.STra_BF = (Kur.DOV_SATIS * FaturaKalem.STra_DOVFIAT);

                    FaturaKalem.Yed_Bf = FaturaKalem.STra_BF;
                }

                string DizaynHtml = null;

                // The design number is the same parameter checked on the first load. The rendered
                // HTML comes back through the ref argument.
                StBilgiFat.FaturaBasimYap(Convert.ToInt32((Application["DalraRoParams"] as Hashtable)["STBILGIDIZAYN"]), true, ref DizaynHtml);

                ltrStBilgi.Text = DizaynHtml;
                ltrKapat.Text = "<br><center><a href=\"javascript:window.opener=top;window.close();\">Kapat</a></center>";
            }
        }

        #region Methodlar

        /// <summary>
        /// Deletes lines from the last index down, so a removal never shifts an index still to be
        /// visited. With 3 lines it deletes 2, 1, 0; with 0 lines the loop does not run.
        /// </summary>
        internal void KalemleriTemizle()
        {
            int i;

            for (i = StBilgiFat.KalemAdedi - 1; i >= 0; i--)
                StBilgiFat.kalemSil(i);
        }

        #endregion
    }
}
