/*
 * Static helpers that build ASP.NET Web Forms controls in code: tables, rows and cells, drop-down
 * and select lists filled from ArrayLists, text boxes, labels, buttons, check box lists and
 * literals. Each helper creates a new control and returns it. Some also write it back through a
 * ref parameter, and the row and cell helpers attach it to the given parent. Code lists hold
 * TIsimKod entries shown as "Kod-Ad" with Kod as the item value, and getComboValue recovers the
 * code from that text. System and DalraRoLib are initialized before InitializeUnit.
 */
namespace InternetLib.Units
{
	using Global.Units;
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Borland.Delphi;

	public sealed class InternetLib
	{
		static InternetLib()
		{
			// System and DalraRoLib must be initialized before any helper here runs.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			InternetLib.InitializeUnit();
		}

		// Tablo işlemleri
		public static TableRow addTableRow(Table Tbl)
		{
			// The new row goes to the end of Tbl.Controls and is returned so the caller can add
			// cells to it.
			TableRow addTableRowResult = default;
			TableRow Row = default;
			Row = new TableRow();
			Tbl.Controls.Add(Row);
			addTableRowResult = Row;
			return addTableRowResult;
		}

		/// <summary>
		/// Builds a top-aligned cell around Ctrl but attaches it to no row; the caller must add it,
		/// as addTableRowWithComponents does.
		/// </summary>
		public static TableCell addTableCell(System.Web.UI.Control Ctrl)
		{
			TableCell addTableCellResult = default;
			TableCell Cell = default;

			// Tablo Hücresi
			Cell = new TableCell();
			Cell.VerticalAlign = VerticalAlign.Top;
			Cell.Controls.Add(Ctrl);
			addTableCellResult = Cell;
			return addTableCellResult;
		}

		/// <summary>
		/// Same cell as the single-argument overload, but appended to the end of OwnerRow.Cells
		/// before it is returned.
		/// </summary>
		public static TableCell addTableCell(TableRow OwnerRow, System.Web.UI.Control Ctrl)
		{
			TableCell addTableCellResult = default;
			TableCell Cell = default;
			// Tablo Hücresi
			Cell = new TableCell();
			Cell.VerticalAlign = VerticalAlign.Top;
			Cell.Controls.Add(Ctrl);
			OwnerRow.Cells.Add(Cell);
			addTableCellResult = Cell;
			return addTableCellResult;
		}

		/// <summary>
		/// Text cell with optional bold, column span and alignment; by default it is not bold,
		/// spans one column and is left-aligned.
		/// </summary>
		public static TableCell addTableCell(TableRow OwnerRow, string CellValue, bool FBold = false, int FCSpan = 1, HorizontalAlign HAlign = HorizontalAlign.Left)
		{
			TableCell addTableCellResult = default;
			TableCell Cell = default;

			// A null or empty value becomes &nbsp; so the cell still renders. Text is written
			// without encoding, so any markup in CellValue reaches the page as it is.
			if (string.IsNullOrEmpty(CellValue))
			{
				CellValue = "&nbsp;";
			}
			Cell = new TableCell();
			Cell.Text = CellValue;
			Cell.Font.Bold = FBold;
			Cell.ColumnSpan = FCSpan;
			Cell.HorizontalAlign = HAlign;
			OwnerRow.Cells.Add(Cell);
			addTableCellResult = Cell;
			return addTableCellResult;
		}

		/// <summary>
		/// Builds one row on Tbl and adds a cell for each non-null control, in parameter order.
		/// Nulls are skipped, so passing only Ctrl1 and Ctrl3 gives a two-cell row, and passing
		/// none leaves the row empty.
		/// </summary>
		public static TableRow addTableRowWithComponents(Table Tbl, System.Web.UI.Control Ctrl1 = null, System.Web.UI.Control Ctrl2 = null, System.Web.UI.Control Ctrl3 = null, System.Web.UI.Control Ctrl4 = null, System.Web.UI.Control Ctrl5 = null, System.Web.UI.Control Ctrl6 = null, System.Web.UI.Control Ctrl7 = null)
		{
			TableRow addTableRowWithComponentsResult = default;
			TableRow R = default;

			R = addTableRow(Tbl);
			if (Ctrl1 != null)
			{
				R.Cells.Add(addTableCell(Ctrl1));
			}
			if (Ctrl2 != null)
			{
				R.Cells.Add(addTableCell(Ctrl2));
			}
			if (Ctrl3 != null)
			{
				R.Cells.Add(addTableCell(Ctrl3));
			}
			if (Ctrl4 != null)
			{
				R.Cells.Add(addTableCell(Ctrl4));
			}
			if (Ctrl5 != null)
			{
				R.Cells.Add(addTableCell(Ctrl5));
			}
			if (Ctrl6 != null)
			{
				R.Cells.Add(addTableCell(Ctrl6));
			}
			if (Ctrl7 != null)
			{
				R.Cells.Add(addTableCell(Ctrl7));
			}
			addTableRowWithComponentsResult = R;
			return addTableRowWithComponentsResult;
		}

