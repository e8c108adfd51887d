/*
 * Shows a project accumulation report as six pie charts: entry and exit groups, each with amount,
 * quantity and firm currency amount. On every request the dropdown of report codes is rebuilt
 * first, and then the charts are recalculated for the selected code. On a postback that changes
 * the selection, the change handler recalculates them a second time after Page_Load. SetQueries
 * stores each chart's key/value list in Session and points each Literal at an image URL whose VK
 * parameter is that Session key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Borland.Delphi;
using Borland.Vcl;

namespace Dorlevel.Portlet
{
    [TUnitNameAttribute("Dorlevel.Portlet.Proje")]
    public class FrmPortProje : NetBaseForm.TNetBaseForm
    {

        protected System.Web.UI.WebControls.Label LblRapor;
        protected System.Web.UI.WebControls.DropDownList drpRaporKod;

        protected System.Web.UI.WebControls.Literal LtrMiktarPieIn;
        protected System.Web.UI.WebControls.Literal LtrMiktarPieOut;

        protected System.Web.UI.WebControls.Literal LtrTutarPieIn;
        protected System.Web.UI.WebControls.Literal LtrTutarPieOut;

        protected System.Web.UI.WebControls.Literal LtrFirmaDTutPieIn;
        protected System.Web.UI.WebControls.Literal LtrFirmaDTutPieOut;

        protected Literal MiktarPieIn;

        protected Literal MiktarPieOut;

        protected Literal TutarPieIn;

        protected Literal TutarPieOut;

        protected Literal FirmaDTutPieIn;

        protected Literal FirmaDTutPieOut;

        /// <summary>
        /// Attaches the dropdown change handler and the Load handler. OnInit calls this before
        /// base.OnInit runs.
        /// </summary>
        void InitializeComponent()
        {

            this.drpRaporKod.SelectedIndexChanged += new System.EventHandler(this.drpRaporKod_SelectedIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        /// <summary>
        /// On postback, Page_Load has already rebuilt the list and restored the posted selection.
        /// This second call recomputes the same code, and its Session.Add calls overwrite the lists
        /// stored moments earlier.
        /// </summary>
        protected void drpRaporKod_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetQueries(this.drpRaporKod.SelectedValue);
        }

        /// <summary>
        /// Runs on first load and on every postback. The list must be filled before SetQueries
        /// reads SelectedValue, because on first load an unfilled list yields an empty
        /// SelectedValue.
        /// </summary>
        void Page_Load(object sender, EventArgs e)
        {

            ComboDoldur();
            SetQueries(drpRaporKod.SelectedValue);
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Rebuilds the report-code list from PRJKUMULEMAS, keeping only rows whose IYEDEK1 is
        /// negative; each code serves as both text and value. Items.Clear drops the selection, so
        /// the posted form value is reapplied afterwards. ASP.NET throws if that value is no longer
        /// among the items.
        /// </summary>
        void ComboDoldur()
        {
            drpRaporKod.Items.Clear();

            NetOpenX.NetRS rs = Krnl.yeniNetRS(Srkt);

            try
            {

                String sorgu = " SELECT RAPORKOD,IYEDEK1 FROM PRJKUMULEMAS ";

                rs.Ac(sorgu);

                while (!rs.EOF)
                {

                    if (rs.Fields(1).AsInteger < 0)
                    {
                        drpRaporKod.Items.Add(rs.Fields(0).AsString);
                    }
                    rs.SonrakiK();
                }

                if (!String.IsNullOrEmpty(Request["drpRaporKod"]))
                {

                    this.drpRaporKod.SelectedValue = Request["drpRaporKod"];
                }

            }
            finally
            {
                // The record set is closed even when the query or a field read throws.
                rs.Kapat();
                rs = null;
            }
        }

        /// <summary>
        /// Loads the TMPPRJKUMULE rows joined with PRJKUMULETRA for one report code and splits them
        /// by INOUT: zero goes to the three entry lists, any other value to the three exit lists.
        /// Each list is keyed by IOACIKLAMA and holds the TUTAR, MIKTAR or FIRMADOVTUT field as
        /// text. SortedList keeps its keys sorted, so ORDER BY does not decide the slice order.
        /// </summary>
        void SetQueries(String RapKod)
        {

            NetOpenX.NetRS rs = Krnl.yeniNetRS(Srkt);

            SortedList TutarPieDegerler = new SortedList();
            SortedList MiktarPieDegerler = new SortedList();
            SortedList FirmaDovTutPieDegerler = new SortedList();

            SortedList TutarPieDegerlerOut = new SortedList();
            SortedList MiktarPieDegerlerOut = new SortedList();
            SortedList FirmaDovTutPieDegerlerOut = new SortedList();

            try
            {

                String sorgu = " SELECT TUTAR, MIKTAR, FIRMADOVTUT,IOACIKLAMA,PRJKUMULETRA.INOUT FROM TMPPRJKUMULE "
                             + " INNER JOIN PRJKUMULETRA ON( "
                             + " (TMPPRJKUMULE.RAPORKOD = PRJKUMULETRA.RAPORKOD ) AND "
                             + " ( TMPPRJKUMULE.SIRANO = PRJKUMULETRA.SIRANO ) " + " ) "
                             + " WHERE TMPPRJKUMULE.RAPORKOD =" + DalraRoLib.Units.DalraRoLib.Trnk(RapKod)
                             + " ORDER BY PRJKUMULETRA.INOUT ASC";


                rs.Ac(sorgu);

                while (!rs.EOF)
                {
                    Int32 InOut = rs.Fields(4).AsInteger;

                    // Example: a row with INOUT 1 and IOACIKLAMA 'X' adds the key 'X' to
                    // TutarPieDegerlerOut, MiktarPieDegerlerOut and FirmaDovTutPieDegerlerOut.
                    if (InOut == 0)
                    {
                        //giriş
                        TutarPieDegerler.Add(rs.Fields(3).AsString, rs.Fields(0).AsString);
                        // SortedList.Add throws ArgumentException when the same IOACIKLAMA appears
                        // twice within one INOUT group. That aborts the method before anything
                        // reaches Session.
                        MiktarPieDegerler.Add(rs.Fields(3).AsString, rs.Fields(1).AsString);
                        FirmaDovTutPieDegerler.Add(rs.Fields(3).AsString, rs.Fields(2).AsString);

                    }
                    else
                    {
                        //çıkış
                        TutarPieDegerlerOut.Add(rs.Fields(3).AsString, rs.Fields(0).AsString);
                        MiktarPieDegerlerOut.Add(rs.Fields(3).AsString, rs.Fields(1).AsString);
                        FirmaDovTutPieDegerlerOut.Add(rs.Fields(3).AsString, rs.Fields(2).AsString);

                    }

                    rs.SonrakiK();


                }

                rs.Kapat();

                #region graph açıklama

                // Each list gets one extra entry under GRAFIK_BASLIK_DEGER holding its chart
                // title. The Add throws if a data row already used that key.
                TutarPieDegerler.Add(DalraRoLib.Units.DalraRoLib.GRAFIK_BASLIK_DEGER, "GİRİŞ TUTAR");
                MiktarPieDegerler.Add(DalraRoLib.Units.DalraRoLib.GRAFIK_BASLIK_DEGER, "GİRİŞ MİKTAR");
                FirmaDovTutPieDegerler.Add(DalraRoLib.Units.DalraRoLib.GRAFIK_BASLIK_DEGER, "GİRİŞ FİRMA DÖVİZ TUTARI");

                TutarPieDegerlerOut.Add(DalraRoLib.Units.DalraRoLib.GRAFIK_BASLIK_DEGER, "ÇIKIŞ TUTAR");
                MiktarPieDegerlerOut.Add(DalraRoLib.Units.DalraRoLib.GRAFIK_BASLIK_DEGER, "ÇIKIŞ MİKTAR");
                FirmaDovTutPieDegerlerOut.Add(DalraRoLib.Units.DalraRoLib.GRAFIK_BASLIK_DEGER, "ÇIKIŞ FİRMA DÖVİZ TUTARI");

                #endregion
                // The VK value in each image URL matches the Session key that the corresponding
                // list is stored under below.
                LtrMiktarPieIn.Text = "<img src=\"..\\rapor\\NetGrafik.aspx?VK=MiktarPieDegerler\">";
                LtrTutarPieIn.Text = "<img src=\"..\\rapor\\NetGrafik.aspx?VK=TutarPieDegerler\">";
                LtrFirmaDTutPieIn.Text = "<img src=\"..\\rapor\\NetGrafik.aspx?VK=FirmaDovTutPieDegerler\">";

                LtrMiktarPieOut.Text = "<img src=\"..\\rapor\\NetGrafik.aspx?VK=MiktarPieDegerlerOut\">";
                LtrTutarPieOut.Text = "<img src=\"..\\rapor\\NetGrafik.aspx?VK=TutarPieDegerlerOut\">";
                LtrFirmaDTutPieOut.Text = "<img src=\"..\\rapor\\NetGrafik.aspx?VK=FirmaDovTutPieDegerlerOut\">";

                // Session.Add replaces any list stored under the same key by an earlier call or
                // request.
                this.Session.Add("TutarPieDegerler", TutarPieDegerler);
                this.Session.Add("MiktarPieDegerler", MiktarPieDegerler);
                this.Session.Add("FirmaDovTutPieDegerler", FirmaDovTutPieDegerler);


                this.Session.Add("TutarPieDegerlerOut", TutarPieDegerlerOut);
                this.Session.Add("MiktarPieDegerlerOut", MiktarPieDegerlerOut);
                this.Session.Add("FirmaDovTutPieDegerlerOut", FirmaDovTutPieDegerlerOut);
            }
            finally
            {
                rs.Kapat();
                rs = null;

                Borland.Delphi.TObjectHelper.Free(TutarPieDegerlerOut);
                Borland.Delphi.TObjectHelper.Free(MiktarPieDegerlerOut);
                Borland.Delphi.TObjectHelper.Free(FirmaDovTutPieDegerlerOut);
                Borland.Delphi.TObjectHelper.Free(TutarPieDegerler);
                Borland.Delphi.TObjectHelper.Free(MiktarPieDegerler);
                Borland.Delphi.TObjectHelper.Free(FirmaDovTutPieDegerler);
            }

        }

    }
}
