/*
 * Wraps a DevExpress NavBar whose groups are addressed by fixed index, from 0 to 7, and shapes it
 * per session. OnInit acts only when the session holds KulSirket. It restores each group's
 * expanded state from cookies and sets item visibility through Sirkt.HakKontrol calls that pass
 * DALRARO_MODULNO, an item-specific number and a TNXHakTipi value. It also calls RaporlariEkle and
 * KataloglariEkle to add links built from files in NRP_DIZIN and from OZELREHBER rows. Both
 * helpers give their group a VisibleIndex of -1 when nothing was added. The Menu property exposes
 * the NavBar so the hosting page can hide further items.
 */
using System;
using System.Web;
using System.Web.UI;
using DalraRoLib.Units;
using System.IO;
using System.Collections;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using DevExpress.Web.NavBar;
using DalraRoLib;
using NetOpenX;
namespace NetMenuControl
{
	[global::Borland.Delphi.TUnitNameAttribute("NetMenuControl")] 
	public class TNetMenuControl : global::System.Web.UI.UserControl
	{
		protected global::DevExpress.Web.NavBar.NavBar nbMenu;

		private void InitializeComponent() {
		}

		protected override void OnInit(EventArgs e) {
			this.InitializeComponent();
			base.OnInit(e);
			if ( Page.Session["KulSirket"] != null ) 
			{
				int IlkIndeks = 0;
				short SonIndeks = ((short)(this.nbMenu.Groups.Count-1));
				for (short i = ((short)(IlkIndeks)); i <= SonIndeks; i ++){
					// Groups without a cookie keep the expanded state from markup and stay
					// draggable. A cookie value of "0" collapses a group, and any other value
					// expands it.
					if ( (Request.Cookies[this.nbMenu.Groups[i].Text] != null) ) 
					{
						if ( (global::Borland.Delphi.Units.System.AnsiStringsEqual(Request.Cookies[this.nbMenu.Groups[i].Text].Value, "0")) ) 
						{
							this.nbMenu.Groups[i].Expanded = false;
						}
						else 
						{
							this.nbMenu.Groups[i].Expanded = true;
						}
						this.nbMenu.Groups[i].AllowDragging = false;
					}
				} 
				global::NetOpenX.Sirket Sirkt = Page.Session["KulSirket"] as global::NetOpenX.Sirket;
				// Each item is tied to its own HakKontrol number. Group 0 items pass haNormal,
				// while groups 1, 3 and 5 pass haKararli.
				this.nbMenu.Groups[0].Items[0].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 1, global::NetOpenX.TNXHakTipi.haNormal);
				// Item 1 needs HakKontrol number 13 to pass and a SIPONERI parameter equal to "E".
				// Without the parameter the item is hidden.
				if ( ((global::System.Collections.Hashtable) Application["DalraRoParams"])["SIPONERI"] != null ) 
				{
					this.nbMenu.Groups[0].Items[1].Visible = ((Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 13, global::NetOpenX.TNXHakTipi.haNormal)) && (global::Borland.Delphi.Units.System.AnsiStringsEqual(((global::System.Collections.Hashtable)Application["DalraRoParams"])["SIPONERI"].ToString(), "E")));
				}
				else 
				{
					this.nbMenu.Groups[0].Items[1].Visible = false;
				}
				this.nbMenu.Groups[1].Items[0].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 2, global::NetOpenX.TNXHakTipi.haKararli);
				this.nbMenu.Groups[1].Items[1].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 3, global::NetOpenX.TNXHakTipi.haKararli);
				this.nbMenu.Groups[1].Items[2].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 4, global::NetOpenX.TNXHakTipi.haKararli);
				this.nbMenu.Groups[1].Items[3].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 5, global::NetOpenX.TNXHakTipi.haKararli);
				this.nbMenu.Groups[1].Items[4].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 6, global::NetOpenX.TNXHakTipi.haKararli);
				this.nbMenu.Groups[1].Items[5].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 7, global::NetOpenX.TNXHakTipi.haKararli);
				this.nbMenu.Groups[1].Items[6].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 16, global::NetOpenX.TNXHakTipi.haKararli);
				// Item 7 repeats number 4 and also requires BelsalorMi to accept the
				// application-wide Sirket, not the session company checked elsewhere.
				this.nbMenu.Groups[1].Items[7].Visible = (Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 4, global::NetOpenX.TNXHakTipi.haKararli) && global::DalraRoLib.Units.DalraRoLib.BelsalorMi(Application["Sirket"] as global::NetOpenX.Sirket));
				RaporlariEkle(this);
				this.nbMenu.Groups[3].Items[0].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 8, global::NetOpenX.TNXHakTipi.haKararli);
				this.nbMenu.Groups[3].Items[1].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 9, global::NetOpenX.TNXHakTipi.haKararli);
				this.nbMenu.Groups[3].Items[2].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 10, global::NetOpenX.TNXHakTipi.haKararli);
				this.nbMenu.Groups[3].Items[3].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 11, global::NetOpenX.TNXHakTipi.haKararli);
				this.nbMenu.Groups[3].Items[4].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 12, global::NetOpenX.TNXHakTipi.haKararli);
				// This item is shown only to users whose AdminMi is "E". It requires
				// Session["WebStruc"].
				this.nbMenu.Groups[4].Items[3].Visible = (global::Borland.Delphi.Units.System.AnsiStringsEqual((Session["WebStruc"] as global::DalraRoLib.TNetWebStructure).AdminMi, "E"));
				this.nbMenu.Groups[5].Items[0].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 14, global::NetOpenX.TNXHakTipi.haKararli);
				this.nbMenu.Groups[5].Items[1].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 15, global::NetOpenX.TNXHakTipi.haKararli);
				// When get_EkModulVar(27) is false, the whole of group 6 receives a negative
				// VisibleIndex instead of per-item checks.
				if ( (Application["Kernel"] as global::NetOpenX.Kernel).get_EkModulVar(27) ) 
				{
					this.nbMenu.Groups[6].Items[0].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 17, global::NetOpenX.TNXHakTipi.haNormal);
					this.nbMenu.Groups[6].Items[1].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 18, global::NetOpenX.TNXHakTipi.haKararli);
					this.nbMenu.Groups[6].Items[2].Visible = Sirkt.HakKontrol(global::DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 19, global::NetOpenX.TNXHakTipi.haNormal);
				}
				else 
				{
					this.nbMenu.Groups[6].VisibleIndex = ((short)(-3));
				}
				KataloglariEkle(this);
			}
		}
		
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public global::DevExpress.Web.NavBar.NavBar Menu
		{
			get
			{
				return nbMenu;
			}
			set
			{
				nbMenu = value;
			}
		}

		/// <summary>
		/// Lists every file in the directory NRP_DIZIN maps to. A file is offered only when the
		/// session NRPHaklari table holds "E" under its upper-cased, trimmed name.
		/// </summary>
		private static void RaporlariEkle(global::NetMenuControl.TNetMenuControl Self) {
			string NRPDizini = Self.Server.MapPath(global::DalraRoLib.Units.DalraRoLib.NRP_DIZIN);
			global::System.Collections.Hashtable NRPArray = Self.Session["NRPHaklari"] as global::System.Collections.Hashtable;
			string[] rDosyalar;
			rDosyalar = global::System.IO.Directory.GetFiles(NRPDizini);
			int IlkIndeks = 0;
			// An empty directory gives an upper bound of -1, so the loop is skipped and group 2 is
			// hidden below.
			short SonIndeks = ((short)((rDosyalar != null ? rDosyalar.Length : 0) - 1));
			for (short i = ((short)(IlkIndeks)); i <= SonIndeks; i ++){
				// GetFiles returns full paths, so every occurrence of the mapped directory text is
				// removed. Example: directory D:\w\nrp and file D:\w\nrp\Satis.nrp leave
				// \Satis.nrp, which is looked up as \SATIS.NRP.
				rDosyalar[i] = global::Borland.Vcl.Units.SysUtils.StringReplace(rDosyalar[i], NRPDizini, "", global::Borland.Vcl.TReplaceFlags.rfReplaceAll);
				// Session["NRPHaklari"] must hold a Hashtable whenever a file exists. Names absent
				// from it read as null and are skipped.
				if ( NRPArray[global::Borland.Vcl.Units.SysUtils.Trim(global::Borland.Vcl.Units.SysUtils.UpperCase(rDosyalar[i]))] != null ) 
				{
					if ( (global::Borland.Delphi.Units.System.AnsiStringsEqual(NRPArray[global::Borland.Vcl.Units.SysUtils.Trim(global::Borland.Vcl.Units.SysUtils.UpperCase(rDosyalar[i]))].ToString(), "E")) ) 
					{
						// The link text keeps the stripped name in its original case, and the name
						// is URL-encoded for the ad query value.
						global::DevExpress.Web.NavBar.GroupItem item = new global::DevExpress.Web.NavBar.GroupItem(rDosyalar[i], ("../rapor/NetNRPRapor.aspx?ad=" + global::System.Web.HttpUtility.UrlEncode(rDosyalar[i])));
						Self.nbMenu.Groups[2].Items.Add(item);
					}
				}
			}
			if ( Self.nbMenu.Groups[2].Items.Count == 0 ) 
			{
				Self.nbMenu.Groups[2].VisibleIndex = -1;
			}
		}

		/// <summary>
		/// Uses two recordsets for the session company. NetQ walks the OZELREHBER rows whose TUS
		/// equals 255, and NetRS is handed to DalraRoLib.HakKontrol to test each row's HAKTIP and
		/// HAKSQL.
		/// </summary>
		private static void KataloglariEkle(global::NetMenuControl.TNetMenuControl Self) {
			global::NetOpenX.NetRS NetQ = null;
			global::NetOpenX.NetRS NetRS = null;
			try
			{
				NetQ = (Self.Page.Application["Kernel"] as global::NetOpenX.Kernel).yeniNetRS(Self.Page.Session["KulSirket"] as global::NetOpenX.Sirket);
				NetRS = (Self.Page.Application["Kernel"] as global::NetOpenX.Kernel).yeniNetRS(Self.Page.Session["KulSirket"] as global::NetOpenX.Sirket);
				NetQ.Ac(("SELECT * FROM " + global::DalraRoLib.Units.DalraRoLib.DBTableName("DORLEVEL", "OZELREHBER") + " WHERE TUS = 255"));
				while ( ! (NetQ.EOF) ) 
				{
					if ( global::DalraRoLib.Units.DalraRoLib.HakKontrol(Self.Page.Session["WebStruc"] as global::DalraRoLib.TNetWebStructure, NetRS, Convert.ToInt16(NetQ.FieldByName("HAKTIP").AsInteger), NetQ.FieldByName("HAKSQL").AsString) ) 
					{
						// Each passing row adds an item titled by BASLIK that opens
						// NetKatalog.aspx in a new window. YEDEK4 goes in as the Sira value
						// without URL encoding.
						global::DevExpress.Web.NavBar.GroupItem GItem = new global::DevExpress.Web.NavBar.GroupItem(NetQ.FieldByName("BASLIK").AsString, ("../katalog/NetKatalog.aspx?Sira=" + NetQ.FieldByName("YEDEK4").AsString));
						GItem.Target = "_blank";
						Self.nbMenu.Groups[7].Items.Add(GItem);
					}
					// SonrakiK advances the cursor toward EOF.
					NetQ.SonrakiK();
				}
				NetQ.Kapat();
			}
			finally
			{
				// The finally block closes both recordsets on any exit. If an exception escapes,
				// the empty-group check below is skipped.
				if ( NetQ != null ) 
				{
					NetQ.Kapat();
					NetQ = null;
				}
				if ( NetRS != null ) 
					NetRS.Kapat();
			}
			if ( Self.nbMenu.Groups[7].Items.Count == 0 ) 
			{
				Self.nbMenu.Groups[7].VisibleIndex = -1;
			}
		}
	} 
} 
