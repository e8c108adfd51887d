/*
 * Draws a chart as a bitmap response. The VK query value picks a SortedList from session, and a
 * "Pie" in that value chooses a circle series over a bar series. The list's title entry becomes
 * the chart title and every other entry becomes a labelled point. The image size comes from
 * P_Width and P_Height.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
namespace NetGrafik
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Borland.Delphi;
	using Borland.Vcl;
	using DalraRoLib;
	using InternetLib;
	using NrpDataLib;
	using NetOpenX;

	[Borland.Delphi.TUnitNameAttribute("NetGrafik")]
	public class TNetGrafik : System.Web.UI.Page
	{
		internal SortedList Degerler;
		internal NetTeeChartClass NetChart;
		internal ENetChartSeries ChartType;
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void Page_Load(System.Object sender, System.EventArgs e)
		{
			        int Genislik,Yukseklik;
			// Only these session keys are accepted. For any other VK, NetChart stays null and
			// nothing is written to the response.
			if (Request["VK"]=="TutarPieDegerler" || Request["VK"]=="TutarBarDegerler" || Request["VK"]=="MiktarPieDegerler" || Request["VK"]=="MiktarBarDegerler" || Request["VK"]=="TutarPieDegerlerOut" || Request["VK"]=="MiktarPieDegerlerOut"||Request["VK"]=="FirmaDovTutPieDegerler" || Request["VK"]=="FirmaDovTutPieDegerlerOut" || Request["VK"]=="SkyPieDegerler")
			{
				Response.ClearContent();
				Response.ContentType = "image/bmp";
				Degerler = Session[Request["VK"]] as SortedList;
				// If the key is accepted but missing from session, the content type is already
				// image/bmp but the body stays empty.
				if (Degerler!=null)
				{
					NetChart = new NetTeeChartClass();
					NetChart.BackColor = 16777215u;
					NetChart.ClearAll();
					NetChart.BottomAxis.Automatic=true;
					// Pos is 1-based and returns 0 when the text is absent. "TutarPieDegerlerOut"
					// therefore gives a circle and "TutarBarDegerler" gives a bar.
					if (Borland.Delphi.Units.System.Pos("Pie", Request["VK"])>0)
					{
						ChartType = ENetChartSeries.ncCircle;
					}
					else
					{
						ChartType = ENetChartSeries.ncBar;
					}
					NetChart.AddSeries(ChartType);
					foreach(DictionaryEntry di in Degerler)
					{
						if (DalraRoLib.Units.DalraRoLib.GRAFIK_BASLIK_DEGER == di.Key.ToString())
						{
							NetChart.TitleText=di.Value.ToString();
						}
						else
						{
							NetChart.AddY(0,Convert.ToDouble(di.Value),di.Key.ToString(),0u);
						}
					}
				}
			}
			try 
			{
				Genislik = Borland.Vcl.Units.SysUtils.StrToInt(Request["P_Width"]);
				Yukseklik = Borland.Vcl.Units.SysUtils.StrToInt(Request["P_Height"]);
			} 
			catch (System.Exception) 
			{
				// One failed parse resets both sizes. For example, P_Width=800 with P_Height
				// missing yields a 400x300 image.
				Genislik = 400;
				Yukseklik = 300;
			}
			if (NetChart != null)
				Response.BinaryWrite(NetChart.GetBitmap(Genislik, Yukseklik) as byte[]);
		}

		protected override void OnInit(System.EventArgs e)
		{
			this.InitializeComponent();
			base.OnInit(e);
		}
	}
}
