/*
 * Implements a lookup page that lists the rows of a query in a grid, lets the user filter them by
 * column and returns the chosen row to the window that opened it. The first request only stores an
 * empty DataTable and an empty criteria list in ViewState, then registers a script that posts back
 * with the dialog arguments. On that postback Page_Load uses the argument to find a Hashtable in
 * Session and caches it in ViewState. Every postback rebuilds the per-column buttons, the search
 * box and the grid columns, and reapplies the sort. The search button turns the saved criteria
 * into a WHERE clause and reloads the DataTable; starting an edit on a row sends the row back
 * through window.returnValue and closes the window.
 */
namespace NetRehberGrid
{
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

[Borland.Delphi.TUnitNameAttribute("NetRehberGrid")]
public class TNetRehberGrid : NetBaseForm.TNetBaseForm
{
    /// <summary>
    /// Name, index and direction of the last grid sort, kept in ViewState so that SetOrder and
    /// BuildSQL can see it on later postbacks.
    /// </summary>
    TOrderField OrderField;
    bool FPreviousSort;
    protected TextBox txtAramaKriter;
    protected HtmlForm RehberForm;
    protected DevExpress.Web.ASPxGrid.ASPxGrid xgRehber;
    protected NetOpenX.NetRS FRSRehber;
    /// <summary>
    /// Column definitions taken from the session Hashtable; a column's position here is also its
    /// button suffix, its DataTable column index and its grid column index.
    /// </summary>
    protected UNT_NetGuide.TNetCollection FColumns;
    protected string FSQL;
    protected Table FTable;
    protected string FDataKeyFld;
    /// <summary>
    /// Index into the grid row's data whose value DoClose returns as the second result.
    /// </summary>
    protected int FInfoColIndex;
    protected TStrings FColInfos;
    protected Button BTN_Search;
    protected HtmlGenericControl RehberTitle;
    protected Button ActiveBtn;
    /// <summary>
    /// Called from OnInit before base.OnInit, so the handlers are attached before any postback
    /// events are raised.
    /// </summary>
    private void InitializeComponent()
    {
        this.xgRehber.ColumnSorting += new DevExpress.Web.ASPxGrid.ColumnSortingEventHandler(this.xgRehber_ColumnSorting);
        this.xgRehber.BeforeStartEditCommand += new DevExpress.Web.ASPxGrid.BeforeStartEditCommandEventHandler(this.xgRehber_BeforeStartEditCommand);
        this.xgRehber.HeaderClick += new DevExpress.Web.ASPxGrid.HeaderClickEventHandler(this.xgRehber_HeaderClick);
        this.BTN_Search.Click += new System.EventHandler(this.BTN_Search_Click);
        this.Load += new System.EventHandler(this.Page_Load);
    }

    /// <summary>
    /// BtnClick with a null sender only saves the text box into the active column's criterion and
    /// does not switch columns. The buttons are rebuilt with the default colour on each postback,
    /// so the active one is coloured again here.
    /// </summary>
    void BTN_Search_Click(object sender, EventArgs e)
    {
        BtnClick(null, null);
        DisplayRecords();
        (this.Page.FindControl(ViewState["ActiveBtnID"].ToString()) as Button).BackColor = NetRehberGrid.Units.NetRehberGrid.BTN_ACTIVE_COLOR;
    }

    void xgRehber_BeforeStartEditCommand(object source, DevExpress.Web.ASPxGrid.BeforeStartEditCommandEventArgs e)
    {
        // Editing is cancelled and the row is used as the selection instead.
        e.Cancel = true;
        DoClose(e.Row);
    }

    void xgRehber_ColumnSorting(object source, DevExpress.Web.ASPxGrid.ColumnSortingEventArgs e)
    {
        OrderField.Name = (e.Column as DevExpress.Web.ASPxGrid.BoundColumn).DataField;
        OrderField.Index = e.Column.Index;
        OrderField.SortType = e.SortingOrder;
        // BuildSQL reads Name from this to give that column a ">=" match, and SetOrder reads Index
        // to sort again on the next postback.
        ViewState["OrderField"] = OrderField;
    }

