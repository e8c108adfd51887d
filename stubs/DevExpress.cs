// Stand-in for the DevExpress web controls (DevExpress.Web.*): the navigation bar, the data grid, the date
// edit and the look-and-feel controller, as plain WebControls that render simple HTML from their data. Only
// the members this project uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxDataControls
{
  /// <summary>The look of a control; Default when none is chosen. It only names the control's CSS class.</summary>
  public enum LookAndFeelKind { Default, Office2003Blue, Office2010Blue, PlasticBlue, Sasha, HighContrast, Glass }

  public enum SortingOrder { None, Ascending, Descending }

  public class LookAndFeel
  {
    public LookAndFeelKind Kind { get; set; }
  }

  /// <summary>A list of one item type. Changed runs after every insert, removal, replacement or clear.</summary>
  public class Collection : CollectionBase
  {
    private readonly Type itemType;
    internal Action Changed;

    protected Collection(Type itemType) { this.itemType = itemType; }

    public int Add(object item) => List.Add(item);

    protected override void OnValidate(object value)
    {
      if (!itemType.IsInstanceOfType(value)) throw new ArgumentException("Not a " + itemType.Name + ".", nameof(value));
    }

    protected override void OnInsertComplete(int index, object value) => Changed?.Invoke();
    protected override void OnRemoveComplete(int index, object value) => Changed?.Invoke();
    protected override void OnSetComplete(int index, object oldValue, object newValue) => Changed?.Invoke();
    protected override void OnClearComplete() => Changed?.Invoke();
  }

  /// <summary>
  /// A control drawn from DataSource. When the page has not called DataBind since DataSource was last set, the
  /// control binds itself in OnPreRender (or at the latest when it renders).
  /// </summary>
  public class ASPxWebDataControl : WebControl
  {
    private object dataSource;
    private bool bound;

    public ASPxWebDataControl() : base(HtmlTextWriterTag.Div) { }

    public object DataSource
    {
      get { return dataSource; }
      set { dataSource = value; bound = false; }
    }

    public override void DataBind()
    {
      base.DataBind();
      PerformDataBinding();
      bound = true;
    }

    protected void EnsureDataBound()
    {
      if (!bound) DataBind();
    }

    protected virtual void PerformDataBinding() { }

    protected override void OnPreRender(EventArgs e)
    {
      base.OnPreRender(e);
      EnsureDataBound();
    }
  }

  /// <summary>
  /// A date in a text box named by UniqueID, written as dd.MM.yyyy and read back on postback. An empty box gives
  /// an empty DisplayText and DateTime.MinValue; text that is not a date keeps the date the control had.
  /// </summary>
  public class ASPxDateEditBase : WebControl, IPostBackDataHandler
  {
    private const string Format = "dd.MM.yyyy";
    private static readonly string[] Formats = { Format, "d.M.yyyy", "yyyy-MM-dd" };

    public ASPxDateEditBase() : base(HtmlTextWriterTag.Input) { }

    public DateTime SelectedDate
    {
      get { object d = ViewState["Date"]; return d == null ? DateTime.MinValue : (DateTime) d; }
      set { ViewState["Date"] = value; }
    }

    public string DisplayText => ViewState["Date"] == null ? "" : SelectedDate.ToString(Format, CultureInfo.InvariantCulture);

    protected override void AddAttributesToRender(HtmlTextWriter writer)
    {
      writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
      writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
      writer.AddAttribute(HtmlTextWriterAttribute.Value, DisplayText);
      base.AddAttributesToRender(writer);
    }

    bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
    {
      string text = (postCollection[postDataKey] ?? "").Trim();
      string old = DisplayText;
      DateTime d;
      if (text.Length == 0)
        ViewState.Remove("Date");
      else if (DateTime.TryParseExact(text, Formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ||
               DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
        SelectedDate = d;
      return DisplayText != old;
    }

    void IPostBackDataHandler.RaisePostDataChangedEvent() { }
  }

  public class ASPxDateEdit : ASPxDateEditBase { }

  /// <summary>Sets the look of the page's DevExpress controls; here it keeps its values and draws nothing.</summary>
  public class ASPxLookAndFeelController : Control
  {
    public Color BorderColor { get; set; }
    public Unit BorderWidth { get; set; }
  }
}

namespace DevExpress.Web.ASPxGrid
{
  using DevExpress.Web.ASPxDataControls;

  public enum ScrollBars { None, Vertical, Both }

  public enum SummaryItemType { None, Sum, Custom }

  /// <summary>What the grid shows. Only ShowTitle (the caption; on by default) and ShowFooter (the column totals) change the HTML.</summary>
  public class AppearanceOptions
  {
    public bool ShowTitle { get; set; } = true;
    public bool ShowFooter { get; set; }
    public bool ShowGroupPanel { get; set; }
    public bool ShowNavigator { get; set; }
    public bool ShowStatusBar { get; set; }
    public bool ShowPager { get; set; }
  }

  /// <summary>
  /// How the grid reacts. EnableHeaderClick and EnableSorting (both on by default) make the headers post back;
  /// EnableHtmlTagsInValues writes cell values as HTML instead of encoding them. The others are only kept.
  /// </summary>
  public class BehaviorOptions
  {
    public bool EnableHeaderClick { get; set; } = true;
    public bool EnableSorting { get; set; } = true;
    public bool EnableHtmlTagsInValues { get; set; }
    public bool ClientSideExpanding { get; set; }
    public bool EnableFocusedRowClick { get; set; }
    public bool EnableRowDblClick { get; set; }
    public bool EnableChildrenViewState { get; set; }
    public bool EnableColumnMoving { get; set; }
    public bool EnableColumnSizing { get; set; }
    public bool EnableHeaderDragging { get; set; }
    public bool EnableGrouping { get; set; }
    public bool EnableGroupingButtons { get; set; }
    public bool PostBackOnRowDblClick { get; set; }
    public bool PostBackOnKeyPress { get; set; }
    public bool PostBackOnFocusedChanged { get; set; }
    public bool ShowLoadingText { get; set; }
    public bool AllowEdit { get; set; }
    public bool AllowInsert { get; set; }
  }

  public class LayoutOptions
  {
    public bool NativeScrolling { get; set; }
  }

  /// <summary>A total over rows: Sum adds the field's numbers, Custom asks the grid's CustomSummary event row by row.</summary>
  public class SummaryItem
  {
    public SummaryItem() { }

    public SummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
    {
      SummaryType = summaryType;
      FieldName = fieldName;
      DisplayFormat = displayFormat;
    }

    public SummaryItemType SummaryType { get; set; }
    public string FieldName { get; set; }
    /// <summary>A String.Format pattern for the total, e.g. "(TUTAR={0:#,##0.00})"; "{0}" when empty.</summary>
    public string DisplayFormat { get; set; }
  }

  public class SummaryItemCollection : Collection
  {
    internal SummaryItemCollection() : base(typeof(SummaryItem)) { }
    public SummaryItem this[int index] => (SummaryItem) List[index];
  }

  public class BoundColumn
  {
    private TableItemStyle itemStyle;
    private SummaryItem summaryItem;
    internal ColumnCollection Owner;
    internal bool AutoGenerated;

    public BoundColumn() { }
    public BoundColumn(string fieldName) { DataField = fieldName; }

    public string DataField { get; set; }
    /// <summary>The header; DataField when empty.</summary>
    public string HeaderText { get; set; }
    /// <summary>A String.Format pattern for the cells, e.g. "{0:0.00}".</summary>
    public string DataFormatString { get; set; }
    public bool Visible { get; set; } = true;
    public Unit Width { get; set; }
    public bool EnableColumnSizing { get; set; }
    public TableItemStyle ItemStyle => itemStyle ?? (itemStyle = new TableItemStyle());
    /// <summary>Rows are sorted by the columns whose SortingOrder is not None, taken in SortingIndex order.</summary>
    public int SortingIndex { get; set; } = -1;
    public SortingOrder SortingOrder { get; set; }
    /// <summary>The column's total, shown in the footer row when AppearanceOptions.ShowFooter is on.</summary>
    public SummaryItem SummaryItem => summaryItem ?? (summaryItem = new SummaryItem { FieldName = DataField });
    public int Index => Owner == null ? -1 : Owner.IndexOf(this);

    internal string Caption => string.IsNullOrEmpty(HeaderText) ? DataField : HeaderText;
    internal bool HasSummary => summaryItem != null && summaryItem.SummaryType != SummaryItemType.None;
  }

  public class ColumnCollection : Collection
  {
    internal ColumnCollection() : base(typeof(BoundColumn)) { }

    public BoundColumn this[int index] => (BoundColumn) List[index];

    public int IndexOf(BoundColumn column) => List.IndexOf(column);

    /// <summary>The first column whose DataField matches, ignoring case; null when there is none.</summary>
    public BoundColumn ColumnByFieldName(string fieldName)
    {
      foreach (BoundColumn c in List)
        if (string.Equals(c.DataField, fieldName, StringComparison.OrdinalIgnoreCase)) return c;
      return null;
    }

    protected override void OnInsertComplete(int index, object value)
    {
      ((BoundColumn) value).Owner = this;
      base.OnInsertComplete(index, value);
    }

    protected override void OnRemoveComplete(int index, object value)
    {
      ((BoundColumn) value).Owner = null;
      base.OnRemoveComplete(index, value);
    }

    protected override void OnClear()
    {
      foreach (BoundColumn c in List) c.Owner = null;
      base.OnClear();
    }
  }

  public class ItemEventArgs : EventArgs
  {
    public ItemEventArgs(object dataItem) { DataItem = dataItem; }
    public object DataItem { get; }
  }

  public delegate void ItemEventHandler(object sender, ItemEventArgs e);

  public class HeaderClickEventArgs : EventArgs
  {
    public HeaderClickEventArgs(BoundColumn column) { Column = column; }
    public BoundColumn Column { get; }
  }

  public delegate void HeaderClickEventHandler(object sender, HeaderClickEventArgs e);

  public class ColumnSortingEventArgs : EventArgs
  {
    public ColumnSortingEventArgs(BoundColumn column, SortingOrder sortingOrder) { Column = column; SortingOrder = sortingOrder; }
    public BoundColumn Column { get; }
    /// <summary>The order the column is about to get.</summary>
    public SortingOrder SortingOrder { get; }
  }

  public delegate void ColumnSortingEventHandler(object sender, ColumnSortingEventArgs e);

  public class CustomSummaryEventArgs : EventArgs
  {
    public CustomSummaryEventArgs(SummaryItem summaryItem, object fieldValue, object totalValue)
    {
      SummaryItem = summaryItem;
      FieldValue = fieldValue;
      TotalValue = totalValue;
    }

    public SummaryItem SummaryItem { get; }
    /// <summary>The value of SummaryItem.FieldName in the current row.</summary>
    public object FieldValue { get; }
    /// <summary>The total so far (null before the first row); what the handler leaves here is the total.</summary>
    public object TotalValue { get; set; }
  }

  public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

  /// <summary>A data row: the value of the grid's DataKeyField, and all the row's field values in field order.</summary>
  public class Row
  {
    public Row(object keyValue, object[] dataControllerRow) { KeyValue = keyValue; DataControllerRow = dataControllerRow; }
    public object KeyValue { get; }
    public object[] DataControllerRow { get; }
  }

  public class BeforeStartEditCommandEventArgs : CancelEventArgs
  {
    public BeforeStartEditCommandEventArgs(Row row) { Row = row; }
    public Row Row { get; }
  }

  public delegate void BeforeStartEditCommandEventHandler(object sender, BeforeStartEditCommandEventArgs e);

  /// <summary>
  /// A grid drawn as one HTML table: TitleText as caption, a header row, the rows of DataSource (a DataTable,
  /// DataView, DataSet or any list of objects) and, with AppearanceOptions.ShowFooter, a row of column totals.
  /// Without columns of its own it makes one per field of the data, before ItemDataBound runs for each row.
  /// Group columns split the rows, in the order of the groups' values, under a header row with the value and
  /// the GroupSummary totals; every group is shown expanded and all rows are on one page (PageSize is only kept).
  /// The page's columns, group columns and GroupSummary are kept in view state, and come back on a postback when
  /// the page has not changed any of them by the time the grid binds.
  /// A header click posts back HeaderClick and then, with EnableSorting, ColumnSorting and a sort on that column;
  /// when the grid is not ReadOnly, a double click on a row posts back BeforeStartEditCommand with the row.
  /// </summary>
  [ParseChildren(true), PersistChildren(false)]
  public class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler
  {
    private readonly List<BoundColumn> groupColumns = new List<BoundColumn>();
    private List<object> items = new List<object>();
    private object[] savedLayout;
    private bool layoutTouched;

    public ASPxGrid()
    {
      Columns = new ColumnCollection { Changed = Touch };
      GroupSummary = new SummaryItemCollection { Changed = Touch };
    }

    [PersistenceMode(PersistenceMode.InnerProperty)]
    public ColumnCollection Columns { get; }
    /// <summary>The totals shown in each group's header row.</summary>
    public SummaryItemCollection GroupSummary { get; }
    public AppearanceOptions AppearanceOptions { get; } = new AppearanceOptions();
    public BehaviorOptions BehaviorOptions { get; } = new BehaviorOptions();
    public LayoutOptions LayoutOptions { get; } = new LayoutOptions();
    public LookAndFeel LookAndFeel { get; } = new LookAndFeel();
    public TableItemStyle TitleStyle { get; } = new TableItemStyle();
    public TableItemStyle HeaderStyle { get; } = new TableItemStyle();
    public TableItemStyle GroupItemStyle { get; } = new TableItemStyle();
    public string TitleText { get; set; } = "";
    public string GroupPanelText { get; set; } = "";
    public string DataKeyField { get; set; } = "";
    public bool ReadOnly { get; set; }
    public bool ClientSideMode { get; set; }
    public int PageSize { get; set; }
    /// <summary>Vertical or Both lets the grid's box scroll when its Height is set.</summary>
    public ScrollBars ScrollBars { get; set; }
    public Color SelectedBackColor { get; set; }
    public Color SelectedForeColor { get; set; }

    public event ItemEventHandler ItemDataBound;
    public event CustomSummaryEventHandler CustomSummary;
    public event HeaderClickEventHandler HeaderClick;
    public event ColumnSortingEventHandler ColumnSorting;
    public event BeforeStartEditCommandEventHandler BeforeStartEditCommand;

    /// <summary>Groups the rows by the column, within the groups of the columns added before it.</summary>
    public void AddGroupColumn(BoundColumn column)
    {
      if (column == null || groupColumns.Contains(column)) return;
      groupColumns.Add(column);
      Touch();
    }

    /// <summary>Every group is always shown expanded.</summary>
    public void ExpandAllRows() { }

    /// <summary>The grid keeps no selection.</summary>
    public void ClearSelection() { }

    private void Touch() => layoutTouched = true;

    protected override void PerformDataBinding()
    {
      RestoreLayout();
      object source = DataSource;
      if (source is DataSet) source = ((DataSet) source).Tables.Count > 0 ? ((DataSet) source).Tables[0] : null;
      if (source is IListSource) source = ((IListSource) source).GetList();
      items = new List<object>();
      if (source is IEnumerable && !(source is string))
        foreach (object item in (IEnumerable) source) items.Add(item);
      if (Columns.Cast<BoundColumn>().All(c => c.AutoGenerated))
      {
        PropertyDescriptorCollection fields = source is ITypedList ? ((ITypedList) source).GetItemProperties(null)
          : items.Count > 0 ? TypeDescriptor.GetProperties(items[0]) : PropertyDescriptorCollection.Empty;
        Columns.Clear();
        foreach (PropertyDescriptor f in fields) Columns.Add(new BoundColumn(f.Name) { AutoGenerated = true });
      }
      foreach (object item in items) ItemDataBound?.Invoke(this, new ItemEventArgs(item));
    }

    private static object RawValue(object item, string field)
    {
      PropertyDescriptor p = string.IsNullOrEmpty(field) ? null : TypeDescriptor.GetProperties(item).Find(field, true);
      return p?.GetValue(item);
    }

    private object Value(int row, string field)
    {
      object v = RawValue(items[row], field);
      return v is DBNull ? null : v;
    }

    private static string Format(string format, object value)
    {
      try
      {
        return string.Format(CultureInfo.CurrentCulture, string.IsNullOrEmpty(format) ? "{0}" : format, value);
      }
      catch (FormatException)
      {
        return Convert.ToString(value, CultureInfo.CurrentCulture);
      }
    }

    private void WriteValue(HtmlTextWriter writer, BoundColumn column, object value)
    {
      string text = value == null ? "" : Format(column.DataFormatString, value);
      if (BehaviorOptions.EnableHtmlTagsInValues) writer.Write(text);
      else writer.WriteEncodedText(text);
    }

    private string SummaryText(SummaryItem summary, List<int> rows)
    {
      object total = summary.SummaryType == SummaryItemType.Sum ? (object) 0m : null;
      foreach (int row in rows)
      {
        object v = Value(row, summary.FieldName);
        if (summary.SummaryType == SummaryItemType.Custom)
        {
          var e = new CustomSummaryEventArgs(summary, v, total);
          CustomSummary?.Invoke(this, e);
          total = e.TotalValue;
        }
        else if (summary.SummaryType == SummaryItemType.Sum && v is IConvertible &&
                 ((IConvertible) v).GetTypeCode() >= TypeCode.SByte && ((IConvertible) v).GetTypeCode() <= TypeCode.Decimal)
        {
          try { total = (decimal) total + Convert.ToDecimal(v, CultureInfo.InvariantCulture); }
          catch (OverflowException) { }
        }
      }
      return Format(summary.DisplayFormat, total);
    }

    private List<int> SortedRows()
    {
      IEnumerable<int> rows = Enumerable.Range(0, items.Count);
      IOrderedEnumerable<int> sorted = null;
      foreach (BoundColumn c in Columns.Cast<BoundColumn>().Where(c => c.SortingOrder != SortingOrder.None).OrderBy(c => c.SortingIndex))
      {
        Func<int, object> key = row => Value(row, c.DataField);
        bool down = c.SortingOrder == SortingOrder.Descending;
        sorted = sorted == null
          ? (down ? rows.OrderByDescending(key, ValueComparer.Instance) : rows.OrderBy(key, ValueComparer.Instance))
          : (down ? sorted.ThenByDescending(key, ValueComparer.Instance) : sorted.ThenBy(key, ValueComparer.Instance));
      }
      return (sorted ?? rows).ToList();
    }

    private sealed class ValueComparer : IComparer<object>
    {
      public static readonly ValueComparer Instance = new ValueComparer();

      public int Compare(object a, object b)
      {
        if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
        try { return Comparer.Default.Compare(a, b); }
        catch (ArgumentException) { return string.CompareOrdinal(a.ToString(), b.ToString()); }
      }
    }

    protected override void Render(HtmlTextWriter writer)
    {
      EnsureDataBound();
      base.Render(writer);
    }

    protected override void AddAttributesToRender(HtmlTextWriter writer)
    {
      base.AddAttributesToRender(writer);
      if (CssClass.Length == 0) writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxgrid" + LookAndFeel.Kind);
      if (ScrollBars != ScrollBars.None) writer.AddStyleAttribute(ScrollBars == ScrollBars.Both ? "overflow" : "overflow-y", "auto");
    }

    protected override void RenderContents(HtmlTextWriter writer)
    {
      bool own = Columns.Cast<BoundColumn>().Any(c => !c.AutoGenerated);
      List<BoundColumn> groups = groupColumns.Where(c => c.Owner == Columns).ToList();
      List<BoundColumn> shown = Columns.Cast<BoundColumn>()
        .Where(c => c.Visible && !groups.Contains(c) && !(own && c.AutoGenerated)).ToList();
      List<int> rows = SortedRows();
      bool clickable = Page != null && (BehaviorOptions.EnableHeaderClick || BehaviorOptions.EnableSorting);

      writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
      writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "2");
      writer.AddAttribute(HtmlTextWriterAttribute.Border, "1");
      writer.AddStyleAttribute("border-collapse", "collapse");
      writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
      writer.RenderBeginTag(HtmlTextWriterTag.Table);
      if (AppearanceOptions.ShowTitle && !string.IsNullOrEmpty(TitleText))
      {
        TitleStyle.AddAttributesToRender(writer);
        writer.RenderBeginTag(HtmlTextWriterTag.Caption);
        writer.WriteEncodedText(TitleText);
        writer.RenderEndTag();
      }
      writer.RenderBeginTag(HtmlTextWriterTag.Tr);
      foreach (BoundColumn c in shown)
      {
        HeaderStyle.AddAttributesToRender(writer);
        if (!c.Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, c.Width.ToString(CultureInfo.InvariantCulture));
        writer.RenderBeginTag(HtmlTextWriterTag.Th);
        if (clickable)
        {
          writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, "H" + c.Index));
          writer.RenderBeginTag(HtmlTextWriterTag.A);
        }
        writer.WriteEncodedText(c.Caption ?? "");
        if (clickable) writer.RenderEndTag();
        if (c.SortingOrder != SortingOrder.None) writer.Write(c.SortingOrder == SortingOrder.Ascending ? " &#9650;" : " &#9660;");
        writer.RenderEndTag();
      }
      writer.RenderEndTag();
      RenderRows(writer, rows, groups, 0, shown);
      if (AppearanceOptions.ShowFooter && shown.Any(c => c.HasSummary))
      {
        writer.RenderBeginTag(HtmlTextWriterTag.Tr);
        foreach (BoundColumn c in shown)
        {
          c.ItemStyle.AddAttributesToRender(writer);
          writer.RenderBeginTag(HtmlTextWriterTag.Td);
          if (c.HasSummary) writer.WriteEncodedText(SummaryText(c.SummaryItem, rows));
          writer.RenderEndTag();
        }
        writer.RenderEndTag();
      }
      writer.RenderEndTag();
    }

    private void RenderRows(HtmlTextWriter writer, List<int> rows, List<BoundColumn> groups, int level, List<BoundColumn> shown)
    {
      if (level == groups.Count)
      {
        foreach (int row in rows) RenderRow(writer, row, shown);
        return;
      }
      BoundColumn group = groups[level];
      var keys = new List<object>();
      var parts = new Dictionary<object, List<int>>();
      foreach (int row in rows)
      {
        object key = Value(row, group.DataField) ?? DBNull.Value;
        List<int> part;
        if (!parts.TryGetValue(key, out part))
        {
          parts[key] = part = new List<int>();
          keys.Add(key);
        }
        part.Add(row);
      }
      keys.Sort(ValueComparer.Instance);
      foreach (object key in keys)
      {
        GroupItemStyle.AddAttributesToRender(writer);
        writer.RenderBeginTag(HtmlTextWriterTag.Tr);
        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, Math.Max(shown.Count, 1).ToString(CultureInfo.InvariantCulture));
        if (level > 0) writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingLeft, (16 * level).ToString(CultureInfo.InvariantCulture) + "px");
        writer.RenderBeginTag(HtmlTextWriterTag.Td);
        writer.WriteEncodedText(group.Caption + ": ");
        WriteValue(writer, group, key is DBNull ? null : key);
        foreach (SummaryItem summary in GroupSummary)
          if (summary.SummaryType != SummaryItemType.None) writer.WriteEncodedText(" " + SummaryText(summary, parts[key]));
        writer.RenderEndTag();
        writer.RenderEndTag();
        RenderRows(writer, parts[key], groups, level + 1, shown);
      }
    }

    private void RenderRow(HtmlTextWriter writer, int row, List<BoundColumn> shown)
    {
      if (!ReadOnly && Page != null)
        writer.AddAttribute("ondblclick", Page.ClientScript.GetPostBackEventReference(this, "R" + row.ToString(CultureInfo.InvariantCulture)));
      writer.RenderBeginTag(HtmlTextWriterTag.Tr);
      foreach (BoundColumn c in shown)
      {
        c.ItemStyle.AddAttributesToRender(writer);
        writer.RenderBeginTag(HtmlTextWriterTag.Td);
        WriteValue(writer, c, Value(row, c.DataField));
        writer.RenderEndTag();
      }
      writer.RenderEndTag();
    }

    void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
    {
      int n;
      if (string.IsNullOrEmpty(eventArgument) || !int.TryParse(eventArgument.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture, out n)) return;
      RestoreLayout();
      if (eventArgument[0] == 'H' && n < Columns.Count)
      {
        BoundColumn column = Columns[n];
        HeaderClick?.Invoke(this, new HeaderClickEventArgs(column));
        if (!BehaviorOptions.EnableSorting) return;
        var e = new ColumnSortingEventArgs(column, column.SortingOrder == SortingOrder.Ascending ? SortingOrder.Descending : SortingOrder.Ascending);
        ColumnSorting?.Invoke(this, e);
        foreach (BoundColumn c in Columns)
        {
          c.SortingIndex = -1;
          c.SortingOrder = SortingOrder.None;
        }
        column.SortingIndex = 0;
        column.SortingOrder = e.SortingOrder;
      }
      else if (eventArgument[0] == 'R')
      {
        EnsureDataBound();
        if (n >= items.Count) return;
        object item = items[n];
        object[] values = TypeDescriptor.GetProperties(item).Cast<PropertyDescriptor>().Select(p => p.GetValue(item)).ToArray();
        BeforeStartEditCommand?.Invoke(this, new BeforeStartEditCommandEventArgs(new Row(RawValue(item, DataKeyField), values)));
      }
    }

    /// <summary>Brings back the layout of the last request unless the page has already changed it.</summary>
    private void RestoreLayout()
    {
      object[] layout = savedLayout;
      savedLayout = null;
      if (layout == null || layoutTouched) return;
      foreach (object[] c in (object[]) layout[0])
      {
        var column = new BoundColumn((string) c[0])
        {
          HeaderText = (string) c[1], DataFormatString = (string) c[2], Visible = (bool) c[3],
          Width = string.IsNullOrEmpty((string) c[4]) ? Unit.Empty : Unit.Parse((string) c[4], CultureInfo.InvariantCulture),
          SortingIndex = (int) c[6], SortingOrder = (SortingOrder) (int) c[7]
        };
        column.ItemStyle.HorizontalAlign = (HorizontalAlign) (int) c[5];
        if ((int) c[8] != 0)
        {
          column.SummaryItem.SummaryType = (SummaryItemType) (int) c[8];
          column.SummaryItem.DisplayFormat = (string) c[9];
        }
        Columns.Add(column);
      }
      foreach (object i in (object[]) layout[1]) AddGroupColumn(Columns[(int) i]);
      foreach (object[] s in (object[]) layout[2]) GroupSummary.Add(new SummaryItem((SummaryItemType) (int) s[0], (string) s[1], (string) s[2]));
    }

    protected override object SaveViewState()
    {
      RestoreLayout();
      object baseState = base.SaveViewState();
      List<BoundColumn> own = Columns.Cast<BoundColumn>().Where(c => !c.AutoGenerated).ToList();
      object[] layout = own.Count == 0 && GroupSummary.Count == 0 ? null : new object[]
      {
        own.Select(c => (object) new object[]
        {
          c.DataField, c.HeaderText, c.DataFormatString, c.Visible, c.Width.ToString(CultureInfo.InvariantCulture),
          (int) c.ItemStyle.HorizontalAlign, c.SortingIndex, (int) c.SortingOrder,
          c.HasSummary ? (int) c.SummaryItem.SummaryType : 0, c.HasSummary ? c.SummaryItem.DisplayFormat : null
        }).ToArray(),
        groupColumns.Select(c => own.IndexOf(c)).Where(i => i >= 0).Select(i => (object) i).ToArray(),
        GroupSummary.Cast<SummaryItem>().Select(s => (object) new object[] { (int) s.SummaryType, s.FieldName, s.DisplayFormat }).ToArray()
      };
      return baseState == null && layout == null ? null : new object[] { baseState, layout };
    }

    protected override void LoadViewState(object savedState)
    {
      object[] state = (object[]) savedState;
      base.LoadViewState(state[0]);
      savedLayout = (object[]) state[1];
    }
  }
}

