/*
 * Renders a complaint summary portlet: counts of complaints by status and by whether the response
 * time has elapsed, shown as label rows next to a pie chart image. drawSkyTable first reads the
 * portlet size and the allowed response days, because both feed later steps. It then runs one
 * aggregate query over CrmSkySabit that fills the labels and the chart list. The chart list, with
 * a title entry added by GrafikDeger, goes into Session under SkyPieDegerler, the key named in the
 * image URL. GetToday and its helpers turn today's date into a SQL literal for the elapsed-days
 * comparison.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Borland.Delphi;
using Borland.Vcl;

namespace NetSkyMrk
{
	[TUnitNameAttribute("NetSkyMrk")]
	public class TNetSkyMrk : NetBaseForm.TNetBaseForm
	{
		protected Literal ltrSky;
		protected Label lblSkyToplam;
		protected Label lblSkyGunGecmisA;
		protected Label lblSkyGunGecmemisA;
		protected Label lblSkyToplamA;
		protected Label lblSkyToplamK;
		protected HtmlForm NetForm;
		protected Label lblSkyToplamS;
		protected Label lblSkyGunGecmisAS;
		protected Label lblSkyGunGecmemisAS;
		protected Label lblSkyToplamAS;
		protected Label lblSkyToplamKS;
		
		void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		
		void Page_Load(object sender, EventArgs e)
		{
			drawSkyTable();
		}
		
		/// <summary>
		/// base.OnInit runs before the Load handler is attached. Load is raised later in the page
		/// cycle, so Page_Load still runs.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			InitializeComponent();
		}
		
		internal NetOpenX.NetRS rsReport;
		internal Table SkyTable;
		
		/// <summary>
		/// Both tables are created before any query. The outer one is added to NetForm only at the
		/// end, after every label has its value.
		/// </summary>
		internal void drawSkyTable()
		{
			Int32 portWidth = 0;
			Int32 portHeight = 0;
			Int32 skyCevapGercekGun = 0;
			String SqlStr = "";
			NetOpenX.NetRS rs = null;
			
			InternetLib.Units.InternetLib.createTable(ref this.SkyTable, 100, 0, HorizontalAlign.Center, 0, 0);
			
			Table subTable = new Table();
			
			InternetLib.Units.InternetLib.createTable(ref subTable, 100, 0, HorizontalAlign.Left, 0, 0);
			
			this.rsReport = Krnl.yeniNetRS(Srkt);
			
			rs = Krnl.yeniNetRS(Srkt);
			
			skyCevapGercekGun = 0;
			SortedList chartValues = new SortedList();
			//port boyut ayarlarını çek
			SqlStr = " SELECT * FROM ENETPORTLETTRA WHERE PORTLETGUID = " + DalraRoLib.Units.DalraRoLib.Trnk("1D9DA8AE-0FA5-41D3-B8B0-AA8E4DBD6133");
			try
			{
				rs.Ac(SqlStr);
				// Any exception while reading P_WIDTH or P_HEIGHT from the settings query leaves
				// the chart at 400 by 300.
				try
				{
					portWidth = rs.FieldByName("P_WIDTH").AsInteger;
					portHeight = rs.FieldByName("P_HEIGHT").AsInteger;
				}
				catch (System.Exception)
				{
					portWidth = 400;
					portHeight = 300;
				}
				
				SqlStr = "SELECT SKYCEVAPSUREGUN FROM CRMPARAM";
				rs.Ac(SqlStr);
				// If CRMPARAM has several rows, the last one wins. With none, the day count stays
				// 0, so a complaint counts as overdue once its date is before today.
				while (!(rs.EOF))
				{
					skyCevapGercekGun = rs.FieldByName("SKYCEVAPSUREGUN").AsInteger;
					rs.SonrakiK();
				}
				rs.Kapat();
			}
			finally
			{
				rs = null;
			}
			this.ltrSky = new Literal();
			
			// A complaint with Durumu 'A' is overdue when its date plus the allowed days is before
			// today, and not overdue otherwise. For example, with 3 days allowed, a complaint
			// dated 4 days ago gives date+3 = yesterday, which is before today, so it is overdue.
			// TopSkySay counts every row whatever its status.
			SqlStr = "Select " + "Sum(Case When (Durumu = " + DalraRoLib.Units.DalraRoLib.Trnk("A") + " ) And " + "(Sikayet_Tarihi + " + Borland.Vcl.Units.SysUtils.IntToStr(skyCevapGercekGun) + " <" + this.GetToday() + ") Then 1 Else 0 End) GunuGecmisASkySay" + ",Sum(Case When (Durumu = " + DalraRoLib.Units.DalraRoLib.Trnk("A") + " ) And " + "(Sikayet_Tarihi + " + Borland.Vcl.Units.SysUtils.IntToStr(skyCevapGercekGun) + " >=" + this.GetToday() + ") Then 1 Else 0 End) GunuGecmemisASkySay" + ",Sum(Case When Durumu = " + DalraRoLib.Units.DalraRoLib.Trnk("A") + " Then 1 Else 0 End) TopASkySay" + ",Sum(Case When Durumu = " + DalraRoLib.Units.DalraRoLib.Trnk("K") + " Then 1 Else 0 End) TopKSkySay" + ",Sum(1) TopSkySay" + " From CrmSkySabit";
			
			this.rsReport.Ac(SqlStr);
			
			// The aggregate has no GROUP BY, so it yields one row. A second row would make the
			// chartValues.Add calls throw on the repeated keys.
			while (!(this.rsReport.EOF))
			{
				// Only three of the five counts go into the chart, and SortedList orders them by
				// label text rather than by this order.
				chartValues.Add("Günü Gecmiş A.Ş.", this.rsReport.FieldByName("GunuGecmisASkySay").AsFloat);
				chartValues.Add("Günü Geçmemiş A.Ş", this.rsReport.FieldByName("GunuGecmemisASkySay").AsFloat);
				chartValues.Add("Toplam Şikayet", this.rsReport.FieldByName("TopSkySay").AsFloat);
				
				this.lblSkyGunGecmemisAS.Text = Borland.Vcl.Units.SysUtils.IntToStr(this.rsReport.FieldByName("GunuGecmemisASkySay").AsInteger);
				this.lblSkyGunGecmisAS.Text = Borland.Vcl.Units.SysUtils.IntToStr(this.rsReport.FieldByName("GunuGecmisASkySay").AsInteger);
				this.lblSkyToplamS.Text = Borland.Vcl.Units.SysUtils.IntToStr(this.rsReport.FieldByName("TopSkySay").AsInteger);
				this.lblSkyToplamAS.Text = Borland.Vcl.Units.SysUtils.IntToStr(this.rsReport.FieldByName("TopASkySay").AsInteger);
				this.lblSkyToplamKS.Text = Borland.Vcl.Units.SysUtils.IntToStr(this.rsReport.FieldByName("TopKSkySay").AsInteger);
				this.rsReport.SonrakiK();
			}
			
			this.rsReport.Kapat();
			
			// The portlet size from the settings query is passed to the chart page in the URL.
			this.ltrSky.Text = "<img src=\"..\\rapor\\NetGrafik.aspx?VK=SkyPieDegerler&P_Width=" + Borland.Vcl.Units.SysUtils.IntToStr(portWidth) + "&P_Height=" + Borland.Vcl.Units.SysUtils.IntToStr(portHeight) + "\">";
			
			this.Session.Add("SkyPieDegerler", this.GrafikDeger(chartValues, "Şikayet Özet Bilgileri"));
			
			InternetLib.Units.InternetLib.addTableRowWithComponents(subTable, this.lblSkyToplam, this.lblSkyToplamS, null, null, null, null, null);
			
			InternetLib.Units.InternetLib.addTableRowWithComponents(subTable, this.lblSkyGunGecmisA, this.lblSkyGunGecmisAS, null, null, null, null, null);
			
			InternetLib.Units.InternetLib.addTableRowWithComponents(subTable, this.lblSkyGunGecmemisA, this.lblSkyGunGecmemisAS, null, null, null, null, null);
			
			InternetLib.Units.InternetLib.addTableRowWithComponents(subTable, this.lblSkyToplamA, this.lblSkyToplamAS, null, null, null, null, null);
			
			InternetLib.Units.InternetLib.addTableRowWithComponents(subTable, this.lblSkyToplamK, this.lblSkyToplamKS, null, null, null, null, null);
			// The final row places the five-row label table beside the chart image in the outer
			// table.
			InternetLib.Units.InternetLib.addTableRowWithComponents(this.SkyTable, subTable, this.ltrSky, null, null, null, null, null);
			
			this.FindControl("NetForm").Controls.Add(this.SkyTable);
		}
		
		/// <summary>
		/// For Oracle, builds TO_DATE(&lt;date text&gt;,&lt;format&gt;) with today's date as
		/// DD-MM-YYYY. Day and month are padded to two digits and the year to four, so day 5
		/// becomes '05'. Other database types get today from the company object's DateToDBStr,
		/// wrapped by Trnk.
		/// </summary>
		internal String GetToday()
		{
			String result = "";
			NetOpenX.TVTTipi VTTip = DalraRoLib.Units.DalraRoLib.VTTipi();
			
			if (VTTip == NetOpenX.TVTTipi.vtOracle)
			{
				result = "TO_DATE(" + DalraRoLib.Units.DalraRoLib.Trnk(this.Doldur_Chr(Borland.Vcl.Units.SysUtils.IntToStr(this.Day(Borland.Vcl.Units.SysUtils.Date())), 2, '0') + '-' + this.Doldur_Chr(Borland.Vcl.Units.SysUtils.IntToStr(this.Month(Borland.Vcl.Units.SysUtils.Date())), 2, '0') + '-' + this.Doldur_Chr(Borland.Vcl.Units.SysUtils.IntToStr(this.Year(Borland.Vcl.Units.SysUtils.Date())), 4, '0')) + ',' + DalraRoLib.Units.DalraRoLib.Trnk("DD-MM-YYYY") + ')';
			}
			else
			{
				result = DalraRoLib.Units.DalraRoLib.Trnk(Srkt.DateToDBStr((DateTime) Borland.Vcl.Units.SysUtils.Date()));
			}
			return result;
		}
		
		/// <summary>
		/// Left-pads xSt with xchr up to xlen characters and never shortens it. ('7', 2, '0') gives
		/// '07', and a four-character year with xlen 2 stays as it is. A null xSt with xlen 2 gives
		/// '00', because concatenation treats null as empty. An xlen of zero or less returns the
		/// input unchanged.
		/// </summary>
		internal String Doldur_Chr(String xSt, Int32 xlen, char xchr)
		{
			String Result = xSt;
			Int32 Uzunluk = (xSt == null) ? 0 : xSt.Length;
			
			if (xlen > 0)
			{
				if (xlen > Uzunluk)
				{
					for (Int32 i = 1; i <= xlen - Uzunluk; i++)
					{
						Result = xchr.ToString() + Result;
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Splits the date with DecodeDate and returns only the year; Month and Day below do the
		/// same for their parts.
		/// </summary>
		internal UInt16 Year(Borland.Delphi.TDateTime Tarih)
		{
			UInt16 AY = 0;
			UInt16 GUN = 0;
			UInt16 YIL = 0;
			
			Borland.Vcl.Units.SysUtils.DecodeDate(Tarih, ref YIL, ref AY, ref GUN);
			
			return YIL;
		}
		/// <summary>
		/// Tarihin bulundugu Ay'i Döndürür
		/// </summary>
		/// <param name="Tarih">Ay'i getirilecek Tarih</param>
		/// <returns>Tarihin bulundu ay</returns>
		internal UInt16 Month(Borland.Delphi.TDateTime Tarih)
		{
			UInt16 AY = 0;
			UInt16 GUN = 0;
			UInt16 YIL = 0;
			
			Borland.Vcl.Units.SysUtils.DecodeDate(Tarih, ref YIL, ref AY, ref GUN);
			
			return AY;
		}
		/// <summary>
		/// Tarihin bulundugu Gün'ü Döndürür
		/// </summary>
		/// <param name="Tarih">Gün'ü getirilecek Tarih</param>
		/// <returns>Tarihin bulundu gün</returns>
		internal UInt16 Day(Borland.Delphi.TDateTime Tarih)
		{
			UInt16 AY = 0;
			UInt16 GUN = 0;
			UInt16 YIL = 0;
			
			Borland.Vcl.Units.SysUtils.DecodeDate(Tarih, ref YIL, ref AY, ref GUN);
			
			return GUN;
		}
		
		/// <summary>
		/// Adds the chart title under GRAFIK_BASLIK_DEGER to the given list and returns that same
		/// list, so the caller's list is changed. Add throws if the key is already present.
		/// </summary>
		private SortedList GrafikDeger(SortedList Liste, String Baslik)
		{
			Liste.Add(DalraRoLib.Units.DalraRoLib.GRAFIK_BASLIK_DEGER, Baslik);
			
			return Liste;
		}
	}
}