    void xgRehber_HeaderClick(object source, DevExpress.Web.ASPxGrid.HeaderClickEventArgs e)
    {
        (this.Page.FindControl(ViewState["ActiveBtnID"].ToString()) as Button).BackColor = NetRehberGrid.Units.NetRehberGrid.BTN_ACTIVE_COLOR;
    }

    void Page_Load(object sender, EventArgs e)
    {
        Hashtable Values;
        Hashtable PrevValues;
        if (IsPostBack)
        {
            // A null entry marks the first postback, which the startup script raises with
            // window.dialogArguments as the event argument. The Session key is "Rehber" plus that
            // argument. The values are then kept in ViewState, so later postbacks do not read
            // Session again.
            if (ViewState["Values"] == null)
            {
                Values = Session["Rehber" + this.Page.Request["__EVENTARGUMENT"]] as Hashtable;
                ViewState["Values"] = Values;
                FColumns = Values["Columns"] as UNT_NetGuide.TNetCollection;
                FSQL = Convert.ToString(Values["SQL"]);
                FInfoColIndex = (int)Values["InfoColIndex"];
                FDataKeyFld = Values["DataKeyFld"].ToString();
                // The DataTable columns are added only once, because the DataTable stays in
                // ViewState together with its columns.
                BuildDTContent();
                RehberTitle.InnerText = Values["FormCap"] as string;
            }
            else
            {
                PrevValues = ViewState["Values"] as Hashtable;
                FColumns = PrevValues["Columns"] as UNT_NetGuide.TNetCollection;
                FSQL = PrevValues["SQL"].ToString();
                FInfoColIndex = (int)PrevValues["InfoColIndex"];
                FDataKeyFld = PrevValues["DataKeyFld"].ToString();
            }
            // The dynamic controls are not kept between requests, so they are built again on every
            // postback before the control events run.
            BuildTableAndContents();
            InitGrid();
            SetOrder();
        }
        else
        {
            // Initial request: the empty DataTable and criteria list are placed in ViewState for
            // later postbacks to fill.
            System.Data.DataTable DataTable = new System.Data.DataTable("GuideDT");
            SortedList L = new SortedList();
            ViewState.Add("DT", DataTable);
            ViewState.Add("Kriterler", L);
            ViewState["DTCreated"] = null;
            // When the page is not opened with dialogArguments, no postback happens and no grid is
            // built.
            string script = (@"<SCRIPT language=javascript> if (window.dialogArguments!=null) __doPostBack('',window.dialogArguments);</SCRIPT>");
            this.Page.RegisterStartupScript("Send", script);
        }
    }

    protected override void OnInit(EventArgs e)
    {
        // The colours are set on every request; AddButton and the click handlers read them.
        ActiveBtn = null;
        FColInfos = new TStringList();
        InitializeComponent();
        base.OnInit(e);
        NetRehberGrid.Units.NetRehberGrid.BTN_BACKCOLOR = System.Drawing.Color.WhiteSmoke;
        NetRehberGrid.Units.NetRehberGrid.BTN_ACTIVE_COLOR = System.Drawing.Color.Cornsilk;
    }

    /// <summary>
    /// Button IDs have the form FieldName + "_" + index. Pos is 1-based, so removing Pos characters
    /// removes everything up to and including the first underscore. Example: "CARI_KOD_3" becomes
    /// "KOD_3" and then "3", which gives column 3.
    /// </summary>
    protected void BtnClick(Object Sender, EventArgs e)
    {
        int i;
        SortedList L;
        string Text;
        string S;
        Text = ViewState["ActiveBtnID"].ToString();
        while (Borland.Delphi.Units.System.Pos("_", Text) > 0)
        {
            Text = Text.Remove(0, Borland.Delphi.Units.System.Pos("_", Text));
        }

        i = SysUtils.StrToInt(Text);
        L = ViewState["Kriterler"] as SortedList;
        // A text box that is blank after trimming removes the column's criterion. Otherwise the
        // untrimmed text replaces the stored criterion or is added as a new one.
        if (L.ContainsKey(i))
        {
            if (SysUtils.Trim(txtAramaKriter.Text) == "")
            {
                L.Remove(i);
            }
            else
            {
                L[i] = txtAramaKriter.Text;
            }
        }
        else if (SysUtils.Trim(txtAramaKriter.Text) != "")
        {
            L.Add(i, txtAramaKriter.Text);
        }

        // Sender is only non-null when a column button was clicked. That button becomes active and
        // the text box shows its saved criterion, or is cleared.
        if (Sender != null)
        {
            ActiveBtn = ((Button)Sender);    /* Button türüne çevrilmeli */
            ActiveBtn.BackColor = NetRehberGrid.Units.NetRehberGrid.BTN_ACTIVE_COLOR;
            Text = ActiveBtn.ID;
            while (Borland.Delphi.Units.System.Pos("_", Text) > 0)
            {
                Text = Text.Remove(0, Borland.Delphi.Units.System.Pos("_", Text));
            }

            i = SysUtils.StrToInt(Text);
            if (L.ContainsKey(i))
            {
                txtAramaKriter.Text = L[i].ToString();
            }
            else
            {
                txtAramaKriter.Text = "";
            }

            ViewState["ActiveBtnID"] = ActiveBtn.ID;
        }
    }

