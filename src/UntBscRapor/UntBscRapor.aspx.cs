/*
 * Renders the portlet models listed in BSCMODELMAS as one HTML fragment. Page_Load visits every
 * row and keeps those whose ISPORTLET is -1. Each kept model is drawn as a table report when
 * ISGRAFIK is 0, or as a chart otherwise. The concatenated HTML is added to NetBscBody as a single
 * element.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NetOpenX;
using InternetLib;
using NetBaseForm;


namespace UntBscRapor
{
    /// <summary>
    /// Page code-behind that assembles the portlet report HTML.
    /// </summary>
    [global::Borland.Delphi.TUnitNameAttribute("UntBscRapor")]
    public class FrmBscRapor : NetBaseForm.TNetBaseForm
    {

        #region web-değişken
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl NetBscBody;
        #endregion web-değişken


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #region standart-methodu
        private void Page_Load(object sender, System.EventArgs e)
        {
            string StrHTML = "";
            var Kayit = Krnl.yeniNetRS(Srkt);
            Kayit.Ac("SELECT MODELKOD,ISPORTLET,ISGRAFIK FROM BSCMODELMAS");
            while (!Kayit.EOF)
            {
                // Fields are read by position in the SELECT list: 0 is MODELKOD, 1 is ISPORTLET
                // and 2 is ISGRAFIK. Only rows with -1 are drawn.
                if (Kayit.Fields(1).AsInteger == -1)
                {
                    int Grafik = Kayit.Fields(2).AsInteger;
                    // A value of 0 selects the table report, and any other value selects the
                    // chart.
                    if (Grafik == 0)
                    {
                        StrHTML = StrHTML + this.TabloCiz(Kayit.Fields(0).AsString);
                    }
                    else
                    {
                        StrHTML = StrHTML + GrafikCiz(Kayit.Fields(0).AsString);
                    }
                }
                Kayit.SonrakiK();
            }
            Kayit.Kapat();
            // All reports are added as one element only after the record set is closed.
            this.NetBscBody.Controls.Add(InternetLib.Units.InternetLib.createHTMLElement(StrHTML));
        }
        #endregion satandrt-metodu

        protected override void OnInit(System.EventArgs e)
        {
            // Load is wired before base.OnInit runs.
            InitializeComponent();
            base.OnInit(e);

        }
        /// <summary>
        /// Creates the chart report for the model code, calls ModelCiz, and returns its HTML.
        /// </summary>
        internal string GrafikCiz(string Kod)
        {
            NetOpenX.IBscGrafikRapor Rapor;
            Rapor = Krnl.yeniBscGrafik(Srkt, Kod, false);
            Rapor.ModelCiz();
            return Rapor.HTML;
        }
        /// <summary>
        /// Creates the table report for the model code, calls RaporHazirla, and returns its HTML.
        /// </summary>
        internal string TabloCiz(string Kod)
        {
            NetOpenX.IBscTabloRapor  Rapor;
            Rapor = Krnl.yeniBscTablo(Srkt, Kod, true);
            Rapor.RaporHazirla();
            return Rapor.HTML;
        }
    }
}
