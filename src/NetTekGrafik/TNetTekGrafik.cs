/*
 * Serves a bar chart as a BMP image built from an ArrayList stored in Session under
 * TekGrafikDegerler. Every element except the last is a TMultipleBarGraph that adds one bar to
 * each of two series, labelled by its Key. The last element's text becomes the chart title.
 * Without that Session entry, nothing is written to the response.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Borland.Delphi;
using Borland.Vcl;
using NrpDataLib;

namespace NetTekGrafik
{
    [TUnitNameAttribute("NetTekGrafik")]
    public class TNetTekGrafik : System.Web.UI.Page
    {
        
        internal System.Collections.ArrayList Degerler;
        
        internal NrpDataLib.NetTeeChartClass NetChart;

        void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        void Page_Load(object sender, EventArgs e)
        {
            
            if ((this.Session["TekGrafikDegerler"] != null))
            {
                
                // Clearing the content first keeps any buffered markup out of the binary image.
                this.Response.ClearContent();
                this.Response.ContentType = "image/bmp";
                this.Degerler = (this.Session["TekGrafikDegerler"] as System.Collections.ArrayList);
                this.NetChart = new NetTeeChartClass();
                this.NetChart.BackColor = 16777215;
                this.NetChart.ClearAll();
                this.NetChart.BottomAxis.Automatic = true;
                this.NetChart.AddSeries(ENetChartSeries.ncBar);
                this.NetChart.AddSeries(ENetChartSeries.ncBar);
                this.NetChart.LegendVisible = false;
                
                
                //seriesler ekleniyor..
                for (Int32 i = 0; (i <= this.Degerler.Count - 2); i++)
                {
                    
                    DalraRoLib.TMultipleBarGraph value = ((DalraRoLib.TMultipleBarGraph)(this.Degerler[i]));
                    
                    this.NetChart.AddY(0, value.Values[0], value.Key, 0);
                    this.NetChart.AddY(1, value.Values[1], value.Key, 0);
                }
                
                this.NetChart.TitleText = this.Degerler[(this.Degerler.Count - 1)].ToString();
            }
            // NetChart is only set inside the branch above, and each request gets a new page
            // instance. So the bitmap is written only when Session held the values.
            if (this.NetChart != null)
            {
                this.Response.BinaryWrite(((byte[])(this.NetChart.GetBitmap(800, 600))));
            }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
    }
}