    internal void DoClose(DevExpress.Web.ASPxGrid.Row R)
    {
        string script;
        string Temp;
        Temp = R.KeyValue.ToString();
        // The row key and the value at FInfoColIndex each go through Trnk and are written into a
        // two-element array that is set as window.returnValue before the window closes.
        script = ((@"<SCRIPT language=javascript> var DonusDegerler=new Array(2);DonusDegerler[0]=") + DalraRoLib.Units.DalraRoLib.Trnk(Temp) + "; ") + "DonusDegerler[1]=" + DalraRoLib.Units.DalraRoLib.Trnk(R.DataControllerRow[FInfoColIndex].ToString()) + "; " + "window.returnValue = DonusDegerler; " + "window.close(); " + "</SCRIPT>";
        this.Page.RegisterClientScriptBlock("Return", script);
    }

    /// <summary>
    /// Returns the FieldName at ColIndex + ValIndex, or "" when past the end. Example: with 3
    /// columns, (2, 0) gives the third name and (2, 1) gives "".
    /// </summary>
    internal string GetValueFromList(int ColIndex, [System.Runtime.InteropServices.DefaultParameterValue(0)] int ValIndex)
    {
        string result;
        result = "";
        if ((ColIndex + ValIndex) <= (FColumns.Count - 1))
        {
            result = FColumns[ColIndex + ValIndex].FieldName;
        }

        return result;
    }

    /// <summary>
    /// Gives the CLR type for a DataTable column. Currency maps to Double, and Date and Time map to
    /// DateTime. Any type not listed, such as Boolean or Guid, falls back to String.
    /// </summary>
    internal System.Type DBTypeToDataType(System.Data.DbType DType)
    {
        System.Type result;
        switch (DType)
        {
            case System.Data.DbType.AnsiString:
            case System.Data.DbType.AnsiStringFixedLength:
            case System.Data.DbType.String:
            case System.Data.DbType.StringFixedLength:
                result = System.Type.GetType("System.String");
                break;
            case System.Data.DbType.Byte:
                result = System.Type.GetType("System.Byte");
                break;
            case System.Data.DbType.Currency:
            case System.Data.DbType.Double:
                result = System.Type.GetType("System.Double");
                break;
            case System.Data.DbType.Decimal:
                result = System.Type.GetType("System.Decimal");
                break;
            case System.Data.DbType.Int16:
                result = System.Type.GetType("System.Int16");
                break;
            case System.Data.DbType.Int32:
                result = System.Type.GetType("System.Int32");
                break;
            case System.Data.DbType.Int64:
                result = System.Type.GetType("System.Int64");
                break;
            case System.Data.DbType.Single:
                result = System.Type.GetType("System.Single");
                break;
            case System.Data.DbType.DateTime:
            case System.Data.DbType.Time:
            case System.Data.DbType.Date:
                result = System.Type.GetType("System.DateTime");
                break;
            case System.Data.DbType.UInt16:
                result = System.Type.GetType("System.UInt16");
                break;
            case System.Data.DbType.UInt32:
                result = System.Type.GetType("System.UInt32");
                break;
            case System.Data.DbType.UInt64:
                result = System.Type.GetType("System.UInt64");
                break;
            default:
                result = System.Type.GetType("System.String");
                break;
        }

        return result;
    }

