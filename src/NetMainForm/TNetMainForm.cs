/*
 * Builds the shared layout for derived pages on top of the state TNetBaseForm loads. After
 * base.OnInit has set NetWebStruc, OnInit creates a full-size two-row table. The top row holds the
 * images named by FLOGO and FREKLAM. The bottom row has a left column with the DuzKullaniciAdi
 * text, an optional CariIsim line and the menu user control, beside a cell that WorkAreaCell
 * exposes for derived pages to fill. OnInit then adds a DevExpress look-and-feel controller,
 * exposed as xCss, trims the menu by the SifreDegistirmeli and AdminMi flags, and writes one
 * cookie per menu group.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using DevExpress.Web.ASPxDataControls;
using DalraRoLib.Units;
using System.Resources;
using DalraRoLib;
namespace NetMainForm
{
	[global::Borland.Delphi.TUnitNameAttribute("NetMainForm")] 
	public class TNetMainForm : NetBaseForm.TNetBaseForm
	{
		internal global::System.Web.UI.WebControls.TableCell FWorkAreaCell;
		internal global::DevExpress.Web.ASPxDataControls.ASPxLookAndFeelController FXCSS;
		protected internal global::NetMenuControl.TNetMenuControl Menu;
		public global::System.Web.UI.WebControls.Table FMainTable;

		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void Page_Load(object sender, System.EventArgs e) {
		}

		protected override void OnInit(EventArgs e) {
			// base.OnInit must run first, since NetWebStruc, used below, is loaded there.
			base.OnInit(e);
			this.InitializeComponent();
			
			global::System.Web.UI.WebControls.Literal FLogoLit = new global::System.Web.UI.WebControls.Literal();
			// Application["DalraRoParams"] must hold a Hashtable here. A missing FLOGO or FREKLAM
			// entry leaves a non-breaking space, so the top cell is not empty.
			if ( ((Hashtable) Application["DalraRoParams"])["FLOGO"] != null ) 
			{
				global::DalraRoLib.Units.DalraRoLib.ResimGoster(ref FLogoLit, ((Hashtable) Application["DalraRoParams"])["FLOGO"].ToString());
			}
			else 
			{
				FLogoLit.Text = "&nbsp;";
			}
			
			global::System.Web.UI.WebControls.Literal FReklamLit = new global::System.Web.UI.WebControls.Literal();
			if ( ((Hashtable) Application["DalraRoParams"])["FREKLAM"] != null ) 
			{
				global::DalraRoLib.Units.DalraRoLib.ResimGoster(ref FReklamLit, ((Hashtable) Application["DalraRoParams"])["FREKLAM"].ToString());
			}
			else 
			{
				FReklamLit.Text = "&nbsp;";
			}
			
			this.FMainTable = new System.Web.UI.WebControls.Table();
			global::System.Web.UI.WebControls.Table MainTable = this.FMainTable;
			MainTable.ID = "MainTable";
			MainTable.Width = new System.Web.UI.WebControls.Unit(100, UnitType.Percentage);
			// Copying Width makes the table 100 percent high as well as wide.
			MainTable.Height = MainTable.Width;
			MainTable.BorderWidth = new System.Web.UI.WebControls.Unit(0, UnitType.Pixel);
			global::System.Web.UI.WebControls.TableRow Row = new global::System.Web.UI.WebControls.TableRow();
			Row.Height = new System.Web.UI.WebControls.Unit(60, UnitType.Pixel);
			global::System.Web.UI.WebControls.TableCell Cell;
			Cell = new global::System.Web.UI.WebControls.TableCell();
			Cell.Width = new System.Web.UI.WebControls.Unit(20, UnitType.Percentage);
			Cell.Controls.Add(FLogoLit);
			Row.Cells.Add(Cell);
			Cell = new global::System.Web.UI.WebControls.TableCell();
			Cell.Controls.Add(FReklamLit);
			Row.Cells.Add(Cell);
			this.FMainTable.Rows.Add(Row);
			Row = new global::System.Web.UI.WebControls.TableRow();
			Row.VerticalAlign = global::System.Web.UI.WebControls.VerticalAlign.Top;
			Cell = new global::System.Web.UI.WebControls.TableCell();
			Cell.Width = new System.Web.UI.WebControls.Unit(20, UnitType.Percentage);
			global::System.Web.UI.WebControls.Literal UserL = new global::System.Web.UI.WebControls.Literal();
			// NetWebStruc must be non-null by now, which requires Session["WebStruc"] to be set
			// before this page runs.
			UserL.Text = ("<font color=\"steelblue\">Kullanici : </font>" + this.NetWebStruc.DuzKullaniciAdi);
			Cell.Controls.Add(UserL);
			if ( this.NetWebStruc.CariIsimGoster() ) 
			{
				global::System.Web.UI.WebControls.Literal Cari = new global::System.Web.UI.WebControls.Literal();
				Cari.Text = ("<br><font color=\"steelblue\">Firma : </font>" + this.NetWebStruc.CariIsim);
				Cell.Controls.Add(Cari);
			}
			global::System.Web.UI.WebControls.Literal SLine = new global::System.Web.UI.WebControls.Literal();
			SLine.Text = "<br><br>";
			Cell.Controls.Add(SLine);
			// LoadControl resolves the path relative to the current page, and the menu is placed
			// in the left cell under the text lines above.
			this.Menu = this.LoadControl("../UserControl/NetMenuControl.ascx") as global::NetMenuControl.TNetMenuControl;
			Menu.ID = "Menu";
			Cell.Controls.Add(Menu);
			Row.Cells.Add(Cell);
			Cell = new global::System.Web.UI.WebControls.TableCell();
			Cell.HorizontalAlign = global::System.Web.UI.WebControls.HorizontalAlign.Center;
			// Kept in FWorkAreaCell so derived pages can place their content in the right-hand
			// cell through WorkAreaCell.
			this.FWorkAreaCell = Cell;
			Row.Cells.Add(this.FWorkAreaCell);
			this.FMainTable.Rows.Add(Row);
			this.Controls.Add(this.FMainTable);
			this.FXCSS = new global::DevExpress.Web.ASPxDataControls.ASPxLookAndFeelController();
			this.FXCSS.BorderColor = System.Drawing.Color.Navy;
			this.FXCSS.BorderWidth = new System.Web.UI.WebControls.Unit(1, UnitType.Pixel);
			this.Controls.Add(this.FXCSS);
			// A SifreDegistirmeli value of "1" hides the whole menu control.
			if ( global::Borland.Delphi.Units.System.AnsiStringsEqual(this.NetWebStruc.SifreDegistirmeli, "1") ) 
			{
				Menu.Visible = false;
			}
			// Any AdminMi other than "E" hides three items of group 3 and the fourth item of group
			// 4. The menu therefore needs at least five groups for these indices.
			if ( !(global::Borland.Delphi.Units.System.AnsiStringsEqual(this.NetWebStruc.AdminMi, "E")) ) 
			{
				this.Menu.Menu.Groups[3].Items[0].Visible = false;
				this.Menu.Menu.Groups[3].Items[1].Visible = false;
				this.Menu.Menu.Groups[3].Items[2].Visible = false;
				this.Menu.Menu.Groups[4].Items[3].Visible = false;
			}
			int IlkIndeks = 0;
			int SonIndeks = this.Menu.Menu.Groups.Count-1;
			// Each cookie is named after its group's Text, holds "1" when the group is expanded
			// and "0" otherwise, and expires a year from today. TNetMenuControl.OnInit reads
			// cookies of the same names and collapses only groups whose value is "0".
			for (int i = IlkIndeks; i <= SonIndeks; i ++){
				global::System.Web.HttpCookie Info = new global::System.Web.HttpCookie(this.Menu.Menu.Groups[i].Text);
				Info.Expires = global::System.DateTime.Today.AddYears(1);
				if ( this.Menu.Menu.Groups[i].Expanded ) 
				{
					Info.Value = "1";
				}
				else 
				{
					Info.Value = "0";
				}
				Response.Cookies.Add(Info);
			} 
		}
		
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public global::System.Web.UI.WebControls.TableCell WorkAreaCell
		{
			get
			{
				return FWorkAreaCell;
			}
		}
		
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public global::DevExpress.Web.ASPxDataControls.ASPxLookAndFeelController xCss
		{
			get
			{
				return FXCSS;
			}
		}
	} 
} 