		/// <summary>
		/// Replaces whatever Tbl held with a new table that is not added to any parent. PWidth is a
		/// percentage of the container and Border is in pixels; for example, 100 and 1 give a
		/// full-width table with a 1px border.
		/// </summary>
		public static void createTable(ref Table Tbl, double PWidth, int Border, HorizontalAlign HAlign, short CSpacing = 0, short CPadding = 0)
		{
			Tbl = new Table();
			Tbl.BorderWidth = System.Web.UI.WebControls.Unit.Pixel(Border);
			Tbl.HorizontalAlign = HAlign;
			Tbl.CellSpacing = CSpacing;
			Tbl.CellPadding = CPadding;
			Tbl.Width = System.Web.UI.WebControls.Unit.Percentage(PWidth);
		}

		/// <summary>
		/// Always makes a new list, even when ItemsList is empty, and stores it in combo as well as
		/// returning it. Each entry must be a TIsimKod or the cast throws; Kod "01" with Ad
		/// "Merkez" becomes the item text "01-Merkez" with value "01".
		/// </summary>
		public static DropDownList addCombo(System.Collections.ArrayList ItemsList, ref DropDownList combo)
		{
			DropDownList addComboResult = default;
			DropDownList drpDown = default;
			System.UInt16 I = 0;
			DalraRoLib.TIsimKod K = default;

			drpDown = new DropDownList();

			if (ItemsList.Count > 0)
			{
				drpDown.Style.Add("Z-ORDER", "1");
				drpDown.Items.Clear();
				{
					// The checked cast to UInt16 throws OverflowException when ItemsList has more
					// than 65536 entries. StopIndex is then raised to Count so the do-while walks
					// indexes 0 to Count-1.
					System.UInt16 StopIndex = checked((System.UInt16) (ItemsList.Count - 1));
					I = 0;
					if (StopIndex >= I)
					{
						StopIndex++;
						do
						{
							K = ((DalraRoLib.TIsimKod) ItemsList[I]);
							drpDown.Items.Add(K.Kod + "-" + K.Ad);
							drpDown.Items[I].Value = K.Kod;
							I++;
						}
						while (I != StopIndex);
					}
				}
			}
			combo = drpDown;
			addComboResult = drpDown;
			return addComboResult;
		}

		/// <summary>
		/// The new empty text box is stored in txtBox and also returned.
		/// </summary>
		public static TextBox addTextbox(ref TextBox txtBox)
		{
			TextBox addTextboxResult = default;
			TextBox Txb = default;

			Txb = new TextBox();

			txtBox = Txb;
			addTextboxResult = Txb;
			return addTextboxResult;
		}

		/// <summary>
		/// The new label, with Caption as its text, is stored in lbl and also returned.
		/// </summary>
		public static Label addLabel(ref Label lbl, string Caption)
		{
			Label addLabelResult = default;
			Label L = default;
			L = new Label();
			L.Text = Caption;
			lbl = L;
			addLabelResult = L;
			return addLabelResult;
		}

		/// <summary>
		/// Pos gives the 1-based position of the first '-', and Copy takes the characters before
		/// it: "01-Merkez" has '-' at 3, so two characters, "01", are returned. A code containing
		/// '-' itself is cut at that first '-'.
		/// </summary>
		public static string getComboValue(string strVal)
		{
			string getComboValueResult = default;
			// '-' işaretinden önceki kodu döndürür
			getComboValueResult = Borland.Delphi.Units.System.Copy(strVal, 1, Borland.Delphi.Units.System.Pos("-", strVal) - 1);
			return getComboValueResult;

		}

		/// <summary>
		/// Clears the given list and adds each entry as its text. Entries are read with "as
		/// string", so the list is expected to hold strings.
		/// </summary>
		public static void fillCombo(System.Collections.ArrayList ItemsList, ref DropDownList combo)
		{
			System.Int32 I = 0;

			combo.Items.Clear();
			if (ItemsList.Count > 0)
			{
				{
					System.Int32 StopIndex = ItemsList.Count - 1;
					I = 0;
					if (StopIndex >= I)
					{
						StopIndex++;
						do
						{
							combo.Items.Add(ItemsList[I] as string);
							I++;
						}
						while (I != StopIndex);
					}
				}
			}
		}