    internal bool IsNumericType(System.Data.DbType DType)
    {
        bool result;
        // Used for right alignment and for choosing bare numeric criteria. Unsigned integers are
        // not in this set, so their criteria go through Trnk like text.
        result = (DType == System.Data.DbType.Byte) || (DType == System.Data.DbType.Currency) || (DType == System.Data.DbType.Decimal) || (DType == System.Data.DbType.Double) || (DType == System.Data.DbType.Int16) || (DType == System.Data.DbType.Int32) || (DType == System.Data.DbType.Int64) || (DType == System.Data.DbType.Single);
        return result;
    }

    internal bool IsNumericLiteral(string Value)
    {
        decimal Number;
        // Invariant culture with NumberStyles.Float: "12.5" and "1e3" pass, while "12,5" fails
        // because thousands separators are not allowed.
        return decimal.TryParse(Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Number);
    }

    /// <summary>
    /// Cells are top-aligned. A null Ctrl gives an empty cell that is still added to the row.
    /// </summary>
    internal TableCell AddTableCell(TableRow OwnerRow, WebControl Ctrl)
    {
        TableCell result;
        result = new TableCell();
        result.VerticalAlign = VerticalAlign.Top;
        if (Ctrl != null)
        {
            result.Controls.Add(Ctrl);
        }

        OwnerRow.Cells.Add(result);
        return result;
    }

    internal string GetNDSStr(char Character, short NDS)
    {
        string result;
        // Example: ('0', 2) gives "00", which InitGrid turns into the format "{0:0.00}".
        result = Borland.Vcl.Units.StrUtils.DupeString(Character.ToString(), NDS);
        return result;
    }

    /// <summary>
    /// Builds three rows: one button per column, then a row with the text box and search button
    /// across all columns, then the grid filling the rest.
    /// </summary>
    internal void BuildTableAndContents()
    {
        FTable = new Table();
        FTable.BorderWidth = Unit.Pixel(1);
        FTable.BorderColor = System.Drawing.Color.Blue;
        FTable.HorizontalAlign = HorizontalAlign.Center;
        FTable.CellSpacing = 0;
        FTable.CellPadding = 0;
        FTable.Width = Unit.Percentage(100);
        FTable.Height = Unit.Percentage(100);
        TableRow ButtonRow = new TableRow();
        FTable.Controls.Add(ButtonRow);
        ButtonRow.Height = Unit.Pixel(24);
        TableRow EditRow = new TableRow();
        FTable.Controls.Add(EditRow);
        EditRow.Height = Unit.Pixel(24);
        TableRow DataRow = new TableRow();
        FTable.Controls.Add(DataRow);
        DataRow.Height = Unit.Percentage(100);
        int ColCount;
        int i;
        Button btn;
        TableCell Hucre;
        ColCount = FColumns.Count;
        for (i = 0; i <= (FColumns.Count - 1); i++)
        {
            btn = AddButton(FColumns[i].FieldName + "_" + SysUtils.IntToStr(i), FColumns[i].Caption);
            // The first column becomes active only when ViewState has no active ID yet, which is
            // the first build. After that the saved ID is kept.
            if ((ViewState["ActiveBtnID"] == null) && (i == 0))
            {
                ActiveBtn = btn;
                ActiveBtn.BackColor = NetRehberGrid.Units.NetRehberGrid.BTN_ACTIVE_COLOR;
                ViewState.Add("ActiveBtnID", ActiveBtn.ID);
            }

            Hucre = AddTableCell(ButtonRow, btn);
            btn.Width = Unit.Percentage(100);
        }

        Hucre = AddTableCell(EditRow, txtAramaKriter);
        Hucre.Controls.Add(BTN_Search);
        Hucre.ColumnSpan = ColCount;
        Hucre.Width = Unit.Percentage(100);
        txtAramaKriter.Width = Unit.Percentage(90);
        BTN_Search.Width = Unit.Percentage(10);
        Hucre = AddTableCell(DataRow, xgRehber);
        Hucre.ColumnSpan = ColCount;
        xgRehber.Width = Unit.Percentage(100);
        xgRehber.Height = Unit.Percentage(100);
        xgRehber.DataKeyField = FDataKeyFld;
        // The table is placed inside the form so that its buttons and text box post back with it.
        this.FindControl("RehberForm").Controls.Add(FTable);
    }

