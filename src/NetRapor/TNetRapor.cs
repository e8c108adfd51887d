/*
 * Shows a report on a DevExpress ASPxGrid from a data object and a TRapor format object. On the
 * first request both arrive in the "Data" and "Format" request fields, and they are copied into
 * ViewState so that postbacks can restore them. OnInit wires the handlers and applies fixed grid
 * styling. Page_Load then does one of three things: streams an Excel export, builds the grid on
 * the first request, or writes a message and ends the response when KayitVarMi is false. Building
 * the grid means creating the columns, then sorting, grouping, sums, break summaries and hidden
 * columns, in that order. xgNetRapor_CustomSummary supplies the values for the custom group
 * summaries added for break columns.
 */
using Borland.Delphi;
using Borland.Vcl;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxGrid;
using NetBaseForm;
using DalraRoLib;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace NetRapor
{
	public class TNetRapor : TNetBaseForm
	{
		private object FRaporDataSource;

		private RaporKolonlar.TRapor FRapor;

		/// <summary>
		/// Holds the column SummaryItem objects gathered by toplamlariYaz; it is only assigned on a
		/// first request.
		/// </summary>
		private ArrayList ToplamOgeleri;

		[Browsable(false)]
		public object RaporDataSource
		{
			get
			{
				return this.FRaporDataSource;
			}
			set
			{
				this.FRaporDataSource = value;
			}
		}

		protected ASPxGrid xgNetRapor;

		private void InitializeComponent()
		{
			this.xgNetRapor.CustomSummary += new DevExpress.Web.ASPxGrid.CustomSummaryEventHandler(this.xgNetRapor_CustomSummary);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// For a custom summary whose field is listed in KirilimdaGosterilecekKolonIsimleri, the
		/// total is overwritten with the field value the grid passes in, so no arithmetic aggregate
		/// is formed. The ordinal compare means the case must match exactly; other summary items
		/// are left untouched.
		/// </summary>
		private void xgNetRapor_CustomSummary(object source, CustomSummaryEventArgs e)
		{
			string[] kolonlar = this.FRapor.KirilimdaGosterilecekKolonIsimleri;
			// A null name list counts as zero columns; every builder below uses the same guard.
			int adet = (kolonlar == null) ? 0 : kolonlar.Length;
			for (int i = 0; i < adet; i++)
			{
				if (string.CompareOrdinal(e.SummaryItem.FieldName, kolonlar[i]) == 0)
				{
					e.TotalValue = e.FieldValue;
					break;
				}
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The posted payload is deserialized twice, once into the field and once into
			// ViewState, so a later postback without the Data field can still restore it.
			if (this.Request["Data"] != null)
			{
				this.FRaporDataSource = DalraRoLib.Units.DalraRoLib.RetrieveObjectFromViewState(this.Request["Data"]);
				this.ViewState["RaporDataSource"] = DalraRoLib.Units.DalraRoLib.RetrieveObjectFromViewState(this.Request["Data"]);
			}
			else
			{
				this.FRaporDataSource = this.ViewState["RaporDataSource"];
			}
			// The data source is reassigned on every request, from the request or from ViewState.
			this.xgNetRapor.DataSource = this.FRaporDataSource;
			if (this.Request["Format"] != null)
			{
				// The cast throws InvalidCastException if Format does not hold a TRapor.
				this.FRapor = (RaporKolonlar.TRapor)DalraRoLib.Units.DalraRoLib.RetrieveObjectFromViewState(this.Request["Format"]);
				this.ViewState["Rapor"] = DalraRoLib.Units.DalraRoLib.RetrieveObjectFromViewState(this.Request["Format"]);
			}
			else
			{
				this.FRapor = (RaporKolonlar.TRapor)this.ViewState["Rapor"];
			}
			if (this.FRapor.KayitVarMi)
			{
				if (this.FRapor.ExcelMi)
				{
					this.ExportToExcel();
					// Returning here skips the grid setup; ExportToExcel has already ended the
					// response.
					return;
				}
				// Columns and summaries are built only on the first request. kolonlariYarat must
				// run first because every later step finds its column by field name.
				if (!this.IsPostBack)
				{
					this.kolonlariYarat();
					this.siralamaYap();
					this.gruplamaYap();
					this.toplamlariYaz();
					this.KirilimdaGosterimler();
					this.gosterilmeyecekKolonlar();
				}
				// Runs on every request, so group rows always start expanded.
				this.xgNetRapor.ExpandAllRows();
				this.xgNetRapor.TitleText = this.FRapor.RaporBaslik;
				return;
			}
			this.Response.Write("<br><center><span>Kriterlere uygun rapor üretilemedi.</span><br><br><a href=\"javascript:window.opener=top;window.close();\">Kapat</a></center>");
			// Ends processing here so the grid is never rendered when there are no records.
			this.Response.End();
		}

		protected override void OnInit(System.EventArgs e)
		{
			// Handlers are wired before base.OnInit so Page_Load is attached before Load fires;
			// gridFormatla then styles the grid on every request.
			this.InitializeComponent();
			base.OnInit(e);
			this.gridFormatla();
		}

		internal void kolonlariYarat()
		{
			this.xgNetRapor.Columns.Clear();
			string[] kolonlar = this.FRapor.RaporKolonIsimleri;
			int adet = (kolonlar == null) ? 0 : kolonlar.Length;
			for (int i = 0; i < adet; i++)
			{
				DevExpress.Web.ASPxGrid.BoundColumn boundColumn = new DevExpress.Web.ASPxGrid.BoundColumn();
				boundColumn.DataField = this.FRapor.RaporKolonIsimleri[i];
				// RaporKolonFormati runs parallel to RaporKolonIsimleri and gives the number of
				// decimal digits. For example, 2 builds "{0:#,##0.00}", so 1234.5 shows as
				// 1,234.50. A value of -1 or less leaves the column unformatted and with default
				// alignment.
				int ondalik = this.FRapor.RaporKolonFormati[i];
				if (ondalik > -1)
				{
					boundColumn.ItemStyle.HorizontalAlign = HorizontalAlign.Right;
					boundColumn.DataFormatString = "{0:#,##0." + this.ondalikBul('0', (short)ondalik) + "}";
				}
				this.xgNetRapor.Columns.Add(boundColumn);
			}
		}

		internal void gruplamaYap()
		{
			string[] kolonlar = this.FRapor.GruplanacakKolonIsimleri;
			int adet = (kolonlar == null) ? 0 : kolonlar.Length;
			for (int i = 0; i < adet; i++)
			{
				// Groups are added in list order, so the first name becomes the outermost group.
				this.xgNetRapor.AddGroupColumn(this.xgNetRapor.Columns.ColumnByFieldName(this.FRapor.GruplanacakKolonIsimleri[i]));
			}
		}

		internal void toplamlariYaz()
		{
			this.ToplamOgeleri = new ArrayList();
			string[] kolonlar = this.FRapor.ToplanacakKolonIsimleri;
			int adet = (kolonlar == null) ? 0 : kolonlar.Length;
			for (int i = 0; i < adet; i++)
			{
				// The inserted placeholder is replaced at once by the column's own SummaryItem.
				// The named column must be one of the BoundColumns created by kolonlariYarat.
				this.ToplamOgeleri.Insert(i, new DevExpress.Web.ASPxGrid.SummaryItem());
				this.ToplamOgeleri[i] = (this.xgNetRapor.Columns.ColumnByFieldName(this.FRapor.ToplanacakKolonIsimleri[i]) as DevExpress.Web.ASPxGrid.BoundColumn).SummaryItem;
				DevExpress.Web.ASPxGrid.SummaryItem summaryItem = this.ToplamOgeleri[i] as DevExpress.Web.ASPxGrid.SummaryItem;
				summaryItem.SummaryType = DevExpress.Web.ASPxGrid.SummaryItemType.Sum;
				summaryItem.DisplayFormat = "{0:#,##0." + this.ondalikBul('0', (short)this.FRapor.ToplanacakKolonFormati[i]) + "}";
				string fieldName = this.FRapor.ToplanacakKolonIsimleri[i];
				// A separate Sum item is also added per group. For a field X with 2 decimals this
				// builds "(X={0:#,##0.00})".
				string displayFormat = "(" + this.FRapor.ToplanacakKolonIsimleri[i] + "={0:#,##0." + this.ondalikBul('0', (short)this.FRapor.ToplanacakKolonFormati[i]) + "})";
				DevExpress.Web.ASPxGrid.SummaryItem item = new DevExpress.Web.ASPxGrid.SummaryItem(DevExpress.Web.ASPxGrid.SummaryItemType.Sum, fieldName, displayFormat);
				this.xgNetRapor.GroupSummary.Add(item);
			}
		}

		internal void siralamaYap()
		{
			string[] kolonlar = this.FRapor.SiralanacakKolonIsimleri;
			int adet = (kolonlar == null) ? 0 : kolonlar.Length;
			for (int i = 0; i < adet; i++)
			{
				// The list position becomes the sort priority, and every listed column sorts
				// ascending.
				this.xgNetRapor.Columns.ColumnByFieldName(this.FRapor.SiralanacakKolonIsimleri[i]).SortingIndex = i;
				this.xgNetRapor.Columns.ColumnByFieldName(this.FRapor.SiralanacakKolonIsimleri[i]).SortingOrder = DevExpress.Web.ASPxDataControls.SortingOrder.Ascending;
			}
			// Even with user sorting disabled, the initial sort set above still applies.
			if (this.FRapor.SiralamaYapilmasin)
			{
				this.xgNetRapor.BehaviorOptions.EnableSorting = false;
				this.xgNetRapor.BehaviorOptions.EnableHeaderClick = false;
			}
		}

		internal void gosterilmeyecekKolonlar()
		{
			string[] kolonlar = this.FRapor.GosterilmeyecekKolonIsimleri;
			int adet = (kolonlar == null) ? 0 : kolonlar.Length;
			for (int i = 0; i < adet; i++)
			{
				// Hidden columns stay in Columns, so the grouping and summaries set on them
				// earlier keep working.
				this.xgNetRapor.Columns.ColumnByFieldName(this.FRapor.GosterilmeyecekKolonIsimleri[i]).Visible = false;
			}
		}

		internal void KirilimdaGosterimler()
		{
			string[] kolonlar = this.FRapor.KirilimdaGosterilecekKolonIsimleri;
			int adet = (kolonlar == null) ? 0 : kolonlar.Length;
			for (int i = 0; i < adet; i++)
			{
				DevExpress.Web.ASPxGrid.SummaryItem item;
				int ondalik = this.FRapor.KirilimdaGosterilecekKolonFormati[i];
				// Both branches add Custom items whose values come from xgNetRapor_CustomSummary;
				// a format below zero shows the value with a plain "{0}".
				if (ondalik > -1)
				{
					string fieldName = this.FRapor.KirilimdaGosterilecekKolonIsimleri[i];
					string displayFormat = "(" + this.FRapor.KirilimdaGosterilecekKolonIsimleri[i] + "={0:#,##0." + this.ondalikBul('0', (short)this.FRapor.KirilimdaGosterilecekKolonFormati[i]) + "})";
					item = new DevExpress.Web.ASPxGrid.SummaryItem(DevExpress.Web.ASPxGrid.SummaryItemType.Custom, fieldName, displayFormat);
				}
				else
				{
					string fieldName2 = this.FRapor.KirilimdaGosterilecekKolonIsimleri[i];
					item = new DevExpress.Web.ASPxGrid.SummaryItem(DevExpress.Web.ASPxGrid.SummaryItemType.Custom, fieldName2, "(" + this.FRapor.KirilimdaGosterilecekKolonIsimleri[i] + "={0})");
				}
				this.xgNetRapor.GroupSummary.Add(item);
			}
		}

		internal void gridFormatla()
		{
			this.xgNetRapor.ClientSideMode = false;
			this.xgNetRapor.AppearanceOptions.ShowTitle = true;
			this.xgNetRapor.AppearanceOptions.ShowFooter = true;
			this.xgNetRapor.AppearanceOptions.ShowPager = false;
			this.xgNetRapor.AppearanceOptions.ShowStatusBar = false;
			this.xgNetRapor.AppearanceOptions.ShowNavigator = false;
			this.xgNetRapor.BehaviorOptions.ClientSideExpanding = true;
			this.xgNetRapor.LayoutOptions.NativeScrolling = true;
			this.xgNetRapor.GroupItemStyle.Font.Bold = true;
			this.xgNetRapor.HeaderStyle.ForeColor = Color.Navy;
			this.xgNetRapor.HeaderStyle.Font.Bold = true;
			this.xgNetRapor.ScrollBars = DevExpress.Web.ASPxGrid.ScrollBars.Vertical;
			this.xgNetRapor.TitleStyle.Font.Bold = true;
			this.xgNetRapor.Width = Unit.Percentage(100.0);
			this.xgNetRapor.Height = Unit.Percentage(100.0);
			this.xgNetRapor.GroupPanelText = "Gruplama yapmak istediğiniz kolonu buraya sürükleyiniz.";
		}

		internal void ExportToExcel()
		{
			// The export binds the whole data source to a plain DataGrid and sends its HTML with
			// an Excel content type, so the grid's columns, grouping and formats are not carried
			// over.
			System.Web.UI.WebControls.DataGrid dataGrid = new System.Web.UI.WebControls.DataGrid();
			StringWriter stringWriter = new StringWriter();
			HtmlTextWriter htmlTextWriter = new HtmlTextWriter(stringWriter);
			try
			{
				HttpResponse response = this.Response;
				dataGrid.DataSource = this.FRaporDataSource;
				dataGrid.DataBind();
				response.Clear();
				response.Buffer = true;
				response.ContentType = "application/vnd.ms-excel";
				dataGrid.RenderControl(htmlTextWriter);
				response.Write(stringWriter.ToString());
				// Response.End aborts the request thread, but the finally block still disposes the
				// writers and the grid.
				response.End();
			}
			finally
			{
				if (dataGrid != null)
				{
					dataGrid.Dispose();
				}
				if (htmlTextWriter != null)
				{
					htmlTextWriter.Dispose();
				}
				if (stringWriter != null)
				{
					stringWriter.Dispose();
				}
			}
		}

		/// <summary>
		/// Returns Karakter repeated Ond times; ('0', 3) gives "000", and 0 gives an empty string,
		/// so the format then shows no decimals.
		/// </summary>
		internal string ondalikBul(char Karakter, short Ond)
		{
			return Borland.Vcl.Units.StrUtils.DupeString(Karakter.ToString(), Ond);
		}
	}
}