namespace DevExpress.Web.NavBar
{
  using DevExpress.Web.ASPxDataControls;

  public class GroupItem
  {
    public GroupItem() { }
    public GroupItem(string text, string navigateUrl) { Text = text; NavigateUrl = navigateUrl; }

    public string Text { get; set; } = "";
    /// <summary>Without one the item is plain text; "~/" is resolved against the application.</summary>
    public string NavigateUrl { get; set; } = "";
    public string Target { get; set; } = "";
    public bool Visible { get; set; } = true;
    /// <summary>False keeps the text on one line.</summary>
    public bool WrapText { get; set; } = true;
  }

  public class GroupItemCollection : Collection
  {
    internal GroupItemCollection() : base(typeof(GroupItem)) { }
    public GroupItem this[int index] => (GroupItem) List[index];
  }

  [ParseChildren(true)]
  public class Group
  {
    public string Text { get; set; } = "";
    /// <summary>Only an expanded group shows its items.</summary>
    public bool Expanded { get; set; } = true;
    public bool AllowDragging { get; set; } = true;
    /// <summary>A negative value hides the group; the others show in the order of Groups.</summary>
    public int VisibleIndex { get; set; }
    [PersistenceMode(PersistenceMode.InnerProperty)]
    public GroupItemCollection Items { get; } = new GroupItemCollection();
  }