    internal void BuildDTContent()
    {
        int i;
        System.Data.DataTable dt;
        dt = ViewState["DT"] as System.Data.DataTable;
        for (i = 0; i <= (FColumns.Count - 1); i++)
        {
            // The column names match FieldName and are added in FColumns order, so DisplayRecords
            // can fill each column by index.
            dt.Columns.Add(FColumns[i].FieldName, DBTypeToDataType(FColumns[i].FieldType));
        }
    }

    internal void InitGrid()
    {
        // A blank query stops the page here with an exception.
        if (SysUtils.Trim(FSQL) == "")
        {
            throw new System.Exception("SQL cümlesi bulunamadı");
        }

        int i;
        DevExpress.Web.ASPxGrid.BoundColumn Column;
        for (i = 0; i <= (FColumns.Count - 1); i++)
        {
            Column = new DevExpress.Web.ASPxGrid.BoundColumn(FColumns[i].FieldName);
            Column.HeaderText = FColumns[i].Caption;
            if (IsNumericType(FColumns[i].FieldType))
            {
                Column.ItemStyle.HorizontalAlign = HorizontalAlign.Right;
            }

            if (FColumns[i].Decimal != 0)
            {
                // A non-zero Decimal sets a fixed number of places, for example 2 gives
                // "{0:0.00}".
                Column.DataFormatString = "{0:0." + GetNDSStr('0', ((short)(FColumns[i].Decimal))) + "}";
            }

            xgRehber.Columns.Add(Column);
        }

        xgRehber.DataSource = ViewState["DT"];
        // Application["DalraRoParams"] must hold a Hashtable. The Glass style applies only when
        // TEMELICERIK is present and not "1".
        if ((Application["DalraRoParams"] as Hashtable)["TEMELICERIK"] != null && (Application["DalraRoParams"] as Hashtable)["TEMELICERIK"].ToString() != "1")
        {
            xgRehber.LookAndFeel.Kind = DevExpress.Web.ASPxDataControls.LookAndFeelKind.Glass;
        }
    }

    internal void SetOrder()
    {
        if (ViewState["OrderField"] != null)
        {
            // The grid columns must already have been added by InitGrid, because OrderField.Index
            // is used as a position in them.
            OrderField = (TOrderField)ViewState["OrderField"];
            FPreviousSort = true;
            xgRehber.Columns[OrderField.Index].SortingIndex = 1;
            xgRehber.Columns[OrderField.Index].SortingOrder = OrderField.SortType;
        }
    }

    internal Button AddButton(string Name, string Caption)
    {
        Button result;
        result = new Button();
        result.ID = Name;
        result.Text = Caption;
        result.BackColor = NetRehberGrid.Units.NetRehberGrid.BTN_BACKCOLOR;
        // A TabIndex of -1 keeps the column buttons out of the tab order. Each click goes to
        // BtnClick.
        result.TabIndex = -1;
        result.Click += new EventHandler(this.BtnClick);
        this.Controls[1].Controls.Add(result);
        return result;
    }

