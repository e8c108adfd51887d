/*
 * Three ASP.NET pages on a shared base form. TNetJobYonetim reads the currently valid job records
 * and keeps those the user is allowed to see. For each one it adds a header, a close link, a
 * hidden-field form and an iframe to the body, then queues the display calls in the body's onLoad.
 * TfrmWorkFlow first runs approval processing when the request asks for it, then rebuilds a
 * read-only grid of pending workflow records grouped by module and program. TfrmSatAcik shows and
 * saves the ten per-line notes of an order line kept in session, labelling each note from
 * application parameters.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Borland.Delphi;
using DalraRoLib.Units;
using InternetLib.Units;
using NetBaseForm;
using NetOpenX;
using Borland.Vcl;
namespace NetJobYonetimForm
{    
[Borland.Delphi.TUnitName("NetJobYonetimForm")]
public class TNetJobYonetim : TNetBaseForm
{
	#region Components
	/// <summary>
	/// Container for every job block and the element that receives the combined onLoad script;
	/// blocks are only ever appended to it.
	/// </summary>
	protected System.Web.UI.HtmlControls.HtmlGenericControl NetJobYonetimBody;
	/// <summary>
	/// Reassigned for every permitted job, so after the loop these three fields hold only the last
	/// job's controls.
	/// </summary>
	internal System.Web.UI.HtmlControls.HtmlGenericControl JobForm;
	internal System.Web.UI.HtmlControls.HtmlGenericControl JobFrame;
	internal System.Web.UI.HtmlControls.HtmlGenericControl JobShowLink;
	#endregion
	void InitializeComponent()
	{
		this.Load += new System.EventHandler(this.Page_Load);
	}
	private void Page_Load(Object sender, System.EventArgs e)
	{
		DalraRoJoblariniAl();
	}

	/// <summary>
	/// InitializeComponent must run before base.OnInit so the Load handler is attached before the
	/// page raises Load.
	/// </summary>
	protected override void OnInit(System.EventArgs e)
	{
		InitializeComponent();
		base.OnInit(e);
	}
	/// <summary>
	/// Builds one visible block per permitted job and decides how each is shown. With no permitted
	/// job at all, it collapses the parent frameset instead.
	/// </summary>
	internal void DalraRoJoblariniAl()
	{
		NetRS RS = default(NetRS);
		string SQLStr = null;
		bool JobYok = false;
		string OnLoadScript = "";

		SQLStr = "SELECT * FROM NETSIS.";
		// On MSSQL a second dot turns the prefix into "NETSIS..", the database..table form with an
		// empty schema part.
		if (DalraRoLib.Units.DalraRoLib.VTTipi() == TVTTipi.vtMSSQL) {
			SQLStr = string.Concat(SQLStr, ".");
		}
		// Keeps object types 6 and 7 whose start and end dates enclose today, treating a null date
		// as unbounded. Rows come out ordered by PERIODTYPE descending.
		SQLStr = SQLStr + "NETSISJOB" + " WHERE ((OBJECTTYPE=" + "6" + ") OR (OBJECTTYPE=" + "7" + ")) AND (" + "(" + "GECBASTAR IS NULL" + ") OR (" + "GECBASTAR" + " <=" + DalraRoLib.Units.DalraRoLib.dbToday() + ")) AND (" + "(" + "GECBITTAR IS NULL" + ") OR (" + "GECBITTAR" + " >=" + DalraRoLib.Units.DalraRoLib.dbToday() + ")) ORDER BY " + "PERIODTYPE" + " DESC";

		RS = null;
		// Starts as true and turns false on the first row that passes the permission check; it
		// decides whether the frameset is collapsed later.
		JobYok = true;
		OnLoadScript = "";

		try
		{
			// The cursor is forward-only, so each row is read once, in query order.
			RS = Krnl.yeniNetRS(Srkt);
			RS.ReportQuery = true;
			RS.OpenByUniDirectional(SQLStr);
			while (!RS.EOF) {
				// Kullanıcının yetkisi var mı diye bakılıyor
				NetRS CommonRS = Krnl.yeniNetRS(Srkt);
				// KISITTIP and KISITSQL carry the row's restriction; the checked cast throws
				// OverflowException if KISITTIP does not fit in a short.
				if (DalraRoLib.Units.DalraRoLib.HakKontrol(NetWebStruc, CommonRS, checked((short) RS.FieldByName("KISITTIP").AsInteger), RS.FieldByName("KISITSQL").AsString)) {
					
					JobYok = false;

					JobForm = new HtmlGenericControl();

					JobForm.TagName = "form";
					// The form ID and its Target are both keyed by RECID, and the iframe below is
					// named to match. For RECID 12, form NetJob12 posts into JobFrame12.
					JobForm.Attributes.Add("ID", "NetJob" + RS.FieldByName("RECID").AsString);
					JobForm.Attributes.Add("action", "NetJobGosterimForm.aspx");
					JobForm.Attributes.Add("Method", "Post");
					JobForm.Attributes.Add("Target", "JobFrame" + RS.FieldByName("RECID").AsString);

          // These hidden fields are what NetJobGosterimForm.aspx receives when the form is posted
          // into its frame.
          JobForm.Controls.Add(CreateHiddenInput("JobId", RS.FieldByName("RECID").AsString));
          JobForm.Controls.Add(CreateHiddenInput("JobAppearType", RS.FieldByName("SHOWINGTYPE").AsString));
          JobForm.Controls.Add(CreateHiddenInput("JobType", RS.FieldByName("OBJECTTYPE").AsString));
          JobForm.Controls.Add(CreateHiddenInput("JobScript", RS.FieldByName("OBJECTSQL").AsString));
          JobForm.Controls.Add(CreateHiddenInput("JobRecCount", RS.FieldByName("MAXRECCOUNT").AsString));

					JobFrame  = new HtmlGenericControl();

					JobFrame.TagName = "IFRAME";
					JobFrame.Attributes.Add("Name", "JobFrame" + RS.FieldByName("RECID").AsString);
					JobFrame.Attributes.Add("Src", "NetJobGosterimForm.aspx");
					JobFrame.Attributes.Add("Style", "display : block; border-color : yellow;");
					JobFrame.Attributes.Add("FrameBorder", "1");
					JobFrame.Attributes.Add("Width", "100%");

					// PERIODTYPE 0 queues a single AcilistaGoster call at load. PERIODTYPE 1
					// queues Goster with the period in milliseconds, so PERIOD 5 gives 300000. Any
					// other value queues nothing for this job.
					switch (RS.FieldByName("PERIODTYPE").AsInteger) {

						case 0:
							OnLoadScript = OnLoadScript + "AcilistaGoster(" + DalraRoLib.Units.DalraRoLib.Trnk(JobForm.Attributes["ID"]) + ");";
							break;
						
						case 1:
							// The checked multiplication throws once PERIOD exceeds 35791, because
							// 35792 * 60000 passes int.MaxValue.
							OnLoadScript = OnLoadScript + "Goster(" + DalraRoLib.Units.DalraRoLib.Trnk(JobForm.Attributes["ID"]) + "," + Convert.ToString(checked(RS.FieldByName("PERIOD").AsInteger * 60000)) + ");";
							break;
					}

					JobShowLink = new HtmlGenericControl();

					JobShowLink.TagName = "a";
					JobShowLink.Attributes.Add("ID", "NetJobLink" + RS.FieldByName("RECID").AsString);
					// The link hands MesajiGoster both the link's own ID and the frame's name, so
					// the client script can act on this job's pair only.
					JobShowLink.Attributes.Add("href", "javascript:MesajiGoster(\"" + JobShowLink.Attributes["ID"] + "\", \"" + JobFrame.Attributes["Name"] + "\");");
					JobShowLink.InnerText = "Kapat";				
													
					// Kullanıcının UF si gözükecek

					string UFStr = "<table>" + 
						"<tr valign=\"middle\">" +
						"<td>" +
						"<img src=\"" + DalraRoLib.Units.DalraRoLib.RESIM_DIZIN + DalraRoLib.Units.DalraRoLib.NETJOB_IMAGES[(short) RS.FieldByName("SHOWINGTYPE").AsInteger] +
						"\" align=middle border=0>" +
						"</td>";
					UFStr = UFStr + "<td>" + 
						"<h5 class=JobHeader>" + RS.FieldByName("FORMCAPTION").AsString +
						"</h5>" +
						"</td>" +
						"</tr></table>";

					// The append order sets the on-screen layout for each job: header table, close
					// link, form, frame, then a rule.
					NetJobYonetimBody.Controls.Add(InternetLib.Units.InternetLib.createHTMLElement(UFStr));
					NetJobYonetimBody.Controls.Add(JobShowLink);
					NetJobYonetimBody.Controls.Add(JobForm);
					NetJobYonetimBody.Controls.Add(JobFrame);
					NetJobYonetimBody.Controls.Add(InternetLib.Units.InternetLib.createHTMLElement("<hr>"));
				}
				// CommonRS is opened afresh for every row and closed here whether or not the check
				// passed.
				CommonRS.Kapat();

				RS.SonrakiK();
			}

			RS.Kapat();

			// With no permitted job, the startup script sets the parent frameset's columns to "*,
			// 0, 0", and the early return leaves the body without an onLoad.
			if (JobYok) {
				string st = "<script language=javascript>parent.MainFrameset.cols=" + "\"" + "*" + ", " + "0" + ", " + "0" + "\"" + ";</script>";
				this.Page.RegisterStartupScript("KayitYokScript", st);
				return;
			}

			// All queued calls run in order when the body loads; jobs with higher PERIODTYPE come
			// first because of the ORDER BY.
			NetJobYonetimBody.Attributes.Add("onLoad", OnLoadScript);
		} finally {
			// Also runs on the early return and on exceptions, so the main cursor is always
			// released.
			if (RS != null) {
				RS.Kapat();
				RS = null;
			}
		}
	}

  static TNetJobYonetim()
  {
    // Forces the unit class's static constructor to run before this page type is first used.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetJobYonetimForm.Units.NetJobYonetimForm).TypeHandle);
  }

  public TNetJobYonetim()
	{
	}
  /// <summary>
  /// Id becomes both the id and the name, so the value is posted under that key. Double quotes in
  /// Value become &amp;quot; so they stay inside the attribute.
  /// </summary>
  private static System.Web.UI.WebControls.Literal CreateHiddenInput(string Id, string Value)
  {
    Value = Borland.Vcl.Units.SysUtils.StringReplace(Value, "\"", "&quot;", TReplaceFlags.rfReplaceAll);
    Literal Result = InternetLib.Units.InternetLib.createHTMLElement("<input type=\"hidden\" id=\"" + Id + "\" name=\"" + Id + "\" value=\"" + Value + "\" />");
    return Result;
  }
}
}

namespace NetWorkFlowForm
{    
[Borland.Delphi.TUnitName("NetWorkFlowForm")]
public partial class TfrmWorkFlow : TNetBaseForm
{
	#region Fields
	/// <summary>
	/// Column positions checked by KolonAyarla; colModulAdi and colProgramAdi also pick the
	/// grouping columns.
	/// </summary>
	private short colForm;
	private short colModulAdi;
	private short colProgramAdi;
	private short colOprAck;
	private short colIlkAck;
	private short colDurum;
	private short colAciklama;
	private short colPathAck;
	private short colKaydet;
	#endregion
	#region Components
	protected System.Web.UI.HtmlControls.HtmlForm NetForm;
	protected DevExpress.Web.ASPxGrid.ASPxGrid xgWorkFlow;
	#endregion
	void InitializeComponent()
	{
		this.Load += new System.EventHandler(this.Page_Load);
	}
	/// <summary>
	/// Processing runs before the grid is rebuilt, so the grid already reflects the approval or
	/// rejection. CompareOrdinal is null-safe, so a missing OnayDurum skips processing.
	/// </summary>
	private void Page_Load(Object sender, System.EventArgs e)
	{
		if (System.String.CompareOrdinal(Request["OnayDurum"], "O") == 0 || System.String.CompareOrdinal(Request["OnayDurum"], "R") == 0) {
			WorkFlowProcess();
		}

		GridDuzenle();
	}
	/// <summary>
	/// Rebuilds every column from the current DataTable on each request, because Columns is cleared
	/// first.
	/// </summary>
	private void GridDuzenle()
	{
		KolonAyari KolonBilgi = default(KolonAyari);

		var IsAkisGrid = xgWorkFlow;
		DevExpress.Web.ASPxGrid.AppearanceOptions Options = xgWorkFlow.AppearanceOptions;
		IsAkisGrid.Columns.Clear();

		Options.ShowTitle = true;
		Options.ShowGroupPanel = false;
		Options.ShowNavigator = false;
		Options.ShowStatusBar = false;
		IsAkisGrid.ReadOnly = true;
    IsAkisGrid.ClientSideMode = false;
    // A TEMELICERIK parameter that is set to anything other than "1" switches the grid to the
    // high-contrast look; a missing one keeps the default.
    if ((Application["DalraRoParams"] as System.Collections.Hashtable)[(object) "TEMELICERIK"] != null && System.String.CompareOrdinal((Application["DalraRoParams"] as System.Collections.Hashtable)[(object) "TEMELICERIK"].ToString(), "1") != 0)
      IsAkisGrid.LookAndFeel.Kind = DevExpress.Web.ASPxDataControls.LookAndFeelKind.HighContrast;

		IsAkisGrid.ClearSelection();
		IsAkisGrid.SelectedBackColor = Color.Transparent;
		IsAkisGrid.SelectedForeColor = Color.Black;

		// The workflow query is built for the logged-in user's number taken from the session
		// structure.
		DataTable DT = FillDataTable(untWFLib.Units.untWFLib.WFSQL((Session["WebStruc"] as DalraRoLib.TNetWebStructure).KullaniciNo, false));

		IsAkisGrid.DataSource = DT;

		for (int KolonNo = 0; KolonNo <= DT.Columns.Count - 1; KolonNo++)
		{
			KolonBilgi.I = checked((short) KolonNo);
			KolonBilgi.Kolon = new DevExpress.Web.ASPxGrid.BoundColumn();
			KolonBilgi.Kolon.DataField = DT.Columns[KolonBilgi.I].ColumnName;
			KolonBilgi.Kolon.EnableColumnSizing = false;
			// Only Double columns are right-aligned; other numeric types keep the default
			// alignment.
			if (object.Equals(DT.Columns[KolonBilgi.I].DataType, System.Type.GetType("System.Double")))
			{
				KolonBilgi.Kolon.ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
			}
			// KolonAyarla sees the column's index in e.I and may set its width before the column
			// is added.
			KolonAyarla(this, ref KolonBilgi);

			IsAkisGrid.Columns.Add(KolonBilgi.Kolon);
		}

		// These indexes must point into the columns just built, since grouping reads Columns by
		// position.
		IsAkisGrid.AddGroupColumn(IsAkisGrid.Columns[this.colModulAdi]);
		IsAkisGrid.AddGroupColumn(IsAkisGrid.Columns[this.colProgramAdi]);

		IsAkisGrid.ExpandAllRows();

		IsAkisGrid.BehaviorOptions.ClientSideExpanding = true;
		IsAkisGrid.BehaviorOptions.EnableFocusedRowClick = false;
		IsAkisGrid.BehaviorOptions.EnableRowDblClick = false;
		// Cell values are rendered as markup rather than as plain text.
		IsAkisGrid.BehaviorOptions.EnableHtmlTagsInValues = true;
		IsAkisGrid.BehaviorOptions.EnableChildrenViewState = false;
		IsAkisGrid.BehaviorOptions.EnableColumnMoving = false;
		IsAkisGrid.BehaviorOptions.EnableHeaderClick = false;
		IsAkisGrid.BehaviorOptions.EnableHeaderDragging = false;
		IsAkisGrid.BehaviorOptions.EnableGrouping = false;
		IsAkisGrid.BehaviorOptions.EnableGroupingButtons = false;
		IsAkisGrid.BehaviorOptions.EnableSorting = false;

		IsAkisGrid.BehaviorOptions.PostBackOnRowDblClick = false;
		IsAkisGrid.BehaviorOptions.PostBackOnKeyPress = false;
		IsAkisGrid.BehaviorOptions.PostBackOnFocusedChanged = false;

		IsAkisGrid.TitleText = "Onay Bekleyen İş Akış Kayıtları";
	}

	protected override void OnInit(System.EventArgs e)
	{
		InitializeComponent();
		base.OnInit(e);
	}

  static TfrmWorkFlow()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetWorkFlowForm.Units.NetWorkFlowForm).TypeHandle);
  }

  public TfrmWorkFlow()
	{
	}
  /// <summary>
  /// "I" maps to a new-record caption and "U" to an edit caption; anything else, null included,
  /// gives an empty string.
  /// </summary>
  private static string IslemAdi(string OpCode)
  {
    string Result = null;
    if (System.String.CompareOrdinal(OpCode, "I") == 0)
    {
      Result = "Yeni Kayıt";
    }
    else if (System.String.CompareOrdinal(OpCode, "U") == 0)
    {
      Result = "Kayıt Düzeltme";
    }
    else
    {
      Result = "";
    }
    return Result;
  }
  /// <summary>
  /// MODUL_AD holds a message number, which Srkt.MesajGetir turns into the displayed name. An
  /// unknown module yields "". The shared e.MdlPrgRS cursor is reopened on each call.
  /// </summary>
  private static string ModulAdiGetir([System.Runtime.InteropServices.In] TfrmWorkFlow Self, [System.Runtime.InteropServices.In] ref TabloDoldurma e, short MdlNo)
  {
    string Result = "";
    e.MdlPrgRS.Ac("SELECT * FROM MODUL WHERE MODUL_NO = " + Borland.Vcl.Units.SysUtils.IntToStr(MdlNo));
    e.MdlPrgRS.IlkK();
    if (!e.MdlPrgRS.EOF)
    {
      Result = Self.Srkt.MesajGetir(0, (e.MdlPrgRS.FieldByName("MODUL_AD").AsInteger));
    }
    return Result;
  }
  /// <summary>
  /// Same lookup as ModulAdiGetir, keyed by module and program number, and it reuses the same
  /// cursor.
  /// </summary>
  private static string ProgramAdiGetir([System.Runtime.InteropServices.In] TfrmWorkFlow Self, [System.Runtime.InteropServices.In] ref TabloDoldurma e, short MdlNo, short PrgNo)
  {
    string Result = "";
    e.MdlPrgRS.Ac(" SELECT * FROM PROGRAM WHERE MODUL_NO = " + Borland.Vcl.Units.SysUtils.IntToStr(MdlNo) + " AND PROGRAM_NO = " + Borland.Vcl.Units.SysUtils.IntToStr(PrgNo));
    e.MdlPrgRS.IlkK();
    if (!e.MdlPrgRS.EOF)
    {
      Result = Self.Srkt.MesajGetir(0, (e.MdlPrgRS.FieldByName("PROGRAM_AD").AsInteger));
    }
    return Result;
  }
  /// <summary>
  /// Writes the next column of e.DR and advances FieldIndex, so calls must come in the table's
  /// column order. With Calculated true, SahaAdi itself is stored instead of a field value.
  /// </summary>
  private static void SahaEkle([System.Runtime.InteropServices.In] ref TabloDoldurma e, string SahaAdi, [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.DefaultParameterValue(false)] bool Calculated)
  {
    if (!Calculated)
    {
      e.DR[(int) e.FieldIndex] = e.RS.FieldByName(SahaAdi).AsString;
    }
    else
    {
      e.DR[(int) e.FieldIndex] = SahaAdi;
    }
    e.FieldIndex = checked((short) (e.FieldIndex + 1));
  }
  /// <summary>
  /// The else-if chain means that if two column fields hold the same index, only the first matching
  /// width applies. Columns matching none keep their default width.
  /// </summary>
  private static void KolonAyarla([System.Runtime.InteropServices.In] TfrmWorkFlow Self, [System.Runtime.InteropServices.In] ref KolonAyari e)
  {
    if (e.I == Self.colForm)
    {
      e.Kolon.Width = System.Web.UI.WebControls.Unit.Pixel(1);
    }
    else if (e.I == Self.colIlkAck)
    {
      e.Kolon.Width = System.Web.UI.WebControls.Unit.Pixel(300);
    }
    else if (e.I == Self.colAciklama)
    {
      e.Kolon.Width = System.Web.UI.WebControls.Unit.Pixel(300);
    }
    else if (e.I == Self.colDurum)
    {
      e.Kolon.Width = System.Web.UI.WebControls.Unit.Pixel(130);
    }
    else if (e.I == Self.colProgramAdi)
    {
      e.Kolon.Width = System.Web.UI.WebControls.Unit.Pixel(250);
    }
  }
  /// <summary>
  /// Anything other than "I" or "U", including null or empty, maps to delete.
  /// </summary>
  private static NetOpenX.TIsAkisDBOpType DbOpTypeCevir(string DbOpType)
  {
    NetOpenX.TIsAkisDBOpType Result = NetOpenX.TIsAkisDBOpType.iddInsert;
    if (System.String.CompareOrdinal(DbOpType, "I") == 0)
    {
      Result = NetOpenX.TIsAkisDBOpType.iddInsert;
    }
    else if (System.String.CompareOrdinal(DbOpType, "U") == 0)
    {
      Result = NetOpenX.TIsAkisDBOpType.iddModify;
    }
    else
    {
      Result = NetOpenX.TIsAkisDBOpType.iddDelete;
    }
    return Result;
  }
  /// <summary>
  /// Returns the first of the two DeletableTables entries equal to the module/program code, or ""
  /// when neither matches.
  /// </summary>
  private static string SilinebilirTabloBul([System.Runtime.InteropServices.In] ref OnayIslemi e)
  {
    int I;
    string Result = "";
    for (I = 1; I <= 2; I++)
    {
      if (System.String.CompareOrdinal(NetWorkFlowForm.Units.NetWorkFlowForm.DeletableTables[I - 1], TfrmWorkFlow.ModulProgramKodu(ref e)) == 0)
      {
        Result = NetWorkFlowForm.Units.NetWorkFlowForm.DeletableTables[I - 1];
        break;
      }
    }
    return Result;
  }
  private static string ModulProgramKodu([System.Runtime.InteropServices.In] ref OnayIslemi e)
  {
    // The numbers are joined without a separator; module 3 and program 12 give "312".
    string Result = Borland.Vcl.Units.SysUtils.IntToStr(e.FWFTObj.ModulNo) + Borland.Vcl.Units.SysUtils.IntToStr(e.FWFTObj.ProgramNo);
    return Result;
  }
  private static void IsAkisindanSil([System.Runtime.InteropServices.In] TfrmWorkFlow Self, [System.Runtime.InteropServices.In] ref OnayIslemi e)
  {
		e.WFTable = SilinebilirTabloBul(ref e);
		// CompareOrdinal(x, "") > 0 holds for any non-empty string, so only a matched code
		// proceeds.
		if (System.String.CompareOrdinal(e.WFTable, "") > 0)
		{
			// The record is removed from the workflow first, then the table code decides which
			// record deletion follows.
			e.FWFTObj.IsAkistanSil();

			if (System.String.CompareOrdinal(e.WFTable, "17") == 0)
			{
				TfrmWorkFlow.SiparisSil(Self, ref e);
			}
			else if (System.String.CompareOrdinal(e.WFTable, "00") == 0)
			{
				TfrmWorkFlow.GenelKayitSil();
			}
		}
	}
  /// <summary>
  /// Finds the order header by its approval number, loads its header and lines, then deletes it
  /// without the object's own transaction.
  /// </summary>
  private static void SiparisSil([System.Runtime.InteropServices.In] TfrmWorkFlow Self, [System.Runtime.InteropServices.In] ref OnayIslemi e)
  {
		e.RS.Ac("SELECT * FROM SIPAMAS WHERE ONAYNUM = " + Borland.Vcl.Units.SysUtils.IntToStr(e.FWFTObj.ONAYNUMARASI));
		e.RS.IlkK();

		NetOpenX.Fatura TmpFaturaRef = Self.Krnl.yeniFatura(Self.Srkt, NetOpenX.TFaturaTip.ftASip);
		TmpFaturaRef.TransactSupport = false;

		TmpFaturaRef.OkuUst(e.RS.FieldByName("FATIRS_NO").AsString, e.RS.FieldByName("CARI_KODU").AsString);
		TmpFaturaRef.OkuKalem();

		TmpFaturaRef.kayitSil();
	}
  private static void GenelKayitSil()
  {
  }
}
}

namespace NetSatirAciklama
{    
[Borland.Delphi.TUnitName("NetSatirAciklama")]
public partial class TfrmSatAcik : TNetBaseForm
{
	#region Components
	protected System.Web.UI.HtmlControls.HtmlForm NetForm;
	protected System.Web.UI.WebControls.Button btnKaydet;
	protected System.Web.UI.WebControls.TextBox Ack1;
	protected System.Web.UI.WebControls.TextBox Ack2;
	protected System.Web.UI.WebControls.TextBox Ack3;
	protected System.Web.UI.WebControls.TextBox Ack4;
	protected System.Web.UI.WebControls.TextBox Ack5;
	protected System.Web.UI.WebControls.TextBox Ack6;
	protected System.Web.UI.WebControls.TextBox Ack7;
	protected System.Web.UI.WebControls.TextBox Ack8;
	protected System.Web.UI.WebControls.TextBox Ack9;
	protected System.Web.UI.WebControls.TextBox Ack10;
	protected System.Web.UI.WebControls.Label lbl1;
	protected System.Web.UI.WebControls.Label lbl2;
	protected System.Web.UI.WebControls.Label lbl3;
	protected System.Web.UI.WebControls.Label lbl4;
	protected System.Web.UI.WebControls.Label lbl5;
	protected System.Web.UI.WebControls.Label lbl6;
	protected System.Web.UI.WebControls.Label lbl7;
	protected System.Web.UI.WebControls.Label lbl8;
	protected System.Web.UI.WebControls.Label lbl9;
	protected System.Web.UI.WebControls.Label lbl10;
	protected System.Web.UI.HtmlControls.HtmlTable NetTable;
	#endregion
	void InitializeComponent()
	{
		btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
		this.Load += new System.EventHandler(this.Page_Load);
	}
	/// <summary>
	/// Sira selects the line of the order held in session; the ten boxes are written back in slot
	/// order 1 to 10. The edits stay on that session object, and both windows are then closed.
	/// </summary>
	private void btnKaydet_Click(Object sender, System.EventArgs e)
	{
		NetOpenX.FatKalem K = (Session["Siparis"] as NetOpenX.Fatura).get_Kalem(Borland.Vcl.Units.SysUtils.StrToInt(Request["Sira"]));
		K.set_SatirBaziAcik(1, Ack1.Text);
		K.set_SatirBaziAcik(2, Ack2.Text);
		K.set_SatirBaziAcik(3, Ack3.Text);
		K.set_SatirBaziAcik(4, Ack4.Text);
		K.set_SatirBaziAcik(5, Ack5.Text);
		K.set_SatirBaziAcik(6, Ack6.Text);
		K.set_SatirBaziAcik(7, Ack7.Text);
		K.set_SatirBaziAcik(8, Ack8.Text);
		K.set_SatirBaziAcik(9, Ack9.Text);
		K.set_SatirBaziAcik(10, Ack10.Text);

		this.Page.RegisterStartupScript("Kapat", "<script language=javascript>window.opener.close();window.close();</script>");
	}
	private void Page_Load(Object sender, System.EventArgs e)
	{
		// Filling only on first load keeps the user's typed text on postback, which
		// btnKaydet_Click then reads.
		if (!IsPostBack) {
			NetOpenX.FatKalem K = (Session["Siparis"] as NetOpenX.Fatura).get_Kalem(Borland.Vcl.Units.SysUtils.StrToInt(Request["Sira"]));

			EtiketleriAyarla(this);
			
			Ack1.Text = K.get_SatirBaziAcik(1);
			Ack2.Text = K.get_SatirBaziAcik(2);
			Ack3.Text = K.get_SatirBaziAcik(3);
			Ack4.Text = K.get_SatirBaziAcik(4);
			Ack5.Text = K.get_SatirBaziAcik(5);
			Ack6.Text = K.get_SatirBaziAcik(6);
			Ack7.Text = K.get_SatirBaziAcik(7);
			Ack8.Text = K.get_SatirBaziAcik(8);
			Ack9.Text = K.get_SatirBaziAcik(9);
			Ack10.Text = K.get_SatirBaziAcik(10);
		}
	}

	protected override void OnInit(System.EventArgs e)
	{
		InitializeComponent();
		base.OnInit(e);
	}

  static TfrmSatAcik()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetSatirAciklama.Units.NetSatirAciklama).TypeHandle);
  }

  public TfrmSatAcik()
	{
	}
  /// <summary>
  /// Captions the ten notes with the parameters SATIRACK1..SATIRACK10; a note without one is hidden.
  /// </summary>
  private static void EtiketleriAyarla([System.Runtime.InteropServices.In] TfrmSatAcik Self)
  {
    // Position I-1 of this array, the table row I-1 and the parameter SATIRACK{I} all belong to
    // note I.
    System.Web.UI.WebControls.Label[] Etiketler = { Self.lbl1, Self.lbl2, Self.lbl3, Self.lbl4, Self.lbl5, Self.lbl6, Self.lbl7, Self.lbl8, Self.lbl9, Self.lbl10 };
    for (int I = 1; I <= 10; I++)
    {
      // Convert.ToString turns a missing parameter (null) into "", which AciklamaAyarla treats as
      // no caption.
      AciklamaAyarla(Self, Etiketler[I - 1], System.Convert.ToString((Self.Application["DalraRoParams"] as Hashtable)["SATIRACK" + I]), I);
    }
  }
  private static void AciklamaAyarla([System.Runtime.InteropServices.In] TfrmSatAcik Self, System.Web.UI.WebControls.Label Lbl, string Ack, int Ind)
  {
    // The width is set even on rows about to be hidden, and NetTable must have at least Ind rows.
    Self.NetTable.Rows[checked(Ind - 1)].Cells[0].Width = "100";
    if (System.String.CompareOrdinal(Ack, "") > 0)
    {
      Lbl.Text = Ack;
    }
    else
    {
      Self.NetTable.Rows[checked(Ind - 1)].Visible = false;
    }
  }
}
}