  public class GroupCollection : Collection
  {
    internal GroupCollection() : base(typeof(Group)) { }
    public Group this[int index] => (Group) List[index];
  }

  /// <summary>
  /// Groups of links. Each shown group has a header with its Text and, when expanded, its visible items; item i
  /// of group g gets the id ClientID_Group{g}GroupItem{i}. With EnableExpanding (the default) a header click
  /// sets a cookie named by the group's Text to "0" (collapse) or "1" (expand) and reloads the page; the page reads
  /// the cookie and sets Expanded. Nothing is kept in view state: the page sets the groups up on every request.
  /// </summary>
  [ParseChildren(true), PersistChildren(false)]
  public class NavBar : WebControl
  {
    public NavBar() : base(HtmlTextWriterTag.Div) { }

    [PersistenceMode(PersistenceMode.InnerProperty)]
    public GroupCollection Groups { get; } = new GroupCollection();
    public bool EnableExpanding { get; set; } = true;
    public bool EnableDragging { get; set; }

    protected override void AddAttributesToRender(HtmlTextWriter writer)
    {
      base.AddAttributesToRender(writer);
      if (CssClass.Length == 0) writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxnb");
    }

    protected override void RenderContents(HtmlTextWriter writer)
    {
      for (int g = 0; g < Groups.Count; g++)
      {
        Group group = Groups[g];
        if (group.VisibleIndex < 0) continue;
        writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxnbGroup");
        writer.RenderBeginTag(HtmlTextWriterTag.Div);
        writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxnbHeader");
        if (EnableExpanding)
          writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "document.cookie='" + HttpUtility.JavaScriptStringEncode(group.Text) + "=" +
            (group.Expanded ? "0" : "1") + "; path=/'; location.href=location.href.split('#')[0];");
        writer.RenderBeginTag(HtmlTextWriterTag.Div);
        writer.WriteEncodedText(group.Text ?? "");
        writer.RenderEndTag();
        for (int i = 0; group.Expanded && i < group.Items.Count; i++)
        {
          GroupItem item = group.Items[i];
          if (!item.Visible) continue;
          writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_Group" + g + "GroupItem" + i);
          writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxnbItem");
          if (!item.WrapText) writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");
          writer.RenderBeginTag(HtmlTextWriterTag.Div);
          if (!string.IsNullOrEmpty(item.NavigateUrl))
          {
            writer.AddAttribute(HtmlTextWriterAttribute.Href, item.NavigateUrl.StartsWith("~", StringComparison.Ordinal) ? ResolveUrl(item.NavigateUrl) : item.NavigateUrl);
            if (!string.IsNullOrEmpty(item.Target)) writer.AddAttribute(HtmlTextWriterAttribute.Target, item.Target);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
          }
          writer.WriteEncodedText(item.Text ?? "");
          if (!string.IsNullOrEmpty(item.NavigateUrl)) writer.RenderEndTag();
          writer.RenderEndTag();
        }
        writer.RenderEndTag();
      }
    }
  }
}