    /// <summary>
    /// Builds the filter from the criteria list. SortedList keys are column indexes, so the
    /// conditions follow column order. The sorted column uses "&gt;=" and the other columns use
    /// LIKE with % on both sides. A value is used bare only when both its column type and its text
    /// are numeric; otherwise it goes through Trnk.
    /// </summary>
    internal string BuildSQL()
    {
        int i;
        System.Data.DbType FType;
        SortedList L;
        string SQL;
        string Key;
        System.Collections.IList KeyList;
        string Temp;
        string Value;
        string SortField;
        SQL = FSQL;
        if (ViewState["OrderField"] != null)
        {
            SortField = ((TOrderField)ViewState["OrderField"]).Name;
        }
        else
        {
            SortField = "";
        }

        Value = "";
        L = ViewState["Kriterler"] as SortedList;
        KeyList = L.GetKeyList();
        // Example: criterion {1: "AB"} on NAME, which is not the sort column, gives the condition
        // NAME LIKE Trnk("%AB%").
        for (i = 0; i <= (KeyList.Count - 1); i++)
        {
            Key = FColumns[SysUtils.StrToInt(KeyList[i].ToString())].FieldName;
            Temp = L.GetValueList()[i] as string;
            FType = FColumns[SysUtils.StrToInt(KeyList[i].ToString())].FieldType;
            if (Key == SortField)
            {                                   /* >= ile başlayan arama */
                if (!IsNumericType(FType) || !IsNumericLiteral(Temp))
                {
                    Temp = DalraRoLib.Units.DalraRoLib.Trnk(Temp);
                }

                if (SysUtils.Trim(Value) != "")
                {
                    // Conditions are joined by a line break and "And ".
                    Value = Value + "\x00D\x00A" + "And ";
                }

                Value = Value + Key + " >= " + Temp;
            }
            else
            {                                   /* içinde geçen arama */
                if (!IsNumericType(FType) || !IsNumericLiteral(Temp))
                {
                    Temp = DalraRoLib.Units.DalraRoLib.Trnk("%" + Temp + "%");
                }

                if (SysUtils.Trim(Value) != "")
                {
                    Value = Value + "\x00D\x00A" + "And ";
                }

                Value = Value + Key + " LIKE " + Temp;
            }
        }

        if (SysUtils.Trim(Value) != "")
        {
            bool ComplexCond;
            // The check looks for "WHERE " anywhere in the upper-cased query. If it is found the
            // filter is appended with "And"; otherwise it is appended with "Where".
            ComplexCond = Borland.Delphi.Units.System.Pos("WHERE ", SysUtils.UpperCase(SQL)) > 0;
            if (ComplexCond)
            {
                if (ComplexCond == true)
                {
                    SQL = SQL + "\x00D\x00A" + "And " + Value;
                }
            }
            else
            {
                SQL = SQL + "\x00D\x00A" + "Where " + Value;
            }
        }

        return SQL;
    }

    internal void DisplayRecords()
    {
        try
        {
            int i;
            System.Data.DataRow DataRow;
            System.Data.DataTable dt;
            // The grid is unbound while the DataTable is cleared and refilled.
            xgRehber.DataSource = null;
            dt = ViewState["DT"] as System.Data.DataTable;
            dt.Clear();
            // The recordset comes from the Kernel and Sirket objects held in Application.
            FRSRehber = ((NetOpenX.Kernel)this.Page.Application["Kernel"]).yeniNetRS((NetOpenX.Sirket)this.Page.Application["Sirket"]);
            FRSRehber.OpenByUniDirectional(BuildSQL());
            while (!FRSRehber.EOF)
            {
                DataRow = dt.NewRow();
                for (i = 0; i <= (dt.Columns.Count - 1); i++)
                {
                    // Each field is read as a string by the name at the same position in FColumns.
                    DataRow[i] = FRSRehber.FieldByName(GetValueFromList(i, 0)).AsString;
                }

                dt.Rows.Add(DataRow);
                FRSRehber.SonrakiK();
            }
        }
        finally
        {
            // The recordset is closed even when opening or reading fails, and the exception still
            // propagates.
            if (FRSRehber != null)
            {
                FRSRehber.Kapat();
            }
        }

        xgRehber.DataSource = ViewState["DT"];
    }

    /// <summary>
    /// Frees the layout table, FColInfos, the criteria list and the DataTable, and clears their
    /// ViewState entries. base.Dispose runs even if one of these steps throws.
    /// </summary>
    public override void Dispose()
    {
        try
        {
            SortedList L;
            System.Data.DataTable DataTable;
            object Obj;
            Obj = FTable;
            SysUtils.FreeAndNil(ref Obj);
            FTable = Obj as Table;
            Obj = FColInfos;
            SysUtils.FreeAndNil(ref Obj);
            FColInfos = Obj as TStrings;
            L = ViewState["Kriterler"] as SortedList;
            DataTable = ViewState["DT"] as System.Data.DataTable;
            Obj = L;
            SysUtils.FreeAndNil(ref Obj);
            L = Obj as SortedList;
            Obj = DataTable;
            SysUtils.FreeAndNil(ref Obj);
            DataTable = Obj as System.Data.DataTable;
            ViewState["Kriterler"] = null;
            ViewState["DT"] = null;
        }
        finally
        {
            base.Dispose();
        }
    }
}}
