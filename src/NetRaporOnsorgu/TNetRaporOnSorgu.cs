/*
 * A query user control that starts a report when its button is clicked. It first calls the single
 * BeforeReportInit callback so the host can fill DataSource and ReportFormat. It then serializes
 * both into the page's "data" and "format" hidden fields and registers a startup script that posts
 * ReportForm to TargetPage, which defaults to NetRapor.aspx. On load it optionally adds the Excel
 * checkbox row and wires the client-side switch between pnlGenel and pnlWait.
 */
using Borland.Delphi;
using Borland.Vcl;
using DalraRoLib;
using InternetLib;
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace NetRaporOnsorgu
{
	public class TNetRaporOnSorgu : UserControl
	{
		private string pageName;

		protected System.Web.UI.WebControls.Label lblBaslik;

		protected System.Web.UI.WebControls.Panel pnlOnSorgu;

		protected System.Web.UI.WebControls.Button btnRapor;

		protected HtmlInputHidden data;

		protected HtmlInputHidden format;

		protected CheckBox cbExcel;

		protected System.Web.UI.WebControls.Label lblExcel;

		/// <summary>
		/// Holds a single delegate rather than a combined list; see the event accessors below.
		/// </summary>
		internal BeforeReportType FBeforeReportInit;

		internal object FDataSource;

		internal RaporKolonlar.TRapor FReportFormat;

		/// <summary>
		/// Read in Page_Load, so it must be set before the Load event.
		/// </summary>
		public bool ShowExcelOpt;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public BeforeReportType get_BeforeReportInit()
		{
			return this.FBeforeReportInit;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_BeforeReportInit(BeforeReportType Value)
		{
			this.FBeforeReportInit = Value;
		}

		[Browsable(false)]
		public object DataSource
		{
			get
			{
				return this.FDataSource;
			}
			set
			{
				this.FDataSource = value;
			}
		}

		[Browsable(false)]
		public RaporKolonlar.TRapor ReportFormat
		{
			get
			{
				return this.FReportFormat;
			}
			set
			{
				this.FReportFormat = value;
			}
		}

		[Browsable(false)]
		public System.Web.UI.WebControls.Panel WorkAreaPanel
		{
			get
			{
				return this.pnlOnSorgu;
			}
		}

		[Browsable(false)]
		public string TargetPage
		{
			get
			{
				return this.pageName;
			}
			set
			{
				this.pageName = value;
			}
		}

		[Browsable(false)]
		public System.Web.UI.WebControls.Label QueryCaption
		{
			get
			{
				return this.lblBaslik;
			}
			set
			{
				this.lblBaslik = value;
			}
		}

		/// <summary>
		/// Adding a handler replaces any previous one instead of combining them. Removing compares
		/// references, so only the exact same delegate instance clears it.
		/// </summary>
		[Browsable(false)]
		public event BeforeReportType BeforeReportInit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_BeforeReportInit(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)this.get_BeforeReportInit() == (object)value)
				{
					this.set_BeforeReportInit(null);
				}
			}
		}

		private void InitializeComponent()
		{
			this.btnRapor.Click += new System.EventHandler(this.btnRapor_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void btnRapor_Click(object sender, System.EventArgs e)
		{
			// Runs first so the host can assign DataSource and ReportFormat before they are
			// serialized.
			this.FBeforeReportInit.Invoke();
			if (string.IsNullOrEmpty(this.pageName))
			{
				this.pageName = "NetRapor.aspx";
			}
			// The checkbox state travels inside the format object and decides whether the report
			// page exports to Excel or shows the grid.
			this.FReportFormat.ExcelMi = this.cbExcel.Checked;
			string kayitliVeri = DalraRoLib.Units.DalraRoLib.SaveObjectToViewState(this.FDataSource);
			string kayitliFormat = DalraRoLib.Units.DalraRoLib.SaveObjectToViewState(this.FReportFormat);
			// The hidden fields are looked up on the Page by ID, so the page must contain controls
			// with the IDs data and format.
			this.data = (this.Page.FindControl("data") as HtmlInputHidden);
			this.format = (this.Page.FindControl("format") as HtmlInputHidden);
			this.data.Value = kayitliVeri;
			this.format.Value = kayitliFormat;
			// After submitting, the script clears the hidden fields so a later post of ReportForm
			// does not resend the payload. It also switches back from pnlWait to pnlGenel, undoing
			// the onClick set in Page_Load.
			string script = "<SCRIPT>ReportForm.action=" + DalraRoLib.Units.DalraRoLib.Trnk(this.pageName) + ";ReportForm.submit();ReportForm.data.value='';ReportForm.format.value='';pnlWait.style.display=" + DalraRoLib.Units.DalraRoLib.Trnk("none") + ";" + "pnlGenel.style.display=" + DalraRoLib.Units.DalraRoLib.Trnk("block") + ";</SCRIPT>";
			this.Page.RegisterStartupScript("OpenChild", script);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (this.ShowExcelOpt)
			{
				if (!this.IsPostBack)
				{
					Hashtable parametreler = this.Application["DalraRoParams"] as Hashtable;
					// The checkbox starts checked only when TEMELICERIK exists and is not "1";
					// this default is applied once, on the first request.
					this.cbExcel.Checked = parametreler["TEMELICERIK"] != null && parametreler["TEMELICERIK"].ToString() != "1";
				}
				// Expects the first control in the work-area panel to be a Table, and appends the
				// Excel label and checkbox to it as a row.
				InternetLib.Units.InternetLib.addTableRowWithComponents(this.WorkAreaPanel.Controls[0] as System.Web.UI.WebControls.Table, this.lblExcel, this.cbExcel, null, null, null, null, null);
			}
			else
			{
				this.cbExcel.Visible = false;
			}
			this.pnlOnSorgu.Attributes.Remove("onClick");
			// On click, the browser hides pnlGenel and shows pnlWait while the postback runs.
			this.btnRapor.Attributes.Add("onClick", "pnlGenel.style.display=" + DalraRoLib.Units.DalraRoLib.Trnk("none") + ";" + "pnlWait.style.display=" + DalraRoLib.Units.DalraRoLib.Trnk("block") + ";");
		}

		protected override void OnInit(System.EventArgs e)
		{
			this.InitializeComponent();
			base.OnInit(e);
		}
	}
}