		/// <summary>
		/// With optYapi, each entry is a TIsimKod, shown as "Kod-Ad" (or only Ad when KodYaz is
		/// false) with Kod as its value. Without optYapi, entries are strings and the value is
		/// their position as text, "0", "1" and so on. The list is cleared before it is filled.
		/// </summary>
		public static void fillCombo(System.Collections.ArrayList ItemsList, ref HtmlSelect combo, string SecilecekDeger = "", bool optYapi = true, bool KodYaz = true)
		{
			System.Int32 I = 0;
			DalraRoLib.TIsimKod K = default;

			combo.Items.Clear();
			if (ItemsList.Count > 0)
			{
				{
					System.Int32 StopIndex = ItemsList.Count - 1;
					I = 0;
					if (StopIndex >= I)
					{
						StopIndex++;
						do
						{
							if (optYapi)
							{
								K = ((DalraRoLib.TIsimKod) ItemsList[I]);
								if (KodYaz)
								{
									combo.Items.Add(K.Kod + "-" + K.Ad);
								}
								else
								{
									combo.Items.Add(K.Ad);
								}
								if (KodYaz == false)
								{
									combo.Items[I].Text = K.Ad;
								}
								combo.Items[I].Value = K.Kod;
							}
							else
							{
								combo.Items.Add(ItemsList[I] as string);
								combo.Items[I].Value = System.Convert.ToString(I);
							}
							// Null on either side compares as empty text. When several items match
							// SecilecekDeger, the last one stays selected because later matches
							// overwrite SelectedIndex.
							if ((combo.Items[I].Value ?? "") == (SecilecekDeger ?? ""))
							{
								combo.SelectedIndex = I;
							}
							I++;
						}
						while (I != StopIndex);
					}
				}
			}
		}

		/// <summary>
		/// Probes the keys Name+0 to Name+(Count-1): for Name "chk" and three entries, it reads
		/// "chk0", "chk1" and "chk2". Missing or empty values are skipped, and keys numbered at or
		/// beyond Values.Count are never read. Items are laid out horizontally.
		/// </summary>
		public static CheckBoxList addCheckBoxList(string Name, System.Collections.Hashtable Values)
		{
			CheckBoxList addCheckBoxListResult = default;
			System.Int16 J = 0;
			System.Int16 K = 0;
			CheckBoxList clstChk = default;
			clstChk = new CheckBoxList();
			clstChk.ID = Name;

			clstChk.RepeatDirection = RepeatDirection.Horizontal;

			// An empty table gives StopIndex -1, which skips the loop. More than 32768 entries
			// makes the checked cast throw.
			System.Int16 StopIndex = checked((System.Int16) (Values.Count - 1));
			J = 0;
			if (StopIndex >= J)
			{
				StopIndex++;
				do
				{
					K = J;

					if (!string.IsNullOrEmpty(System.Convert.ToString(Values[Name + System.Convert.ToString(K)])))
					{
						clstChk.Items.Add(System.Convert.ToString(Values[Name + System.Convert.ToString(K)]));
					}
					J++;
				}
				while (J != StopIndex);
			}

			addCheckBoxListResult = clstChk;
			return addCheckBoxListResult;
		}

		/// <summary>
		/// Name becomes the control ID, so it must be unique among its sibling controls on the
		/// page.
		/// </summary>
		public static Button addButton(string Name, string Caption)
		{
			Button addButtonResult = default;
			Button button = default;
			button = new Button();
			button.ID = Name;
			button.Text = Caption;
			addButtonResult = button;
			return addButtonResult;
		}

		/// <summary>
		/// Gives the control a 1-pixel navy border.
		/// </summary>
		public static void DateEditCss(System.Web.UI.WebControls.WebControl Ctrl)
		{
			Ctrl.BorderColor = System.Drawing.Color.Navy;
			Ctrl.BorderWidth = System.Web.UI.WebControls.Unit.Pixel(1);
		}

		/// <summary>
		/// A Literal renders Value exactly as given, so it can carry raw HTML.
		/// </summary>
		public static Literal createHTMLElement(string Value)
		{
			Literal createHTMLElementResult = default;
			Literal L = default;

			L = new Literal();
			L.Text = Value;
			createHTMLElementResult = L;
			return createHTMLElementResult;
		}

		public static void InitializeUnit()
		{
		}
	}
}
